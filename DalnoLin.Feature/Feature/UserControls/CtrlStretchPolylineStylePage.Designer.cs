namespace DalnoLin.Feature.UserControls
{
    partial class CtrlStretchPolylineStylePage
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupOutlineStyle = new DevExpress.XtraEditors.GroupControl();
            this.spinBodyOutlineWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.checkBodyLineVisible = new DevExpress.XtraEditors.CheckEdit();
            this.checkTailLineVisible = new DevExpress.XtraEditors.CheckEdit();
            this.colorBodyOutlinePickEdit = new DalnoLin.Feature.UserControl.CustomColorPickControl();
            this.spinTailOutlineWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.cbxBodyOutlineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbxTailOutlineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.colorTailOutlinePickEdit = new DalnoLin.Feature.UserControl.CustomColorPickControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.groupTextureMapSettings = new DevExpress.XtraEditors.GroupControl();
            this.panelBodyRepeatControl = new DevExpress.XtraEditors.PanelControl();
            this.labelBodyFillUnit = new DevExpress.XtraEditors.LabelControl();
            this.txtBodyHorizentalRepeatCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelBodyFill = new DevExpress.XtraEditors.LabelControl();
            this.txtBodyVerticalRepeatCount = new DevExpress.XtraEditors.TextEdit();
            this.pictureBodyFillImgEdit = new DevExpress.XtraEditors.PictureEdit();
            this.checkUseBodyTexture = new DevExpress.XtraEditors.CheckEdit();
            this.cbxBodyFillMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.groupVisibleSettings = new DevExpress.XtraEditors.GroupControl();
            this.colorFillPickEdit = new DalnoLin.Feature.UserControl.CustomColorPickControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.spinExtrudeValueEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.cbxStretchMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.groupOutlineStyle)).BeginInit();
            this.groupOutlineStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinBodyOutlineWidthEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBodyLineVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkTailLineVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTailOutlineWidthEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxBodyOutlineType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTailOutlineType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTextureMapSettings)).BeginInit();
            this.groupTextureMapSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBodyRepeatControl)).BeginInit();
            this.panelBodyRepeatControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyHorizentalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyVerticalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBodyFillImgEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseBodyTexture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxBodyFillMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVisibleSettings)).BeginInit();
            this.groupVisibleSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinExtrudeValueEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStretchMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupOutlineStyle
            // 
            this.groupOutlineStyle.Controls.Add(this.spinBodyOutlineWidthEdit);
            this.groupOutlineStyle.Controls.Add(this.checkBodyLineVisible);
            this.groupOutlineStyle.Controls.Add(this.checkTailLineVisible);
            this.groupOutlineStyle.Controls.Add(this.colorBodyOutlinePickEdit);
            this.groupOutlineStyle.Controls.Add(this.spinTailOutlineWidthEdit);
            this.groupOutlineStyle.Controls.Add(this.cbxBodyOutlineType);
            this.groupOutlineStyle.Controls.Add(this.cbxTailOutlineType);
            this.groupOutlineStyle.Controls.Add(this.labelControl7);
            this.groupOutlineStyle.Controls.Add(this.labelControl1);
            this.groupOutlineStyle.Controls.Add(this.labelControl6);
            this.groupOutlineStyle.Controls.Add(this.labelControl3);
            this.groupOutlineStyle.Controls.Add(this.labelControl5);
            this.groupOutlineStyle.Controls.Add(this.colorTailOutlinePickEdit);
            this.groupOutlineStyle.Controls.Add(this.labelControl11);
            this.groupOutlineStyle.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupOutlineStyle.Location = new System.Drawing.Point(0, 233);
            this.groupOutlineStyle.Name = "groupOutlineStyle";
            this.groupOutlineStyle.Size = new System.Drawing.Size(502, 165);
            this.groupOutlineStyle.TabIndex = 8;
            this.groupOutlineStyle.Text = "线样式";
            // 
            // spinBodyOutlineWidthEdit
            // 
            this.spinBodyOutlineWidthEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinBodyOutlineWidthEdit.Location = new System.Drawing.Point(335, 127);
            this.spinBodyOutlineWidthEdit.Name = "spinBodyOutlineWidthEdit";
            this.spinBodyOutlineWidthEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinBodyOutlineWidthEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinBodyOutlineWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinBodyOutlineWidthEdit.Properties.EditValueChangedDelay = 10;
            this.spinBodyOutlineWidthEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinBodyOutlineWidthEdit.Properties.IsFloatValue = false;
            this.spinBodyOutlineWidthEdit.Properties.MaskSettings.Set("mask", "N00");
            this.spinBodyOutlineWidthEdit.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinBodyOutlineWidthEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinBodyOutlineWidthEdit.Size = new System.Drawing.Size(140, 20);
            this.spinBodyOutlineWidthEdit.TabIndex = 38;
            this.spinBodyOutlineWidthEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // checkBodyLineVisible
            // 
            this.checkBodyLineVisible.EditValue = true;
            this.checkBodyLineVisible.Location = new System.Drawing.Point(16, 99);
            this.checkBodyLineVisible.Name = "checkBodyLineVisible";
            this.checkBodyLineVisible.Properties.Caption = "显示轮廓线";
            this.checkBodyLineVisible.Size = new System.Drawing.Size(85, 20);
            this.checkBodyLineVisible.TabIndex = 46;
            this.checkBodyLineVisible.CheckedChanged += new System.EventHandler(this.checkBodyLineVisible_CheckedChanged);
            // 
            // checkTailLineVisible
            // 
            this.checkTailLineVisible.EditValue = true;
            this.checkTailLineVisible.Location = new System.Drawing.Point(16, 27);
            this.checkTailLineVisible.Name = "checkTailLineVisible";
            this.checkTailLineVisible.Properties.Caption = "显示顶线";
            this.checkTailLineVisible.Size = new System.Drawing.Size(75, 20);
            this.checkTailLineVisible.TabIndex = 39;
            this.checkTailLineVisible.CheckedChanged += new System.EventHandler(this.checkTailLineVisible_CheckedChanged);
            // 
            // colorBodyOutlinePickEdit
            // 
            this.colorBodyOutlinePickEdit.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.colorBodyOutlinePickEdit.Location = new System.Drawing.Point(335, 95);
            this.colorBodyOutlinePickEdit.Name = "colorBodyOutlinePickEdit";
            this.colorBodyOutlinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorBodyOutlinePickEdit.TabIndex = 36;
            this.colorBodyOutlinePickEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // spinTailOutlineWidthEdit
            // 
            this.spinTailOutlineWidthEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinTailOutlineWidthEdit.Location = new System.Drawing.Point(335, 56);
            this.spinTailOutlineWidthEdit.Name = "spinTailOutlineWidthEdit";
            this.spinTailOutlineWidthEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinTailOutlineWidthEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinTailOutlineWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinTailOutlineWidthEdit.Properties.EditValueChangedDelay = 10;
            this.spinTailOutlineWidthEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinTailOutlineWidthEdit.Properties.IsFloatValue = false;
            this.spinTailOutlineWidthEdit.Properties.MaskSettings.Set("mask", "N00");
            this.spinTailOutlineWidthEdit.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinTailOutlineWidthEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinTailOutlineWidthEdit.Size = new System.Drawing.Size(140, 20);
            this.spinTailOutlineWidthEdit.TabIndex = 38;
            this.spinTailOutlineWidthEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // cbxBodyOutlineType
            // 
            this.cbxBodyOutlineType.EditValue = "实线";
            this.cbxBodyOutlineType.Location = new System.Drawing.Point(100, 127);
            this.cbxBodyOutlineType.Name = "cbxBodyOutlineType";
            this.cbxBodyOutlineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxBodyOutlineType.Properties.DropDownRows = 5;
            this.cbxBodyOutlineType.Properties.Items.AddRange(new object[] {
            "实线",
            "虚线"});
            this.cbxBodyOutlineType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxBodyOutlineType.Size = new System.Drawing.Size(140, 20);
            this.cbxBodyOutlineType.TabIndex = 35;
            this.cbxBodyOutlineType.SelectedIndexChanged += new System.EventHandler(this.StyleSettingChanged);
            this.cbxBodyOutlineType.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // cbxTailOutlineType
            // 
            this.cbxTailOutlineType.EditValue = "实线";
            this.cbxTailOutlineType.Location = new System.Drawing.Point(100, 55);
            this.cbxTailOutlineType.Name = "cbxTailOutlineType";
            this.cbxTailOutlineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxTailOutlineType.Properties.DropDownRows = 5;
            this.cbxTailOutlineType.Properties.Items.AddRange(new object[] {
            "实线",
            "虚线"});
            this.cbxTailOutlineType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxTailOutlineType.Size = new System.Drawing.Size(140, 20);
            this.cbxTailOutlineType.TabIndex = 35;
            this.cbxTailOutlineType.SelectedIndexChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(264, 131);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(64, 14);
            this.labelControl7.TabIndex = 34;
            this.labelControl7.Text = "轮廓线线宽:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(28, 59);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 33;
            this.labelControl1.Text = "顶线类型：";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(16, 131);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(72, 14);
            this.labelControl6.TabIndex = 33;
            this.labelControl6.Text = "轮廓线类型：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(264, 99);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(64, 14);
            this.labelControl3.TabIndex = 32;
            this.labelControl3.Text = "轮廓线颜色:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(278, 27);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(52, 14);
            this.labelControl5.TabIndex = 32;
            this.labelControl5.Text = "顶线颜色:";
            // 
            // colorTailOutlinePickEdit
            // 
            this.colorTailOutlinePickEdit.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.colorTailOutlinePickEdit.Location = new System.Drawing.Point(335, 24);
            this.colorTailOutlinePickEdit.Name = "colorTailOutlinePickEdit";
            this.colorTailOutlinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorTailOutlinePickEdit.TabIndex = 36;
            this.colorTailOutlinePickEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(278, 59);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(52, 14);
            this.labelControl11.TabIndex = 34;
            this.labelControl11.Text = "顶线线宽:";
            // 
            // groupTextureMapSettings
            // 
            this.groupTextureMapSettings.CaptionImageOptions.Location = DevExpress.Utils.GroupElementLocation.AfterText;
            this.groupTextureMapSettings.Controls.Add(this.panelBodyRepeatControl);
            this.groupTextureMapSettings.Controls.Add(this.pictureBodyFillImgEdit);
            this.groupTextureMapSettings.Controls.Add(this.checkUseBodyTexture);
            this.groupTextureMapSettings.Controls.Add(this.cbxBodyFillMode);
            this.groupTextureMapSettings.Controls.Add(this.labelControl14);
            this.groupTextureMapSettings.Controls.Add(this.labelControl15);
            this.groupTextureMapSettings.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupTextureMapSettings.Location = new System.Drawing.Point(0, 106);
            this.groupTextureMapSettings.Name = "groupTextureMapSettings";
            this.groupTextureMapSettings.Size = new System.Drawing.Size(504, 123);
            this.groupTextureMapSettings.TabIndex = 7;
            this.groupTextureMapSettings.Text = "体样式";
            // 
            // panelBodyRepeatControl
            // 
            this.panelBodyRepeatControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBodyRepeatControl.Controls.Add(this.labelBodyFillUnit);
            this.panelBodyRepeatControl.Controls.Add(this.txtBodyHorizentalRepeatCount);
            this.panelBodyRepeatControl.Controls.Add(this.labelControl12);
            this.panelBodyRepeatControl.Controls.Add(this.labelBodyFill);
            this.panelBodyRepeatControl.Controls.Add(this.txtBodyVerticalRepeatCount);
            this.panelBodyRepeatControl.Location = new System.Drawing.Point(11, 81);
            this.panelBodyRepeatControl.Name = "panelBodyRepeatControl";
            this.panelBodyRepeatControl.Size = new System.Drawing.Size(255, 35);
            this.panelBodyRepeatControl.TabIndex = 67;
            this.panelBodyRepeatControl.Visible = false;
            // 
            // labelBodyFillUnit
            // 
            this.labelBodyFillUnit.Location = new System.Drawing.Point(235, 9);
            this.labelBodyFillUnit.Name = "labelBodyFillUnit";
            this.labelBodyFillUnit.Size = new System.Drawing.Size(12, 14);
            this.labelBodyFillUnit.TabIndex = 69;
            this.labelBodyFillUnit.Text = "米";
            // 
            // txtBodyHorizentalRepeatCount
            // 
            this.txtBodyHorizentalRepeatCount.EditValue = "1";
            this.txtBodyHorizentalRepeatCount.Location = new System.Drawing.Point(75, 6);
            this.txtBodyHorizentalRepeatCount.Name = "txtBodyHorizentalRepeatCount";
            this.txtBodyHorizentalRepeatCount.Properties.EditFormat.FormatString = "d";
            this.txtBodyHorizentalRepeatCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            this.txtBodyHorizentalRepeatCount.Size = new System.Drawing.Size(70, 20);
            this.txtBodyHorizentalRepeatCount.TabIndex = 64;
            this.txtBodyHorizentalRepeatCount.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(148, 10);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(7, 14);
            this.labelControl12.TabIndex = 66;
            this.labelControl12.Text = "*";
            // 
            // labelBodyFill
            // 
            this.labelBodyFill.Location = new System.Drawing.Point(5, 11);
            this.labelBodyFill.Name = "labelBodyFill";
            this.labelBodyFill.Size = new System.Drawing.Size(60, 14);
            this.labelBodyFill.TabIndex = 63;
            this.labelBodyFill.Text = "横纵次数：";
            // 
            // txtBodyVerticalRepeatCount
            // 
            this.txtBodyVerticalRepeatCount.EditValue = "1";
            this.txtBodyVerticalRepeatCount.Location = new System.Drawing.Point(159, 6);
            this.txtBodyVerticalRepeatCount.Name = "txtBodyVerticalRepeatCount";
            this.txtBodyVerticalRepeatCount.Properties.EditFormat.FormatString = "d";
            this.txtBodyVerticalRepeatCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            this.txtBodyVerticalRepeatCount.Size = new System.Drawing.Size(70, 20);
            this.txtBodyVerticalRepeatCount.TabIndex = 65;
            this.txtBodyVerticalRepeatCount.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // pictureBodyFillImgEdit
            // 
            this.pictureBodyFillImgEdit.EditValue = global::DalnoLin.Feature.Properties.Resources.PolygonDefault;
            this.pictureBodyFillImgEdit.Enabled = false;
            this.pictureBodyFillImgEdit.Location = new System.Drawing.Point(334, 59);
            this.pictureBodyFillImgEdit.Name = "pictureBodyFillImgEdit";
            this.pictureBodyFillImgEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureBodyFillImgEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureBodyFillImgEdit.Size = new System.Drawing.Size(141, 56);
            this.pictureBodyFillImgEdit.TabIndex = 26;
            this.pictureBodyFillImgEdit.Click += new System.EventHandler(this.pictureBodyFillImgEdit_Click);
            // 
            // checkUseBodyTexture
            // 
            this.checkUseBodyTexture.Location = new System.Drawing.Point(16, 27);
            this.checkUseBodyTexture.Name = "checkUseBodyTexture";
            this.checkUseBodyTexture.Properties.Caption = "自定义立面纹理";
            this.checkUseBodyTexture.Size = new System.Drawing.Size(120, 20);
            this.checkUseBodyTexture.TabIndex = 25;
            this.checkUseBodyTexture.CheckedChanged += new System.EventHandler(this.checkUseBodyTexture_CheckedChanged);
            // 
            // cbxBodyFillMode
            // 
            this.cbxBodyFillMode.EditValue = "拉伸";
            this.cbxBodyFillMode.Enabled = false;
            this.cbxBodyFillMode.Location = new System.Drawing.Point(86, 55);
            this.cbxBodyFillMode.Name = "cbxBodyFillMode";
            this.cbxBodyFillMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxBodyFillMode.Properties.Items.AddRange(new object[] {
            "拉伸",
            "平铺",
            "填充"});
            this.cbxBodyFillMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxBodyFillMode.Size = new System.Drawing.Size(154, 20);
            this.cbxBodyFillMode.TabIndex = 19;
            this.cbxBodyFillMode.SelectedIndexChanged += new System.EventHandler(this.cbxBodyFillMode_SelectedIndexChanged);
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(264, 59);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(60, 14);
            this.labelControl14.TabIndex = 11;
            this.labelControl14.Text = "纹理贴图：";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(16, 59);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(60, 14);
            this.labelControl15.TabIndex = 10;
            this.labelControl15.Text = "填充类型：";
            // 
            // groupVisibleSettings
            // 
            this.groupVisibleSettings.AutoSize = true;
            this.groupVisibleSettings.Controls.Add(this.colorFillPickEdit);
            this.groupVisibleSettings.Controls.Add(this.labelControl4);
            this.groupVisibleSettings.Controls.Add(this.spinExtrudeValueEdit);
            this.groupVisibleSettings.Controls.Add(this.labelControl19);
            this.groupVisibleSettings.Controls.Add(this.labelControl9);
            this.groupVisibleSettings.Controls.Add(this.labelControl18);
            this.groupVisibleSettings.Controls.Add(this.cbxStretchMode);
            this.groupVisibleSettings.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupVisibleSettings.Location = new System.Drawing.Point(0, 0);
            this.groupVisibleSettings.Name = "groupVisibleSettings";
            this.groupVisibleSettings.Size = new System.Drawing.Size(503, 102);
            this.groupVisibleSettings.TabIndex = 1;
            this.groupVisibleSettings.Text = "拉伸参数";
            // 
            // colorFillPickEdit
            // 
            this.colorFillPickEdit.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.colorFillPickEdit.Location = new System.Drawing.Point(86, 23);
            this.colorFillPickEdit.Name = "colorFillPickEdit";
            this.colorFillPickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorFillPickEdit.TabIndex = 37;
            this.colorFillPickEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(16, 27);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 31;
            this.labelControl4.Text = "填充颜色：";
            // 
            // spinExtrudeValueEdit
            // 
            this.spinExtrudeValueEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinExtrudeValueEdit.Location = new System.Drawing.Point(334, 55);
            this.spinExtrudeValueEdit.Name = "spinExtrudeValueEdit";
            this.spinExtrudeValueEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinExtrudeValueEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinExtrudeValueEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinExtrudeValueEdit.Properties.EditValueChangedDelay = 10;
            this.spinExtrudeValueEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinExtrudeValueEdit.Properties.MaskSettings.Set("mask", "f");
            this.spinExtrudeValueEdit.Properties.MaxValue = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            0});
            this.spinExtrudeValueEdit.Size = new System.Drawing.Size(141, 20);
            this.spinExtrudeValueEdit.TabIndex = 30;
            this.spinExtrudeValueEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(479, 59);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(12, 14);
            this.labelControl19.TabIndex = 29;
            this.labelControl19.Text = "米";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(264, 59);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(60, 14);
            this.labelControl9.TabIndex = 27;
            this.labelControl9.Text = "拉伸高度：";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(16, 59);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(60, 14);
            this.labelControl18.TabIndex = 25;
            this.labelControl18.Text = "拉伸模式：";
            // 
            // cbxStretchMode
            // 
            this.cbxStretchMode.EditValue = "拉伸多少米";
            this.cbxStretchMode.Location = new System.Drawing.Point(86, 55);
            this.cbxStretchMode.Name = "cbxStretchMode";
            this.cbxStretchMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxStretchMode.Properties.Items.AddRange(new object[] {
            "拉伸多少米",
            "拉伸到固定高度",
            "拉伸到地表"});
            this.cbxStretchMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxStretchMode.Size = new System.Drawing.Size(154, 20);
            this.cbxStretchMode.TabIndex = 28;
            this.cbxStretchMode.SelectedIndexChanged += new System.EventHandler(this.cbxStretchMode_SelectedIndexChanged);
            this.cbxStretchMode.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // CtrlStretchPolylineStylePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupOutlineStyle);
            this.Controls.Add(this.groupTextureMapSettings);
            this.Controls.Add(this.groupVisibleSettings);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlStretchPolylineStylePage";
            this.Size = new System.Drawing.Size(508, 406);
            ((System.ComponentModel.ISupportInitialize)(this.groupOutlineStyle)).EndInit();
            this.groupOutlineStyle.ResumeLayout(false);
            this.groupOutlineStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinBodyOutlineWidthEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBodyLineVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkTailLineVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTailOutlineWidthEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxBodyOutlineType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTailOutlineType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTextureMapSettings)).EndInit();
            this.groupTextureMapSettings.ResumeLayout(false);
            this.groupTextureMapSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBodyRepeatControl)).EndInit();
            this.panelBodyRepeatControl.ResumeLayout(false);
            this.panelBodyRepeatControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyHorizentalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyVerticalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBodyFillImgEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseBodyTexture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxBodyFillMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVisibleSettings)).EndInit();
            this.groupVisibleSettings.ResumeLayout(false);
            this.groupVisibleSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinExtrudeValueEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStretchMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.GroupControl groupVisibleSettings;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.SpinEdit spinExtrudeValueEdit;
        private DevExpress.XtraEditors.ComboBoxEdit cbxStretchMode;
        private DevExpress.XtraEditors.SpinEdit spinBodyOutlineWidthEdit;
        private DalnoLin.Feature.UserControl.CustomColorPickControl colorFillPickEdit;
        private DalnoLin.Feature.UserControl.CustomColorPickControl colorBodyOutlinePickEdit;
        private DevExpress.XtraEditors.ComboBoxEdit cbxBodyOutlineType;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.GroupControl groupOutlineStyle;
        private DevExpress.XtraEditors.CheckEdit checkBodyLineVisible;
        private DevExpress.XtraEditors.CheckEdit checkTailLineVisible;
        private DevExpress.XtraEditors.SpinEdit spinTailOutlineWidthEdit;
        private DevExpress.XtraEditors.ComboBoxEdit cbxTailOutlineType;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DalnoLin.Feature.UserControl.CustomColorPickControl colorTailOutlinePickEdit;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.GroupControl groupTextureMapSettings;
        private DevExpress.XtraEditors.PanelControl panelBodyRepeatControl;
        private DevExpress.XtraEditors.TextEdit txtBodyHorizentalRepeatCount;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelBodyFill;
        private DevExpress.XtraEditors.TextEdit txtBodyVerticalRepeatCount;
        private DevExpress.XtraEditors.PictureEdit pictureBodyFillImgEdit;
        private DevExpress.XtraEditors.CheckEdit checkUseBodyTexture;
        private DevExpress.XtraEditors.ComboBoxEdit cbxBodyFillMode;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelBodyFillUnit;
    }
}
