namespace DalnoLin.Feature.UserControls
{
    partial class CtrlPolylineAdvancedStylePage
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
            this.groupPolylineStyle = new DevExpress.XtraEditors.GroupControl();
            this.colorLinePickEdit = new DalnoLin.Feature.UserControl.CustomColorPickControl();
            this.spinLIneWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.cbxLineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupPolylineStyle)).BeginInit();
            this.groupPolylineStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinLIneWidthEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLineType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPolylineStyle
            // 
            this.groupPolylineStyle.Controls.Add(this.colorLinePickEdit);
            this.groupPolylineStyle.Controls.Add(this.spinLIneWidthEdit);
            this.groupPolylineStyle.Controls.Add(this.cbxLineType);
            this.groupPolylineStyle.Controls.Add(this.labelControl7);
            this.groupPolylineStyle.Controls.Add(this.labelControl6);
            this.groupPolylineStyle.Controls.Add(this.labelControl4);
            this.groupPolylineStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPolylineStyle.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.groupPolylineStyle.Location = new System.Drawing.Point(0, 0);
            this.groupPolylineStyle.Name = "groupPolylineStyle";
            this.groupPolylineStyle.Size = new System.Drawing.Size(504, 96);
            this.groupPolylineStyle.TabIndex = 2;
            this.groupPolylineStyle.Text = "线样式";
            // 
            // colorLinePickEdit
            // 
            this.colorLinePickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorLinePickEdit.Location = new System.Drawing.Point(72, 26);
            this.colorLinePickEdit.Name = "colorLinePickEdit";
            this.colorLinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorLinePickEdit.TabIndex = 10;
            this.colorLinePickEdit.EditValueChanged += new System.EventHandler(this.colorLinePickEdit_EditValueChanged);
            // 
            // spinLIneWidthEdit
            // 
            this.spinLIneWidthEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinLIneWidthEdit.Location = new System.Drawing.Point(72, 58);
            this.spinLIneWidthEdit.Name = "spinLIneWidthEdit";
            this.spinLIneWidthEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinLIneWidthEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinLIneWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinLIneWidthEdit.Properties.IsFloatValue = false;
            this.spinLIneWidthEdit.Properties.MaskSettings.Set("mask", "N00");
            this.spinLIneWidthEdit.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinLIneWidthEdit.Size = new System.Drawing.Size(154, 20);
            this.spinLIneWidthEdit.TabIndex = 3;
            this.spinLIneWidthEdit.EditValueChanged += new System.EventHandler(this.spinLIneWidthEdit_EditValueChanged);
            // 
            // cbxLineType
            // 
            this.cbxLineType.EditValue = "实线";
            this.cbxLineType.Location = new System.Drawing.Point(314, 26);
            this.cbxLineType.Name = "cbxLineType";
            this.cbxLineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxLineType.Properties.DropDownRows = 5;
            this.cbxLineType.Properties.Items.AddRange(new object[] {
            "实线",
            "虚线"});
            this.cbxLineType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxLineType.Size = new System.Drawing.Size(154, 20);
            this.cbxLineType.TabIndex = 9;
            this.cbxLineType.SelectedIndexChanged += new System.EventHandler(this.cbxLineType_SelectedIndexChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(12, 60);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(60, 14);
            this.labelControl7.TabIndex = 7;
            this.labelControl7.Text = "标线线宽：";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(244, 28);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 14);
            this.labelControl6.TabIndex = 4;
            this.labelControl6.Text = "标线线型：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 28);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "标线颜色：";
            // 
            // CtrlPolylineAdvancedStylePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupPolylineStyle);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlPolylineAdvancedStylePage";
            this.Size = new System.Drawing.Size(504, 96);
            this.Load += new System.EventHandler(this.CtrlPolylineAdvancedStylePage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupPolylineStyle)).EndInit();
            this.groupPolylineStyle.ResumeLayout(false);
            this.groupPolylineStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinLIneWidthEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLineType.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl groupPolylineStyle;
        private DevExpress.XtraEditors.ComboBoxEdit cbxLineType;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit spinLIneWidthEdit;
        private DalnoLin.Feature.UserControl.CustomColorPickControl colorLinePickEdit;
    }
}
