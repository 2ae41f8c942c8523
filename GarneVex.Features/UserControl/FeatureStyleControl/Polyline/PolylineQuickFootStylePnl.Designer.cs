namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline
{
    partial class PolylineQuickFootStylePnl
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
            this.checkgrow = new DevExpress.XtraEditors.CheckEdit();
            this.spingrowTime = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinbreathTime = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkbreathe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkgrow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spingrowTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinbreathTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkbreathe
            // 
            this.checkbreathe.Location = new System.Drawing.Point(0, 7);
            this.checkbreathe.Name = "checkbreathe";
            this.checkbreathe.Properties.Caption = "呼吸";
            this.checkbreathe.Size = new System.Drawing.Size(52, 20);
            this.checkbreathe.TabIndex = 41;
            // 
            // checkgrow
            // 
            this.checkgrow.Location = new System.Drawing.Point(259, 7);
            this.checkgrow.Name = "checkgrow";
            this.checkgrow.Properties.Caption = "生长";
            this.checkgrow.Size = new System.Drawing.Size(53, 20);
            this.checkgrow.TabIndex = 87;
            // 
            // spingrowTime
            // 
            this.spingrowTime.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spingrowTime.Location = new System.Drawing.Point(307, 7);
            this.spingrowTime.Name = "spingrowTime";
            this.spingrowTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spingrowTime.Size = new System.Drawing.Size(56, 20);
            this.spingrowTime.TabIndex = 88;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(369, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 89;
            this.labelControl2.Text = "秒";
            // 
            // spinbreathTime
            // 
            this.spinbreathTime.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinbreathTime.Location = new System.Drawing.Point(58, 7);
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
            this.spinbreathTime.TabIndex = 90;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(120, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(29, 14);
            this.labelControl1.TabIndex = 91;
            this.labelControl1.Text = "秒/次";
            // 
            // PolylineQuickFootStylePnl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spinbreathTime);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.spingrowTime);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.checkgrow);
            this.Controls.Add(this.checkbreathe);
            this.Name = "PolylineQuickFootStylePnl";
            this.Size = new System.Drawing.Size(487, 35);
            ((System.ComponentModel.ISupportInitialize)(this.checkbreathe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkgrow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spingrowTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinbreathTime.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.CheckEdit checkbreathe;
        private DevExpress.XtraEditors.CheckEdit checkgrow;
        private DevExpress.XtraEditors.SpinEdit spingrowTime;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinbreathTime;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
