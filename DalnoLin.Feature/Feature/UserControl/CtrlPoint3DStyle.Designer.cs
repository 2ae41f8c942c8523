using DevExpress.XtraEditors;
namespace DalnoLin.Feature.UserControl
{
    partial class CtrlPoint3DStyle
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
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.colorIconPickEdit = new CustomColorPickControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cbxIconAlign = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ckIconVisible = new DevExpress.XtraEditors.CheckEdit();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.numericUpDownIconScale = new DevExpress.XtraEditors.SpinEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.groupBox3 = new DevExpress.XtraEditors.GroupControl();
            this.colorTextPickEdit = new CustomColorPickControl();
            this.colorOutlinePickEdit = new CustomColorPickControl();
            this.nudTextOutlineWidth = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.nudTextSize = new DevExpress.XtraEditors.SpinEdit();
            this.comBoxFontAlign = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.comboxFontStyle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.chkTextVisible = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIconAlign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckIconVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIconScale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTextOutlineWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTextSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxFontAlign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboxFontStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTextVisible.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.colorIconPickEdit);
            this.groupBox2.Controls.Add(this.panelControl1);
            this.groupBox2.Controls.Add(this.cbxIconAlign);
            this.groupBox2.Controls.Add(this.ckIconVisible);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.labelControl4);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.numericUpDownIconScale);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(504, 130);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.Text = "图标风格";
            // 
            // colorIconPickEdit
            // 
            this.colorIconPickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorIconPickEdit.Location = new System.Drawing.Point(82, 90);
            this.colorIconPickEdit.Name = "colorIconPickEdit";
            this.colorIconPickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorIconPickEdit.TabIndex = 43;
            this.colorIconPickEdit.EditValueChanged += new System.EventHandler(this.colorIconPickEdit_EditValueChanged);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Location = new System.Drawing.Point(330, 58);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(48, 24);
            this.panelControl1.TabIndex = 31;
            // 
            // cbxIconAlign
            // 
            this.cbxIconAlign.EditValue = "居中";
            this.cbxIconAlign.Location = new System.Drawing.Point(330, 90);
            this.cbxIconAlign.Name = "cbxIconAlign";
            this.cbxIconAlign.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxIconAlign.Properties.Items.AddRange(new object[] {
            "左下",
            "左中",
            "左上",
            "中下",
            "居中",
            "中上",
            "右下",
            "右中",
            "右上"});
            this.cbxIconAlign.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxIconAlign.Size = new System.Drawing.Size(154, 20);
            this.cbxIconAlign.TabIndex = 30;
            this.cbxIconAlign.SelectedIndexChanged += new System.EventHandler(this.cbxIconAlign_SelectedIndexChanged);
            // 
            // ckIconVisible
            // 
            this.ckIconVisible.EditValue = true;
            this.ckIconVisible.Location = new System.Drawing.Point(12, 28);
            this.ckIconVisible.Name = "ckIconVisible";
            this.ckIconVisible.Properties.Caption = "显示图标";
            this.ckIconVisible.Size = new System.Drawing.Size(77, 20);
            this.ckIconVisible.TabIndex = 20;
            this.ckIconVisible.CheckedChanged += new System.EventHandler(this.ckIconVisible_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 92);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 14);
            this.label6.TabIndex = 17;
            this.label6.Text = "图标颜色：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(260, 92);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 16;
            this.labelControl4.Text = "图标对齐：";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(260, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 14);
            this.label1.TabIndex = 13;
            this.label1.Text = "图标路径：";
            // 
            // numericUpDownIconScale
            // 
            this.numericUpDownIconScale.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownIconScale.Location = new System.Drawing.Point(82, 58);
            this.numericUpDownIconScale.Name = "numericUpDownIconScale";
            this.numericUpDownIconScale.Properties.Appearance.Options.UseTextOptions = true;
            this.numericUpDownIconScale.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numericUpDownIconScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDownIconScale.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownIconScale.Properties.Mask.EditMask = "f1";
            this.numericUpDownIconScale.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDownIconScale.Size = new System.Drawing.Size(154, 20);
            this.numericUpDownIconScale.TabIndex = 3;
            this.numericUpDownIconScale.EditValueChanged += new System.EventHandler(this.numericUpDownIconScale_EditValueChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 14);
            this.label5.TabIndex = 1;
            this.label5.Text = "图标大小：";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.colorTextPickEdit);
            this.groupBox3.Controls.Add(this.colorOutlinePickEdit);
            this.groupBox3.Controls.Add(this.nudTextOutlineWidth);
            this.groupBox3.Controls.Add(this.labelControl8);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.nudTextSize);
            this.groupBox3.Controls.Add(this.comBoxFontAlign);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.labelControl5);
            this.groupBox3.Controls.Add(this.labelControl3);
            this.groupBox3.Controls.Add(this.comboxFontStyle);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.chkTextVisible);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.groupBox3.Location = new System.Drawing.Point(0, 130);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(504, 156);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.Text = "标注风格";
            // 
            // colorTextPickEdit
            // 
            this.colorTextPickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorTextPickEdit.Location = new System.Drawing.Point(82, 90);
            this.colorTextPickEdit.Name = "colorTextPickEdit";
            this.colorTextPickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorTextPickEdit.TabIndex = 42;
            this.colorTextPickEdit.EditValueChanged += new System.EventHandler(this.colorTextPickEdit_EditValueChanged);
            // 
            // colorOutlinePickEdit
            // 
            this.colorOutlinePickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorOutlinePickEdit.Location = new System.Drawing.Point(330, 122);
            this.colorOutlinePickEdit.Name = "colorOutlinePickEdit";
            this.colorOutlinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorOutlinePickEdit.TabIndex = 41;
            this.colorOutlinePickEdit.EditValueChanged += new System.EventHandler(this.colorOutlinePickEdit_EditValueChanged);
            // 
            // nudTextOutlineWidth
            // 
            this.nudTextOutlineWidth.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.nudTextOutlineWidth.Location = new System.Drawing.Point(82, 122);
            this.nudTextOutlineWidth.Name = "nudTextOutlineWidth";
            this.nudTextOutlineWidth.Properties.Appearance.Options.UseTextOptions = true;
            this.nudTextOutlineWidth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.nudTextOutlineWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.nudTextOutlineWidth.Properties.IsFloatValue = false;
            this.nudTextOutlineWidth.Properties.Mask.EditMask = "N00";
            this.nudTextOutlineWidth.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudTextOutlineWidth.Size = new System.Drawing.Size(154, 20);
            this.nudTextOutlineWidth.TabIndex = 40;
            this.nudTextOutlineWidth.EditValueChanged += new System.EventHandler(this.nudTextOutlineWidth_EditValueChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(12, 124);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(60, 14);
            this.labelControl8.TabIndex = 38;
            this.labelControl8.Text = "轮廓宽度：";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(260, 92);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 14);
            this.label8.TabIndex = 34;
            this.label8.Text = "文字大小：";
            // 
            // nudTextSize
            // 
            this.nudTextSize.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.nudTextSize.Location = new System.Drawing.Point(330, 90);
            this.nudTextSize.Name = "nudTextSize";
            this.nudTextSize.Properties.Appearance.Options.UseTextOptions = true;
            this.nudTextSize.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.nudTextSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.nudTextSize.Properties.IsFloatValue = false;
            this.nudTextSize.Properties.Mask.EditMask = "N00";
            this.nudTextSize.Properties.MaxValue = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.nudTextSize.Size = new System.Drawing.Size(154, 20);
            this.nudTextSize.TabIndex = 33;
            this.nudTextSize.EditValueChanged += new System.EventHandler(this.nudTextSize_EditValueChanged);
            // 
            // comBoxFontAlign
            // 
            this.comBoxFontAlign.EditValue = "居中";
            this.comBoxFontAlign.Location = new System.Drawing.Point(330, 58);
            this.comBoxFontAlign.Name = "comBoxFontAlign";
            this.comBoxFontAlign.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comBoxFontAlign.Properties.Items.AddRange(new object[] {
            "左下",
            "左中",
            "左上",
            "中下",
            "居中",
            "中上",
            "右下",
            "右中",
            "右上"});
            this.comBoxFontAlign.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comBoxFontAlign.Size = new System.Drawing.Size(154, 20);
            this.comBoxFontAlign.TabIndex = 29;
            this.comBoxFontAlign.SelectedIndexChanged += new System.EventHandler(this.comBoxFontAlign_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(260, 60);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 14);
            this.label9.TabIndex = 30;
            this.label9.Text = "文字对齐：";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(260, 124);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 14);
            this.labelControl5.TabIndex = 27;
            this.labelControl5.Text = "轮廓颜色：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 92);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 25;
            this.labelControl3.Text = "文字颜色：";
            // 
            // comboxFontStyle
            // 
            this.comboxFontStyle.EditValue = "黑体";
            this.comboxFontStyle.Location = new System.Drawing.Point(82, 58);
            this.comboxFontStyle.Name = "comboxFontStyle";
            this.comboxFontStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboxFontStyle.Properties.Items.AddRange(new object[] {
            "雅黑",
            "新宋体",
            "黑体",
            "宋体",
            "楷体",
            "华文仿宋"});
            this.comboxFontStyle.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboxFontStyle.Size = new System.Drawing.Size(154, 20);
            this.comboxFontStyle.TabIndex = 23;
            this.comboxFontStyle.SelectedIndexChanged += new System.EventHandler(this.comboxFontStyle_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(12, 60);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 14);
            this.label12.TabIndex = 24;
            this.label12.Text = "文字字体：";
            // 
            // chkTextVisible
            // 
            this.chkTextVisible.EditValue = true;
            this.chkTextVisible.Location = new System.Drawing.Point(12, 28);
            this.chkTextVisible.Name = "chkTextVisible";
            this.chkTextVisible.Properties.Caption = "显示名称";
            this.chkTextVisible.Size = new System.Drawing.Size(77, 20);
            this.chkTextVisible.TabIndex = 22;
            this.chkTextVisible.CheckedChanged += new System.EventHandler(this.chkTextVisible_CheckedChanged);
            // 
            // CtrlPoint3DStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Name = "CtrlPoint3DStyle";
            this.Size = new System.Drawing.Size(504, 286);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIconAlign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckIconVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIconScale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTextOutlineWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTextSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxFontAlign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboxFontStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTextVisible.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private GroupControl groupBox2;
        private LabelControl labelControl4;
        private LabelControl label1;
        private SpinEdit numericUpDownIconScale;
        private LabelControl label5;
        private LabelControl label6;
        private CheckEdit ckIconVisible;
        private System.Windows.Forms.ColorDialog colorDialog;
        private GroupControl groupBox3;
        private CheckEdit chkTextVisible;
        private ComboBoxEdit comboxFontStyle;
        private LabelControl label12;
        private LabelControl labelControl3;

        private LabelControl labelControl5;
        private ComboBoxEdit comBoxFontAlign;
        private LabelControl label9;
        private LabelControl label8;
        private SpinEdit nudTextSize;
        private ComboBoxEdit cbxIconAlign;


        private SpinEdit nudTextOutlineWidth;
        private LabelControl labelControl8;
        private CustomColorPickControl colorIconPickEdit;
        private CustomColorPickControl colorTextPickEdit;
        private CustomColorPickControl colorOutlinePickEdit;
        private PanelControl panelControl1;
    }
}
