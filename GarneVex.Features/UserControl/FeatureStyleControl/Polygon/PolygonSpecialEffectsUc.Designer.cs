namespace GarneVex.Features.UserControl.FeatureStyleControl.Polygon
{
    partial class PolygonSpecialEffectsUc
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.spinBreathTime = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.checkbreathe = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinBreathTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkbreathe.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.spinBreathTime);
            this.groupControl1.Controls.Add(this.labelControl8);
            this.groupControl1.Controls.Add(this.checkbreathe);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(508, 73);
            this.groupControl1.TabIndex = 10;
            this.groupControl1.Text = "特效";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(449, 39);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(29, 14);
            this.labelControl3.TabIndex = 104;
            this.labelControl3.Text = "秒/次";
            // 
            // spinBreathTime
            // 
            this.spinBreathTime.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinBreathTime.Location = new System.Drawing.Point(326, 36);
            this.spinBreathTime.Name = "spinBreathTime";
            this.spinBreathTime.Properties.Appearance.Options.UseTextOptions = true;
            this.spinBreathTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinBreathTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinBreathTime.Properties.MaskSettings.Set("mask", "f1");
            this.spinBreathTime.Properties.MaxValue = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.spinBreathTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinBreathTime.Properties.UseAdvancedMode = DevExpress.Utils.DefaultBoolean.False;
            this.spinBreathTime.Size = new System.Drawing.Size(117, 20);
            this.spinBreathTime.TabIndex = 103;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(264, 38);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(60, 14);
            this.labelControl8.TabIndex = 74;
            this.labelControl8.Text = "呼吸频率：";
            // 
            // checkbreathe
            // 
            this.checkbreathe.Location = new System.Drawing.Point(16, 35);
            this.checkbreathe.Name = "checkbreathe";
            this.checkbreathe.Properties.Caption = "启用呼吸效果";
            this.checkbreathe.Size = new System.Drawing.Size(102, 20);
            this.checkbreathe.TabIndex = 40;
            // 
            // PolygonSpecialEffectsUc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "PolygonSpecialEffectsUc";
            this.Size = new System.Drawing.Size(508, 73);
            this.Load += new System.EventHandler(this.PolygonSpecialEffectsUc_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinBreathTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkbreathe.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SpinEdit spinBreathTime;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.CheckEdit checkbreathe;
        private DevExpress.XtraEditors.LabelControl labelControl3;
    }
}
