namespace DalnoLin.Feature.UserControl.FeatureStyleControl.Label
{
    partial class CtrlLabelSimpleBackStyle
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
            this.labelBackColor = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.colorBackColorPickEdit = new CustomColorPickControl();
            this.cbxFillMode = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFillMode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelBackColor
            // 
            this.labelBackColor.Location = new System.Drawing.Point(248, 4);
            this.labelBackColor.Name = "labelBackColor";
            this.labelBackColor.Size = new System.Drawing.Size(60, 14);
            this.labelBackColor.TabIndex = 52;
            this.labelBackColor.Text = "背景颜色：";
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(0, 4);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(60, 14);
            this.labelControl16.TabIndex = 50;
            this.labelControl16.Text = "填充方式：";
            // 
            // colorBackColorPickEdit
            // 
            this.colorBackColorPickEdit.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.colorBackColorPickEdit.Location = new System.Drawing.Point(318, 2);
            this.colorBackColorPickEdit.Name = "colorBackColorPickEdit";
            this.colorBackColorPickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorBackColorPickEdit.TabIndex = 53;
            this.colorBackColorPickEdit.EditValueChanged += new System.EventHandler(this.colorBackColorPickEdit_EditValueChanged);
            // 
            // cbxFillMode
            // 
            this.cbxFillMode.EditValue = "纯色填充";
            this.cbxFillMode.Location = new System.Drawing.Point(70, 2);
            this.cbxFillMode.Name = "cbxFillMode";
            this.cbxFillMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxFillMode.Properties.Items.AddRange(new object[] {
            "纯色填充",
            "渐变色填充",
            "图片填充"});
            this.cbxFillMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbxFillMode.Size = new System.Drawing.Size(154, 20);
            this.cbxFillMode.TabIndex = 49;
            this.cbxFillMode.SelectedIndexChanged += new System.EventHandler(this.cbxFillMode_SelectedIndexChanged);
            this.cbxFillMode.EditValueChanged += new System.EventHandler(this.cbxFillMode_EditValueChanged);
            // 
            // CtrlLabelSimpleBackStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorBackColorPickEdit);
            this.Controls.Add(this.labelBackColor);
            this.Controls.Add(this.cbxFillMode);
            this.Controls.Add(this.labelControl16);
            this.Name = "CtrlLabelSimpleBackStyle";
            this.Size = new System.Drawing.Size(475, 32);
            ((System.ComponentModel.ISupportInitialize)(this.cbxFillMode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.LabelControl labelBackColor;
        private DevExpress.XtraEditors.ComboBoxEdit cbxFillMode;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private CustomColorPickControl colorBackColorPickEdit;
    }
}
