namespace DalnoLin.Feature
{
    partial class FrmBatchUpdateStylePolygon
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
            this.simpleButtonApply = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCanel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.groupBoxTexture = new DevExpress.XtraEditors.GroupControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.tboxVVal = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.cboxRepeatV = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.cboxRepeatU = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tBoxUVal = new DevExpress.XtraEditors.TextEdit();
            this.tboxVOrg = new DevExpress.XtraEditors.SpinEdit();
            this.tboxUOrg = new DevExpress.XtraEditors.SpinEdit();
            this.buttonTexPath = new DevExpress.XtraEditors.SimpleButton();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.tboxTexPath = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.groupBoxFill = new DevExpress.XtraEditors.GroupControl();
            this.pictureBoxFillColor = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.numericUpDownFillOpaque = new DevExpress.XtraEditors.SpinEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.groupBoxOutLine = new DevExpress.XtraEditors.GroupControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditLineWidth = new DevExpress.XtraEditors.SpinEdit();
            this.pictureBoxLineColor = new DevExpress.XtraEditors.PictureEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxLineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.numericUpDownLineOpaque = new DevExpress.XtraEditors.SpinEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.checkBoxOutline = new DevExpress.XtraEditors.CheckEdit();
            this.checkBoxFill = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUsingTexture = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxTexture)).BeginInit();
            this.groupBoxTexture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tboxVVal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxRepeatV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxRepeatU.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxUVal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tboxVOrg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tboxUOrg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tboxTexPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFill)).BeginInit();
            this.groupBoxFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFillColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFillOpaque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOutLine)).BeginInit();
            this.groupBoxOutLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLineWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLineColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLineType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineOpaque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxOutline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxFill.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUsingTexture.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonApply
            // 
            this.simpleButtonApply.Location = new System.Drawing.Point(171, 425);
            this.simpleButtonApply.Name = "simpleButtonApply";
            this.simpleButtonApply.Size = new System.Drawing.Size(62, 27);
            this.simpleButtonApply.TabIndex = 30;
            this.simpleButtonApply.Text = "应用";
            this.simpleButtonApply.Click += new System.EventHandler(this.simpleButtonApply_Click);
            // 
            // simpleButtonCanel
            // 
            this.simpleButtonCanel.Location = new System.Drawing.Point(307, 425);
            this.simpleButtonCanel.Name = "simpleButtonCanel";
            this.simpleButtonCanel.Size = new System.Drawing.Size(62, 27);
            this.simpleButtonCanel.TabIndex = 29;
            this.simpleButtonCanel.Text = "取消";
            this.simpleButtonCanel.Click += new System.EventHandler(this.simpleButtonCanel_Click);
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Location = new System.Drawing.Point(239, 425);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(62, 27);
            this.simpleButtonOk.TabIndex = 28;
            this.simpleButtonOk.Text = "确定";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // groupBoxTexture
            // 
            this.groupBoxTexture.Controls.Add(this.labelControl8);
            this.groupBoxTexture.Controls.Add(this.tboxVVal);
            this.groupBoxTexture.Controls.Add(this.label8);
            this.groupBoxTexture.Controls.Add(this.cboxRepeatV);
            this.groupBoxTexture.Controls.Add(this.label7);
            this.groupBoxTexture.Controls.Add(this.cboxRepeatU);
            this.groupBoxTexture.Controls.Add(this.labelControl4);
            this.groupBoxTexture.Controls.Add(this.labelControl5);
            this.groupBoxTexture.Controls.Add(this.tBoxUVal);
            this.groupBoxTexture.Controls.Add(this.tboxVOrg);
            this.groupBoxTexture.Controls.Add(this.tboxUOrg);
            this.groupBoxTexture.Controls.Add(this.buttonTexPath);
            this.groupBoxTexture.Controls.Add(this.label9);
            this.groupBoxTexture.Controls.Add(this.tboxTexPath);
            this.groupBoxTexture.Controls.Add(this.labelControl6);
            this.groupBoxTexture.Location = new System.Drawing.Point(10, 197);
            this.groupBoxTexture.Name = "groupBoxTexture";
            this.groupBoxTexture.Size = new System.Drawing.Size(369, 182);
            this.groupBoxTexture.TabIndex = 52;
            this.groupBoxTexture.Text = "纹理贴图";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(11, 154);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(84, 14);
            this.labelControl8.TabIndex = 60;
            this.labelControl8.Text = "纹理图片路径：";
            // 
            // tboxVVal
            // 
            this.tboxVVal.EditValue = "1";
            this.tboxVVal.Location = new System.Drawing.Point(267, 59);
            this.tboxVVal.Name = "tboxVVal";
            this.tboxVVal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tboxVVal.Size = new System.Drawing.Size(75, 20);
            this.tboxVVal.TabIndex = 31;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(242, 62);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 14);
            this.label8.TabIndex = 32;
            this.label8.Text = "值：";
            // 
            // cboxRepeatV
            // 
            this.cboxRepeatV.EditValue = "重复次数";
            this.cboxRepeatV.Location = new System.Drawing.Point(105, 59);
            this.cboxRepeatV.Name = "cboxRepeatV";
            this.cboxRepeatV.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxRepeatV.Properties.Items.AddRange(new object[] {
            "重复次数",
            "纹理长度（米）"});
            this.cboxRepeatV.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboxRepeatV.Size = new System.Drawing.Size(113, 20);
            this.cboxRepeatV.TabIndex = 34;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(11, 62);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 14);
            this.label7.TabIndex = 33;
            this.label7.Text = "纵向尺寸类型：";
            // 
            // cboxRepeatU
            // 
            this.cboxRepeatU.EditValue = "重复次数";
            this.cboxRepeatU.Location = new System.Drawing.Point(105, 27);
            this.cboxRepeatU.Name = "cboxRepeatU";
            this.cboxRepeatU.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxRepeatU.Properties.Items.AddRange(new object[] {
            "重复次数",
            "纹理长度（米）"});
            this.cboxRepeatU.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboxRepeatU.Size = new System.Drawing.Size(113, 20);
            this.cboxRepeatU.TabIndex = 59;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(11, 30);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(84, 14);
            this.labelControl4.TabIndex = 58;
            this.labelControl4.Text = "横向尺寸类型：";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(242, 30);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(24, 14);
            this.labelControl5.TabIndex = 57;
            this.labelControl5.Text = "值：";
            // 
            // tBoxUVal
            // 
            this.tBoxUVal.EditValue = "1";
            this.tBoxUVal.Location = new System.Drawing.Point(267, 27);
            this.tBoxUVal.Name = "tBoxUVal";
            this.tBoxUVal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tBoxUVal.Size = new System.Drawing.Size(75, 20);
            this.tBoxUVal.TabIndex = 56;
            // 
            // tboxVOrg
            // 
            this.tboxVOrg.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxVOrg.Location = new System.Drawing.Point(105, 120);
            this.tboxVOrg.Name = "tboxVOrg";
            this.tboxVOrg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tboxVOrg.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.tboxVOrg.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tboxVOrg.Size = new System.Drawing.Size(113, 20);
            this.tboxVOrg.TabIndex = 55;
            // 
            // tboxUOrg
            // 
            this.tboxUOrg.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxUOrg.Location = new System.Drawing.Point(105, 90);
            this.tboxUOrg.Name = "tboxUOrg";
            this.tboxUOrg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tboxUOrg.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.tboxUOrg.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tboxUOrg.Size = new System.Drawing.Size(113, 20);
            this.tboxUOrg.TabIndex = 54;
            // 
            // buttonTexPath
            // 
            this.buttonTexPath.Location = new System.Drawing.Point(307, 149);
            this.buttonTexPath.Name = "buttonTexPath";
            this.buttonTexPath.Size = new System.Drawing.Size(35, 23);
            this.buttonTexPath.TabIndex = 53;
            this.buttonTexPath.Text = "...";
            this.buttonTexPath.Click += new System.EventHandler(this.buttonTexPath_Click);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(11, 93);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 14);
            this.label9.TabIndex = 52;
            this.label9.Text = "横向起始偏移：";
            // 
            // tboxTexPath
            // 
            this.tboxTexPath.Location = new System.Drawing.Point(105, 151);
            this.tboxTexPath.Name = "tboxTexPath";
            this.tboxTexPath.Properties.ReadOnly = true;
            this.tboxTexPath.Size = new System.Drawing.Size(196, 20);
            this.tboxTexPath.TabIndex = 49;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(11, 123);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(84, 14);
            this.labelControl6.TabIndex = 48;
            this.labelControl6.Text = "纵向起始偏移：";
            // 
            // groupBoxFill
            // 
            this.groupBoxFill.Controls.Add(this.pictureBoxFillColor);
            this.groupBoxFill.Controls.Add(this.labelControl1);
            this.groupBoxFill.Controls.Add(this.label4);
            this.groupBoxFill.Controls.Add(this.numericUpDownFillOpaque);
            this.groupBoxFill.Controls.Add(this.label2);
            this.groupBoxFill.Location = new System.Drawing.Point(10, 7);
            this.groupBoxFill.Name = "groupBoxFill";
            this.groupBoxFill.Size = new System.Drawing.Size(369, 55);
            this.groupBoxFill.TabIndex = 51;
            this.groupBoxFill.Text = "填充风格";
            // 
            // pictureBoxFillColor
            // 
            this.pictureBoxFillColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxFillColor.Location = new System.Drawing.Point(81, 25);
            this.pictureBoxFillColor.Name = "pictureBoxFillColor";
            this.pictureBoxFillColor.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.pictureBoxFillColor.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBoxFillColor.Properties.NullText = " ";
            this.pictureBoxFillColor.Properties.ShowMenu = false;
            this.pictureBoxFillColor.Size = new System.Drawing.Size(85, 21);
            this.pictureBoxFillColor.TabIndex = 55;
            this.pictureBoxFillColor.Click += new System.EventHandler(this.pictureBoxFillColor_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(347, 28);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 14);
            this.labelControl1.TabIndex = 17;
            this.labelControl1.Text = "%";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(192, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 14);
            this.label4.TabIndex = 17;
            this.label4.Text = "不透明度：";
            // 
            // numericUpDownFillOpaque
            // 
            this.numericUpDownFillOpaque.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownFillOpaque.Location = new System.Drawing.Point(267, 25);
            this.numericUpDownFillOpaque.Name = "numericUpDownFillOpaque";
            this.numericUpDownFillOpaque.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDownFillOpaque.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownFillOpaque.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownFillOpaque.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 14);
            this.label2.TabIndex = 7;
            this.label2.Text = "填充颜色：";
            // 
            // groupBoxOutLine
            // 
            this.groupBoxOutLine.Controls.Add(this.labelControl7);
            this.groupBoxOutLine.Controls.Add(this.spinEditLineWidth);
            this.groupBoxOutLine.Controls.Add(this.pictureBoxLineColor);
            this.groupBoxOutLine.Controls.Add(this.label1);
            this.groupBoxOutLine.Controls.Add(this.labelControl2);
            this.groupBoxOutLine.Controls.Add(this.comboBoxLineType);
            this.groupBoxOutLine.Controls.Add(this.numericUpDownLineOpaque);
            this.groupBoxOutLine.Controls.Add(this.label3);
            this.groupBoxOutLine.Controls.Add(this.label20);
            this.groupBoxOutLine.Controls.Add(this.labelControl3);
            this.groupBoxOutLine.Location = new System.Drawing.Point(10, 71);
            this.groupBoxOutLine.Name = "groupBoxOutLine";
            this.groupBoxOutLine.Size = new System.Drawing.Size(369, 117);
            this.groupBoxOutLine.TabIndex = 50;
            this.groupBoxOutLine.Text = "轮廓线风格";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(172, 59);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(24, 14);
            this.labelControl7.TabIndex = 63;
            this.labelControl7.Text = "像素";
            // 
            // spinEditLineWidth
            // 
            this.spinEditLineWidth.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditLineWidth.Location = new System.Drawing.Point(81, 56);
            this.spinEditLineWidth.Name = "spinEditLineWidth";
            this.spinEditLineWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditLineWidth.Properties.DisplayFormat.FormatString = "n0";
            this.spinEditLineWidth.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditLineWidth.Properties.EditFormat.FormatString = "n0";
            this.spinEditLineWidth.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditLineWidth.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditLineWidth.Size = new System.Drawing.Size(85, 20);
            this.spinEditLineWidth.TabIndex = 56;
            // 
            // pictureBoxLineColor
            // 
            this.pictureBoxLineColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxLineColor.Location = new System.Drawing.Point(81, 26);
            this.pictureBoxLineColor.Name = "pictureBoxLineColor";
            this.pictureBoxLineColor.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.pictureBoxLineColor.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBoxLineColor.Properties.NullText = " ";
            this.pictureBoxLineColor.Properties.ShowMenu = false;
            this.pictureBoxLineColor.Size = new System.Drawing.Size(85, 21);
            this.pictureBoxLineColor.TabIndex = 54;
            this.pictureBoxLineColor.Click += new System.EventHandler(this.pictureBoxLineColor_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 14);
            this.label1.TabIndex = 62;
            this.label1.Text = "样式：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(10, 29);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 14);
            this.labelControl2.TabIndex = 58;
            this.labelControl2.Text = "颜色：";
            // 
            // comboBoxLineType
            // 
            this.comboBoxLineType.EditValue = "————————";
            this.comboBoxLineType.Location = new System.Drawing.Point(81, 86);
            this.comboBoxLineType.Name = "comboBoxLineType";
            this.comboBoxLineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxLineType.Properties.Items.AddRange(new object[] {
            "————————",
            "—— —— ——",
            "- - - - - - - - - -",
            "—— - —— - ——",
            "—— - - —— - - ——"});
            this.comboBoxLineType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxLineType.Size = new System.Drawing.Size(152, 20);
            this.comboBoxLineType.TabIndex = 57;
            // 
            // numericUpDownLineOpaque
            // 
            this.numericUpDownLineOpaque.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownLineOpaque.Location = new System.Drawing.Point(267, 26);
            this.numericUpDownLineOpaque.Name = "numericUpDownLineOpaque";
            this.numericUpDownLineOpaque.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDownLineOpaque.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownLineOpaque.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownLineOpaque.TabIndex = 55;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 14);
            this.label3.TabIndex = 61;
            this.label3.Text = "线宽：";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(192, 29);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(60, 14);
            this.label20.TabIndex = 59;
            this.label20.Text = "不透明度：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(347, 29);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 60;
            this.labelControl3.Text = "%";
            // 
            // checkBoxOutline
            // 
            this.checkBoxOutline.EditValue = true;
            this.checkBoxOutline.Location = new System.Drawing.Point(115, 390);
            this.checkBoxOutline.Name = "checkBoxOutline";
            this.checkBoxOutline.Properties.Caption = "是否显示轮廓线";
            this.checkBoxOutline.Size = new System.Drawing.Size(108, 19);
            this.checkBoxOutline.TabIndex = 49;
            this.checkBoxOutline.CheckedChanged += new System.EventHandler(this.checkBoxOutline_CheckedChanged);
            // 
            // checkBoxFill
            // 
            this.checkBoxFill.EditValue = true;
            this.checkBoxFill.Location = new System.Drawing.Point(20, 390);
            this.checkBoxFill.Name = "checkBoxFill";
            this.checkBoxFill.Properties.Caption = "是否填充";
            this.checkBoxFill.Size = new System.Drawing.Size(72, 19);
            this.checkBoxFill.TabIndex = 48;
            this.checkBoxFill.CheckedChanged += new System.EventHandler(this.checkBoxFill_CheckedChanged);
            // 
            // checkEditUsingTexture
            // 
            this.checkEditUsingTexture.EditValue = true;
            this.checkEditUsingTexture.Location = new System.Drawing.Point(244, 390);
            this.checkEditUsingTexture.Name = "checkEditUsingTexture";
            this.checkEditUsingTexture.Properties.Caption = "是否使用纹理贴图";
            this.checkEditUsingTexture.Size = new System.Drawing.Size(125, 19);
            this.checkEditUsingTexture.TabIndex = 53;
            this.checkEditUsingTexture.CheckedChanged += new System.EventHandler(this.checkEditUsingTexture_CheckedChanged);
            // 
            // FrmBatchUpdateStylePolygon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 465);
            this.Controls.Add(this.checkEditUsingTexture);
            this.Controls.Add(this.groupBoxTexture);
            this.Controls.Add(this.groupBoxFill);
            this.Controls.Add(this.groupBoxOutLine);
            this.Controls.Add(this.checkBoxOutline);
            this.Controls.Add(this.checkBoxFill);
            this.Controls.Add(this.simpleButtonApply);
            this.Controls.Add(this.simpleButtonCanel);
            this.Controls.Add(this.simpleButtonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmBatchUpdateStylePolygon";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量设置要素面风格";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBatchUpdateStylePolygon_FormClosing);
            this.Load += new System.EventHandler(this.FrmBatchUpdateStylePolygon_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxTexture)).EndInit();
            this.groupBoxTexture.ResumeLayout(false);
            this.groupBoxTexture.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tboxVVal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxRepeatV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxRepeatU.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxUVal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tboxVOrg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tboxUOrg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tboxTexPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFill)).EndInit();
            this.groupBoxFill.ResumeLayout(false);
            this.groupBoxFill.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFillColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFillOpaque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOutLine)).EndInit();
            this.groupBoxOutLine.ResumeLayout(false);
            this.groupBoxOutLine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLineWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLineColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLineType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineOpaque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxOutline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxFill.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUsingTexture.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private GeoScene.Globe.GSOGlobeControl globe; //三维球引用
        private GeoScene.Data.GSOFeatures fs = new GeoScene.Data.GSOFeatures();
        private GeoScene.Globe.GSOLayer layer;
        private DevExpress.XtraEditors.SimpleButton simpleButtonApply;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCanel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private GeoScene.Data.GSOSimplePolygonStyle3D oldStyle;
        private bool isHasApply = false; //是否已经应用修改
        private DevExpress.XtraEditors.GroupControl groupBoxTexture;
        private DevExpress.XtraEditors.GroupControl groupBoxFill;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.SpinEdit numericUpDownFillOpaque;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.GroupControl groupBoxOutLine;
        private DevExpress.XtraEditors.CheckEdit checkBoxOutline;
        private DevExpress.XtraEditors.CheckEdit checkBoxFill;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SpinEdit spinEditLineWidth;
        private DevExpress.XtraEditors.PictureEdit pictureBoxLineColor;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxLineType;
        private DevExpress.XtraEditors.SpinEdit numericUpDownLineOpaque;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label20;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit tboxVVal;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.ComboBoxEdit cboxRepeatV;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.ComboBoxEdit cboxRepeatU;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit tBoxUVal;
        private DevExpress.XtraEditors.SpinEdit tboxVOrg;
        private DevExpress.XtraEditors.SpinEdit tboxUOrg;
        private DevExpress.XtraEditors.SimpleButton buttonTexPath;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.TextEdit tboxTexPath;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.PictureEdit pictureBoxFillColor;
        private DevExpress.XtraEditors.CheckEdit checkEditUsingTexture;
    }
}
