namespace GarneVex.EngineeringAnalysis
{
    partial class FormEarthworkCalculation
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit spinIntervalEdit;
        private GarneVex.Controls.UserControl.CustomColorButton btnExtractElevation;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.PanelControl panelVolumeValue;
        private DevExpress.XtraGrid.GridControl gridEarthwork;
        private DevExpress.XtraGrid.Views.Grid.GridView gridEarthworkView;
        private DevExpress.XtraEditors.LookUpEdit lookupAnalysisLayers;
        private DevExpress.XtraEditors.GroupControl groupControl5;
        private DevExpress.XtraEditors.GroupControl groupControl6;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.CheckEdit checkLayerVisible;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.SpinEdit spinDesignElevation;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelFillArea;
        private DevExpress.XtraEditors.CheckEdit chkFillArea;
        private DevExpress.XtraEditors.LabelControl labelExcavationArea;
        private DevExpress.XtraEditors.CheckEdit chkExcavationArea;
        private DevExpress.XtraEditors.LabelControl labelZeroLine;
        private DevExpress.XtraEditors.CheckEdit chkZeroLine;
        private DevExpress.XtraEditors.DropDownButton dropDownButton1;
        private DevExpress.XtraBars.PopupMenu popupExportMenu;
        private DevExpress.XtraBars.BarButtonItem barBtnExportXlsx;
        private DevExpress.XtraBars.BarButtonItem barBtnExportCAD;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraBars.BarButtonItem barExportTpkg;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PictureEdit pictureCoordSet;
        private DevExpress.XtraEditors.RadioGroup radioGroupCoordFormat;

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

        #region Windows Form Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.btnExtractElevation = new Controls.UserControl.CustomColorButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.spinIntervalEdit = new DevExpress.XtraEditors.SpinEdit();
            this.panelVolumeValue = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelZeroLine = new DevExpress.XtraEditors.LabelControl();
            this.pictureCoordSet = new DevExpress.XtraEditors.PictureEdit();
            this.chkZeroLine = new DevExpress.XtraEditors.CheckEdit();
            this.radioGroupCoordFormat = new DevExpress.XtraEditors.RadioGroup();
            this.dropDownButton1 = new DevExpress.XtraEditors.DropDownButton();
            this.popupExportMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barBtnExportXlsx = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnExportCAD = new DevExpress.XtraBars.BarButtonItem();
            this.barExportTpkg = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.labelFillArea = new DevExpress.XtraEditors.LabelControl();
            this.gridEarthwork = new DevExpress.XtraGrid.GridControl();
            this.gridEarthworkView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.chkExcavationArea = new DevExpress.XtraEditors.CheckEdit();
            this.chkFillArea = new DevExpress.XtraEditors.CheckEdit();
            this.labelExcavationArea = new DevExpress.XtraEditors.LabelControl();
            this.lookupAnalysisLayers = new DevExpress.XtraEditors.LookUpEdit();
            this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.checkLayerVisible = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.spinDesignElevation = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.spinIntervalEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelVolumeValue)).BeginInit();
            this.panelVolumeValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCoordSet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZeroLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupCoordFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupExportMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEarthwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEarthworkView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExcavationArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFillArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupAnalysisLayers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLayerVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDesignElevation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(24, 20);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(56, 18);
            this.labelControl2.TabIndex = 35;
            this.labelControl2.Text = "  现状数据";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(16, 53);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 18);
            this.labelControl3.TabIndex = 37;
            this.labelControl3.Text = "数据来源：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(16, 204);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 18);
            this.labelControl4.TabIndex = 38;
            this.labelControl4.Text = "方格宽度：";
            // 
            // btnExtractElevation
            // 
            this.btnExtractElevation.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.btnExtractElevation.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnExtractElevation.Appearance.Options.UseBackColor = true;
            this.btnExtractElevation.Appearance.Options.UseForeColor = true;
            this.btnExtractElevation.Location = new System.Drawing.Point(504, 202);
            this.btnExtractElevation.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnExtractElevation.Name = "btnExtractElevation";
            this.btnExtractElevation.Size = new System.Drawing.Size(56, 24);
            this.btnExtractElevation.TabIndex = 42;
            this.btnExtractElevation.Text = "计算";
            this.btnExtractElevation.Click += new System.EventHandler(this.btnExtractElevation_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(475, 204);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(12, 18);
            this.labelControl6.TabIndex = 43;
            this.labelControl6.Text = "米";
            // 
            // spinIntervalEdit
            // 
            this.spinIntervalEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinIntervalEdit.Location = new System.Drawing.Point(78, 202);
            this.spinIntervalEdit.Name = "spinIntervalEdit";
            this.spinIntervalEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinIntervalEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinIntervalEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinIntervalEdit.Properties.MaskSettings.Set("mask", "f");
            this.spinIntervalEdit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.spinIntervalEdit.Size = new System.Drawing.Size(389, 24);
            this.spinIntervalEdit.TabIndex = 40;
            this.spinIntervalEdit.EditValueChanged += new System.EventHandler(this.spinIntervalEdit_EditValueChanged);
            // 
            // panelVolumeValue
            // 
            this.panelVolumeValue.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.panelVolumeValue.Appearance.Options.UseBorderColor = true;
            this.panelVolumeValue.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelVolumeValue.Controls.Add(this.labelControl1);
            this.panelVolumeValue.Controls.Add(this.labelZeroLine);
            this.panelVolumeValue.Controls.Add(this.pictureCoordSet);
            this.panelVolumeValue.Controls.Add(this.chkZeroLine);
            this.panelVolumeValue.Controls.Add(this.radioGroupCoordFormat);
            this.panelVolumeValue.Controls.Add(this.dropDownButton1);
            this.panelVolumeValue.Controls.Add(this.labelFillArea);
            this.panelVolumeValue.Controls.Add(this.gridEarthwork);
            this.panelVolumeValue.Controls.Add(this.chkExcavationArea);
            this.panelVolumeValue.Controls.Add(this.chkFillArea);
            this.panelVolumeValue.Controls.Add(this.labelExcavationArea);
            this.panelVolumeValue.Location = new System.Drawing.Point(0, 232);
            this.panelVolumeValue.Name = "panelVolumeValue";
            this.panelVolumeValue.Size = new System.Drawing.Size(574, 213);
            this.panelVolumeValue.TabIndex = 45;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(16, 190);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 18);
            this.labelControl1.TabIndex = 57;
            this.labelControl1.Text = "导出坐标系：";
            // 
            // labelZeroLine
            // 
            this.labelZeroLine.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.labelZeroLine.ImageOptions.Image = global::GarneVex.EngineeringAnalysis.Properties.Resources.零线;
            this.labelZeroLine.Location = new System.Drawing.Point(265, 6);
            this.labelZeroLine.Name = "labelZeroLine";
            this.labelZeroLine.Size = new System.Drawing.Size(47, 18);
            this.labelZeroLine.TabIndex = 53;
            this.labelZeroLine.Text = "零线 ";
            // 
            // pictureCoordSet
            // 
            this.pictureCoordSet.EditValue = global::GarneVex.EngineeringAnalysis.Properties.Resources.CoordinateSet;
            this.pictureCoordSet.Location = new System.Drawing.Point(233, 190);
            this.pictureCoordSet.Name = "pictureCoordSet";
            this.pictureCoordSet.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.pictureCoordSet.Properties.Appearance.Options.UseBackColor = true;
            this.pictureCoordSet.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureCoordSet.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureCoordSet.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureCoordSet.Size = new System.Drawing.Size(16, 16);
            this.pictureCoordSet.TabIndex = 56;
            this.pictureCoordSet.ToolTip = "坐标系设置";
            this.pictureCoordSet.Click += new System.EventHandler(this.pictureCoordSet_Click);
            // 
            // chkZeroLine
            // 
            this.chkZeroLine.Location = new System.Drawing.Point(245, 5);
            this.chkZeroLine.Name = "chkZeroLine";
            this.chkZeroLine.Properties.Caption = "";
            this.chkZeroLine.Size = new System.Drawing.Size(20, 20);
            this.chkZeroLine.TabIndex = 52;
            this.chkZeroLine.CheckedChanged += new System.EventHandler(this.chkZeroLine_CheckedChanged);
            // 
            // radioGroupCoordFormat
            // 
            this.radioGroupCoordFormat.Location = new System.Drawing.Point(86, 186);
            this.radioGroupCoordFormat.Name = "radioGroupCoordFormat";
            this.radioGroupCoordFormat.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.radioGroupCoordFormat.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupCoordFormat.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupCoordFormat.Properties.Columns = 2;
            this.radioGroupCoordFormat.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "经纬度"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "工程坐标")});
            this.radioGroupCoordFormat.Size = new System.Drawing.Size(147, 24);
            this.radioGroupCoordFormat.TabIndex = 55;
            this.radioGroupCoordFormat.SelectedIndexChanged += new System.EventHandler(this.radioGroupCoordFormat_SelectedIndexChanged);
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.dropDownButton1.DropDownControl = this.popupExportMenu;
            this.dropDownButton1.Location = new System.Drawing.Point(488, 186);
            this.dropDownButton1.Name = "dropDownButton1";
            this.dropDownButton1.Size = new System.Drawing.Size(72, 24);
            this.dropDownButton1.TabIndex = 54;
            this.dropDownButton1.Text = "导出";
            // 
            // popupExportMenu
            // 
            this.popupExportMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExportXlsx),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExportCAD),
            new DevExpress.XtraBars.LinkPersistInfo(this.barExportTpkg)});
            this.popupExportMenu.Manager = this.barManager1;
            this.popupExportMenu.Name = "popupExportMenu";
            this.popupExportMenu.CloseUp += new System.EventHandler(this.popupExportMenu_CloseUp);
            // 
            // barBtnExportXlsx
            // 
            this.barBtnExportXlsx.Caption = "土方表.xlsx";
            this.barBtnExportXlsx.Id = 0;
            this.barBtnExportXlsx.Name = "barBtnExportXlsx";
            this.barBtnExportXlsx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnExportXlsx_ItemClick);
            // 
            // barBtnExportCAD
            // 
            this.barBtnExportCAD.Caption = "土方图.dwg";
            this.barBtnExportCAD.Id = 1;
            this.barBtnExportCAD.Name = "barBtnExportCAD";
            this.barBtnExportCAD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnExportCAD_ItemClick);
            // 
            // barExportTpkg
            // 
            this.barExportTpkg.Caption = "土方结果 .tpkg";
            this.barExportTpkg.Id = 3;
            this.barExportTpkg.Name = "barExportTpkg";
            this.barExportTpkg.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barExportTpkg_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnExportXlsx,
            this.barBtnExportCAD,
            this.barExportTpkg});
            this.barManager1.MaxItemId = 4;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(569, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 445);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(569, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 445);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(569, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 445);
            // 
            // labelFillArea
            // 
            this.labelFillArea.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelFillArea.ImageOptions.Alignment = System.Drawing.ContentAlignment.TopLeft;
            this.labelFillArea.ImageOptions.Image = global::GarneVex.EngineeringAnalysis.Properties.Resources.fillGreen;
            this.labelFillArea.Location = new System.Drawing.Point(151, 6);
            this.labelFillArea.Name = "labelFillArea";
            this.labelFillArea.Size = new System.Drawing.Size(67, 18);
            this.labelFillArea.TabIndex = 51;
            this.labelFillArea.Text = "填方区域";
            // 
            // gridEarthwork
            // 
            this.gridEarthwork.Location = new System.Drawing.Point(16, 31);
            this.gridEarthwork.MainView = this.gridEarthworkView;
            this.gridEarthwork.Name = "gridEarthwork";
            this.gridEarthwork.Size = new System.Drawing.Size(542, 147);
            this.gridEarthwork.TabIndex = 41;
            this.gridEarthwork.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridEarthworkView});
            // 
            // gridEarthworkView
            // 
            this.gridEarthworkView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridEarthworkView.GridControl = this.gridEarthwork;
            this.gridEarthworkView.Name = "gridEarthworkView";
            this.gridEarthworkView.OptionsBehavior.Editable = false;
            this.gridEarthworkView.OptionsCustomization.AllowFilter = false;
            this.gridEarthworkView.OptionsFilter.AllowFilterEditor = false;
            this.gridEarthworkView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridEarthworkView.OptionsView.ShowGroupPanel = false;
            this.gridEarthworkView.OptionsView.ShowIndicator = false;
            this.gridEarthworkView.RowHeight = 20;
            // 
            // chkExcavationArea
            // 
            this.chkExcavationArea.Location = new System.Drawing.Point(17, 5);
            this.chkExcavationArea.Name = "chkExcavationArea";
            this.chkExcavationArea.Properties.Caption = "";
            this.chkExcavationArea.Size = new System.Drawing.Size(20, 20);
            this.chkExcavationArea.TabIndex = 48;
            this.chkExcavationArea.CheckedChanged += new System.EventHandler(this.chkExcavationArea_CheckedChanged);
            // 
            // chkFillArea
            // 
            this.chkFillArea.Location = new System.Drawing.Point(131, 5);
            this.chkFillArea.Name = "chkFillArea";
            this.chkFillArea.Properties.Caption = "";
            this.chkFillArea.Size = new System.Drawing.Size(20, 20);
            this.chkFillArea.TabIndex = 50;
            this.chkFillArea.CheckedChanged += new System.EventHandler(this.chkFillArea_CheckedChanged);
            // 
            // labelExcavationArea
            // 
            this.labelExcavationArea.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelExcavationArea.ImageOptions.Alignment = System.Drawing.ContentAlignment.TopLeft;
            this.labelExcavationArea.ImageOptions.Image = global::GarneVex.EngineeringAnalysis.Properties.Resources.excavationRed;
            this.labelExcavationArea.Location = new System.Drawing.Point(37, 6);
            this.labelExcavationArea.Name = "labelExcavationArea";
            this.labelExcavationArea.Size = new System.Drawing.Size(67, 18);
            this.labelExcavationArea.TabIndex = 49;
            this.labelExcavationArea.Text = "挖方区域";
            // 
            // lookupAnalysisLayers
            // 
            this.lookupAnalysisLayers.Location = new System.Drawing.Point(78, 51);
            this.lookupAnalysisLayers.Name = "lookupAnalysisLayers";
            this.lookupAnalysisLayers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupAnalysisLayers.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LayerCaption", "")});
            this.lookupAnalysisLayers.Properties.DisplayMember = "LayerCaption";
            this.lookupAnalysisLayers.Properties.NullText = "";
            this.lookupAnalysisLayers.Properties.PopupSizeable = false;
            this.lookupAnalysisLayers.Properties.ShowFooter = false;
            this.lookupAnalysisLayers.Properties.ShowHeader = false;
            this.lookupAnalysisLayers.Size = new System.Drawing.Size(389, 24);
            this.lookupAnalysisLayers.TabIndex = 39;
            // 
            // groupControl5
            // 
            this.groupControl5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl5.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.groupControl5.Appearance.Options.UseBorderColor = true;
            this.groupControl5.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl5.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.groupControl5.Location = new System.Drawing.Point(0, 444);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.ShowCaption = false;
            this.groupControl5.Size = new System.Drawing.Size(569, 1);
            this.groupControl5.TabIndex = 52;
            // 
            // groupControl6
            // 
            this.groupControl6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl6.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.groupControl6.Appearance.Options.UseBorderColor = true;
            this.groupControl6.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl6.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.groupControl6.Location = new System.Drawing.Point(16, 26);
            this.groupControl6.Name = "groupControl6";
            this.groupControl6.ShowCaption = false;
            this.groupControl6.Size = new System.Drawing.Size(551, 1);
            this.groupControl6.TabIndex = 58;
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBarControl1.Location = new System.Drawing.Point(16, 460);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Size = new System.Drawing.Size(542, 18);
            this.progressBarControl1.TabIndex = 63;
            this.progressBarControl1.Visible = false;
            this.progressBarControl1.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarControl1_CustomDisplayText);
            // 
            // checkLayerVisible
            // 
            this.checkLayerVisible.EditValue = true;
            this.checkLayerVisible.Location = new System.Drawing.Point(475, 51);
            this.checkLayerVisible.Name = "checkLayerVisible";
            this.checkLayerVisible.Properties.Caption = "显示/隐藏";
            this.checkLayerVisible.Size = new System.Drawing.Size(75, 20);
            this.checkLayerVisible.TabIndex = 68;
            this.checkLayerVisible.CheckedChanged += new System.EventHandler(this.checkLayerVisible_CheckedChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(24, 90);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(80, 18);
            this.labelControl5.TabIndex = 74;
            this.labelControl5.Text = " 设计数据设置 ";
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.groupControl2.Appearance.Options.UseBorderColor = true;
            this.groupControl2.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl2.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.groupControl2.Location = new System.Drawing.Point(16, 97);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.ShowCaption = false;
            this.groupControl2.Size = new System.Drawing.Size(551, 1);
            this.groupControl2.TabIndex = 73;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(24, 174);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(72, 18);
            this.labelControl7.TabIndex = 76;
            this.labelControl7.Text = "方格网计算";
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.groupControl1.Appearance.Options.UseBorderColor = true;
            this.groupControl1.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.groupControl1.Location = new System.Drawing.Point(16, 180);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(551, 1);
            this.groupControl1.TabIndex = 75;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(475, 124);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(12, 18);
            this.labelControl8.TabIndex = 79;
            this.labelControl8.Text = "米";
            // 
            // spinDesignElevation
            // 
            this.spinDesignElevation.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinDesignElevation.Location = new System.Drawing.Point(78, 122);
            this.spinDesignElevation.Name = "spinDesignElevation";
            this.spinDesignElevation.Properties.Appearance.Options.UseTextOptions = true;
            this.spinDesignElevation.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinDesignElevation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinDesignElevation.Properties.MaskSettings.Set("mask", "f3");
            this.spinDesignElevation.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.spinDesignElevation.Properties.MinValue = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.spinDesignElevation.Size = new System.Drawing.Size(389, 24);
            this.spinDesignElevation.TabIndex = 78;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(16, 124);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(60, 18);
            this.labelControl9.TabIndex = 77;
            this.labelControl9.Text = "设计标高：";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(504, 457);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 24);
            this.btnCancel.TabIndex = 85;
            this.btnCancel.Text = "取消";
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(410, 457);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(86, 24);
            this.btnSave.TabIndex = 84;
            this.btnSave.Text = "保存到项目";
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FormEarthworkCalculation
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Document;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Caption = "土方量计算";
            this.ClientSize = new System.Drawing.Size(569, 445);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.spinDesignElevation);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.checkLayerVisible);
            this.Controls.Add(this.panelVolumeValue);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.btnExtractElevation);
            this.Controls.Add(this.spinIntervalEdit);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.lookupAnalysisLayers);
            this.Controls.Add(this.groupControl6);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.groupControl5);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FormEarthworkCalculation1";
            this.PointLocation = new System.Drawing.Point(15, 0);
            this.Text = "土方量计算";
            this.Load += new System.EventHandler(this.FormEarthworkCalculation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spinIntervalEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelVolumeValue)).EndInit();
            this.panelVolumeValue.ResumeLayout(false);
            this.panelVolumeValue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCoordSet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZeroLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupCoordFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupExportMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEarthwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEarthworkView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExcavationArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFillArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupAnalysisLayers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLayerVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDesignElevation.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
