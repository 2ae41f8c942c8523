namespace DalnoLin.Feature.UserControl
{
    partial class CustomColorPickControl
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
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtTransparency = new DevExpress.XtraEditors.TextEdit();
            this.colorFillPickEdit = new CustomColorPickEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTransparency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorFillPickEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(143, 3);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(12, 14);
            this.labelControl8.TabIndex = 19;
            this.labelControl8.Text = "%";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(56, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(52, 14);
            this.labelControl1.TabIndex = 18;
            this.labelControl1.Text = "不透明度:";
            // 
            // txtTransparency
            // 
            this.txtTransparency.EditValue = "212";
            this.txtTransparency.Location = new System.Drawing.Point(110, 0);
            this.txtTransparency.Name = "txtTransparency";
            this.txtTransparency.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtTransparency.Properties.MaskSettings.Set("mask", "d");
            this.txtTransparency.Size = new System.Drawing.Size(30, 20);
            this.txtTransparency.TabIndex = 17;
            this.txtTransparency.EditValueChanged += new System.EventHandler(this.txtTransparency_EditValueChanged);
            this.txtTransparency.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTransparency_KeyPress);
            // 
            // colorFillPickEdit
            // 
            this.colorFillPickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorFillPickEdit.Location = new System.Drawing.Point(0, 0);
            this.colorFillPickEdit.Name = "colorFillPickEdit";
            this.colorFillPickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorFillPickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorFillPickEdit.Size = new System.Drawing.Size(52, 20);
            this.colorFillPickEdit.TabIndex = 16;
            this.colorFillPickEdit.EditValueChanged += new System.EventHandler(this.colorFillPickEdit_EditValueChanged);
            // 
            // CustomColorPickControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtTransparency);
            this.Controls.Add(this.colorFillPickEdit);
            this.Name = "CustomColorPickControl";
            this.Size = new System.Drawing.Size(160, 24);
            ((System.ComponentModel.ISupportInitialize)(this.txtTransparency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorFillPickEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtTransparency;
        private CustomColorPickEdit colorFillPickEdit;
    }
}
