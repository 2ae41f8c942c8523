namespace GarneVex.Features.UserControl.FeatureStyleControl.Polygon.Material
{
    partial class TxCircleWaveMaterialCtrl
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.spintime = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spincount = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.spintime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spincount.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(473, 14);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 14);
            this.labelControl1.TabIndex = 105;
            this.labelControl1.Text = "秒";
            // 
            // spintime
            // 
            this.spintime.EditValue = new decimal(new int[] {0,0,0,0});
            this.spintime.Location = new System.Drawing.Point(325, 11);
            this.spintime.Name = "spintime";
            this.spintime.Properties.Appearance.Options.UseTextOptions = true;
            this.spintime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spintime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spintime.Properties.EditValueChangedDelay = 10;
            this.spintime.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.spintime.Properties.MaskSettings.Set("mask", "d");
            this.spintime.Size = new System.Drawing.Size(145, 20);
            this.spintime.TabIndex = 104;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(261, 14);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 103;
            this.labelControl2.Text = "持续时间：";
            // 
            // spincount
            // 
            this.spincount.EditValue = new decimal(new int[] {0,0,0,0});
            this.spincount.Location = new System.Drawing.Point(87, 11);
            this.spincount.Name = "spincount";
            this.spincount.Properties.Appearance.Options.UseTextOptions = true;
            this.spincount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spincount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spincount.Properties.EditValueChangedDelay = 10;
            this.spincount.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.spincount.Properties.MaskSettings.Set("mask", "d");
            this.spincount.Size = new System.Drawing.Size(154, 20);
            this.spincount.TabIndex = 101;
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(23, 14);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(60, 14);
            this.labelControl20.TabIndex = 100;
            this.labelControl20.Text = "波纹个数：";
            // 
            // TxCircleWaveMaterialCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.spintime);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.spincount);
            this.Controls.Add(this.labelControl20);
            this.Name = "CircleWaveMaterialCtrl";
            this.Size = new System.Drawing.Size(500, 42);
            ((System.ComponentModel.ISupportInitialize)(this.spintime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spincount.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit spintime;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spincount;
        private DevExpress.XtraEditors.LabelControl labelControl20;
    }
}
