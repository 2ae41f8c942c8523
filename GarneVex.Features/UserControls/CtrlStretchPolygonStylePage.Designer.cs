namespace GarneVex.Features.UserControls
{
    partial class CtrlStretchPolygonStylePage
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
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.groupVisibleSettings = new DevExpress.XtraEditors.GroupControl();
            this.panelToolTip = new DevExpress.XtraEditors.PanelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.colorFillPickEdit = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.spinExtrudeValueEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.cbxStretchMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.groupOutlineStyle = new DevExpress.XtraEditors.GroupControl();
            this.spinBodyOutlineWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.checkBodyLineVisible = new DevExpress.XtraEditors.CheckEdit();
            this.checkTailLineVisible = new DevExpress.XtraEditors.CheckEdit();
            this.colorBodyOutlinePickEdit = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.spinTailOutlineWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.cbxBodyOutlineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbxTailOutlineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.colorTailOutlinePickEdit = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.groupTextureMapSettings = new DevExpress.XtraEditors.GroupControl();
            this.panelTailRepeatControl = new DevExpress.XtraEditors.PanelControl();
            this.labelTailFillUnit = new DevExpress.XtraEditors.LabelControl();
            this.txtTailHorizentalRepeatCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelTailFill = new DevExpress.XtraEditors.LabelControl();
            this.txtTailVerticalRepeatCount = new DevExpress.XtraEditors.TextEdit();
            this.pictureTailFillImgEdit = new DevExpress.XtraEditors.PictureEdit();
            this.checkUseTailTexture = new DevExpress.XtraEditors.CheckEdit();
            this.cbxTailFillMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVisibleSettings)).BeginInit();
            this.groupVisibleSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelToolTip)).BeginInit();
            this.panelToolTip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinExtrudeValueEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStretchMode.Properties)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.panelTailRepeatControl)).BeginInit();
            this.panelTailRepeatControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTailHorizentalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTailVerticalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTailFillImgEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseTailTexture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTailFillMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBodyRepeatControl)).BeginInit();
            this.panelBodyRepeatControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyHorizentalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyVerticalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBodyFillImgEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseBodyTexture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxBodyFillMode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // groupVisibleSettings
            // 
            this.groupVisibleSettings.AutoSize = true;
            this.groupVisibleSettings.Controls.Add(this.panelToolTip);
            this.groupVisibleSettings.Controls.Add(this.colorFillPickEdit);
            this.groupVisibleSettings.Controls.Add(this.labelControl4);
            this.groupVisibleSettings.Controls.Add(this.spinExtrudeValueEdit);
            this.groupVisibleSettings.Controls.Add(this.labelControl19);
            this.groupVisibleSettings.Controls.Add(this.labelControl9);
            this.groupVisibleSettings.Controls.Add(this.labelControl18);
            this.groupVisibleSettings.Controls.Add(this.cbxStretchMode);
            this.groupVisibleSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupVisibleSettings.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupVisibleSettings.Location = new System.Drawing.Point(10, 0);
            this.groupVisibleSettings.Name = "groupVisibleSettings";
            this.groupVisibleSettings.Size = new System.Drawing.Size(488, 109);
            this.groupVisibleSettings.TabIndex = 1;
            this.groupVisibleSettings.Text = "拉伸参数";
            // 
            // panelToolTip
            // 
            this.panelToolTip.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelToolTip.Controls.Add(this.labelControl17);
            this.panelToolTip.Controls.Add(this.pictureEdit1);
            this.panelToolTip.Enabled = false;
            this.panelToolTip.Location = new System.Drawing.Point(6, 85);
            this.panelToolTip.Name = "panelToolTip";
            this.panelToolTip.Size = new System.Drawing.Size(494, 21);
            this.panelToolTip.TabIndex = 72;
            this.panelToolTip.Visible = false;
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(20, 2);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(312, 14);
            this.labelControl17.TabIndex = 68;
            this.labelControl17.Text = "请在空间信息中调整高度模式为非依附模型，再启用拉伸。";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::GarneVex.Features.Properties.Resources.help_circle;
            this.pictureEdit1.Location = new System.Drawing.Point(3, 3);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEdit1.Size = new System.Drawing.Size(16, 16);
            this.pictureEdit1.TabIndex = 69;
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
            this.spinExtrudeValueEdit.Location = new System.Drawing.Point(325, 53);
            this.spinExtrudeValueEdit.Name = "spinExtrudeValueEdit";
            this.spinExtrudeValueEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinExtrudeValueEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinExtrudeValueEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinExtrudeValueEdit.Properties.EditValueChangedDelay = 10;
            this.spinExtrudeValueEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.spinExtrudeValueEdit.Properties.MaskSettings.Set("mask", "f");
            this.spinExtrudeValueEdit.Properties.MaxValue = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            0});
            this.spinExtrudeValueEdit.Size = new System.Drawing.Size(142, 20);
            this.spinExtrudeValueEdit.TabIndex = 30;
            this.spinExtrudeValueEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(471, 56);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(12, 14);
            this.labelControl19.TabIndex = 29;
            this.labelControl19.Text = "米";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(264, 56);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(60, 14);
            this.labelControl9.TabIndex = 27;
            this.labelControl9.Text = "拉伸高度：";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(16, 56);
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
            "拉伸到固定高度"});
            this.cbxStretchMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxStretchMode.Size = new System.Drawing.Size(154, 20);
            this.cbxStretchMode.TabIndex = 28;
            this.cbxStretchMode.SelectedIndexChanged += new System.EventHandler(this.cbxStretchMode_SelectedIndexChanged);
            this.cbxStretchMode.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Enabled = false;
            this.labelControl7.Location = new System.Drawing.Point(253, 131);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(64, 14);
            this.labelControl7.TabIndex = 34;
            this.labelControl7.Text = "轮廓线线宽:";
            this.labelControl7.Visible = false;
            // 
            // labelControl6
            // 
            this.labelControl6.Enabled = false;
            this.labelControl6.Location = new System.Drawing.Point(16, 131);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(72, 14);
            this.labelControl6.TabIndex = 33;
            this.labelControl6.Text = "轮廓线类型：";
            this.labelControl6.Visible = false;
            // 
            // labelControl3
            // 
            this.labelControl3.Enabled = false;
            this.labelControl3.Location = new System.Drawing.Point(253, 99);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(64, 14);
            this.labelControl3.TabIndex = 32;
            this.labelControl3.Text = "轮廓线颜色:";
            this.labelControl3.Visible = false;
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
            this.groupOutlineStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupOutlineStyle.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupOutlineStyle.Location = new System.Drawing.Point(10, 330);
            this.groupOutlineStyle.Name = "groupOutlineStyle";
            this.groupOutlineStyle.Size = new System.Drawing.Size(488, 89);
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
            this.spinBodyOutlineWidthEdit.Enabled = false;
            this.spinBodyOutlineWidthEdit.Location = new System.Drawing.Point(325, 127);
            this.spinBodyOutlineWidthEdit.Name = "spinBodyOutlineWidthEdit";
            this.spinBodyOutlineWidthEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinBodyOutlineWidthEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinBodyOutlineWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinBodyOutlineWidthEdit.Properties.EditValueChangedDelay = 10;
            this.spinBodyOutlineWidthEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.spinBodyOutlineWidthEdit.Properties.IsFloatValue = false;
            this.spinBodyOutlineWidthEdit.Properties.MaskSettings.Set("mask", "N00");
            this.spinBodyOutlineWidthEdit.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinBodyOutlineWidthEdit.Size = new System.Drawing.Size(140, 20);
            this.spinBodyOutlineWidthEdit.TabIndex = 38;
            this.spinBodyOutlineWidthEdit.Visible = false;
            this.spinBodyOutlineWidthEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // checkBodyLineVisible
            // 
            this.checkBodyLineVisible.EditValue = true;
            this.checkBodyLineVisible.Enabled = false;
            this.checkBodyLineVisible.Location = new System.Drawing.Point(16, 99);
            this.checkBodyLineVisible.Name = "checkBodyLineVisible";
            this.checkBodyLineVisible.Properties.Caption = "显示轮廓线";
            this.checkBodyLineVisible.Size = new System.Drawing.Size(85, 20);
            this.checkBodyLineVisible.TabIndex = 46;
            this.checkBodyLineVisible.Visible = false;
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
            this.colorBodyOutlinePickEdit.Enabled = false;
            this.colorBodyOutlinePickEdit.Location = new System.Drawing.Point(325, 95);
            this.colorBodyOutlinePickEdit.Name = "colorBodyOutlinePickEdit";
            this.colorBodyOutlinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorBodyOutlinePickEdit.TabIndex = 36;
            this.colorBodyOutlinePickEdit.Visible = false;
            this.colorBodyOutlinePickEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // spinTailOutlineWidthEdit
            // 
            this.spinTailOutlineWidthEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinTailOutlineWidthEdit.Location = new System.Drawing.Point(325, 55);
            this.spinTailOutlineWidthEdit.Name = "spinTailOutlineWidthEdit";
            this.spinTailOutlineWidthEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinTailOutlineWidthEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinTailOutlineWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinTailOutlineWidthEdit.Properties.EditValueChangedDelay = 10;
            this.spinTailOutlineWidthEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.spinTailOutlineWidthEdit.Properties.IsFloatValue = false;
            this.spinTailOutlineWidthEdit.Properties.MaskSettings.Set("mask", "N00");
            this.spinTailOutlineWidthEdit.Properties.MaxValue = new decimal(new int[] {
            999,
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
            this.cbxBodyOutlineType.Enabled = false;
            this.cbxBodyOutlineType.Location = new System.Drawing.Point(100, 125);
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
            this.cbxBodyOutlineType.Visible = false;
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
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(28, 59);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 33;
            this.labelControl1.Text = "顶线类型：";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(265, 27);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(52, 14);
            this.labelControl5.TabIndex = 32;
            this.labelControl5.Text = "顶线颜色:";
            // 
            // colorTailOutlinePickEdit
            // 
            this.colorTailOutlinePickEdit.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.colorTailOutlinePickEdit.Location = new System.Drawing.Point(325, 23);
            this.colorTailOutlinePickEdit.Name = "colorTailOutlinePickEdit";
            this.colorTailOutlinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorTailOutlinePickEdit.TabIndex = 36;
            this.colorTailOutlinePickEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            this.colorTailOutlinePickEdit.Load += new System.EventHandler(this.colorTailOutlinePickEdit_Load);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(265, 59);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(52, 14);
            this.labelControl11.TabIndex = 34;
            this.labelControl11.Text = "顶线线宽:";
            // 
            // groupTextureMapSettings
            // 
            this.groupTextureMapSettings.CaptionImageOptions.Location = DevExpress.Utils.GroupElementLocation.AfterText;
            this.groupTextureMapSettings.Controls.Add(this.panelTailRepeatControl);
            this.groupTextureMapSettings.Controls.Add(this.pictureTailFillImgEdit);
            this.groupTextureMapSettings.Controls.Add(this.checkUseTailTexture);
            this.groupTextureMapSettings.Controls.Add(this.cbxTailFillMode);
            this.groupTextureMapSettings.Controls.Add(this.labelControl10);
            this.groupTextureMapSettings.Controls.Add(this.labelControl16);
            this.groupTextureMapSettings.Controls.Add(this.panelBodyRepeatControl);
            this.groupTextureMapSettings.Controls.Add(this.pictureBodyFillImgEdit);
            this.groupTextureMapSettings.Controls.Add(this.checkUseBodyTexture);
            this.groupTextureMapSettings.Controls.Add(this.cbxBodyFillMode);
            this.groupTextureMapSettings.Controls.Add(this.labelControl14);
            this.groupTextureMapSettings.Controls.Add(this.labelControl15);
            this.groupTextureMapSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupTextureMapSettings.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupTextureMapSettings.Location = new System.Drawing.Point(10, 109);
            this.groupTextureMapSettings.Name = "groupTextureMapSettings";
            this.groupTextureMapSettings.Size = new System.Drawing.Size(488, 221);
            this.groupTextureMapSettings.TabIndex = 7;
            this.groupTextureMapSettings.Text = "体样式";
            // 
            // panelTailRepeatControl
            // 
            this.panelTailRepeatControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTailRepeatControl.Controls.Add(this.labelTailFillUnit);
            this.panelTailRepeatControl.Controls.Add(this.txtTailHorizentalRepeatCount);
            this.panelTailRepeatControl.Controls.Add(this.labelControl2);
            this.panelTailRepeatControl.Controls.Add(this.labelTailFill);
            this.panelTailRepeatControl.Controls.Add(this.txtTailVerticalRepeatCount);
            this.panelTailRepeatControl.Location = new System.Drawing.Point(11, 182);
            this.panelTailRepeatControl.Name = "panelTailRepeatControl";
            this.panelTailRepeatControl.Size = new System.Drawing.Size(255, 31);
            this.panelTailRepeatControl.TabIndex = 73;
            this.panelTailRepeatControl.Visible = false;
            // 
            // labelTailFillUnit
            // 
            this.labelTailFillUnit.Location = new System.Drawing.Point(235, 9);
            this.labelTailFillUnit.Name = "labelTailFillUnit";
            this.labelTailFillUnit.Size = new System.Drawing.Size(12, 14);
            this.labelTailFillUnit.TabIndex = 74;
            this.labelTailFillUnit.Text = "米";
            // 
            // txtTailHorizentalRepeatCount
            // 
            this.txtTailHorizentalRepeatCount.EditValue = "1";
            this.txtTailHorizentalRepeatCount.Location = new System.Drawing.Point(75, 6);
            this.txtTailHorizentalRepeatCount.Name = "txtTailHorizentalRepeatCount";
            this.txtTailHorizentalRepeatCount.Properties.EditFormat.FormatString = "d";
            this.txtTailHorizentalRepeatCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            this.txtTailHorizentalRepeatCount.Size = new System.Drawing.Size(70, 20);
            this.txtTailHorizentalRepeatCount.TabIndex = 64;
            this.txtTailHorizentalRepeatCount.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(149, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(7, 14);
            this.labelControl2.TabIndex = 66;
            this.labelControl2.Text = "*";
            // 
            // labelTailFill
            // 
            this.labelTailFill.Location = new System.Drawing.Point(7, 10);
            this.labelTailFill.Name = "labelTailFill";
            this.labelTailFill.Size = new System.Drawing.Size(60, 14);
            this.labelTailFill.TabIndex = 63;
            this.labelTailFill.Text = "横纵次数：";
            // 
            // txtTailVerticalRepeatCount
            // 
            this.txtTailVerticalRepeatCount.EditValue = "1";
            this.txtTailVerticalRepeatCount.Location = new System.Drawing.Point(159, 6);
            this.txtTailVerticalRepeatCount.Name = "txtTailVerticalRepeatCount";
            this.txtTailVerticalRepeatCount.Properties.EditFormat.FormatString = "d";
            this.txtTailVerticalRepeatCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTailVerticalRepeatCount.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            this.txtTailVerticalRepeatCount.Size = new System.Drawing.Size(70, 20);
            this.txtTailVerticalRepeatCount.TabIndex = 65;
            this.txtTailVerticalRepeatCount.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // pictureTailFillImgEdit
            // 
            this.pictureTailFillImgEdit.EditValue = global::GarneVex.Features.Properties.Resources.PolygonDefault;
            this.pictureTailFillImgEdit.Enabled = false;
            this.pictureTailFillImgEdit.Location = new System.Drawing.Point(325, 163);
            this.pictureTailFillImgEdit.Name = "pictureTailFillImgEdit";
            this.pictureTailFillImgEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureTailFillImgEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureTailFillImgEdit.Size = new System.Drawing.Size(146, 54);
            this.pictureTailFillImgEdit.TabIndex = 72;
            this.pictureTailFillImgEdit.Click += new System.EventHandler(this.pictureTailFillImgEdit_Click);
            // 
            // checkUseTailTexture
            // 
            this.checkUseTailTexture.Location = new System.Drawing.Point(16, 131);
            this.checkUseTailTexture.Name = "checkUseTailTexture";
            this.checkUseTailTexture.Properties.Caption = "自定义顶面纹理";
            this.checkUseTailTexture.Size = new System.Drawing.Size(118, 20);
            this.checkUseTailTexture.TabIndex = 71;
            this.checkUseTailTexture.CheckedChanged += new System.EventHandler(this.checkUseTailTexture_CheckedChanged);
            // 
            // cbxTailFillMode
            // 
            this.cbxTailFillMode.EditValue = "拉伸";
            this.cbxTailFillMode.Enabled = false;
            this.cbxTailFillMode.Location = new System.Drawing.Point(86, 159);
            this.cbxTailFillMode.Name = "cbxTailFillMode";
            this.cbxTailFillMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxTailFillMode.Properties.Items.AddRange(new object[] {
            "拉伸",
            "平铺",
            "填充"});
            this.cbxTailFillMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxTailFillMode.Size = new System.Drawing.Size(154, 20);
            this.cbxTailFillMode.TabIndex = 70;
            this.cbxTailFillMode.SelectedIndexChanged += new System.EventHandler(this.cbxTailFillMode_SelectedIndexChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(264, 163);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(60, 14);
            this.labelControl10.TabIndex = 69;
            this.labelControl10.Text = "纹理贴图：";
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(16, 161);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(60, 14);
            this.labelControl16.TabIndex = 68;
            this.labelControl16.Text = "填充类型：";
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
            this.panelBodyRepeatControl.Size = new System.Drawing.Size(255, 31);
            this.panelBodyRepeatControl.TabIndex = 67;
            this.panelBodyRepeatControl.Visible = false;
            // 
            // labelBodyFillUnit
            // 
            this.labelBodyFillUnit.Location = new System.Drawing.Point(235, 10);
            this.labelBodyFillUnit.Name = "labelBodyFillUnit";
            this.labelBodyFillUnit.Size = new System.Drawing.Size(12, 14);
            this.labelBodyFillUnit.TabIndex = 75;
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
            this.labelControl12.Location = new System.Drawing.Point(149, 10);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(7, 14);
            this.labelControl12.TabIndex = 66;
            this.labelControl12.Text = "*";
            // 
            // labelBodyFill
            // 
            this.labelBodyFill.Location = new System.Drawing.Point(7, 10);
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
            this.pictureBodyFillImgEdit.EditValue = global::GarneVex.Features.Properties.Resources.PolygonDefault;
            this.pictureBodyFillImgEdit.Enabled = false;
            this.pictureBodyFillImgEdit.Location = new System.Drawing.Point(325, 58);
            this.pictureBodyFillImgEdit.Name = "pictureBodyFillImgEdit";
            this.pictureBodyFillImgEdit.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            this.pictureBodyFillImgEdit.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBodyFillImgEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureBodyFillImgEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureBodyFillImgEdit.Size = new System.Drawing.Size(146, 54);
            this.pictureBodyFillImgEdit.TabIndex = 26;
            this.pictureBodyFillImgEdit.Click += new System.EventHandler(this.pictureBodyFillImgEdit_Click);
            // 
            // checkUseBodyTexture
            // 
            this.checkUseBodyTexture.Location = new System.Drawing.Point(16, 27);
            this.checkUseBodyTexture.Name = "checkUseBodyTexture";
            this.checkUseBodyTexture.Properties.Caption = "自定义侧面纹理";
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
            // CtrlStretchPolygonStylePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupOutlineStyle);
            this.Controls.Add(this.groupTextureMapSettings);
            this.Controls.Add(this.groupVisibleSettings);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlStretchPolygonStylePage";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.Size = new System.Drawing.Size(508, 497);
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVisibleSettings)).EndInit();
            this.groupVisibleSettings.ResumeLayout(false);
            this.groupVisibleSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelToolTip)).EndInit();
            this.panelToolTip.ResumeLayout(false);
            this.panelToolTip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinExtrudeValueEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStretchMode.Properties)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.panelTailRepeatControl)).EndInit();
            this.panelTailRepeatControl.ResumeLayout(false);
            this.panelTailRepeatControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTailHorizentalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTailVerticalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTailFillImgEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseTailTexture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTailFillMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBodyRepeatControl)).EndInit();
            this.panelBodyRepeatControl.ResumeLayout(false);
            this.panelBodyRepeatControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyHorizentalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyVerticalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBodyFillImgEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseBodyTexture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxBodyFillMode.Properties)).EndInit();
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
        private GarneVex.Features.UserControl.CustomColorPickControl colorFillPickEdit;
        private GarneVex.Features.UserControl.CustomColorPickControl colorBodyOutlinePickEdit;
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
        private GarneVex.Features.UserControl.CustomColorPickControl colorTailOutlinePickEdit;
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
        private DevExpress.XtraEditors.PanelControl panelTailRepeatControl;
        private DevExpress.XtraEditors.TextEdit txtTailHorizentalRepeatCount;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelTailFill;
        private DevExpress.XtraEditors.TextEdit txtTailVerticalRepeatCount;
        private DevExpress.XtraEditors.PictureEdit pictureTailFillImgEdit;
        private DevExpress.XtraEditors.CheckEdit checkUseTailTexture;
        private DevExpress.XtraEditors.ComboBoxEdit cbxTailFillMode;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.PanelControl panelToolTip;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl labelBodyFillUnit;
        private DevExpress.XtraEditors.LabelControl labelTailFillUnit;
    }
}
