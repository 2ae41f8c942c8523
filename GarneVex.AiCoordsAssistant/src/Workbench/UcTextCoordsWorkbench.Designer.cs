namespace GarneVex.AiCoordsAssistant.Workbench;

public partial class UcTextCoordsWorkbench
{
    private void InitializeComponent()
    {
        panelRoot = new DevExpress.XtraEditors.PanelControl();
        panelStepResult = new DevExpress.XtraEditors.PanelControl();
        panelResultBody = new DevExpress.XtraEditors.PanelControl();
        groupExport = new DevExpress.XtraEditors.GroupControl();
        btnExportBrowse = new DevExpress.XtraEditors.SimpleButton();
        txtExportDir = new DevExpress.XtraEditors.TextEdit();
        lblExportPath = new DevExpress.XtraEditors.LabelControl();
        chkExportPolygon = new DevExpress.XtraEditors.CheckEdit();
        chkExportLine = new DevExpress.XtraEditors.CheckEdit();
        chkExportPoint = new DevExpress.XtraEditors.CheckEdit();
        lblExportFeature = new DevExpress.XtraEditors.LabelControl();
        groupRecognition = new DevExpress.XtraEditors.GroupControl();
        panelRecognMore = new DevExpress.XtraEditors.PanelControl();
        scrollRecognMore = new DevExpress.XtraEditors.XtraScrollableControl();
        lblRecognExtra = new DevExpress.XtraEditors.LabelControl();
        btnRecognMore = new DevExpress.XtraEditors.SimpleButton();
        picRtCrs = new DevExpress.XtraEditors.PictureEdit();
        lblRowAttrVal = new DevExpress.XtraEditors.LabelControl();
        lblRowAttr = new DevExpress.XtraEditors.LabelControl();
        picRtName = new DevExpress.XtraEditors.PictureEdit();
        lblRowNameVal = new DevExpress.XtraEditors.LabelControl();
        lblRowName = new DevExpress.XtraEditors.LabelControl();
        picRtElev = new DevExpress.XtraEditors.PictureEdit();
        lblRowElevVal = new DevExpress.XtraEditors.LabelControl();
        lblRowElev = new DevExpress.XtraEditors.LabelControl();
        picRtLat = new DevExpress.XtraEditors.PictureEdit();
        lblRowCrsVal = new DevExpress.XtraEditors.LabelControl();
        lblRowCrs = new DevExpress.XtraEditors.LabelControl();
        picRtLon = new DevExpress.XtraEditors.PictureEdit();
        lblRowBizVal = new DevExpress.XtraEditors.LabelControl();
        lblRowBiz = new DevExpress.XtraEditors.LabelControl();
        lblRecognSummary = new DevExpress.XtraEditors.LabelControl();
        picTierStatus = new DevExpress.XtraEditors.PictureEdit();
        txtAuxRegion = new DevExpress.XtraEditors.TextEdit();
        btnAuxHelp = new DevExpress.XtraEditors.SimpleButton();
        lblAuxCmHint = new DevExpress.XtraEditors.LabelControl();
        lblProjectCrsHint = new DevExpress.XtraEditors.LabelControl();
        lblPickName = new DevExpress.XtraEditors.LabelControl();
        cmbPickName = new DevExpress.XtraEditors.ComboBoxEdit();
        lblPickElev = new DevExpress.XtraEditors.LabelControl();
        cmbPickElev = new DevExpress.XtraEditors.ComboBoxEdit();
        btnProjectCrs = new DevExpress.XtraEditors.SimpleButton();
        panelPlaceSuggest = new DevExpress.XtraEditors.PanelControl();
        listPlaceSuggest = new DevExpress.XtraEditors.ListBoxControl();
        panelPlaceSuggestGrip = new DevExpress.XtraEditors.PanelControl();
        panelResultFileCard = new DevExpress.XtraEditors.PanelControl();
        btnResultRemoveFile = new DevExpress.XtraEditors.SimpleButton();
        hlResultChangeFile = new DevExpress.XtraEditors.HyperlinkLabelControl();
        lblResultFileMeta = new DevExpress.XtraEditors.LabelControl();
        lblResultFileName = new DevExpress.XtraEditors.LabelControl();
        panelResultFooter = new DevExpress.XtraEditors.PanelControl();
        btnResultCancel = new DevExpress.XtraEditors.SimpleButton();
        btnResultImport = new DevExpress.XtraEditors.SimpleButton();
        btnResultPreview = new DevExpress.XtraEditors.SimpleButton();
        btnResultAdvanced = new DevExpress.XtraEditors.SimpleButton();
        panelStepParsing = new DevExpress.XtraEditors.PanelControl();
        panelParsingBody = new DevExpress.XtraEditors.PanelControl();
        panelParsingBusy = new DevExpress.XtraEditors.PanelControl();
        lblParsingStatus = new DevExpress.XtraEditors.LabelControl();
        marqueeParsing = new DevExpress.XtraEditors.MarqueeProgressBarControl();
        panelParsingFileCard = new DevExpress.XtraEditors.PanelControl();
        btnParsingRemoveFile = new DevExpress.XtraEditors.SimpleButton();
        lblParsingFileMeta = new DevExpress.XtraEditors.LabelControl();
        lblParsingFileName = new DevExpress.XtraEditors.LabelControl();
        panelParsingFooter = new DevExpress.XtraEditors.PanelControl();
        btnParsingCancel = new DevExpress.XtraEditors.SimpleButton();
        btnParsingStartImport = new DevExpress.XtraEditors.SimpleButton();
        btnParsingAdvanced = new DevExpress.XtraEditors.SimpleButton();
        panelStepWelcome = new DevExpress.XtraEditors.PanelControl();
        hlWelcomeAdvanced = new DevExpress.XtraEditors.HyperlinkLabelControl();
        panelTemplateCard = new DevExpress.XtraEditors.PanelControl();
        btnTemplateDownload = new DevExpress.XtraEditors.SimpleButton();
        lblTemplateMeta = new DevExpress.XtraEditors.LabelControl();
        lblTemplateCardTitle = new DevExpress.XtraEditors.LabelControl();
        picTemplateDl = new DevExpress.XtraEditors.PictureEdit();
        panelUsageSection = new DevExpress.XtraEditors.PanelControl();
        lblUsageStep4 = new DevExpress.XtraEditors.LabelControl();
        lblUsageStep3 = new DevExpress.XtraEditors.LabelControl();
        lblUsageStep2 = new DevExpress.XtraEditors.LabelControl();
        lblUsageStep1 = new DevExpress.XtraEditors.LabelControl();
        picUsageBadge4 = new DevExpress.XtraEditors.PictureEdit();
        picUsageBadge3 = new DevExpress.XtraEditors.PictureEdit();
        picUsageBadge2 = new DevExpress.XtraEditors.PictureEdit();
        picUsageBadge1 = new DevExpress.XtraEditors.PictureEdit();
        lblUsageSectionTitle = new DevExpress.XtraEditors.LabelControl();
        lblUsageInfoMark = new DevExpress.XtraEditors.LabelControl();
        panelDropZone = new DevExpress.XtraEditors.PanelControl();
        btnPickFile = new DevExpress.XtraEditors.SimpleButton();
        panelChipRow = new DevExpress.XtraEditors.PanelControl();
        btnFmtDat = new DevExpress.XtraEditors.SimpleButton();
        btnFmtTxt = new DevExpress.XtraEditors.SimpleButton();
        btnFmtXls = new DevExpress.XtraEditors.SimpleButton();
        btnFmtXlsx = new DevExpress.XtraEditors.SimpleButton();
        btnFmtCsv = new DevExpress.XtraEditors.SimpleButton();
        lblDropArrow = new DevExpress.XtraEditors.LabelControl();
        hlDropPick = new DevExpress.XtraEditors.HyperlinkLabelControl();
        lblDropHintPrefix = new DevExpress.XtraEditors.LabelControl();
        lblDropMainTitle = new DevExpress.XtraEditors.LabelControl();
        picWelcomeFolder = new DevExpress.XtraEditors.PictureEdit();
        ((System.ComponentModel.ISupportInitialize)(panelRoot)).BeginInit();
        panelRoot.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(panelStepResult)).BeginInit();
        panelStepResult.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(panelResultBody)).BeginInit();
        panelResultBody.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(groupExport)).BeginInit();
        groupExport.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(txtExportDir.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(chkExportPolygon.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(chkExportLine.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(chkExportPoint.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(groupRecognition)).BeginInit();
        groupRecognition.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(panelRecognMore)).BeginInit();
        panelRecognMore.SuspendLayout();
        scrollRecognMore.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(picRtCrs.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(picRtName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(picRtElev.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(picRtLat.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(picRtLon.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(picTierStatus.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(txtAuxRegion.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(cmbPickName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(cmbPickElev.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(panelPlaceSuggest)).BeginInit();
        panelPlaceSuggest.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(listPlaceSuggest)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(panelPlaceSuggestGrip)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(panelResultFileCard)).BeginInit();
        panelResultFileCard.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(panelResultFooter)).BeginInit();
        panelResultFooter.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(panelStepParsing)).BeginInit();
        panelStepParsing.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(panelParsingBody)).BeginInit();
        panelParsingBody.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(panelParsingBusy)).BeginInit();
        panelParsingBusy.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(marqueeParsing.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(panelParsingFileCard)).BeginInit();
        panelParsingFileCard.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(panelParsingFooter)).BeginInit();
        panelParsingFooter.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(panelStepWelcome)).BeginInit();
        panelStepWelcome.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(panelTemplateCard)).BeginInit();
        panelTemplateCard.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(picTemplateDl.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(panelUsageSection)).BeginInit();
        panelUsageSection.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(picUsageBadge4.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(picUsageBadge3.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(picUsageBadge2.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(picUsageBadge1.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(panelDropZone)).BeginInit();
        panelDropZone.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(panelChipRow)).BeginInit();
        panelChipRow.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(picWelcomeFolder.Properties)).BeginInit();
        SuspendLayout();
        // 
        // panelRoot
        // 
        panelRoot.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelRoot.Controls.Add(panelStepResult);
        panelRoot.Controls.Add(panelStepParsing);
        panelRoot.Controls.Add(panelStepWelcome);
        panelRoot.Dock = System.Windows.Forms.DockStyle.Fill;
        panelRoot.Location = new System.Drawing.Point(0, 0);
        panelRoot.Name = "panelRoot";
        panelRoot.Size = new System.Drawing.Size(420, 720);
        panelRoot.TabIndex = 0;
        // 
        // panelStepResult
        // 
        panelStepResult.Appearance.BackColor = System.Drawing.Color.Transparent;
        panelStepResult.Appearance.Options.UseBackColor = true;
        panelStepResult.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelStepResult.Controls.Add(panelResultBody);
        panelStepResult.Controls.Add(panelResultFooter);
        panelStepResult.Controls.Add(panelPlaceSuggest);
        panelStepResult.Dock = System.Windows.Forms.DockStyle.Fill;
        panelStepResult.Location = new System.Drawing.Point(0, 0);
        panelStepResult.Name = "panelStepResult";
        panelStepResult.Size = new System.Drawing.Size(420, 720);
        panelStepResult.TabIndex = 2;
        panelStepResult.Visible = false;
        // 
        // panelResultBody
        // 
        panelResultBody.Appearance.BackColor = System.Drawing.Color.Transparent;
        panelResultBody.Appearance.Options.UseBackColor = true;
        panelResultBody.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelResultBody.Controls.Add(groupExport);
        panelResultBody.Controls.Add(groupRecognition);
        panelResultBody.Controls.Add(panelResultFileCard);
        panelResultBody.Dock = System.Windows.Forms.DockStyle.Fill;
        panelResultBody.Location = new System.Drawing.Point(0, 0);
        panelResultBody.Name = "panelResultBody";
        panelResultBody.Size = new System.Drawing.Size(420, 670);
        panelResultBody.TabIndex = 5;
        // 
        // groupExport
        // 
        groupExport.Controls.Add(btnExportBrowse);
        groupExport.Controls.Add(txtExportDir);
        groupExport.Controls.Add(lblExportPath);
        groupExport.Controls.Add(chkExportPolygon);
        groupExport.Controls.Add(chkExportLine);
        groupExport.Controls.Add(chkExportPoint);
        groupExport.Controls.Add(lblExportFeature);
        groupExport.Location = new System.Drawing.Point(12, 508);
        groupExport.Name = "groupExport";
        groupExport.Size = new System.Drawing.Size(380, 118);
        groupExport.TabIndex = 3;
        groupExport.Text = "导入设置";
        // 
        // btnExportBrowse
        // 
        btnExportBrowse.Location = new System.Drawing.Point(300, 70);
        btnExportBrowse.Name = "btnExportBrowse";
        btnExportBrowse.Size = new System.Drawing.Size(64, 22);
        btnExportBrowse.TabIndex = 8;
        btnExportBrowse.Text = "浏览";
        btnExportBrowse.Click += BtnExportBrowse_Click;
        // 
        // txtExportDir
        // 
        txtExportDir.Location = new System.Drawing.Point(76, 70);
        txtExportDir.Name = "txtExportDir";
        txtExportDir.Size = new System.Drawing.Size(218, 20);
        txtExportDir.TabIndex = 7;
        // 
        // lblExportPath
        // 
        lblExportPath.Location = new System.Drawing.Point(14, 73);
        lblExportPath.Name = "lblExportPath";
        lblExportPath.Size = new System.Drawing.Size(48, 14);
        lblExportPath.TabIndex = 6;
        lblExportPath.Text = "输出文件";
        // 
        // chkExportPolygon
        // 
        chkExportPolygon.Location = new System.Drawing.Point(196, 40);
        chkExportPolygon.Name = "chkExportPolygon";
        chkExportPolygon.Properties.Caption = "面";
        chkExportPolygon.Size = new System.Drawing.Size(56, 20);
        chkExportPolygon.TabIndex = 3;
        // 
        // chkExportLine
        // 
        chkExportLine.Location = new System.Drawing.Point(136, 40);
        chkExportLine.Name = "chkExportLine";
        chkExportLine.Properties.Caption = "线";
        chkExportLine.Size = new System.Drawing.Size(56, 20);
        chkExportLine.TabIndex = 2;
        // 
        // chkExportPoint
        // 
        chkExportPoint.EditValue = true;
        chkExportPoint.Location = new System.Drawing.Point(76, 40);
        chkExportPoint.Name = "chkExportPoint";
        chkExportPoint.Properties.Caption = "点";
        chkExportPoint.Size = new System.Drawing.Size(56, 20);
        chkExportPoint.TabIndex = 1;
        // 
        // lblExportFeature
        // 
        lblExportFeature.Location = new System.Drawing.Point(14, 28);
        lblExportFeature.Name = "lblExportFeature";
        lblExportFeature.Size = new System.Drawing.Size(48, 14);
        lblExportFeature.TabIndex = 0;
        lblExportFeature.Text = "要素类型";
        // 
        // groupRecognition
        // 
        groupRecognition.Controls.Add(cmbPickElev);
        groupRecognition.Controls.Add(lblPickElev);
        groupRecognition.Controls.Add(cmbPickName);
        groupRecognition.Controls.Add(lblPickName);
        groupRecognition.Controls.Add(panelRecognMore);
        groupRecognition.Controls.Add(btnRecognMore);
        groupRecognition.Controls.Add(picRtCrs);
        groupRecognition.Controls.Add(lblRowAttrVal);
        groupRecognition.Controls.Add(lblRowAttr);
        groupRecognition.Controls.Add(picRtName);
        groupRecognition.Controls.Add(lblRowNameVal);
        groupRecognition.Controls.Add(lblRowName);
        groupRecognition.Controls.Add(picRtElev);
        groupRecognition.Controls.Add(lblRowElevVal);
        groupRecognition.Controls.Add(lblRowElev);
        groupRecognition.Controls.Add(picRtLat);
        groupRecognition.Controls.Add(lblRowCrsVal);
        groupRecognition.Controls.Add(lblRowCrs);
        groupRecognition.Controls.Add(picRtLon);
        groupRecognition.Controls.Add(lblRowBizVal);
        groupRecognition.Controls.Add(lblRowBiz);
        groupRecognition.Controls.Add(lblRecognSummary);
        groupRecognition.Controls.Add(picTierStatus);
        groupRecognition.Controls.Add(txtAuxRegion);
        groupRecognition.Controls.Add(btnAuxHelp);
        groupRecognition.Controls.Add(lblAuxCmHint);
        groupRecognition.Controls.Add(lblProjectCrsHint);
        groupRecognition.Controls.Add(btnProjectCrs);
        groupRecognition.Location = new System.Drawing.Point(12, 130);
        groupRecognition.Name = "groupRecognition";
        groupRecognition.Size = new System.Drawing.Size(380, 244);
        groupRecognition.TabIndex = 2;
        groupRecognition.Text = "识别结果";
        // 
        // panelRecognMore
        // 
        panelRecognMore.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        panelRecognMore.Controls.Add(scrollRecognMore);
        panelRecognMore.Location = new System.Drawing.Point(14, 208);
        panelRecognMore.Name = "panelRecognMore";
        panelRecognMore.Size = new System.Drawing.Size(352, 96);
        panelRecognMore.TabIndex = 18;
        panelRecognMore.Visible = false;
        // 
        // scrollRecognMore
        // 
        scrollRecognMore.AutoScroll = true;
        scrollRecognMore.Controls.Add(lblRecognExtra);
        scrollRecognMore.Dock = System.Windows.Forms.DockStyle.Fill;
        scrollRecognMore.Location = new System.Drawing.Point(2, 2);
        scrollRecognMore.Name = "scrollRecognMore";
        scrollRecognMore.Size = new System.Drawing.Size(348, 92);
        scrollRecognMore.TabIndex = 0;
        // 
        // lblRecognExtra
        // 
        lblRecognExtra.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        lblRecognExtra.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 65, 81);
        lblRecognExtra.Appearance.Options.UseForeColor = true;
        lblRecognExtra.Appearance.Options.UseTextOptions = true;
        lblRecognExtra.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblRecognExtra.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblRecognExtra.Location = new System.Drawing.Point(0, 0);
        lblRecognExtra.Name = "lblRecognExtra";
        lblRecognExtra.Padding = new System.Windows.Forms.Padding(6);
        lblRecognExtra.Size = new System.Drawing.Size(348, 14);
        lblRecognExtra.TabIndex = 0;
        // 
        // btnRecognMore
        // 
        btnRecognMore.Location = new System.Drawing.Point(14, 180);
        btnRecognMore.Name = "btnRecognMore";
        btnRecognMore.Size = new System.Drawing.Size(120, 22);
        btnRecognMore.TabIndex = 17;
        btnRecognMore.Text = "其他信息 ▼";
        btnRecognMore.Click += BtnRecognMore_Click;
        // 
        // picRtCrs
        // 
        picRtCrs.Location = new System.Drawing.Point(14, 150);
        picRtCrs.Name = "picRtCrs";
        picRtCrs.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        picRtCrs.Properties.Appearance.Options.UseBackColor = true;
        picRtCrs.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        picRtCrs.Properties.ShowMenu = false;
        picRtCrs.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        picRtCrs.Size = new System.Drawing.Size(16, 16);
        picRtCrs.TabIndex = 16;
        // 
        // lblRowAttrVal
        // 
        lblRowAttrVal.Appearance.Options.UseTextOptions = true;
        lblRowAttrVal.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblRowAttrVal.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblRowAttrVal.Location = new System.Drawing.Point(118, 148);
        lblRowAttrVal.Name = "lblRowAttrVal";
        lblRowAttrVal.Size = new System.Drawing.Size(246, 14);
        lblRowAttrVal.TabIndex = 15;
        lblRowAttrVal.Text = "—";
        // 
        // lblRowAttr
        // 
        lblRowAttr.Location = new System.Drawing.Point(RecognitionLabelLeft, 148);
        lblRowAttr.Name = "lblRowAttr";
        lblRowAttr.Size = new System.Drawing.Size(60, 14);
        lblRowAttr.TabIndex = 14;
        lblRowAttr.Text = "坐标系定义";
        // 
        // picRtName
        // 
        picRtName.Location = new System.Drawing.Point(14, 126);
        picRtName.Name = "picRtName";
        picRtName.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        picRtName.Properties.Appearance.Options.UseBackColor = true;
        picRtName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        picRtName.Properties.ShowMenu = false;
        picRtName.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        picRtName.Size = new System.Drawing.Size(16, 16);
        picRtName.TabIndex = 13;
        // 
        // lblRowNameVal
        // 
        lblRowNameVal.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblRowNameVal.Location = new System.Drawing.Point(118, 124);
        lblRowNameVal.Name = "lblRowNameVal";
        lblRowNameVal.Size = new System.Drawing.Size(246, 14);
        lblRowNameVal.TabIndex = 12;
        lblRowNameVal.Text = "—";
        // 
        // lblRowName
        // 
        lblRowName.Location = new System.Drawing.Point(RecognitionLabelLeft, 124);
        lblRowName.Name = "lblRowName";
        lblRowName.Size = new System.Drawing.Size(48, 14);
        lblRowName.TabIndex = 11;
        lblRowName.Text = "对象名称";
        // 
        // picRtElev
        // 
        picRtElev.Location = new System.Drawing.Point(14, 102);
        picRtElev.Name = "picRtElev";
        picRtElev.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        picRtElev.Properties.Appearance.Options.UseBackColor = true;
        picRtElev.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        picRtElev.Properties.ShowMenu = false;
        picRtElev.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        picRtElev.Size = new System.Drawing.Size(16, 16);
        picRtElev.TabIndex = 10;
        // 
        // lblRowElevVal
        // 
        lblRowElevVal.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblRowElevVal.Location = new System.Drawing.Point(118, 100);
        lblRowElevVal.Name = "lblRowElevVal";
        lblRowElevVal.Size = new System.Drawing.Size(246, 14);
        lblRowElevVal.TabIndex = 9;
        lblRowElevVal.Text = "—";
        // 
        // lblRowElev
        // 
        lblRowElev.Location = new System.Drawing.Point(RecognitionLabelLeft, 100);
        lblRowElev.Name = "lblRowElev";
        lblRowElev.Size = new System.Drawing.Size(RecognitionLabelLeft, 14);
        lblRowElev.TabIndex = 8;
        lblRowElev.Text = "高度值";
        // 
        // picRtLat
        // 
        picRtLat.Location = new System.Drawing.Point(14, 78);
        picRtLat.Name = "picRtLat";
        picRtLat.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        picRtLat.Properties.Appearance.Options.UseBackColor = true;
        picRtLat.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        picRtLat.Properties.ShowMenu = false;
        picRtLat.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        picRtLat.Size = new System.Drawing.Size(16, 16);
        picRtLat.TabIndex = 7;
        // 
        // lblRowCrsVal
        // 
        lblRowCrsVal.Appearance.Options.UseTextOptions = true;
        lblRowCrsVal.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblRowCrsVal.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblRowCrsVal.Location = new System.Drawing.Point(118, 76);
        lblRowCrsVal.Name = "lblRowCrsVal";
        lblRowCrsVal.Size = new System.Drawing.Size(246, 14);
        lblRowCrsVal.TabIndex = 6;
        lblRowCrsVal.Text = "—";
        // 
        // lblRowCrs
        // 
        lblRowCrs.Location = new System.Drawing.Point(RecognitionLabelLeft, 76);
        lblRowCrs.Name = "lblRowCrs";
        lblRowCrs.Size = new System.Drawing.Size(96, 14);
        lblRowCrs.TabIndex = 5;
        lblRowCrs.Text = "纬度(Y)列：";
        // 
        // picRtLon
        // 
        picRtLon.Location = new System.Drawing.Point(14, 54);
        picRtLon.Name = "picRtLon";
        picRtLon.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        picRtLon.Properties.Appearance.Options.UseBackColor = true;
        picRtLon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        picRtLon.Properties.ShowMenu = false;
        picRtLon.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        picRtLon.Size = new System.Drawing.Size(16, 16);
        picRtLon.TabIndex = 4;
        // 
        // lblRowBizVal
        // 
        lblRowBizVal.Appearance.Options.UseTextOptions = true;
        lblRowBizVal.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblRowBizVal.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblRowBizVal.Location = new System.Drawing.Point(118, 52);
        lblRowBizVal.Name = "lblRowBizVal";
        lblRowBizVal.Size = new System.Drawing.Size(246, 14);
        lblRowBizVal.TabIndex = 3;
        lblRowBizVal.Text = "—";
        // 
        // lblRowBiz
        // 
        lblRowBiz.Location = new System.Drawing.Point(RecognitionLabelLeft, 52);
        lblRowBiz.Name = "lblRowBiz";
        lblRowBiz.Size = new System.Drawing.Size(96, 14);
        lblRowBiz.TabIndex = 2;
        lblRowBiz.Text = "经度(X)列：";
        // 
        // lblRecognSummary
        // 
        lblRecognSummary.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
        lblRecognSummary.Appearance.Options.UseFont = true;
        lblRecognSummary.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblRecognSummary.Location = new System.Drawing.Point(42, 30);
        lblRecognSummary.Name = "lblRecognSummary";
        lblRecognSummary.Size = new System.Drawing.Size(322, 14);
        lblRecognSummary.TabIndex = 1;
        lblRecognSummary.Text = "● 识别状态摘要";
        // 
        // picTierStatus
        // 
        picTierStatus.Location = new System.Drawing.Point(14, 26);
        picTierStatus.Name = "picTierStatus";
        picTierStatus.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        picTierStatus.Properties.Appearance.Options.UseBackColor = true;
        picTierStatus.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        picTierStatus.Properties.ShowMenu = false;
        picTierStatus.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        picTierStatus.Size = new System.Drawing.Size(22, 22);
        picTierStatus.TabIndex = 0;
        // 
        // txtAuxRegion
        // 
        txtAuxRegion.Location = new System.Drawing.Point(RecognitionLabelLeft, 168);
        txtAuxRegion.Name = "txtAuxRegion";
        txtAuxRegion.Size = new System.Drawing.Size(224, 20);
        txtAuxRegion.TabIndex = 19;
        txtAuxRegion.Visible = false;
        // 
        // btnAuxHelp
        // 
        btnAuxHelp.Location = new System.Drawing.Point(280, 166);
        btnAuxHelp.Name = "btnAuxHelp";
        btnAuxHelp.Size = new System.Drawing.Size(84, 24);
        btnAuxHelp.TabIndex = 20;
        btnAuxHelp.Text = "推荐";
        btnAuxHelp.Visible = false;
        btnAuxHelp.Click += BtnAuxHelp_Click;
        // 
        // lblAuxCmHint
        // 
        lblAuxCmHint.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 65, 81);
        lblAuxCmHint.Appearance.Options.UseForeColor = true;
        lblAuxCmHint.Appearance.Options.UseTextOptions = true;
        lblAuxCmHint.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblAuxCmHint.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        lblAuxCmHint.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblAuxCmHint.Location = new System.Drawing.Point(14, 192);
        lblAuxCmHint.Name = "lblAuxCmHint";
        lblAuxCmHint.Size = new System.Drawing.Size(260, 20);
        lblAuxCmHint.TabIndex = 23;
        lblAuxCmHint.Visible = false;
        // 
        // lblProjectCrsHint
        // 
        lblProjectCrsHint.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 65, 81);
        lblProjectCrsHint.Appearance.Options.UseForeColor = true;
        lblProjectCrsHint.Appearance.Options.UseTextOptions = true;
        lblProjectCrsHint.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblProjectCrsHint.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        lblProjectCrsHint.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblProjectCrsHint.Location = new System.Drawing.Point(14, 194);
        lblProjectCrsHint.Name = "lblProjectCrsHint";
        lblProjectCrsHint.Size = new System.Drawing.Size(200, 22);
        lblProjectCrsHint.TabIndex = 22;
        lblProjectCrsHint.Text = "如该数据坐标系与项目投影坐标系相同，建议使用";
        lblProjectCrsHint.Visible = false;
        // 
        // btnProjectCrs
        // 
        btnProjectCrs.Location = new System.Drawing.Point(280, 192);
        btnProjectCrs.Name = "btnProjectCrs";
        btnProjectCrs.Size = new System.Drawing.Size(96, 24);
        btnProjectCrs.TabIndex = 21;
        btnProjectCrs.Text = "项目坐标系";
        btnProjectCrs.Visible = false;
        btnProjectCrs.Click += BtnProjectCrs_Click;
        // 
        // lblPickName
        // 
        lblPickName.Location = new System.Drawing.Point(RecognitionLabelLeft, 166);
        lblPickName.Name = "lblPickName";
        lblPickName.Size = new System.Drawing.Size(48, 14);
        lblPickName.TabIndex = 30;
        lblPickName.Text = "名称：";
        lblPickName.Visible = false;
        // 
        // cmbPickName
        // 
        cmbPickName.Location = new System.Drawing.Point(88, 162);
        cmbPickName.Name = "cmbPickName";
        cmbPickName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        cmbPickName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        cmbPickName.Size = new System.Drawing.Size(240, 22);
        cmbPickName.TabIndex = 31;
        cmbPickName.Visible = false;
        cmbPickName.SelectedIndexChanged += CmbPickName_SelectedIndexChanged;
        // 
        // lblPickElev
        // 
        lblPickElev.Location = new System.Drawing.Point(RecognitionLabelLeft, 194);
        lblPickElev.Name = "lblPickElev";
        lblPickElev.Size = new System.Drawing.Size(48, 14);
        lblPickElev.TabIndex = 32;
        lblPickElev.Text = "高程列：";
        lblPickElev.Visible = false;
        // 
        // cmbPickElev
        // 
        cmbPickElev.Location = new System.Drawing.Point(88, 190);
        cmbPickElev.Name = "cmbPickElev";
        cmbPickElev.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        cmbPickElev.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        cmbPickElev.Size = new System.Drawing.Size(240, 22);
        cmbPickElev.TabIndex = 33;
        cmbPickElev.Visible = false;
        cmbPickElev.SelectedIndexChanged += CmbPickElev_SelectedIndexChanged;
        // 
        // panelPlaceSuggest
        // 
        panelPlaceSuggest.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        panelPlaceSuggest.Controls.Add(listPlaceSuggest);
        panelPlaceSuggest.Controls.Add(panelPlaceSuggestGrip);
        panelPlaceSuggest.Location = new System.Drawing.Point(0, 0);
        panelPlaceSuggest.Name = "panelPlaceSuggest";
        panelPlaceSuggest.Size = new System.Drawing.Size(246, 110);
        panelPlaceSuggest.TabIndex = 21;
        panelPlaceSuggest.Visible = false;
        // 
        // listPlaceSuggest
        // 
        listPlaceSuggest.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        listPlaceSuggest.HorizontalScrollbar = false;
        listPlaceSuggest.Location = new System.Drawing.Point(2, 2);
        listPlaceSuggest.Name = "listPlaceSuggest";
        listPlaceSuggest.Size = new System.Drawing.Size(242, 106);
        listPlaceSuggest.TabIndex = 0;
        listPlaceSuggest.MouseDown += ListPlaceSuggest_MouseDown;
        listPlaceSuggest.Enter += ListPlaceSuggest_Enter;
        // 
        // panelPlaceSuggestGrip
        // 
        panelPlaceSuggestGrip.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelPlaceSuggestGrip.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
        panelPlaceSuggestGrip.Location = new System.Drawing.Point(228, 92);
        panelPlaceSuggestGrip.Name = "panelPlaceSuggestGrip";
        panelPlaceSuggestGrip.Size = new System.Drawing.Size(14, 14);
        panelPlaceSuggestGrip.TabIndex = 1;
        // 
        // panelResultFileCard
        // 
        panelResultFileCard.Appearance.BackColor = System.Drawing.Color.White;
        panelResultFileCard.Appearance.Options.UseBackColor = true;
        panelResultFileCard.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        panelResultFileCard.Controls.Add(btnResultRemoveFile);
        panelResultFileCard.Controls.Add(hlResultChangeFile);
        panelResultFileCard.Controls.Add(lblResultFileMeta);
        panelResultFileCard.Controls.Add(lblResultFileName);
        panelResultFileCard.Location = new System.Drawing.Point(12, 12);
        panelResultFileCard.Name = "panelResultFileCard";
        panelResultFileCard.Size = new System.Drawing.Size(380, 72);
        panelResultFileCard.TabIndex = 1;
        // 
        // btnResultRemoveFile
        // 
        btnResultRemoveFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnResultRemoveFile.Location = new System.Drawing.Point(338, 22);
        btnResultRemoveFile.Name = "btnResultRemoveFile";
        btnResultRemoveFile.Size = new System.Drawing.Size(28, 24);
        btnResultRemoveFile.TabIndex = 2;
        btnResultRemoveFile.Text = "×";
        btnResultRemoveFile.ToolTip = "移除文件";
        btnResultRemoveFile.Click += BtnResultRemoveFile_Click;
        // 
        // hlResultChangeFile
        // 
        hlResultChangeFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        hlResultChangeFile.Cursor = System.Windows.Forms.Cursors.Hand;
        hlResultChangeFile.Location = new System.Drawing.Point(276, 24);
        hlResultChangeFile.Name = "hlResultChangeFile";
        hlResultChangeFile.Size = new System.Drawing.Size(24, 14);
        hlResultChangeFile.TabIndex = 3;
        hlResultChangeFile.Text = "更换";
        hlResultChangeFile.HyperlinkClick += HlResultChangeFile_HyperlinkClick;
        // 
        // lblResultFileMeta
        // 
        lblResultFileMeta.Appearance.ForeColor = System.Drawing.Color.Gray;
        lblResultFileMeta.Appearance.Options.UseForeColor = true;
        lblResultFileMeta.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblResultFileMeta.Location = new System.Drawing.Point(12, RecognitionLabelLeft);
        lblResultFileMeta.Name = "lblResultFileMeta";
        lblResultFileMeta.Size = new System.Drawing.Size(310, 14);
        lblResultFileMeta.TabIndex = 1;
        lblResultFileMeta.Text = "—";
        // 
        // lblResultFileName
        // 
        lblResultFileName.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
        lblResultFileName.Appearance.ForeColor = System.Drawing.Color.FromArgb(17, 24, 39);
        lblResultFileName.Appearance.Options.UseFont = true;
        lblResultFileName.Appearance.Options.UseForeColor = true;
        lblResultFileName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblResultFileName.Location = new System.Drawing.Point(12, 10);
        lblResultFileName.Name = "lblResultFileName";
        lblResultFileName.Size = new System.Drawing.Size(310, 14);
        lblResultFileName.TabIndex = 0;
        lblResultFileName.Text = "—";
        // 
        // panelResultFooter
        // 
        panelResultFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelResultFooter.Controls.Add(btnResultAdvanced);
        panelResultFooter.Controls.Add(btnResultPreview);
        panelResultFooter.Controls.Add(btnResultImport);
        panelResultFooter.Controls.Add(btnResultCancel);
        panelResultFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
        panelResultFooter.Location = new System.Drawing.Point(0, 670);
        panelResultFooter.Name = "panelResultFooter";
        panelResultFooter.Size = new System.Drawing.Size(420, 50);
        panelResultFooter.TabIndex = 4;
        // 
        // btnResultCancel
        // 
        btnResultCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnResultCancel.Location = new System.Drawing.Point(340, 12);
        btnResultCancel.Name = "btnResultCancel";
        btnResultCancel.Size = new System.Drawing.Size(64, 26);
        btnResultCancel.TabIndex = 3;
        btnResultCancel.Text = "取消";
        btnResultCancel.Click += BtnResultCancel_Click;
        // 
        // btnResultImport
        // 
        btnResultImport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnResultImport.Location = new System.Drawing.Point(248, 12);
        btnResultImport.Name = "btnResultImport";
        btnResultImport.Size = new System.Drawing.Size(84, 26);
        btnResultImport.TabIndex = 2;
        btnResultImport.Text = "导入地图";
        btnResultImport.Click += BtnResultImport_Click;
        // 
        // btnResultPreview
        // 
        btnResultPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnResultPreview.Location = new System.Drawing.Point(144, 12);
        btnResultPreview.Name = "btnResultPreview";
        btnResultPreview.Size = new System.Drawing.Size(96, 26);
        btnResultPreview.TabIndex = 1;
        btnResultPreview.CausesValidation = false;
        btnResultPreview.Text = "地图预览";
        btnResultPreview.Click += BtnResultPreview_Click;
        // 
        // btnResultAdvanced
        // 
        btnResultAdvanced.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
        btnResultAdvanced.Location = new System.Drawing.Point(12, 12);
        btnResultAdvanced.Name = "btnResultAdvanced";
        btnResultAdvanced.Size = new System.Drawing.Size(88, 26);
        btnResultAdvanced.TabIndex = 0;
        btnResultAdvanced.Text = "高级设置";
        btnResultAdvanced.Click += BtnResultAdvanced_Click;
        // 
        // panelStepParsing
        // 
        panelStepParsing.Appearance.BackColor = System.Drawing.Color.Transparent;
        panelStepParsing.Appearance.Options.UseBackColor = true;
        panelStepParsing.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelStepParsing.Controls.Add(panelParsingBody);
        panelStepParsing.Controls.Add(panelParsingFooter);
        panelStepParsing.Dock = System.Windows.Forms.DockStyle.Fill;
        panelStepParsing.Location = new System.Drawing.Point(0, 0);
        panelStepParsing.Name = "panelStepParsing";
        panelStepParsing.Size = new System.Drawing.Size(420, 720);
        panelStepParsing.TabIndex = 1;
        panelStepParsing.Visible = false;
        // 
        // panelParsingBody
        // 
        panelParsingBody.Appearance.BackColor = System.Drawing.Color.Transparent;
        panelParsingBody.Appearance.Options.UseBackColor = true;
        panelParsingBody.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelParsingBody.Controls.Add(panelParsingBusy);
        panelParsingBody.Controls.Add(panelParsingFileCard);
        panelParsingBody.Dock = System.Windows.Forms.DockStyle.Fill;
        panelParsingBody.Location = new System.Drawing.Point(0, 0);
        panelParsingBody.Name = "panelParsingBody";
        panelParsingBody.Size = new System.Drawing.Size(420, 670);
        panelParsingBody.TabIndex = 4;
        // 
        // panelParsingBusy
        // 
        panelParsingBusy.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        panelParsingBusy.Controls.Add(lblParsingStatus);
        panelParsingBusy.Controls.Add(marqueeParsing);
        panelParsingBusy.Location = new System.Drawing.Point(12, 92);
        panelParsingBusy.Name = "panelParsingBusy";
        panelParsingBusy.Size = new System.Drawing.Size(380, 100);
        panelParsingBusy.TabIndex = 2;
        // 
        // lblParsingStatus
        // 
        lblParsingStatus.Location = new System.Drawing.Point(16, 56);
        lblParsingStatus.Name = "lblParsingStatus";
        lblParsingStatus.Size = new System.Drawing.Size(149, 14);
        lblParsingStatus.TabIndex = 1;
        lblParsingStatus.Text = "正在解析文件… 已处理 0 行";
        // 
        // marqueeParsing
        // 
        marqueeParsing.EditValue = 0;
        marqueeParsing.Location = new System.Drawing.Point(16, 20);
        marqueeParsing.Name = "marqueeParsing";
        marqueeParsing.Size = new System.Drawing.Size(348, 18);
        marqueeParsing.TabIndex = 0;
        // 
        // panelParsingFileCard
        // 
        panelParsingFileCard.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        panelParsingFileCard.Controls.Add(btnParsingRemoveFile);
        panelParsingFileCard.Controls.Add(lblParsingFileMeta);
        panelParsingFileCard.Controls.Add(lblParsingFileName);
        panelParsingFileCard.Location = new System.Drawing.Point(12, 12);
        panelParsingFileCard.Name = "panelParsingFileCard";
        panelParsingFileCard.Size = new System.Drawing.Size(380, 72);
        panelParsingFileCard.TabIndex = 1;
        // 
        // btnParsingRemoveFile
        // 
        btnParsingRemoveFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnParsingRemoveFile.Location = new System.Drawing.Point(338, 22);
        btnParsingRemoveFile.Name = "btnParsingRemoveFile";
        btnParsingRemoveFile.Size = new System.Drawing.Size(28, 24);
        btnParsingRemoveFile.TabIndex = 2;
        btnParsingRemoveFile.Text = "×";
        btnParsingRemoveFile.ToolTip = "移除文件";
        btnParsingRemoveFile.Click += BtnParsingRemoveFile_Click;
        // 
        // lblParsingFileMeta
        // 
        lblParsingFileMeta.Appearance.ForeColor = System.Drawing.Color.Gray;
        lblParsingFileMeta.Appearance.Options.UseForeColor = true;
        lblParsingFileMeta.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblParsingFileMeta.Location = new System.Drawing.Point(12, RecognitionLabelLeft);
        lblParsingFileMeta.Name = "lblParsingFileMeta";
        lblParsingFileMeta.Size = new System.Drawing.Size(310, 14);
        lblParsingFileMeta.TabIndex = 1;
        lblParsingFileMeta.Text = "—";
        // 
        // lblParsingFileName
        // 
        lblParsingFileName.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
        lblParsingFileName.Appearance.ForeColor = System.Drawing.Color.FromArgb(17, 24, 39);
        lblParsingFileName.Appearance.Options.UseFont = true;
        lblParsingFileName.Appearance.Options.UseForeColor = true;
        lblParsingFileName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblParsingFileName.Location = new System.Drawing.Point(12, 10);
        lblParsingFileName.Name = "lblParsingFileName";
        lblParsingFileName.Size = new System.Drawing.Size(310, 14);
        lblParsingFileName.TabIndex = 0;
        lblParsingFileName.Text = "—";
        // 
        // panelParsingFooter
        // 
        panelParsingFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelParsingFooter.Controls.Add(btnParsingCancel);
        panelParsingFooter.Controls.Add(btnParsingStartImport);
        panelParsingFooter.Controls.Add(btnParsingAdvanced);
        panelParsingFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
        panelParsingFooter.Location = new System.Drawing.Point(0, 670);
        panelParsingFooter.Name = "panelParsingFooter";
        panelParsingFooter.Size = new System.Drawing.Size(420, 50);
        panelParsingFooter.TabIndex = 3;
        // 
        // btnParsingCancel
        // 
        btnParsingCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnParsingCancel.Location = new System.Drawing.Point(322, 12);
        btnParsingCancel.Name = "btnParsingCancel";
        btnParsingCancel.Size = new System.Drawing.Size(75, 26);
        btnParsingCancel.TabIndex = 2;
        btnParsingCancel.Text = "取消";
        btnParsingCancel.Click += BtnParsingCancel_Click;
        // 
        // btnParsingStartImport
        // 
        btnParsingStartImport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnParsingStartImport.Enabled = false;
        btnParsingStartImport.Location = new System.Drawing.Point(232, 12);
        btnParsingStartImport.Name = "btnParsingStartImport";
        btnParsingStartImport.Size = new System.Drawing.Size(84, 26);
        btnParsingStartImport.TabIndex = 1;
        btnParsingStartImport.Text = "导入地图";
        // 
        // btnParsingAdvanced
        // 
        btnParsingAdvanced.Location = new System.Drawing.Point(12, 12);
        btnParsingAdvanced.Name = "btnParsingAdvanced";
        btnParsingAdvanced.Size = new System.Drawing.Size(88, 26);
        btnParsingAdvanced.TabIndex = 0;
        btnParsingAdvanced.Text = "高级设置";
        btnParsingAdvanced.Click += BtnParsingAdvanced_Click;
        // 
        // panelStepWelcome
        // 
        panelStepWelcome.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelStepWelcome.Controls.Add(hlWelcomeAdvanced);
        panelStepWelcome.Controls.Add(panelTemplateCard);
        panelStepWelcome.Controls.Add(panelUsageSection);
        panelStepWelcome.Controls.Add(panelDropZone);
        panelStepWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
        panelStepWelcome.Location = new System.Drawing.Point(0, 0);
        panelStepWelcome.Name = "panelStepWelcome";
        panelStepWelcome.Size = new System.Drawing.Size(420, 720);
        panelStepWelcome.TabIndex = 0;
        // 
        // hlWelcomeAdvanced
        // 
        hlWelcomeAdvanced.Cursor = System.Windows.Forms.Cursors.Hand;
        hlWelcomeAdvanced.Location = new System.Drawing.Point(12, 510);
        hlWelcomeAdvanced.Name = "hlWelcomeAdvanced";
        hlWelcomeAdvanced.Size = new System.Drawing.Size(48, 14);
        hlWelcomeAdvanced.TabIndex = 4;
        hlWelcomeAdvanced.Text = "高级设置";
        hlWelcomeAdvanced.HyperlinkClick += HlWelcomeAdvanced_HyperlinkClick;
        // 
        // panelTemplateCard
        // 
        panelTemplateCard.Appearance.BackColor = System.Drawing.Color.FromArgb(249, 250, 251);
        panelTemplateCard.Appearance.Options.UseBackColor = true;
        panelTemplateCard.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        panelTemplateCard.Controls.Add(btnTemplateDownload);
        panelTemplateCard.Controls.Add(lblTemplateMeta);
        panelTemplateCard.Controls.Add(lblTemplateCardTitle);
        panelTemplateCard.Controls.Add(picTemplateDl);
        panelTemplateCard.Location = new System.Drawing.Point(12, 424);
        panelTemplateCard.Name = "panelTemplateCard";
        panelTemplateCard.Size = new System.Drawing.Size(380, 76);
        panelTemplateCard.TabIndex = 3;
        // 
        // btnTemplateDownload
        // 
        btnTemplateDownload.Location = new System.Drawing.Point(286, 26);
        btnTemplateDownload.Name = "btnTemplateDownload";
        btnTemplateDownload.Size = new System.Drawing.Size(76, 26);
        btnTemplateDownload.TabIndex = 3;
        btnTemplateDownload.Text = "下载";
        btnTemplateDownload.Click += BtnTemplateDownload_Click;
        // 
        // lblTemplateMeta
        // 
        lblTemplateMeta.Appearance.ForeColor = System.Drawing.Color.FromArgb(107, 114, 128);
        lblTemplateMeta.Appearance.Options.UseForeColor = true;
        lblTemplateMeta.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblTemplateMeta.Location = new System.Drawing.Point(62, 38);
        lblTemplateMeta.Name = "lblTemplateMeta";
        lblTemplateMeta.Size = new System.Drawing.Size(210, 14);
        lblTemplateMeta.TabIndex = 2;
        lblTemplateMeta.Text = ".zip — —";
        // 
        // lblTemplateCardTitle
        // 
        lblTemplateCardTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
        lblTemplateCardTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(17, 24, 39);
        lblTemplateCardTitle.Appearance.Options.UseFont = true;
        lblTemplateCardTitle.Appearance.Options.UseForeColor = true;
        lblTemplateCardTitle.Location = new System.Drawing.Point(62, 18);
        lblTemplateCardTitle.Name = "lblTemplateCardTitle";
        lblTemplateCardTitle.Size = new System.Drawing.Size(78, 14);
        lblTemplateCardTitle.TabIndex = 1;
        lblTemplateCardTitle.Text = "坐标导入模板";
        // 
        // picTemplateDl
        // 
        picTemplateDl.Cursor = System.Windows.Forms.Cursors.Default;
        picTemplateDl.Location = new System.Drawing.Point(14, 18);
        picTemplateDl.Name = "picTemplateDl";
        picTemplateDl.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        picTemplateDl.Properties.Appearance.Options.UseBackColor = true;
        picTemplateDl.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        picTemplateDl.Properties.ShowMenu = false;
        picTemplateDl.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        picTemplateDl.Size = new System.Drawing.Size(40, 40);
        picTemplateDl.TabIndex = 0;
        // 
        // panelUsageSection
        // 
        panelUsageSection.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelUsageSection.Controls.Add(lblUsageStep4);
        panelUsageSection.Controls.Add(lblUsageStep3);
        panelUsageSection.Controls.Add(lblUsageStep2);
        panelUsageSection.Controls.Add(lblUsageStep1);
        panelUsageSection.Controls.Add(picUsageBadge4);
        panelUsageSection.Controls.Add(picUsageBadge3);
        panelUsageSection.Controls.Add(picUsageBadge2);
        panelUsageSection.Controls.Add(picUsageBadge1);
        panelUsageSection.Controls.Add(lblUsageSectionTitle);
        panelUsageSection.Controls.Add(lblUsageInfoMark);
        panelUsageSection.Location = new System.Drawing.Point(12, 268);
        panelUsageSection.Name = "panelUsageSection";
        panelUsageSection.Size = new System.Drawing.Size(380, 176);
        panelUsageSection.TabIndex = 2;
        // 
        // lblUsageStep4
        // 
        lblUsageStep4.AllowHtmlString = true;
        lblUsageStep4.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 65, 81);
        lblUsageStep4.Appearance.Options.UseForeColor = true;
        lblUsageStep4.Appearance.Options.UseTextOptions = true;
        lblUsageStep4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblUsageStep4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblUsageStep4.Location = new System.Drawing.Point(38, 128);
        lblUsageStep4.Name = "lblUsageStep4";
        lblUsageStep4.Size = new System.Drawing.Size(326, 28);
        lblUsageStep4.TabIndex = 8;
        lblUsageStep4.Text = "若为自定义坐标或含四、七参数坐标，请用<b>高级设置</b>。";
        // 
        // lblUsageStep3
        // 
        lblUsageStep3.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 65, 81);
        lblUsageStep3.Appearance.Options.UseForeColor = true;
        lblUsageStep3.Appearance.Options.UseTextOptions = true;
        lblUsageStep3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblUsageStep3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblUsageStep3.Location = new System.Drawing.Point(38, 98);
        lblUsageStep3.Name = "lblUsageStep3";
        lblUsageStep3.Size = new System.Drawing.Size(326, 14);
        lblUsageStep3.TabIndex = 7;
        lblUsageStep3.Text = "可下载下方模板，按格式填写数据后导入。";
        // 
        // lblUsageStep2
        // 
        lblUsageStep2.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 65, 81);
        lblUsageStep2.Appearance.Options.UseForeColor = true;
        lblUsageStep2.Appearance.Options.UseTextOptions = true;
        lblUsageStep2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblUsageStep2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblUsageStep2.Location = new System.Drawing.Point(38, 68);
        lblUsageStep2.Name = "lblUsageStep2";
        lblUsageStep2.Size = new System.Drawing.Size(326, 28);
        lblUsageStep2.TabIndex = 6;
        lblUsageStep2.Text = "建议数据只保留表头与正式内容，避免多余说明、备注、空行。";
        // 
        // lblUsageStep1
        // 
        lblUsageStep1.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 65, 81);
        lblUsageStep1.Appearance.Options.UseForeColor = true;
        lblUsageStep1.Appearance.Options.UseTextOptions = true;
        lblUsageStep1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblUsageStep1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblUsageStep1.Location = new System.Drawing.Point(38, 38);
        lblUsageStep1.Name = "lblUsageStep1";
        lblUsageStep1.Size = new System.Drawing.Size(326, 28);
        lblUsageStep1.TabIndex = 5;
        lblUsageStep1.Text = "请确保文件包含有效坐标数据。Excel 建议数据放在 Sheet1。";
        // 
        // picUsageBadge4
        // 
        picUsageBadge4.Location = new System.Drawing.Point(12, 128);
        picUsageBadge4.Name = "picUsageBadge4";
        picUsageBadge4.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        picUsageBadge4.Properties.Appearance.Options.UseBackColor = true;
        picUsageBadge4.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        picUsageBadge4.Properties.ShowMenu = false;
        picUsageBadge4.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        picUsageBadge4.Size = new System.Drawing.Size(20, 20);
        picUsageBadge4.TabIndex = 9;
        // 
        // picUsageBadge3
        // 
        picUsageBadge3.Location = new System.Drawing.Point(12, 98);
        picUsageBadge3.Name = "picUsageBadge3";
        picUsageBadge3.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        picUsageBadge3.Properties.Appearance.Options.UseBackColor = true;
        picUsageBadge3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        picUsageBadge3.Properties.ShowMenu = false;
        picUsageBadge3.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        picUsageBadge3.Size = new System.Drawing.Size(20, 20);
        picUsageBadge3.TabIndex = 4;
        // 
        // picUsageBadge2
        // 
        picUsageBadge2.Location = new System.Drawing.Point(12, 68);
        picUsageBadge2.Name = "picUsageBadge2";
        picUsageBadge2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        picUsageBadge2.Properties.Appearance.Options.UseBackColor = true;
        picUsageBadge2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        picUsageBadge2.Properties.ShowMenu = false;
        picUsageBadge2.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        picUsageBadge2.Size = new System.Drawing.Size(20, 20);
        picUsageBadge2.TabIndex = 3;
        // 
        // picUsageBadge1
        // 
        picUsageBadge1.Location = new System.Drawing.Point(12, 38);
        picUsageBadge1.Name = "picUsageBadge1";
        picUsageBadge1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        picUsageBadge1.Properties.Appearance.Options.UseBackColor = true;
        picUsageBadge1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        picUsageBadge1.Properties.ShowMenu = false;
        picUsageBadge1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        picUsageBadge1.Size = new System.Drawing.Size(20, 20);
        picUsageBadge1.TabIndex = 2;
        // 
        // lblUsageSectionTitle
        // 
        lblUsageSectionTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
        lblUsageSectionTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(17, 24, 39);
        lblUsageSectionTitle.Appearance.Options.UseFont = true;
        lblUsageSectionTitle.Appearance.Options.UseForeColor = true;
        lblUsageSectionTitle.Location = new System.Drawing.Point(26, 10);
        lblUsageSectionTitle.Name = "lblUsageSectionTitle";
        lblUsageSectionTitle.Size = new System.Drawing.Size(52, 14);
        lblUsageSectionTitle.TabIndex = 1;
        lblUsageSectionTitle.Text = "使用说明";
        // 
        // lblUsageInfoMark
        // 
        lblUsageInfoMark.Appearance.ForeColor = System.Drawing.Color.FromArgb(37, 99, 235);
        lblUsageInfoMark.Appearance.Options.UseForeColor = true;
        lblUsageInfoMark.Location = new System.Drawing.Point(12, 10);
        lblUsageInfoMark.Name = "lblUsageInfoMark";
        lblUsageInfoMark.Size = new System.Drawing.Size(2, 14);
        lblUsageInfoMark.TabIndex = 0;
        lblUsageInfoMark.Text = "i";
        // 
        // panelDropZone
        // 
        panelDropZone.Appearance.BackColor = System.Drawing.Color.White;
        panelDropZone.Appearance.Options.UseBackColor = true;
        panelDropZone.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelDropZone.Controls.Add(btnPickFile);
        panelDropZone.Controls.Add(panelChipRow);
        panelDropZone.Controls.Add(lblDropArrow);
        panelDropZone.Controls.Add(hlDropPick);
        panelDropZone.Controls.Add(lblDropHintPrefix);
        panelDropZone.Controls.Add(lblDropMainTitle);
        panelDropZone.Controls.Add(picWelcomeFolder);
        panelDropZone.Location = new System.Drawing.Point(12, 12);
        panelDropZone.Name = "panelDropZone";
        panelDropZone.Size = new System.Drawing.Size(380, 248);
        panelDropZone.TabIndex = 1;
        // 
        // btnPickFile
        // 
        btnPickFile.Location = new System.Drawing.Point(128, 212);
        btnPickFile.Name = "btnPickFile";
        btnPickFile.Size = new System.Drawing.Size(1, 1);
        btnPickFile.TabIndex = 0;
        btnPickFile.Visible = false;
        btnPickFile.Click += BtnPickFile_Click;
        // 
        // panelChipRow
        // 
        panelChipRow.Appearance.BackColor = System.Drawing.Color.White;
        panelChipRow.Appearance.Options.UseBackColor = true;
        panelChipRow.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelChipRow.Controls.Add(btnFmtDat);
        panelChipRow.Controls.Add(btnFmtTxt);
        panelChipRow.Controls.Add(btnFmtXls);
        panelChipRow.Controls.Add(btnFmtXlsx);
        panelChipRow.Controls.Add(btnFmtCsv);
        panelChipRow.Location = new System.Drawing.Point(12, 158);
        panelChipRow.Name = "panelChipRow";
        panelChipRow.Size = new System.Drawing.Size(356, 34);
        panelChipRow.TabIndex = 1;
        // 
        // btnFmtDat
        // 
        btnFmtDat.Location = new System.Drawing.Point(230, 4);
        btnFmtDat.Name = "btnFmtDat";
        btnFmtDat.Size = new System.Drawing.Size(52, 26);
        btnFmtDat.TabIndex = 4;
        btnFmtDat.TabStop = false;
        btnFmtDat.Text = ".dat";
        // 
        // btnFmtTxt
        // 
        btnFmtTxt.Location = new System.Drawing.Point(172, 4);
        btnFmtTxt.Name = "btnFmtTxt";
        btnFmtTxt.Size = new System.Drawing.Size(52, 26);
        btnFmtTxt.TabIndex = 3;
        btnFmtTxt.TabStop = false;
        btnFmtTxt.Text = ".txt";
        // 
        // btnFmtXls
        // 
        btnFmtXls.Location = new System.Drawing.Point(120, 4);
        btnFmtXls.Name = "btnFmtXls";
        btnFmtXls.Size = new System.Drawing.Size(46, 26);
        btnFmtXls.TabIndex = 2;
        btnFmtXls.TabStop = false;
        btnFmtXls.Text = ".xls";
        // 
        // btnFmtXlsx
        // 
        btnFmtXlsx.Location = new System.Drawing.Point(62, 4);
        btnFmtXlsx.Name = "btnFmtXlsx";
        btnFmtXlsx.Size = new System.Drawing.Size(52, 26);
        btnFmtXlsx.TabIndex = 1;
        btnFmtXlsx.TabStop = false;
        btnFmtXlsx.Text = ".xlsx";
        // 
        // btnFmtCsv
        // 
        btnFmtCsv.Location = new System.Drawing.Point(4, 4);
        btnFmtCsv.Name = "btnFmtCsv";
        btnFmtCsv.Size = new System.Drawing.Size(52, 26);
        btnFmtCsv.TabIndex = 0;
        btnFmtCsv.TabStop = false;
        btnFmtCsv.Text = ".csv";
        // 
        // lblDropArrow
        // 
        lblDropArrow.Appearance.ForeColor = System.Drawing.Color.FromArgb(156, 163, 175);
        lblDropArrow.Appearance.Options.UseForeColor = true;
        lblDropArrow.Appearance.Options.UseTextOptions = true;
        lblDropArrow.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        lblDropArrow.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblDropArrow.Location = new System.Drawing.Point(12, 132);
        lblDropArrow.Name = "lblDropArrow";
        lblDropArrow.Size = new System.Drawing.Size(356, 18);
        lblDropArrow.TabIndex = 2;
        lblDropArrow.Text = "▼";
        // 
        // hlDropPick
        // 
        hlDropPick.Appearance.ForeColor = System.Drawing.Color.FromArgb(37, 99, 235);
        hlDropPick.Appearance.Options.UseForeColor = true;
        hlDropPick.Appearance.Options.UseTextOptions = true;
        hlDropPick.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        hlDropPick.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        hlDropPick.Cursor = System.Windows.Forms.Cursors.Hand;
        hlDropPick.Location = new System.Drawing.Point(212, 96);
        hlDropPick.Name = "hlDropPick";
        hlDropPick.Size = new System.Drawing.Size(72, 18);
        hlDropPick.TabIndex = 3;
        hlDropPick.TabStop = true;
        hlDropPick.Text = "点击选择";
        // 
        // lblDropHintPrefix
        // 
        lblDropHintPrefix.Appearance.ForeColor = System.Drawing.Color.FromArgb(75, 85, 99);
        lblDropHintPrefix.Appearance.Options.UseForeColor = true;
        lblDropHintPrefix.Appearance.Options.UseTextOptions = true;
        lblDropHintPrefix.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        lblDropHintPrefix.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblDropHintPrefix.Location = new System.Drawing.Point(52, 96);
        lblDropHintPrefix.Name = "lblDropHintPrefix";
        lblDropHintPrefix.Size = new System.Drawing.Size(RecognitionLabelColumnWidth, 18);
        lblDropHintPrefix.TabIndex = 4;
        lblDropHintPrefix.Text = "拖拽文件至此处，或";
        // 
        // lblDropMainTitle
        // 
        lblDropMainTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
        lblDropMainTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(17, 24, 39);
        lblDropMainTitle.Appearance.Options.UseFont = true;
        lblDropMainTitle.Appearance.Options.UseForeColor = true;
        lblDropMainTitle.Appearance.Options.UseTextOptions = true;
        lblDropMainTitle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        lblDropMainTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblDropMainTitle.Location = new System.Drawing.Point(12, 68);
        lblDropMainTitle.Name = "lblDropMainTitle";
        lblDropMainTitle.Size = new System.Drawing.Size(356, 22);
        lblDropMainTitle.TabIndex = 5;
        lblDropMainTitle.Text = "导入坐标文件";
        // 
        // picWelcomeFolder
        // 
        picWelcomeFolder.Cursor = System.Windows.Forms.Cursors.Default;
        picWelcomeFolder.Location = new System.Drawing.Point(166, 14);
        picWelcomeFolder.Name = "picWelcomeFolder";
        picWelcomeFolder.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        picWelcomeFolder.Properties.Appearance.Options.UseBackColor = true;
        picWelcomeFolder.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        picWelcomeFolder.Properties.ShowMenu = false;
        picWelcomeFolder.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        picWelcomeFolder.Size = new System.Drawing.Size(48, 48);
        picWelcomeFolder.TabIndex = 6;
        // 
        // UcTextCoordsWorkbench
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(panelRoot);
        MinimumSize = new System.Drawing.Size(360, 400);
        Name = "UcTextCoordsWorkbench";
        Size = new System.Drawing.Size(420, 720);
        ((System.ComponentModel.ISupportInitialize)(panelRoot)).EndInit();
        panelRoot.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(panelStepResult)).EndInit();
        panelStepResult.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(panelResultBody)).EndInit();
        panelResultBody.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(groupExport)).EndInit();
        groupExport.ResumeLayout(false);
        groupExport.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(txtExportDir.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(chkExportPolygon.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(chkExportLine.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(chkExportPoint.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(groupRecognition)).EndInit();
        groupRecognition.ResumeLayout(false);
        groupRecognition.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(panelRecognMore)).EndInit();
        scrollRecognMore.ResumeLayout(false);
        panelRecognMore.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(picRtCrs.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(picRtName.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(picRtElev.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(picRtLat.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(picRtLon.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(picTierStatus.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(txtAuxRegion.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(cmbPickName.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(cmbPickElev.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(panelPlaceSuggest)).EndInit();
        panelPlaceSuggest.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(listPlaceSuggest)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(panelPlaceSuggestGrip)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(panelResultFileCard)).EndInit();
        panelResultFileCard.ResumeLayout(false);
        panelResultFileCard.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(panelResultFooter)).EndInit();
        panelResultFooter.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(panelStepParsing)).EndInit();
        panelStepParsing.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(panelParsingBody)).EndInit();
        panelParsingBody.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(panelParsingBusy)).EndInit();
        panelParsingBusy.ResumeLayout(false);
        panelParsingBusy.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(marqueeParsing.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(panelParsingFileCard)).EndInit();
        panelParsingFileCard.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(panelParsingFooter)).EndInit();
        panelParsingFooter.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(panelStepWelcome)).EndInit();
        panelStepWelcome.ResumeLayout(false);
        panelStepWelcome.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(panelTemplateCard)).EndInit();
        panelTemplateCard.ResumeLayout(false);
        panelTemplateCard.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(picTemplateDl.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(panelUsageSection)).EndInit();
        panelUsageSection.ResumeLayout(false);
        panelUsageSection.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(picUsageBadge4.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(picUsageBadge3.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(picUsageBadge2.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(picUsageBadge1.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(panelDropZone)).EndInit();
        panelDropZone.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(panelChipRow)).EndInit();
        panelChipRow.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(picWelcomeFolder.Properties)).EndInit();
        ResumeLayout(false);
    }
}
