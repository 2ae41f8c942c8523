namespace GarneVex.EngineeringAnalysis
{
    partial class FormElevationandSurfaceAnalysis
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelEstimatedPntsCount = new DevExpress.XtraEditors.LabelControl();
            this.btnExtractElevation = new GarneVex.Controls.UserControl.CustomColorButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.panelExtractElevation = new DevExpress.XtraEditors.PanelControl();
            this.btndeletepts = new DevExpress.XtraEditors.PictureEdit();
            this.btnSaveElevationPnts = new DevExpress.XtraEditors.SimpleButton();
            this.cbxExportElevationResult = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnBuildTriangulation = new GarneVex.Controls.UserControl.CustomColorButton();
            this.pictureCoordSet = new DevExpress.XtraEditors.PictureEdit();
            this.radioGroupCoordFormat = new DevExpress.XtraEditors.RadioGroup();
            this.gridElevationPnts = new DevExpress.XtraGrid.GridControl();
            this.gridElevationView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridLonCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridLatCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridHeightCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridXCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridYCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridZCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pictureImportPnts = new DevExpress.XtraEditors.PictureEdit();
            this.pictureDeletePnt = new DevExpress.XtraEditors.PictureEdit();
            this.pictureAddPnt = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.spinIntervalEdit = new DevExpress.XtraEditors.SpinEdit();
            this.panelBuildTriangle = new DevExpress.XtraEditors.PanelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.btnExportTriangles = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveTriangles = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroupStyle = new DevExpress.XtraEditors.RadioGroup();
            this.gridTriangles = new DevExpress.XtraGrid.GridControl();
            this.gridTrianglesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridSpaceAreaCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridPerimeterCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pictureDeiTriangles = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.cbxAreaUnit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtArea = new DevExpress.XtraEditors.TextEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.lookupAnalysisLayers = new DevExpress.XtraEditors.LookUpEdit();
            this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
            this.panelTotalArea = new DevExpress.XtraEditors.PanelControl();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barBtnDeletePnt = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barBtnDeleteTriangle = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu2 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.checkLayerVisible = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelExtractElevation)).BeginInit();
            this.panelExtractElevation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btndeletepts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxExportElevationResult.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCoordSet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupCoordFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridElevationPnts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridElevationView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureImportPnts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureDeletePnt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAddPnt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinIntervalEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBuildTriangle)).BeginInit();
            this.panelBuildTriangle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTriangles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTrianglesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureDeiTriangles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAreaUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupAnalysisLayers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTotalArea)).BeginInit();
            this.panelTotalArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLayerVisible.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(24, 19);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(52, 14);
            this.labelControl2.TabIndex = 35;
            this.labelControl2.Text = "  数据源  ";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(280, 82);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(108, 14);
            this.labelControl1.TabIndex = 36;
            this.labelControl1.Text = "采样点数（预估）：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(16, 50);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 37;
            this.labelControl3.Text = "数据来源：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(16, 82);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 38;
            this.labelControl4.Text = "采样间距：";
            // 
            // labelEstimatedPntsCount
            // 
            this.labelEstimatedPntsCount.Location = new System.Drawing.Point(387, 82);
            this.labelEstimatedPntsCount.Name = "labelEstimatedPntsCount";
            this.labelEstimatedPntsCount.Size = new System.Drawing.Size(61, 14);
            this.labelEstimatedPntsCount.TabIndex = 41;
            this.labelEstimatedPntsCount.Text = "1000000个";
            // 
            // btnExtractElevation
            // 
            this.btnExtractElevation.Appearance.BackColor = System.Drawing.Color.FromArgb(42, 42, 42);
            this.btnExtractElevation.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnExtractElevation.Appearance.Options.UseBackColor = true;
            this.btnExtractElevation.Appearance.Options.UseForeColor = true;
            this.btnExtractElevation.Location = new System.Drawing.Point(472, 80);
            this.btnExtractElevation.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnExtractElevation.Name = "btnExtractElevation";
            this.btnExtractElevation.Size = new System.Drawing.Size(86, 24);
            this.btnExtractElevation.TabIndex = 42;
            this.btnExtractElevation.Text = "提取高程点";
            this.btnExtractElevation.Click += new System.EventHandler(this.btnExtractElevation_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(242, 82);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(12, 14);
            this.labelControl6.TabIndex = 43;
            this.labelControl6.Text = "米";
            // 
            // panelExtractElevation
            // 
            this.panelExtractElevation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelExtractElevation.Controls.Add(this.btndeletepts);
            this.panelExtractElevation.Controls.Add(this.btnSaveElevationPnts);
            this.panelExtractElevation.Controls.Add(this.cbxExportElevationResult);
            this.panelExtractElevation.Controls.Add(this.btnBuildTriangulation);
            this.panelExtractElevation.Controls.Add(this.pictureCoordSet);
            this.panelExtractElevation.Controls.Add(this.radioGroupCoordFormat);
            this.panelExtractElevation.Controls.Add(this.gridElevationPnts);
            this.panelExtractElevation.Controls.Add(this.pictureImportPnts);
            this.panelExtractElevation.Controls.Add(this.pictureDeletePnt);
            this.panelExtractElevation.Controls.Add(this.pictureAddPnt);
            this.panelExtractElevation.Controls.Add(this.labelControl7);
            this.panelExtractElevation.Controls.Add(this.groupControl1);
            this.panelExtractElevation.Location = new System.Drawing.Point(0, 105);
            this.panelExtractElevation.Name = "panelExtractElevation";
            this.panelExtractElevation.Size = new System.Drawing.Size(574, 274);
            this.panelExtractElevation.TabIndex = 44;
            // 
            // btndeletepts
            // 
            this.btndeletepts.EditValue = global::GarneVex.EngineeringAnalysis.Properties.Resources.deletePnts;
            this.btndeletepts.Location = new System.Drawing.Point(80, 36);
            this.btndeletepts.Name = "btndeletepts";
            this.btndeletepts.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.btndeletepts.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.btndeletepts.Size = new System.Drawing.Size(24, 24);
            this.btndeletepts.TabIndex = 50;
            this.btndeletepts.ToolTip = "框选删除高程点:可以按照屏幕坐标，框选一个区域\n框选后对该次分析所生成的高程点进行点击删除";
            this.btndeletepts.Click += new System.EventHandler(this.btndeletepts_Click);
            // 
            // btnSaveElevationPnts
            // 
            this.btnSaveElevationPnts.Enabled = false;
            this.btnSaveElevationPnts.Location = new System.Drawing.Point(394, 36);
            this.btnSaveElevationPnts.Name = "btnSaveElevationPnts";
            this.btnSaveElevationPnts.Size = new System.Drawing.Size(86, 24);
            this.btnSaveElevationPnts.TabIndex = 45;
            this.btnSaveElevationPnts.Text = "保存到项目";
            this.btnSaveElevationPnts.Click += new System.EventHandler(this.btnSaveElevationPnts_Click);
            // 
            // cbxExportElevationResult
            // 
            this.cbxExportElevationResult.EditValue = "导出";
            this.cbxExportElevationResult.Enabled = false;
            this.cbxExportElevationResult.Location = new System.Drawing.Point(488, 36);
            this.cbxExportElevationResult.Name = "cbxExportElevationResult";
            this.cbxExportElevationResult.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxExportElevationResult.Properties.Items.AddRange(new object[] {
            "高程点.dat",
            "分析结果.xls"});
            this.cbxExportElevationResult.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxExportElevationResult.Size = new System.Drawing.Size(72, 20);
            this.cbxExportElevationResult.TabIndex = 49;
            this.cbxExportElevationResult.SelectedIndexChanged += new System.EventHandler(this.cbxExportElevationResult_SelectedIndexChanged);
            // 
            // btnBuildTriangulation
            // 
            this.btnBuildTriangulation.Appearance.BackColor = System.Drawing.Color.FromArgb(42, 42, 42);
            this.btnBuildTriangulation.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnBuildTriangulation.Appearance.Options.UseBackColor = true;
            this.btnBuildTriangulation.Appearance.Options.UseForeColor = true;
            this.btnBuildTriangulation.Location = new System.Drawing.Point(472, 246);
            this.btnBuildTriangulation.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnBuildTriangulation.Name = "btnBuildTriangulation";
            this.btnBuildTriangulation.Size = new System.Drawing.Size(86, 24);
            this.btnBuildTriangulation.TabIndex = 44;
            this.btnBuildTriangulation.Text = "构建三角网";
            this.btnBuildTriangulation.Click += new System.EventHandler(this.btnBuildTriangulation_Click);
            // 
            // pictureCoordSet
            // 
            this.pictureCoordSet.EditValue = global::GarneVex.EngineeringAnalysis.Properties.Resources.CoordinateSet;
            this.pictureCoordSet.Location = new System.Drawing.Point(163, 248);
            this.pictureCoordSet.Name = "pictureCoordSet";
            this.pictureCoordSet.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.pictureCoordSet.Properties.Appearance.Options.UseBackColor = true;
            this.pictureCoordSet.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureCoordSet.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureCoordSet.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureCoordSet.Size = new System.Drawing.Size(16, 16);
            this.pictureCoordSet.TabIndex = 43;
            this.pictureCoordSet.ToolTip = "坐标系设置";
            this.pictureCoordSet.Click += new System.EventHandler(this.pictureCoordSet_Click);
            // 
            // radioGroupCoordFormat
            // 
            this.radioGroupCoordFormat.Location = new System.Drawing.Point(16, 244);
            this.radioGroupCoordFormat.Name = "radioGroupCoordFormat";
            this.radioGroupCoordFormat.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.radioGroupCoordFormat.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupCoordFormat.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupCoordFormat.Properties.Columns = 2;
            this.radioGroupCoordFormat.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "经纬度"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "工程坐标")});
            this.radioGroupCoordFormat.Size = new System.Drawing.Size(147, 24);
            this.radioGroupCoordFormat.TabIndex = 42;
            this.radioGroupCoordFormat.SelectedIndexChanged += new System.EventHandler(this.radioGroupCoordFormat_SelectedIndexChanged);
            // 
            // gridElevationPnts
            // 
            this.gridElevationPnts.Location = new System.Drawing.Point(17, 68);
            this.gridElevationPnts.MainView = this.gridElevationView;
            this.gridElevationPnts.Name = "gridElevationPnts";
            this.gridElevationPnts.Size = new System.Drawing.Size(542, 166);
            this.gridElevationPnts.TabIndex = 41;
            this.gridElevationPnts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridElevationView});
            // 
            // gridElevationView
            // 
            this.gridElevationView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridLonCol,
            this.gridLatCol,
            this.gridHeightCol,
            this.gridXCol,
            this.gridYCol,
            this.gridZCol});
            this.gridElevationView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridElevationView.GridControl = this.gridElevationPnts;
            this.gridElevationView.Name = "gridElevationView";
            this.gridElevationView.OptionsBehavior.Editable = false;
            this.gridElevationView.OptionsCustomization.AllowFilter = false;
            this.gridElevationView.OptionsFilter.AllowFilterEditor = false;
            this.gridElevationView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridElevationView.OptionsView.ShowGroupPanel = false;
            // 
            // gridLonCol
            // 
            this.gridLonCol.Caption = "经度";
            this.gridLonCol.FieldName = "Longitude";
            this.gridLonCol.Name = "gridLonCol";
            this.gridLonCol.Visible = true;
            this.gridLonCol.VisibleIndex = 0;
            this.gridLonCol.Width = 160;
            // 
            // gridLatCol
            // 
            this.gridLatCol.Caption = "纬度";
            this.gridLatCol.FieldName = "Latitude";
            this.gridLatCol.Name = "gridLatCol";
            this.gridLatCol.Visible = true;
            this.gridLatCol.VisibleIndex = 1;
            this.gridLatCol.Width = 160;
            // 
            // gridHeightCol
            // 
            this.gridHeightCol.Caption = "高度";
            this.gridHeightCol.FieldName = "Height";
            this.gridHeightCol.Name = "gridHeightCol";
            this.gridHeightCol.Visible = true;
            this.gridHeightCol.VisibleIndex = 2;
            this.gridHeightCol.Width = 160;
            // 
            // gridXCol
            // 
            this.gridXCol.Caption = "X坐标";
            this.gridXCol.FieldName = "X";
            this.gridXCol.Name = "gridXCol";
            this.gridXCol.Width = 160;
            // 
            // gridYCol
            // 
            this.gridYCol.Caption = "Y坐标";
            this.gridYCol.FieldName = "Y";
            this.gridYCol.Name = "gridYCol";
            this.gridYCol.Width = 160;
            // 
            // gridZCol
            // 
            this.gridZCol.Caption = "Z高程";
            this.gridZCol.FieldName = "Z";
            this.gridZCol.Name = "gridZCol";
            this.gridZCol.Width = 160;
            // 
            // pictureImportPnts
            // 
            this.pictureImportPnts.EditValue = global::GarneVex.EngineeringAnalysis.Properties.Resources.importPnts;
            this.pictureImportPnts.Location = new System.Drawing.Point(111, 36);
            this.pictureImportPnts.Name = "pictureImportPnts";
            this.pictureImportPnts.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureImportPnts.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureImportPnts.Size = new System.Drawing.Size(24, 24);
            this.pictureImportPnts.TabIndex = 40;
            this.pictureImportPnts.ToolTip = "导入高程点：可将.dat、.tpkg格式的高程点导入并进行表面积计算";
            this.pictureImportPnts.Click += new System.EventHandler(this.pictureImportPnts_Click);
            // 
            // pictureDeletePnt
            // 
            this.pictureDeletePnt.EditValue = global::GarneVex.EngineeringAnalysis.Properties.Resources.deletePnt;
            this.pictureDeletePnt.Location = new System.Drawing.Point(49, 36);
            this.pictureDeletePnt.Name = "pictureDeletePnt";
            this.pictureDeletePnt.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureDeletePnt.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureDeletePnt.Size = new System.Drawing.Size(24, 24);
            this.pictureDeletePnt.TabIndex = 39;
            this.pictureDeletePnt.ToolTip = "点选删除高程点：可以对当前分析所生成的高程点进行点击删除";
            this.pictureDeletePnt.Click += new System.EventHandler(this.pictureDeletePnt_Click);
            // 
            // pictureAddPnt
            // 
            this.pictureAddPnt.EditValue = global::GarneVex.EngineeringAnalysis.Properties.Resources.addPoint;
            this.pictureAddPnt.Location = new System.Drawing.Point(17, 36);
            this.pictureAddPnt.Name = "pictureAddPnt";
            this.pictureAddPnt.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureAddPnt.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureAddPnt.Size = new System.Drawing.Size(24, 24);
            this.pictureAddPnt.TabIndex = 38;
            this.pictureAddPnt.ToolTip = "点选添加高程点：在地图上点击数据，生成该经纬度对应的精确高程点";
            this.pictureAddPnt.Click += new System.EventHandler(this.pictureAddPnt_Click);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(24, 11);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(76, 14);
            this.labelControl7.TabIndex = 37;
            this.labelControl7.Text = "  高程点数据  ";
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.groupControl1.Location = new System.Drawing.Point(16, 18);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(544, 1);
            this.groupControl1.TabIndex = 36;
            // 
            // spinIntervalEdit
            // 
            this.spinIntervalEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinIntervalEdit.Location = new System.Drawing.Point(86, 80);
            this.spinIntervalEdit.Name = "spinIntervalEdit";
            this.spinIntervalEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinIntervalEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinIntervalEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinIntervalEdit.Properties.MaxValue = new decimal(new int[] {
            -1486618625,
            232830643,
            0,
            0});
            this.spinIntervalEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinIntervalEdit.Size = new System.Drawing.Size(150, 20);
            this.spinIntervalEdit.TabIndex = 40;
            this.spinIntervalEdit.EditValueChanged += new System.EventHandler(this.spinIntervalEdit_EditValueChanged);
            // 
            // panelBuildTriangle
            // 
            this.panelBuildTriangle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBuildTriangle.Controls.Add(this.labelControl10);
            this.panelBuildTriangle.Controls.Add(this.btnExportTriangles);
            this.panelBuildTriangle.Controls.Add(this.btnSaveTriangles);
            this.panelBuildTriangle.Controls.Add(this.radioGroupStyle);
            this.panelBuildTriangle.Controls.Add(this.gridTriangles);
            this.panelBuildTriangle.Controls.Add(this.pictureDeiTriangles);
            this.panelBuildTriangle.Controls.Add(this.labelControl8);
            this.panelBuildTriangle.Controls.Add(this.groupControl3);
            this.panelBuildTriangle.Location = new System.Drawing.Point(0, 380);
            this.panelBuildTriangle.Name = "panelBuildTriangle";
            this.panelBuildTriangle.Size = new System.Drawing.Size(574, 274);
            this.panelBuildTriangle.TabIndex = 45;
            this.panelBuildTriangle.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBuildTriangle_Paint);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(16, 246);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(60, 14);
            this.labelControl10.TabIndex = 48;
            this.labelControl10.Text = "着色模式：";
            // 
            // btnExportTriangles
            // 
            this.btnExportTriangles.Location = new System.Drawing.Point(504, 36);
            this.btnExportTriangles.Name = "btnExportTriangles";
            this.btnExportTriangles.Size = new System.Drawing.Size(56, 24);
            this.btnExportTriangles.TabIndex = 47;
            this.btnExportTriangles.Text = "导出";
            this.btnExportTriangles.Click += new System.EventHandler(this.btnExportTriangles_Click);
            // 
            // btnSaveTriangles
            // 
            this.btnSaveTriangles.Location = new System.Drawing.Point(410, 36);
            this.btnSaveTriangles.Name = "btnSaveTriangles";
            this.btnSaveTriangles.Size = new System.Drawing.Size(86, 24);
            this.btnSaveTriangles.TabIndex = 46;
            this.btnSaveTriangles.Text = "保存到项目";
            this.btnSaveTriangles.Click += new System.EventHandler(this.btnSaveTriangles_Click);
            // 
            // radioGroupStyle
            // 
            this.radioGroupStyle.Enabled = false;
            this.radioGroupStyle.Location = new System.Drawing.Point(76, 242);
            this.radioGroupStyle.Name = "radioGroupStyle";
            this.radioGroupStyle.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.radioGroupStyle.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupStyle.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupStyle.Properties.Columns = 5;
            this.radioGroupStyle.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "线框"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "隐藏"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "着色1"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "着色2"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "着色3")});
            this.radioGroupStyle.Size = new System.Drawing.Size(305, 24);
            this.radioGroupStyle.TabIndex = 42;
            // 
            // gridTriangles
            // 
            this.gridTriangles.Location = new System.Drawing.Point(17, 68);
            this.gridTriangles.MainView = this.gridTrianglesView;
            this.gridTriangles.Name = "gridTriangles";
            this.gridTriangles.Size = new System.Drawing.Size(542, 166);
            this.gridTriangles.TabIndex = 41;
            this.gridTriangles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridTrianglesView});
            // 
            // gridTrianglesView
            // 
            this.gridTrianglesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridSpaceAreaCol,
            this.gridPerimeterCol});
            this.gridTrianglesView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridTrianglesView.GridControl = this.gridTriangles;
            this.gridTrianglesView.Name = "gridTrianglesView";
            this.gridTrianglesView.OptionsBehavior.Editable = false;
            this.gridTrianglesView.OptionsCustomization.AllowFilter = false;
            this.gridTrianglesView.OptionsFilter.AllowFilterEditor = false;
            this.gridTrianglesView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridTrianglesView.OptionsView.ShowGroupPanel = false;
            // 
            // gridSpaceAreaCol
            // 
            this.gridSpaceAreaCol.Caption = "表面积（㎡）";
            this.gridSpaceAreaCol.FieldName = "SpaceArea";
            this.gridSpaceAreaCol.Name = "gridSpaceAreaCol";
            this.gridSpaceAreaCol.Visible = true;
            this.gridSpaceAreaCol.VisibleIndex = 0;
            // 
            // gridPerimeterCol
            // 
            this.gridPerimeterCol.Caption = "周长（m）";
            this.gridPerimeterCol.FieldName = "Perimeter";
            this.gridPerimeterCol.Name = "gridPerimeterCol";
            this.gridPerimeterCol.Visible = true;
            this.gridPerimeterCol.VisibleIndex = 1;
            // 
            // pictureDeiTriangles
            // 
            this.pictureDeiTriangles.EditValue = global::GarneVex.EngineeringAnalysis.Properties.Resources.removeTriangles;
            this.pictureDeiTriangles.Location = new System.Drawing.Point(17, 36);
            this.pictureDeiTriangles.Name = "pictureDeiTriangles";
            this.pictureDeiTriangles.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureDeiTriangles.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureDeiTriangles.Size = new System.Drawing.Size(24, 24);
            this.pictureDeiTriangles.TabIndex = 38;
            this.pictureDeiTriangles.ToolTip = "点选删除：可以对当前分析所生成的三角面进行点击删除";
            this.pictureDeiTriangles.Click += new System.EventHandler(this.pictureDeiTriangles_Click);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(24, 11);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(76, 14);
            this.labelControl8.TabIndex = 37;
            this.labelControl8.Text = "  三角网数据  ";
            // 
            // groupControl3
            // 
            this.groupControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.groupControl3.Location = new System.Drawing.Point(16, 18);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(544, 1);
            this.groupControl3.TabIndex = 36;
            // 
            // cbxAreaUnit
            // 
            this.cbxAreaUnit.EditValue = "平方米";
            this.cbxAreaUnit.Location = new System.Drawing.Point(162, 8);
            this.cbxAreaUnit.Name = "cbxAreaUnit";
            this.cbxAreaUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAreaUnit.Properties.Items.AddRange(new object[] {
            "平方毫米",
            "平方厘米",
            "平方分米",
            "平方米",
            "平方千米",
            "亩",
            "平方英寸",
            "平方英尺",
            "平方英里",
            "英亩",
            "平方码"});
            this.cbxAreaUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxAreaUnit.Size = new System.Drawing.Size(80, 20);
            this.cbxAreaUnit.TabIndex = 48;
            this.cbxAreaUnit.SelectedIndexChanged += new System.EventHandler(this.cbxAreaUnit_SelectedIndexChanged);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(18, 10);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(48, 14);
            this.labelControl9.TabIndex = 47;
            this.labelControl9.Text = "表面积：";
            // 
            // txtArea
            // 
            this.txtArea.Location = new System.Drawing.Point(74, 8);
            this.txtArea.Name = "txtArea";
            this.txtArea.Properties.ReadOnly = true;
            this.txtArea.Size = new System.Drawing.Size(80, 20);
            this.txtArea.TabIndex = 49;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(504, 676);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 24);
            this.btnCancel.TabIndex = 51;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(410, 676);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(86, 24);
            this.btnSave.TabIndex = 50;
            this.btnSave.Text = "保存到项目";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lookupAnalysisLayers
            // 
            this.lookupAnalysisLayers.Location = new System.Drawing.Point(86, 48);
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
            this.lookupAnalysisLayers.Size = new System.Drawing.Size(380, 20);
            this.lookupAnalysisLayers.TabIndex = 39;
            // 
            // groupControl5
            // 
            this.groupControl5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.groupControl5.Location = new System.Drawing.Point(0, 663);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new System.Drawing.Size(576, 1);
            this.groupControl5.TabIndex = 52;
            // 
            // panelTotalArea
            // 
            this.panelTotalArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelTotalArea.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTotalArea.Controls.Add(this.cbxAreaUnit);
            this.panelTotalArea.Controls.Add(this.labelControl9);
            this.panelTotalArea.Controls.Add(this.txtArea);
            this.panelTotalArea.Location = new System.Drawing.Point(0, 670);
            this.panelTotalArea.Name = "panelTotalArea";
            this.panelTotalArea.Size = new System.Drawing.Size(381, 35);
            this.panelTotalArea.TabIndex = 53;
            this.panelTotalArea.Visible = false;
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDeletePnt)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barBtnDeletePnt
            // 
            this.barBtnDeletePnt.Caption = "删除";
            this.barBtnDeletePnt.Id = 0;
            this.barBtnDeletePnt.Name = "barBtnDeletePnt";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnDeletePnt,
            this.barBtnDeleteTriangle});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(574, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 712);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(574, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 712);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(574, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 712);
            // 
            // barBtnDeleteTriangle
            // 
            this.barBtnDeleteTriangle.Caption = "删除";
            this.barBtnDeleteTriangle.Id = 1;
            this.barBtnDeleteTriangle.Name = "barBtnDeleteTriangle";
            // 
            // popupMenu2
            // 
            this.popupMenu2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDeleteTriangle)});
            this.popupMenu2.Manager = this.barManager1;
            this.popupMenu2.Name = "popupMenu2";
            // 
            // groupControl6
            // 
            this.groupControl6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.groupControl6.Location = new System.Drawing.Point(16, 26);
            this.groupControl6.Name = "groupControl6";
            this.groupControl6.Size = new System.Drawing.Size(544, 1);
            this.groupControl6.TabIndex = 58;
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBarControl1.Location = new System.Drawing.Point(16, 679);
            this.progressBarControl1.MenuManager = this.barManager1;
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Size = new System.Drawing.Size(370, 18);
            this.progressBarControl1.TabIndex = 63;
            this.progressBarControl1.Visible = false;
            this.progressBarControl1.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarControl1_CustomDisplayText);
            // 
            // checkLayerVisible
            // 
            this.checkLayerVisible.EditValue = true;
            this.checkLayerVisible.Location = new System.Drawing.Point(472, 50);
            this.checkLayerVisible.MenuManager = this.barManager1;
            this.checkLayerVisible.Name = "checkLayerVisible";
            this.checkLayerVisible.Properties.Caption = "显示/隐藏";
            this.checkLayerVisible.Size = new System.Drawing.Size(75, 20);
            this.checkLayerVisible.TabIndex = 68;
            this.checkLayerVisible.CheckedChanged += new System.EventHandler(this.checkLayerVisible_CheckedChanged);
            // 
            // FormElevationandSurfaceAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(574, 712);
            this.Controls.Add(this.checkLayerVisible);
            this.Controls.Add(this.panelTotalArea);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.groupControl5);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panelBuildTriangle);
            this.Controls.Add(this.panelExtractElevation);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.btnExtractElevation);
            this.Controls.Add(this.labelEstimatedPntsCount);
            this.Controls.Add(this.spinIntervalEdit);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.lookupAnalysisLayers);
            this.Controls.Add(this.groupControl6);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FormElevationandSurfaceAnalysis";
            this.PointLocation = new System.Drawing.Point(15, -8);
            this.Text = "提取高程点";
            ((System.ComponentModel.ISupportInitialize)(this.panelExtractElevation)).EndInit();
            this.panelExtractElevation.ResumeLayout(false);
            this.panelExtractElevation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btndeletepts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxExportElevationResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCoordSet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupCoordFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridElevationPnts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridElevationView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureImportPnts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureDeletePnt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAddPnt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinIntervalEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBuildTriangle)).EndInit();
            this.panelBuildTriangle.ResumeLayout(false);
            this.panelBuildTriangle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTriangles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTrianglesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureDeiTriangles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAreaUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupAnalysisLayers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTotalArea)).EndInit();
            this.panelTotalArea.ResumeLayout(false);
            this.panelTotalArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLayerVisible.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit spinIntervalEdit;
        private DevExpress.XtraEditors.LabelControl labelEstimatedPntsCount;
        private GarneVex.Controls.UserControl.CustomColorButton btnExtractElevation;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.PanelControl panelExtractElevation;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.PictureEdit pictureAddPnt;
        private DevExpress.XtraEditors.PictureEdit pictureImportPnts;
        private DevExpress.XtraEditors.PictureEdit pictureDeletePnt;
        private DevExpress.XtraGrid.GridControl gridElevationPnts;
        private DevExpress.XtraGrid.Views.Grid.GridView gridElevationView;
        private DevExpress.XtraEditors.RadioGroup radioGroupCoordFormat;
        private GarneVex.Controls.UserControl.CustomColorButton btnBuildTriangulation;
        private DevExpress.XtraEditors.PictureEdit pictureCoordSet;
        private DevExpress.XtraEditors.PanelControl panelBuildTriangle;
        private DevExpress.XtraEditors.RadioGroup radioGroupStyle;
        private DevExpress.XtraGrid.GridControl gridTriangles;
        private DevExpress.XtraGrid.Views.Grid.GridView gridTrianglesView;
        private DevExpress.XtraEditors.PictureEdit pictureDeiTriangles;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.ComboBoxEdit cbxAreaUnit;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtArea;
        private DevExpress.XtraEditors.SimpleButton btnSaveElevationPnts;
        private DevExpress.XtraEditors.ComboBoxEdit cbxExportElevationResult;
        private DevExpress.XtraEditors.SimpleButton btnExportTriangles;
        private DevExpress.XtraEditors.SimpleButton btnSaveTriangles;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.LookUpEdit lookupAnalysisLayers;
        private DevExpress.XtraEditors.GroupControl groupControl5;
        private DevExpress.XtraEditors.PanelControl panelTotalArea;
        private DevExpress.XtraGrid.Columns.GridColumn gridLonCol;
        private DevExpress.XtraGrid.Columns.GridColumn gridLatCol;
        private DevExpress.XtraGrid.Columns.GridColumn gridHeightCol;
        private DevExpress.XtraGrid.Columns.GridColumn gridXCol;
        private DevExpress.XtraGrid.Columns.GridColumn gridYCol;
        private DevExpress.XtraGrid.Columns.GridColumn gridZCol;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barBtnDeletePnt;
        private DevExpress.XtraBars.BarButtonItem barBtnDeleteTriangle;
        private DevExpress.XtraBars.PopupMenu popupMenu2;
        private DevExpress.XtraEditors.GroupControl groupControl6;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraGrid.Columns.GridColumn gridSpaceAreaCol;
        private DevExpress.XtraGrid.Columns.GridColumn gridPerimeterCol;
        private DevExpress.XtraEditors.CheckEdit checkLayerVisible;
        private DevExpress.XtraEditors.ComboBoxEdit cbxExportTriangles;
        private DevExpress.XtraEditors.PictureEdit btndeletepts;
    }
}
