namespace GarneVex.PluginCommon.UserControl.CoordinateControl
{
    partial class Control_CoordinatePrjInfo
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
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.picEditUsePrjCoord = new DevExpress.XtraEditors.PictureEdit();
            this.panelControlDuFenMiao = new DevExpress.XtraEditors.PanelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.textEditCenterLonMiao = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.textEditCenterLonFen = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textEditCenterLonDu = new DevExpress.XtraEditors.TextEdit();
            this.panelControlDu = new DevExpress.XtraEditors.PanelControl();
            this.textEditCentralMeridian = new DevExpress.XtraEditors.TextEdit();
            this.pictureEditCenterLonChangeFormat = new DevExpress.XtraEditors.PictureEdit();
            this.textEditDeltZ = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.picEditRecommend = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEditImportPrj = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEditImportEpsg = new DevExpress.XtraEditors.PictureEdit();
            this.radioGroupProjectType = new DevExpress.XtraEditors.RadioGroup();
            this.lookUpEditDatum = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditFalseNorth = new DevExpress.XtraEditors.TextEdit();
            this.textEditFalseEast = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditCoordinateSystem = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEditUsePrjCoord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlDuFenMiao)).BeginInit();
            this.panelControlDuFenMiao.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCenterLonMiao.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCenterLonFen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCenterLonDu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlDu)).BeginInit();
            this.panelControlDu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCentralMeridian.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditCenterLonChangeFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeltZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEditRecommend.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditImportPrj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditImportEpsg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupProjectType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDatum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFalseNorth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFalseEast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCoordinateSystem.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(446, 159);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(12, 14);
            this.labelControl11.TabIndex = 18;
            this.labelControl11.Text = "米";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(337, 159);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(36, 14);
            this.labelControl12.TabIndex = 17;
            this.labelControl12.Text = "假北：";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(354, 5);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(18, 14);
            this.labelControl9.TabIndex = 14;
            this.labelControl9.Text = "度°";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(191, 158);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(36, 14);
            this.labelControl8.TabIndex = 13;
            this.labelControl8.Text = "假东：";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 125);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(72, 14);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "中央子午线：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(36, 96);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(48, 14);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "坐标系：";
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.Controls.Add(this.picEditUsePrjCoord);
            this.groupControl2.Controls.Add(this.panelControlDuFenMiao);
            this.groupControl2.Controls.Add(this.panelControlDu);
            this.groupControl2.Controls.Add(this.pictureEditCenterLonChangeFormat);
            this.groupControl2.Controls.Add(this.textEditDeltZ);
            this.groupControl2.Controls.Add(this.labelControl1);
            this.groupControl2.Controls.Add(this.labelControl2);
            this.groupControl2.Controls.Add(this.picEditRecommend);
            this.groupControl2.Controls.Add(this.pictureEditImportPrj);
            this.groupControl2.Controls.Add(this.pictureEditImportEpsg);
            this.groupControl2.Controls.Add(this.radioGroupProjectType);
            this.groupControl2.Controls.Add(this.lookUpEditDatum);
            this.groupControl2.Controls.Add(this.textEditFalseNorth);
            this.groupControl2.Controls.Add(this.textEditFalseEast);
            this.groupControl2.Controls.Add(this.lookUpEditCoordinateSystem);
            this.groupControl2.Controls.Add(this.labelControl14);
            this.groupControl2.Controls.Add(this.labelControl11);
            this.groupControl2.Controls.Add(this.labelControl12);
            this.groupControl2.Controls.Add(this.labelControl3);
            this.groupControl2.Controls.Add(this.labelControl15);
            this.groupControl2.Controls.Add(this.labelControl4);
            this.groupControl2.Controls.Add(this.labelControl5);
            this.groupControl2.Controls.Add(this.labelControl8);
            this.groupControl2.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.groupControl2.Location = new System.Drawing.Point(0, 0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(523, 183);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "坐标系信息";
            // 
            // picEditUsePrjCoord
            // 
            this.picEditUsePrjCoord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picEditUsePrjCoord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picEditUsePrjCoord.EditValue = global::GarneVex.PluginCommon.Properties.Resources.应用坐标系;
            this.picEditUsePrjCoord.Location = new System.Drawing.Point(384, 24);
            this.picEditUsePrjCoord.Name = "picEditUsePrjCoord";
            this.picEditUsePrjCoord.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picEditUsePrjCoord.Properties.ShowMenu = false;
            this.picEditUsePrjCoord.Size = new System.Drawing.Size(25, 25);
            this.picEditUsePrjCoord.TabIndex = 27;
            this.picEditUsePrjCoord.ToolTip = "项目坐标系";
            this.picEditUsePrjCoord.Click += new System.EventHandler(this.picEditUsePrjCoord_Click);
            // 
            // panelControlDuFenMiao
            // 
            this.panelControlDuFenMiao.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlDuFenMiao.Controls.Add(this.labelControl10);
            this.panelControlDuFenMiao.Controls.Add(this.textEditCenterLonMiao);
            this.panelControlDuFenMiao.Controls.Add(this.labelControl7);
            this.panelControlDuFenMiao.Controls.Add(this.textEditCenterLonFen);
            this.panelControlDuFenMiao.Controls.Add(this.labelControl6);
            this.panelControlDuFenMiao.Controls.Add(this.textEditCenterLonDu);
            this.panelControlDuFenMiao.Location = new System.Drawing.Point(91, 120);
            this.panelControlDuFenMiao.Name = "panelControlDuFenMiao";
            this.panelControlDuFenMiao.Size = new System.Drawing.Size(380, 26);
            this.panelControlDuFenMiao.TabIndex = 26;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(355, 7);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(18, 14);
            this.labelControl10.TabIndex = 18;
            this.labelControl10.Text = "秒″";
            // 
            // textEditCenterLonMiao
            // 
            this.textEditCenterLonMiao.EditValue = "";
            this.textEditCenterLonMiao.Location = new System.Drawing.Point(284, 3);
            this.textEditCenterLonMiao.Name = "textEditCenterLonMiao";
            this.textEditCenterLonMiao.Properties.DisplayFormat.FormatString = "F2";
            this.textEditCenterLonMiao.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditCenterLonMiao.Properties.EditFormat.FormatString = "F2";
            this.textEditCenterLonMiao.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditCenterLonMiao.Properties.EditValueChangedDelay = 1;
            this.textEditCenterLonMiao.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEditCenterLonMiao.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textEditCenterLonMiao.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.textEditCenterLonMiao.Properties.MaskSettings.Set("mask", "f");
            this.textEditCenterLonMiao.Properties.MaxLength = 5;
            this.textEditCenterLonMiao.Properties.ValidateOnEnterKey = true;
            this.textEditCenterLonMiao.Size = new System.Drawing.Size(70, 20);
            this.textEditCenterLonMiao.TabIndex = 17;
            this.textEditCenterLonMiao.EditValueChanged += new System.EventHandler(this.textEditCenterLonMiao_EditValueChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(216, 6);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(16, 14);
            this.labelControl7.TabIndex = 16;
            this.labelControl7.Text = "分′";
            // 
            // textEditCenterLonFen
            // 
            this.textEditCenterLonFen.EditValue = "";
            this.textEditCenterLonFen.Location = new System.Drawing.Point(139, 1);
            this.textEditCenterLonFen.Name = "textEditCenterLonFen";
            this.textEditCenterLonFen.Properties.DisplayFormat.FormatString = "F0";
            this.textEditCenterLonFen.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditCenterLonFen.Properties.EditFormat.FormatString = "F0";
            this.textEditCenterLonFen.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditCenterLonFen.Properties.EditValueChangedDelay = 1;
            this.textEditCenterLonFen.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEditCenterLonFen.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textEditCenterLonFen.Properties.MaskSettings.Set("mask", "d");
            this.textEditCenterLonFen.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.textEditCenterLonFen.Properties.MaxLength = 12;
            this.textEditCenterLonFen.Properties.ValidateOnEnterKey = true;
            this.textEditCenterLonFen.Size = new System.Drawing.Size(70, 20);
            this.textEditCenterLonFen.TabIndex = 15;
            this.textEditCenterLonFen.EditValueChanged += new System.EventHandler(this.textEditCenterLonFen_EditValueChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(75, 6);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(18, 14);
            this.labelControl6.TabIndex = 14;
            this.labelControl6.Text = "度°";
            // 
            // textEditCenterLonDu
            // 
            this.textEditCenterLonDu.EditValue = "";
            this.textEditCenterLonDu.Location = new System.Drawing.Point(3, 1);
            this.textEditCenterLonDu.Name = "textEditCenterLonDu";
            this.textEditCenterLonDu.Properties.DisplayFormat.FormatString = "F0";
            this.textEditCenterLonDu.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditCenterLonDu.Properties.EditFormat.FormatString = "F0";
            this.textEditCenterLonDu.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditCenterLonDu.Properties.EditValueChangedDelay = 1;
            this.textEditCenterLonDu.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEditCenterLonDu.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textEditCenterLonDu.Properties.MaskSettings.Set("mask", "d");
            this.textEditCenterLonDu.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.textEditCenterLonDu.Properties.MaxLength = 12;
            this.textEditCenterLonDu.Properties.ValidateOnEnterKey = true;
            this.textEditCenterLonDu.Size = new System.Drawing.Size(66, 20);
            this.textEditCenterLonDu.TabIndex = 11;
            this.textEditCenterLonDu.EditValueChanged += new System.EventHandler(this.textEditCenterLonDu_EditValueChanged);
            // 
            // panelControlDu
            // 
            this.panelControlDu.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlDu.Controls.Add(this.labelControl9);
            this.panelControlDu.Controls.Add(this.textEditCentralMeridian);
            this.panelControlDu.Location = new System.Drawing.Point(92, 120);
            this.panelControlDu.Name = "panelControlDu";
            this.panelControlDu.Size = new System.Drawing.Size(374, 25);
            this.panelControlDu.TabIndex = 25;
            this.panelControlDu.Visible = false;
            // 
            // textEditCentralMeridian
            // 
            this.textEditCentralMeridian.EditValue = "";
            this.textEditCentralMeridian.Location = new System.Drawing.Point(3, 2);
            this.textEditCentralMeridian.Name = "textEditCentralMeridian";
            this.textEditCentralMeridian.Properties.DisplayFormat.FormatString = "F6";
            this.textEditCentralMeridian.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditCentralMeridian.Properties.EditFormat.FormatString = "F6";
            this.textEditCentralMeridian.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditCentralMeridian.Properties.EditValueChangedDelay = 1;
            this.textEditCentralMeridian.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEditCentralMeridian.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textEditCentralMeridian.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.textEditCentralMeridian.Properties.MaskSettings.Set("mask", "f6");
            this.textEditCentralMeridian.Properties.MaxLength = 10;
            this.textEditCentralMeridian.Properties.ValidateOnEnterKey = true;
            this.textEditCentralMeridian.Size = new System.Drawing.Size(350, 20);
            this.textEditCentralMeridian.TabIndex = 11;
            this.textEditCentralMeridian.EditValueChanged += new System.EventHandler(this.textEditCentralMeridian_EditValueChanged);
            // 
            // pictureEditCenterLonChangeFormat
            // 
            this.pictureEditCenterLonChangeFormat.EditValue = global::GarneVex.PluginCommon.Properties.Resources.组_6299;
            this.pictureEditCenterLonChangeFormat.Location = new System.Drawing.Point(472, 122);
            this.pictureEditCenterLonChangeFormat.Name = "pictureEditCenterLonChangeFormat";
            this.pictureEditCenterLonChangeFormat.Properties.NullText = " ";
            this.pictureEditCenterLonChangeFormat.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEditCenterLonChangeFormat.Size = new System.Drawing.Size(32, 24);
            this.pictureEditCenterLonChangeFormat.TabIndex = 24;
            this.pictureEditCenterLonChangeFormat.Click += new System.EventHandler(this.pictureEditCenterLonChangeFormat_Click);
            // 
            // textEditDeltZ
            // 
            this.textEditDeltZ.EditValue = "";
            this.textEditDeltZ.Location = new System.Drawing.Point(95, 153);
            this.textEditDeltZ.Name = "textEditDeltZ";
            this.textEditDeltZ.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEditDeltZ.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textEditDeltZ.Properties.MaskSettings.Set("mask", "f");
            this.textEditDeltZ.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.textEditDeltZ.Properties.MaxLength = 13;
            this.textEditDeltZ.Properties.ValidateOnEnterKey = true;
            this.textEditDeltZ.Size = new System.Drawing.Size(66, 20);
            this.textEditDeltZ.TabIndex = 21;
            this.textEditDeltZ.EditValueChanged += new System.EventHandler(this.textEditDeltZ_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(166, 158);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 14);
            this.labelControl1.TabIndex = 23;
            this.labelControl1.Text = "米";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 158);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 22;
            this.labelControl2.Text = "投影面高程：";
            // 
            // picEditRecommend
            // 
            this.picEditRecommend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picEditRecommend.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picEditRecommend.EditValue = global::GarneVex.PluginCommon.Properties.Resources.应用_提取坐标;
            this.picEditRecommend.Location = new System.Drawing.Point(479, 24);
            this.picEditRecommend.Name = "picEditRecommend";
            this.picEditRecommend.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picEditRecommend.Properties.ShowMenu = false;
            this.picEditRecommend.Size = new System.Drawing.Size(25, 25);
            this.picEditRecommend.TabIndex = 20;
            this.picEditRecommend.ToolTip = "选点推荐";
            this.picEditRecommend.Click += new System.EventHandler(this.picEditRecommend_Click);
            // 
            // pictureEditImportPrj
            // 
            this.pictureEditImportPrj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureEditImportPrj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureEditImportPrj.EditValue = global::GarneVex.PluginCommon.Properties.Resources.prj;
            this.pictureEditImportPrj.Location = new System.Drawing.Point(448, 24);
            this.pictureEditImportPrj.Name = "pictureEditImportPrj";
            this.pictureEditImportPrj.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEditImportPrj.Properties.ShowMenu = false;
            this.pictureEditImportPrj.Size = new System.Drawing.Size(25, 25);
            this.pictureEditImportPrj.TabIndex = 4;
            this.pictureEditImportPrj.ToolTip = "导入prj文件";
            this.pictureEditImportPrj.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureEditImportPrj_MouseClick);
            // 
            // pictureEditImportEpsg
            // 
            this.pictureEditImportEpsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureEditImportEpsg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureEditImportEpsg.EditValue = global::GarneVex.PluginCommon.Properties.Resources.epsg;
            this.pictureEditImportEpsg.Location = new System.Drawing.Point(416, 24);
            this.pictureEditImportEpsg.Name = "pictureEditImportEpsg";
            this.pictureEditImportEpsg.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEditImportEpsg.Properties.ShowMenu = false;
            this.pictureEditImportEpsg.Size = new System.Drawing.Size(25, 25);
            this.pictureEditImportEpsg.TabIndex = 3;
            this.pictureEditImportEpsg.ToolTip = "输入EPSG值";
            this.pictureEditImportEpsg.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureEditImportEpsg_MouseClick);
            // 
            // radioGroupProjectType
            // 
            this.radioGroupProjectType.Location = new System.Drawing.Point(91, 21);
            this.radioGroupProjectType.Name = "radioGroupProjectType";
            this.radioGroupProjectType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupProjectType.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupProjectType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupProjectType.Properties.ColumnIndent = 20;
            this.radioGroupProjectType.Properties.Columns = 2;
            this.radioGroupProjectType.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
            this.radioGroupProjectType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "高斯克吕格(Gauss-Kruger)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "UTM")});
            this.radioGroupProjectType.Size = new System.Drawing.Size(282, 30);
            this.radioGroupProjectType.TabIndex = 0;
            this.radioGroupProjectType.SelectedIndexChanged += new System.EventHandler(this.radioGroupProjectType_SelectedIndexChanged);
            // 
            // lookUpEditDatum
            // 
            this.lookUpEditDatum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpEditDatum.Location = new System.Drawing.Point(95, 58);
            this.lookUpEditDatum.Name = "lookUpEditDatum";
            this.lookUpEditDatum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditDatum.Properties.NullText = "自定义";
            this.lookUpEditDatum.Size = new System.Drawing.Size(409, 20);
            this.lookUpEditDatum.TabIndex = 8;
            this.lookUpEditDatum.EditValueChanged += new System.EventHandler(this.lookUpEditDatum_EditValueChanged);
            // 
            // textEditFalseNorth
            // 
            this.textEditFalseNorth.Location = new System.Drawing.Point(375, 154);
            this.textEditFalseNorth.Name = "textEditFalseNorth";
            this.textEditFalseNorth.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEditFalseNorth.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textEditFalseNorth.Properties.MaskSettings.Set("mask", "f");
            this.textEditFalseNorth.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.textEditFalseNorth.Properties.MaxLength = 13;
            this.textEditFalseNorth.Properties.ValidateOnEnterKey = true;
            this.textEditFalseNorth.Size = new System.Drawing.Size(70, 20);
            this.textEditFalseNorth.TabIndex = 16;
            this.textEditFalseNorth.EditValueChanged += new System.EventHandler(this.textEditFalseNorth_EditValueChanged);
            this.textEditFalseNorth.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.textEditFalseEast_EditValueChanging);
            // 
            // textEditFalseEast
            // 
            this.textEditFalseEast.EditValue = "";
            this.textEditFalseEast.Location = new System.Drawing.Point(231, 153);
            this.textEditFalseEast.Name = "textEditFalseEast";
            this.textEditFalseEast.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEditFalseEast.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textEditFalseEast.Properties.MaskSettings.Set("mask", "f");
            this.textEditFalseEast.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.textEditFalseEast.Properties.MaxLength = 13;
            this.textEditFalseEast.Properties.ValidateOnEnterKey = true;
            this.textEditFalseEast.Size = new System.Drawing.Size(70, 20);
            this.textEditFalseEast.TabIndex = 12;
            this.textEditFalseEast.EditValueChanged += new System.EventHandler(this.textEditFalseEast_EditValueChanged);
            this.textEditFalseEast.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.textEditFalseEast_EditValueChanging);
            // 
            // lookUpEditCoordinateSystem
            // 
            this.lookUpEditCoordinateSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpEditCoordinateSystem.Location = new System.Drawing.Point(95, 90);
            this.lookUpEditCoordinateSystem.Name = "lookUpEditCoordinateSystem";
            this.lookUpEditCoordinateSystem.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditCoordinateSystem.Properties.NullText = "自定义";
            this.lookUpEditCoordinateSystem.Size = new System.Drawing.Size(409, 20);
            this.lookUpEditCoordinateSystem.TabIndex = 7;
            this.lookUpEditCoordinateSystem.EditValueChanged += new System.EventHandler(this.lookUpEditCoordinateSystem_EditValueChanged);
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(24, 28);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(60, 14);
            this.labelControl14.TabIndex = 2;
            this.labelControl14.Text = "投影类型：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(307, 159);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 19;
            this.labelControl3.Text = "米";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(24, 63);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(60, 14);
            this.labelControl15.TabIndex = 9;
            this.labelControl15.Text = "椭球参数：";
            // 
            // Control_CoordinatePrjInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Name = "Control_CoordinatePrjInfo";
            this.Size = new System.Drawing.Size(523, 185);
            this.Load += new System.EventHandler(this.Control_CoordinateSystemEntity_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEditUsePrjCoord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlDuFenMiao)).EndInit();
            this.panelControlDuFenMiao.ResumeLayout(false);
            this.panelControlDuFenMiao.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCenterLonMiao.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCenterLonFen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCenterLonDu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlDu)).EndInit();
            this.panelControlDu.ResumeLayout(false);
            this.panelControlDu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCentralMeridian.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditCenterLonChangeFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeltZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEditRecommend.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditImportPrj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditImportEpsg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupProjectType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDatum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFalseNorth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFalseEast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCoordinateSystem.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.LookUpEdit lookUpEditDatum;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCoordinateSystem;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit textEditFalseNorth;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit textEditFalseEast;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.PictureEdit pictureEditImportEpsg;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.RadioGroup radioGroupProjectType;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.PictureEdit pictureEditImportPrj;
        private DevExpress.XtraEditors.PictureEdit picEditRecommend;
        private DevExpress.XtraEditors.TextEdit textEditDeltZ;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PictureEdit pictureEditCenterLonChangeFormat;
        private DevExpress.XtraEditors.PanelControl panelControlDu;
        private DevExpress.XtraEditors.PanelControl panelControlDuFenMiao;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit textEditCenterLonFen;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit textEditCenterLonDu;
        private DevExpress.XtraEditors.TextEdit textEditCenterLonMiao;
        private DevExpress.XtraEditors.TextEdit textEditCentralMeridian;
        private DevExpress.XtraEditors.PictureEdit picEditUsePrjCoord;
    }
}
