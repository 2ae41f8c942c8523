namespace DalnoLin.Feature.UserControls
{
    partial class CtrlSimplePolygonStyleSetting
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
            this.components = new System.ComponentModel.Container();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.numericUpDownFillOpaque = new DevExpress.XtraEditors.SpinEdit();
            this.pictureBoxFillColor = new DevExpress.XtraEditors.PictureEdit();
            this.pictureBoxLineColor = new DevExpress.XtraEditors.PictureEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxLineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditLineWidth = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditLabelVisible = new DevExpress.XtraEditors.CheckEdit();
            this.numericUpDownOutOpaque = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFillOpaque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFillColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLineColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLineType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLineWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLabelVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutOpaque.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(346, 14);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 14);
            this.labelControl1.TabIndex = 17;
            this.labelControl1.Text = "%";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(188, 15);
            this.label4.Margin = new System.Windows.Forms.Padding(4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 14);
            this.label4.TabIndex = 17;
            this.label4.Text = "填充透明度：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 14);
            this.label2.Margin = new System.Windows.Forms.Padding(4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 14);
            this.label2.TabIndex = 7;
            this.label2.Text = "填充颜色：";
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // numericUpDownFillOpaque
            // 
            this.numericUpDownFillOpaque.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownFillOpaque.Location = new System.Drawing.Point(260, 12);
            this.numericUpDownFillOpaque.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownFillOpaque.Name = "numericUpDownFillOpaque";
            this.numericUpDownFillOpaque.Properties.Appearance.Options.UseTextOptions = true;
            this.numericUpDownFillOpaque.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numericUpDownFillOpaque.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDownFillOpaque.Properties.IsFloatValue = false;
            this.numericUpDownFillOpaque.Properties.MaskSettings.Set("mask", "N00");
            this.numericUpDownFillOpaque.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownFillOpaque.Size = new System.Drawing.Size(82, 20);
            this.numericUpDownFillOpaque.TabIndex = 2;
            this.numericUpDownFillOpaque.ValueChanged += new System.EventHandler(this.numericUpDownFillOpaque_ValueChanged);
            this.numericUpDownFillOpaque.EditValueChanged += new System.EventHandler(this.numericUpDownFillOpaque_EditValueChanged);
            // 
            // pictureBoxFillColor
            // 
            this.pictureBoxFillColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxFillColor.Location = new System.Drawing.Point(76, 12);
            this.pictureBoxFillColor.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxFillColor.Name = "pictureBoxFillColor";
            this.pictureBoxFillColor.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.pictureBoxFillColor.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBoxFillColor.Properties.NullText = " ";
            this.pictureBoxFillColor.Size = new System.Drawing.Size(100, 24);
            this.pictureBoxFillColor.TabIndex = 1;
            this.pictureBoxFillColor.Click += new System.EventHandler(this.pictureBoxFillColor_Click);
            // 
            // pictureBoxLineColor
            // 
            this.pictureBoxLineColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxLineColor.Location = new System.Drawing.Point(260, 44);
            this.pictureBoxLineColor.Name = "pictureBoxLineColor";
            this.pictureBoxLineColor.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.pictureBoxLineColor.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBoxLineColor.Properties.NullText = " ";
            this.pictureBoxLineColor.Properties.ShowMenu = false;
            this.pictureBoxLineColor.Size = new System.Drawing.Size(100, 24);
            this.pictureBoxLineColor.TabIndex = 43;
            this.pictureBoxLineColor.Click += new System.EventHandler(this.pictureBoxLineColor_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 14);
            this.label1.TabIndex = 50;
            this.label1.Text = "轮廓样式：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(200, 46);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 47;
            this.labelControl2.Text = "轮廓颜色：";
            // 
            // comboBoxLineType
            // 
            this.comboBoxLineType.EditValue = "实线";
            this.comboBoxLineType.Location = new System.Drawing.Point(76, 76);
            this.comboBoxLineType.Name = "comboBoxLineType";
            this.comboBoxLineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxLineType.Properties.Items.AddRange(new object[] {
            "实线",
            "虚线"});
            this.comboBoxLineType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxLineType.Size = new System.Drawing.Size(100, 20);
            this.comboBoxLineType.TabIndex = 46;
            this.comboBoxLineType.SelectedIndexChanged += new System.EventHandler(this.comboBoxLineType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 49;
            this.label3.Text = "轮廓粗细：";
            // 
            // spinEditLineWidth
            // 
            this.spinEditLineWidth.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditLineWidth.Location = new System.Drawing.Point(76, 44);
            this.spinEditLineWidth.Margin = new System.Windows.Forms.Padding(4);
            this.spinEditLineWidth.Name = "spinEditLineWidth";
            this.spinEditLineWidth.Properties.Appearance.Options.UseTextOptions = true;
            this.spinEditLineWidth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinEditLineWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditLineWidth.Properties.IsFloatValue = false;
            this.spinEditLineWidth.Properties.MaskSettings.Set("mask", "N00");
            this.spinEditLineWidth.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditLineWidth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spinEditLineWidth.Size = new System.Drawing.Size(100, 20);
            this.spinEditLineWidth.TabIndex = 51;
            this.spinEditLineWidth.EditValueChanged += new System.EventHandler(this.spinEditLineWidth_EditValueChanged);
            // 
            // checkEditLabelVisible
            // 
            this.checkEditLabelVisible.Location = new System.Drawing.Point(16, 112);
            this.checkEditLabelVisible.Name = "checkEditLabelVisible";
            this.checkEditLabelVisible.Properties.AutoWidth = true;
            this.checkEditLabelVisible.Properties.Caption = "显示标签";
            this.checkEditLabelVisible.Size = new System.Drawing.Size(71, 20);
            this.checkEditLabelVisible.TabIndex = 52;
            this.checkEditLabelVisible.CheckedChanged += new System.EventHandler(this.checkEditLabelVisible_CheckedChanged);
            // 
            // numericUpDownOutOpaque
            // 
            this.numericUpDownOutOpaque.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownOutOpaque.Location = new System.Drawing.Point(260, 76);
            this.numericUpDownOutOpaque.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownOutOpaque.Name = "numericUpDownOutOpaque";
            this.numericUpDownOutOpaque.Properties.Appearance.Options.UseTextOptions = true;
            this.numericUpDownOutOpaque.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numericUpDownOutOpaque.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDownOutOpaque.Properties.IsFloatValue = false;
            this.numericUpDownOutOpaque.Properties.MaskSettings.Set("mask", "N00");
            this.numericUpDownOutOpaque.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownOutOpaque.Size = new System.Drawing.Size(82, 20);
            this.numericUpDownOutOpaque.TabIndex = 53;
            this.numericUpDownOutOpaque.EditValueChanged += new System.EventHandler(this.numericUpDownOutOpaque_EditValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(346, 78);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 54;
            this.labelControl3.Text = "%";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(188, 79);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(72, 14);
            this.labelControl4.TabIndex = 55;
            this.labelControl4.Text = "轮廓透明度：";
            // 
            // CtrlSimplePolygonStyleSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numericUpDownOutOpaque);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.checkEditLabelVisible);
            this.Controls.Add(this.spinEditLineWidth);
            this.Controls.Add(this.pictureBoxLineColor);
            this.Controls.Add(this.numericUpDownFillOpaque);
            this.Controls.Add(this.pictureBoxFillColor);
            this.Controls.Add(this.comboBoxLineType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlSimplePolygonStyleSetting";
            this.Size = new System.Drawing.Size(390, 154);
            this.Load += new System.EventHandler(this.CtrlPolygonStylePage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFillOpaque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFillColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLineColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLineType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLineWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLabelVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutOpaque.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.SpinEdit numericUpDownFillOpaque;
        private DevExpress.XtraEditors.PictureEdit pictureBoxFillColor;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.PictureEdit pictureBoxLineColor;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxLineType;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.SpinEdit spinEditLineWidth;
        private DevExpress.XtraEditors.CheckEdit checkEditLabelVisible;
        private DevExpress.XtraEditors.SpinEdit numericUpDownOutOpaque;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
    }
}
