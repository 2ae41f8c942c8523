namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmSkylineSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.skylineWidth = new DevExpress.XtraEditors.SpinEdit();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.skylineColor = new DevExpress.XtraEditors.PictureEdit();
            this.oKBtn = new DevExpress.XtraEditors.SimpleButton();
            this.cancelBtn = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.skylineWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skylineColor.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(32, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 14);
            this.label7.TabIndex = 45;
            this.label7.Text = "天际线颜色：";
            // 
            // skylineWidth
            // 
            this.skylineWidth.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.skylineWidth.Location = new System.Drawing.Point(123, 71);
            this.skylineWidth.Name = "skylineWidth";
            this.skylineWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.skylineWidth.Properties.IsFloatValue = false;
            this.skylineWidth.Properties.Mask.EditMask = "N00";
            this.skylineWidth.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.skylineWidth.Size = new System.Drawing.Size(83, 20);
            this.skylineWidth.TabIndex = 44;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(32, 74);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 14);
            this.label8.TabIndex = 46;
            this.label8.Text = "天际线宽度：";
            // 
            // skylineColor
            // 
            this.skylineColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.skylineColor.Location = new System.Drawing.Point(123, 27);
            this.skylineColor.Name = "skylineColor";
            this.skylineColor.Properties.Appearance.BackColor = System.Drawing.Color.Orange;
            this.skylineColor.Properties.Appearance.Options.UseBackColor = true;
            this.skylineColor.Properties.NullText = " ";
            this.skylineColor.Properties.ShowMenu = false;
            this.skylineColor.Size = new System.Drawing.Size(83, 20);
            this.skylineColor.TabIndex = 43;
            this.skylineColor.Click += new System.EventHandler(this.SkylineColor_Click);
            // 
            // oKBtn
            // 
            this.oKBtn.Location = new System.Drawing.Point(58, 116);
            this.oKBtn.Name = "oKBtn";
            this.oKBtn.Size = new System.Drawing.Size(46, 23);
            this.oKBtn.TabIndex = 47;
            this.oKBtn.Text = "保存";
            this.oKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Location = new System.Drawing.Point(123, 116);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(46, 23);
            this.cancelBtn.TabIndex = 48;
            this.cancelBtn.Text = "取消";
            this.cancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // FrmSkylineSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(238, 155);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.oKBtn);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.skylineWidth);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.skylineColor);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SkylineSettingForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "天际线设置";
            this.Load += new System.EventHandler(this.SkylineSettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.skylineWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skylineColor.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
