namespace GarneVex.Features.UserControl.FeatureStyleControl.Polygon
{
    partial class TxPolygonEffectSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkbreathe = new DevExpress.XtraEditors.CheckEdit();
            this.spinbreathTime = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkbreathe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinbreathTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkbreathe
            // 
            this.checkbreathe.Location = new System.Drawing.Point(0, 9);
            this.checkbreathe.Name = "checkbreathe";
            this.checkbreathe.Properties.Caption = "呼吸";
            this.checkbreathe.Size = new System.Drawing.Size(54, 20);
            this.checkbreathe.TabIndex = 41;
            // 
            // spinbreathTime
            // 
            this.spinbreathTime.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinbreathTime.Location = new System.Drawing.Point(55, 7);
            this.spinbreathTime.Name = "spinbreathTime";
            this.spinbreathTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinbreathTime.Properties.MaskSettings.Set("mask", "f1");
            this.spinbreathTime.Properties.MaxValue = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.spinbreathTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinbreathTime.Size = new System.Drawing.Size(56, 20);
            this.spinbreathTime.TabIndex = 92;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(117, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(29, 14);
            this.labelControl1.TabIndex = 93;
            this.labelControl1.Text = "秒/次";
            // 
            // TxPolygonEffectSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spinbreathTime);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.checkbreathe);
            this.Name = "TxPolygonEffectSetting";
            this.Size = new System.Drawing.Size(480, 35);
            this.Load += new System.EventHandler(this.PolygonQuickFootStylePnl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkbreathe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinbreathTime.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.CheckEdit checkbreathe;
        private DevExpress.XtraEditors.SpinEdit spinbreathTime;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
