namespace DalnoLin.BasePlugin.Forms
{
    partial class FormCoordinateLocation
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
            this.grpLatLongtitude = new DevExpress.XtraEditors.GroupControl();
            this.panelDecimalCtrl = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.btnCoordSetting = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveAsMarker = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.cbxFormatEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkEngineerCoord = new DevExpress.XtraEditors.CheckEdit();
            this.chkUseLatLong = new DevExpress.XtraEditors.CheckEdit();
            this.btnFlytoLoc = new DevExpress.XtraEditors.SimpleButton();
            this.panelDMCtrl = new DevExpress.XtraEditors.PanelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.panelDMSCtrl = new DevExpress.XtraEditors.PanelControl();
            this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.panelPrjCoordCtrl = new DevExpress.XtraEditors.PanelControl();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.txtCoordZ = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtCoordYNorth = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtCoordXEast = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtDMSLatM = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtDMSLongM = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtDMSLatS = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtDMSLongS = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtDMSHeight = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtDMSLat = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtDMSLong = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtDMLatM = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtDMLongM = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtDMHeight = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtDMLat = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtDMLong = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtDecimalHeight = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtDecimalLat = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            this.txtDecimalLong = new DalnoLin.BasePlugin.Forms.UnShortTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLatLongtitude)).BeginInit();
            this.grpLatLongtitude.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDecimalCtrl)).BeginInit();
            this.panelDecimalCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFormatEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEngineerCoord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseLatLong.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDMCtrl)).BeginInit();
            this.panelDMCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDMSCtrl)).BeginInit();
            this.panelDMSCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPrjCoordCtrl)).BeginInit();
            this.panelPrjCoordCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoordZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoordYNorth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoordXEast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMSLatM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMSLongM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMSLatS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMSLongS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMSHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMSLat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMSLong.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMLatM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMLongM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMLat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMLong.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecimalHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecimalLat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecimalLong.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpLatLongtitude
            // 
            this.grpLatLongtitude.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.grpLatLongtitude.Appearance.Options.UseBackColor = true;
            this.grpLatLongtitude.Controls.Add(this.panelDecimalCtrl);
            this.grpLatLongtitude.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.grpLatLongtitude.Location = new System.Drawing.Point(9, 74);
            this.grpLatLongtitude.Name = "grpLatLongtitude";
            this.grpLatLongtitude.Size = new System.Drawing.Size(291, 178);
            this.grpLatLongtitude.TabIndex = 0;
            this.grpLatLongtitude.Text = "坐标定位";
            // 
            // panelDecimalCtrl
            // 
            this.panelDecimalCtrl.Controls.Add(this.labelControl3);
            this.panelDecimalCtrl.Controls.Add(this.labelControl2);
            this.panelDecimalCtrl.Controls.Add(this.labelControl1);
            this.panelDecimalCtrl.Controls.Add(this.labelControl5);
            this.panelDecimalCtrl.Controls.Add(this.txtDecimalHeight);
            this.panelDecimalCtrl.Controls.Add(this.txtDecimalLat);
            this.panelDecimalCtrl.Controls.Add(this.txtDecimalLong);
            this.panelDecimalCtrl.Controls.Add(this.labelControl6);
            this.panelDecimalCtrl.Controls.Add(this.labelControl7);
            this.panelDecimalCtrl.Controls.Add(this.labelControl8);
            this.panelDecimalCtrl.Location = new System.Drawing.Point(5, 26);
            this.panelDecimalCtrl.Name = "panelDecimalCtrl";
            this.panelDecimalCtrl.Size = new System.Drawing.Size(275, 125);
            this.panelDecimalCtrl.TabIndex = 12;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(246, 43);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 18;
            this.labelControl3.Text = "度";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(247, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 17;
            this.labelControl2.Text = "度";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(4, 106);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(234, 12);
            this.labelControl1.TabIndex = 16;
            this.labelControl1.Text = "输入要到达的坐标，如：108.169238813,38.825677156";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(246, 78);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(12, 14);
            this.labelControl5.TabIndex = 15;
            this.labelControl5.Text = "米";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(13, 78);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(24, 14);
            this.labelControl6.TabIndex = 11;
            this.labelControl6.Text = "高度";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(13, 43);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(24, 14);
            this.labelControl7.TabIndex = 10;
            this.labelControl7.Text = "纬度";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(13, 8);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(24, 14);
            this.labelControl8.TabIndex = 9;
            this.labelControl8.Text = "经度";
            // 
            // btnCoordSetting
            // 
            this.btnCoordSetting.Location = new System.Drawing.Point(9, 269);
            this.btnCoordSetting.Name = "btnCoordSetting";
            this.btnCoordSetting.Size = new System.Drawing.Size(100, 24);
            this.btnCoordSetting.TabIndex = 9;
            this.btnCoordSetting.Text = "坐标系设置";
            this.btnCoordSetting.Visible = false;
            this.btnCoordSetting.Click += new System.EventHandler(this.btnCoordSetting_Click);
            // 
            // btnSaveAsMarker
            // 
            this.btnSaveAsMarker.Location = new System.Drawing.Point(228, 269);
            this.btnSaveAsMarker.Name = "btnSaveAsMarker";
            this.btnSaveAsMarker.Size = new System.Drawing.Size(72, 24);
            this.btnSaveAsMarker.TabIndex = 6;
            this.btnSaveAsMarker.Text = "保存地标";
            this.btnSaveAsMarker.Click += new System.EventHandler(this.btnSaveAsMarker_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.cbxFormatEdit);
            this.groupControl1.Controls.Add(this.chkEngineerCoord);
            this.groupControl1.Controls.Add(this.chkUseLatLong);
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl1.Location = new System.Drawing.Point(9, 7);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(291, 61);
            this.groupControl1.TabIndex = 10;
            this.groupControl1.Text = "坐标系";
            // 
            // cbxFormatEdit
            // 
            this.cbxFormatEdit.EditValue = "小数";
            this.cbxFormatEdit.Location = new System.Drawing.Point(66, 26);
            this.cbxFormatEdit.Name = "cbxFormatEdit";
            this.cbxFormatEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxFormatEdit.Properties.Items.AddRange(new object[] {
            "小数",
            "度分秒",
            "度分"});
            this.cbxFormatEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxFormatEdit.Size = new System.Drawing.Size(62, 20);
            this.cbxFormatEdit.TabIndex = 10;
            this.cbxFormatEdit.SelectedIndexChanged += new System.EventHandler(this.cbxFormatEdit_SelectedIndexChanged);
            // 
            // chkEngineerCoord
            // 
            this.chkEngineerCoord.Location = new System.Drawing.Point(179, 26);
            this.chkEngineerCoord.Name = "chkEngineerCoord";
            this.chkEngineerCoord.Properties.Caption = "工程坐标系";
            this.chkEngineerCoord.Size = new System.Drawing.Size(84, 20);
            this.chkEngineerCoord.TabIndex = 5;
            this.chkEngineerCoord.CheckedChanged += new System.EventHandler(this.chkEngineerCoord_CheckedChanged);
            // 
            // chkUseLatLong
            // 
            this.chkUseLatLong.EditValue = true;
            this.chkUseLatLong.Location = new System.Drawing.Point(5, 26);
            this.chkUseLatLong.Name = "chkUseLatLong";
            this.chkUseLatLong.Properties.Caption = "经纬度";
            this.chkUseLatLong.Size = new System.Drawing.Size(75, 20);
            this.chkUseLatLong.TabIndex = 0;
            this.chkUseLatLong.CheckedChanged += new System.EventHandler(this.chkUseLatLong_CheckedChanged);
            // 
            // btnFlytoLoc
            // 
            this.btnFlytoLoc.Location = new System.Drawing.Point(166, 270);
            this.btnFlytoLoc.Name = "btnFlytoLoc";
            this.btnFlytoLoc.Size = new System.Drawing.Size(56, 24);
            this.btnFlytoLoc.TabIndex = 11;
            this.btnFlytoLoc.Text = "定位";
            this.btnFlytoLoc.Click += new System.EventHandler(this.btnFlytoLoc_Click);
            // 
            // panelDMCtrl
            // 
            this.panelDMCtrl.Controls.Add(this.labelControl15);
            this.panelDMCtrl.Controls.Add(this.labelControl16);
            this.panelDMCtrl.Controls.Add(this.txtDMLatM);
            this.panelDMCtrl.Controls.Add(this.txtDMLongM);
            this.panelDMCtrl.Controls.Add(this.labelControl4);
            this.panelDMCtrl.Controls.Add(this.labelControl9);
            this.panelDMCtrl.Controls.Add(this.labelControl10);
            this.panelDMCtrl.Controls.Add(this.labelControl11);
            this.panelDMCtrl.Controls.Add(this.txtDMHeight);
            this.panelDMCtrl.Controls.Add(this.txtDMLat);
            this.panelDMCtrl.Controls.Add(this.txtDMLong);
            this.panelDMCtrl.Controls.Add(this.labelControl12);
            this.panelDMCtrl.Controls.Add(this.labelControl13);
            this.panelDMCtrl.Controls.Add(this.labelControl14);
            this.panelDMCtrl.Location = new System.Drawing.Point(334, 377);
            this.panelDMCtrl.Name = "panelDMCtrl";
            this.panelDMCtrl.Size = new System.Drawing.Size(275, 125);
            this.panelDMCtrl.TabIndex = 13;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(246, 44);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(12, 14);
            this.labelControl15.TabIndex = 22;
            this.labelControl15.Text = "分";
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(246, 9);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(12, 14);
            this.labelControl16.TabIndex = 21;
            this.labelControl16.Text = "分";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(111, 43);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(12, 14);
            this.labelControl4.TabIndex = 18;
            this.labelControl4.Text = "度";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(111, 8);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(12, 14);
            this.labelControl9.TabIndex = 17;
            this.labelControl9.Text = "度";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl10.Appearance.Options.UseFont = true;
            this.labelControl10.Location = new System.Drawing.Point(4, 106);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(260, 12);
            this.labelControl10.TabIndex = 16;
            this.labelControl10.Text = "输入要到达的坐标，如：120°26.34523451′,30°54.15954221′";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(245, 78);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(12, 14);
            this.labelControl11.TabIndex = 15;
            this.labelControl11.Text = "米";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(13, 78);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(24, 14);
            this.labelControl12.TabIndex = 11;
            this.labelControl12.Text = "高度";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(13, 43);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(24, 14);
            this.labelControl13.TabIndex = 10;
            this.labelControl13.Text = "纬度";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(13, 8);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(24, 14);
            this.labelControl14.TabIndex = 9;
            this.labelControl14.Text = "经度";
            // 
            // panelDMSCtrl
            // 
            this.panelDMSCtrl.Controls.Add(this.labelControl35);
            this.panelDMSCtrl.Controls.Add(this.labelControl36);
            this.panelDMSCtrl.Controls.Add(this.txtDMSLatM);
            this.panelDMSCtrl.Controls.Add(this.txtDMSLongM);
            this.panelDMSCtrl.Controls.Add(this.labelControl17);
            this.panelDMSCtrl.Controls.Add(this.labelControl18);
            this.panelDMSCtrl.Controls.Add(this.txtDMSLatS);
            this.panelDMSCtrl.Controls.Add(this.txtDMSLongS);
            this.panelDMSCtrl.Controls.Add(this.labelControl19);
            this.panelDMSCtrl.Controls.Add(this.labelControl20);
            this.panelDMSCtrl.Controls.Add(this.labelControl21);
            this.panelDMSCtrl.Controls.Add(this.labelControl22);
            this.panelDMSCtrl.Controls.Add(this.txtDMSHeight);
            this.panelDMSCtrl.Controls.Add(this.txtDMSLat);
            this.panelDMSCtrl.Controls.Add(this.txtDMSLong);
            this.panelDMSCtrl.Controls.Add(this.labelControl23);
            this.panelDMSCtrl.Controls.Add(this.labelControl24);
            this.panelDMSCtrl.Controls.Add(this.labelControl25);
            this.panelDMSCtrl.Location = new System.Drawing.Point(339, 233);
            this.panelDMSCtrl.Name = "panelDMSCtrl";
            this.panelDMSCtrl.Size = new System.Drawing.Size(275, 125);
            this.panelDMSCtrl.TabIndex = 14;
            // 
            // labelControl35
            // 
            this.labelControl35.Location = new System.Drawing.Point(145, 44);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(12, 14);
            this.labelControl35.TabIndex = 26;
            this.labelControl35.Text = "分";
            // 
            // labelControl36
            // 
            this.labelControl36.Location = new System.Drawing.Point(145, 9);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(12, 14);
            this.labelControl36.TabIndex = 25;
            this.labelControl36.Text = "分";
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(248, 44);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(12, 14);
            this.labelControl17.TabIndex = 22;
            this.labelControl17.Text = "秒";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(248, 9);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(12, 14);
            this.labelControl18.TabIndex = 21;
            this.labelControl18.Text = "秒";
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(85, 43);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(12, 14);
            this.labelControl19.TabIndex = 18;
            this.labelControl19.Text = "度";
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(85, 8);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(12, 14);
            this.labelControl20.TabIndex = 17;
            this.labelControl20.Text = "度";
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl21.Appearance.Options.UseFont = true;
            this.labelControl21.Location = new System.Drawing.Point(4, 106);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(266, 12);
            this.labelControl21.TabIndex = 16;
            this.labelControl21.Text = "输入要到达的坐标，如：120°26′35.425361′,30°54′21.512835′";
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(247, 78);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(12, 14);
            this.labelControl22.TabIndex = 15;
            this.labelControl22.Text = "米";
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(13, 78);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(24, 14);
            this.labelControl23.TabIndex = 11;
            this.labelControl23.Text = "高度";
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(13, 43);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(24, 14);
            this.labelControl24.TabIndex = 10;
            this.labelControl24.Text = "纬度";
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(13, 8);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(24, 14);
            this.labelControl25.TabIndex = 9;
            this.labelControl25.Text = "经度";
            // 
            // panelPrjCoordCtrl
            // 
            this.panelPrjCoordCtrl.Controls.Add(this.labelControl26);
            this.panelPrjCoordCtrl.Controls.Add(this.labelControl27);
            this.panelPrjCoordCtrl.Controls.Add(this.labelControl30);
            this.panelPrjCoordCtrl.Controls.Add(this.labelControl31);
            this.panelPrjCoordCtrl.Controls.Add(this.txtCoordZ);
            this.panelPrjCoordCtrl.Controls.Add(this.txtCoordYNorth);
            this.panelPrjCoordCtrl.Controls.Add(this.txtCoordXEast);
            this.panelPrjCoordCtrl.Controls.Add(this.labelControl32);
            this.panelPrjCoordCtrl.Controls.Add(this.labelControl33);
            this.panelPrjCoordCtrl.Controls.Add(this.labelControl34);
            this.panelPrjCoordCtrl.Location = new System.Drawing.Point(339, 93);
            this.panelPrjCoordCtrl.Name = "panelPrjCoordCtrl";
            this.panelPrjCoordCtrl.Size = new System.Drawing.Size(275, 125);
            this.panelPrjCoordCtrl.TabIndex = 15;
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(246, 44);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(12, 14);
            this.labelControl26.TabIndex = 22;
            this.labelControl26.Text = "米";
            // 
            // labelControl27
            // 
            this.labelControl27.Location = new System.Drawing.Point(246, 9);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(12, 14);
            this.labelControl27.TabIndex = 21;
            this.labelControl27.Text = "米";
            // 
            // labelControl30
            // 
            this.labelControl30.Appearance.Font = new System.Drawing.Font("Tahoma", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl30.Appearance.Options.UseFont = true;
            this.labelControl30.Location = new System.Drawing.Point(4, 106);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(214, 12);
            this.labelControl30.TabIndex = 16;
            this.labelControl30.Text = "输入要到达的坐标，如：460094.472,3839878.795";
            // 
            // labelControl31
            // 
            this.labelControl31.Location = new System.Drawing.Point(245, 78);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(12, 14);
            this.labelControl31.TabIndex = 15;
            this.labelControl31.Text = "米";
            // 
            // labelControl32
            // 
            this.labelControl32.Location = new System.Drawing.Point(12, 78);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(29, 14);
            this.labelControl32.TabIndex = 11;
            this.labelControl32.Text = "Z(高)";
            // 
            // labelControl33
            // 
            this.labelControl33.Location = new System.Drawing.Point(12, 43);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(30, 14);
            this.labelControl33.TabIndex = 10;
            this.labelControl33.Text = "Y(北)";
            // 
            // labelControl34
            // 
            this.labelControl34.Location = new System.Drawing.Point(12, 8);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(29, 14);
            this.labelControl34.TabIndex = 9;
            this.labelControl34.Text = "X(东)";
            // 
            // txtCoordZ
            // 
            this.txtCoordZ.Location = new System.Drawing.Point(43, 75);
            this.txtCoordZ.Name = "txtCoordZ";
            this.txtCoordZ.Properties.DisplayFormat.FormatString = "d3";
            this.txtCoordZ.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtCoordZ.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtCoordZ.Size = new System.Drawing.Size(197, 20);
            this.txtCoordZ.TabIndex = 14;
            this.txtCoordZ.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            this.txtCoordZ.Validating += new System.ComponentModel.CancelEventHandler(this.txtCoordZ_Validating);
            // 
            // txtCoordYNorth
            // 
            this.txtCoordYNorth.Location = new System.Drawing.Point(44, 40);
            this.txtCoordYNorth.Name = "txtCoordYNorth";
            this.txtCoordYNorth.Properties.DisplayFormat.FormatString = "d3";
            this.txtCoordYNorth.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtCoordYNorth.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtCoordYNorth.Size = new System.Drawing.Size(196, 20);
            this.txtCoordYNorth.TabIndex = 13;
            this.txtCoordYNorth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            // 
            // txtCoordXEast
            // 
            this.txtCoordXEast.Location = new System.Drawing.Point(44, 5);
            this.txtCoordXEast.Name = "txtCoordXEast";
            this.txtCoordXEast.Properties.DisplayFormat.FormatString = "d3";
            this.txtCoordXEast.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtCoordXEast.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtCoordXEast.Size = new System.Drawing.Size(196, 20);
            this.txtCoordXEast.TabIndex = 12;
            this.txtCoordXEast.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            // 
            // txtDMSLatM
            // 
            this.txtDMSLatM.Location = new System.Drawing.Point(103, 41);
            this.txtDMSLatM.Name = "txtDMSLatM";
            this.txtDMSLatM.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDMSLatM.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtDMSLatM.Size = new System.Drawing.Size(37, 20);
            this.txtDMSLatM.TabIndex = 24;
            this.txtDMSLatM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            this.txtDMSLatM.Validating += new System.ComponentModel.CancelEventHandler(this.txtDMLongM_Validating);
            // 
            // txtDMSLongM
            // 
            this.txtDMSLongM.Location = new System.Drawing.Point(103, 6);
            this.txtDMSLongM.Name = "txtDMSLongM";
            this.txtDMSLongM.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDMSLongM.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtDMSLongM.Size = new System.Drawing.Size(37, 20);
            this.txtDMSLongM.TabIndex = 23;
            this.txtDMSLongM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            this.txtDMSLongM.Validating += new System.ComponentModel.CancelEventHandler(this.txtDMLongM_Validating);
            // 
            // txtDMSLatS
            // 
            this.txtDMSLatS.Location = new System.Drawing.Point(165, 41);
            this.txtDMSLatS.Name = "txtDMSLatS";
            this.txtDMSLatS.Properties.DisplayFormat.FormatString = "d9";
            this.txtDMSLatS.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDMSLatS.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtDMSLatS.Size = new System.Drawing.Size(77, 20);
            this.txtDMSLatS.TabIndex = 20;
            this.txtDMSLatS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            this.txtDMSLatS.Validating += new System.ComponentModel.CancelEventHandler(this.txtDMSLongS_Validating);
            // 
            // txtDMSLongS
            // 
            this.txtDMSLongS.EditValue = "";
            this.txtDMSLongS.Location = new System.Drawing.Point(165, 6);
            this.txtDMSLongS.Name = "txtDMSLongS";
            this.txtDMSLongS.Properties.DisplayFormat.FormatString = "d9";
            this.txtDMSLongS.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDMSLongS.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtDMSLongS.Size = new System.Drawing.Size(77, 20);
            this.txtDMSLongS.TabIndex = 19;
            this.txtDMSLongS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            this.txtDMSLongS.Validating += new System.ComponentModel.CancelEventHandler(this.txtDMSLongS_Validating);
            // 
            // txtDMSHeight
            // 
            this.txtDMSHeight.Location = new System.Drawing.Point(43, 75);
            this.txtDMSHeight.Name = "txtDMSHeight";
            this.txtDMSHeight.Properties.DisplayFormat.FormatString = "d3";
            this.txtDMSHeight.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDMSHeight.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtDMSHeight.Size = new System.Drawing.Size(199, 20);
            this.txtDMSHeight.TabIndex = 14;
            this.txtDMSHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            this.txtDMSHeight.Validating += new System.ComponentModel.CancelEventHandler(this.txtCoordZ_Validating);
            // 
            // txtDMSLat
            // 
            this.txtDMSLat.Location = new System.Drawing.Point(44, 40);
            this.txtDMSLat.Name = "txtDMSLat";
            this.txtDMSLat.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDMSLat.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtDMSLat.Size = new System.Drawing.Size(35, 20);
            this.txtDMSLat.TabIndex = 13;
            this.txtDMSLat.EditValueChanged += new System.EventHandler(this.txtLong_EditValueChanged);
            this.txtDMSLat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            // 
            // txtDMSLong
            // 
            this.txtDMSLong.EditValue = "";
            this.txtDMSLong.Location = new System.Drawing.Point(44, 5);
            this.txtDMSLong.Name = "txtDMSLong";
            this.txtDMSLong.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDMSLong.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtDMSLong.Size = new System.Drawing.Size(35, 20);
            this.txtDMSLong.TabIndex = 12;
            this.txtDMSLong.EditValueChanged += new System.EventHandler(this.txtLong_EditValueChanged);
            this.txtDMSLong.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            // 
            // txtDMLatM
            // 
            this.txtDMLatM.Location = new System.Drawing.Point(130, 41);
            this.txtDMLatM.Name = "txtDMLatM";
            this.txtDMLatM.Properties.DisplayFormat.FormatString = "d9";
            this.txtDMLatM.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDMLatM.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtDMLatM.Size = new System.Drawing.Size(110, 20);
            this.txtDMLatM.TabIndex = 20;
            this.txtDMLatM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            this.txtDMLatM.Validating += new System.ComponentModel.CancelEventHandler(this.txtDMLongM_Validating);
            // 
            // txtDMLongM
            // 
            this.txtDMLongM.Location = new System.Drawing.Point(130, 6);
            this.txtDMLongM.Name = "txtDMLongM";
            this.txtDMLongM.Properties.DisplayFormat.FormatString = "d9";
            this.txtDMLongM.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDMLongM.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtDMLongM.Size = new System.Drawing.Size(110, 20);
            this.txtDMLongM.TabIndex = 19;
            this.txtDMLongM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            this.txtDMLongM.Validating += new System.ComponentModel.CancelEventHandler(this.txtDMLongM_Validating);
            // 
            // txtDMHeight
            // 
            this.txtDMHeight.Location = new System.Drawing.Point(43, 75);
            this.txtDMHeight.Name = "txtDMHeight";
            this.txtDMHeight.Properties.DisplayFormat.FormatString = "d3";
            this.txtDMHeight.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDMHeight.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtDMHeight.Size = new System.Drawing.Size(197, 20);
            this.txtDMHeight.TabIndex = 14;
            this.txtDMHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            // 
            // txtDMLat
            // 
            this.txtDMLat.Location = new System.Drawing.Point(44, 40);
            this.txtDMLat.Name = "txtDMLat";
            this.txtDMLat.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDMLat.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtDMLat.Size = new System.Drawing.Size(61, 20);
            this.txtDMLat.TabIndex = 13;
            this.txtDMLat.EditValueChanged += new System.EventHandler(this.txtLong_EditValueChanged);
            this.txtDMLat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            // 
            // txtDMLong
            // 
            this.txtDMLong.Location = new System.Drawing.Point(44, 5);
            this.txtDMLong.Name = "txtDMLong";
            this.txtDMLong.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDMLong.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtDMLong.Size = new System.Drawing.Size(61, 20);
            this.txtDMLong.TabIndex = 12;
            this.txtDMLong.EditValueChanged += new System.EventHandler(this.txtLong_EditValueChanged);
            this.txtDMLong.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            // 
            // txtDecimalHeight
            // 
            this.txtDecimalHeight.Location = new System.Drawing.Point(43, 75);
            this.txtDecimalHeight.Name = "txtDecimalHeight";
            this.txtDecimalHeight.Properties.DisplayFormat.FormatString = "d3";
            this.txtDecimalHeight.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDecimalHeight.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtDecimalHeight.Size = new System.Drawing.Size(197, 20);
            this.txtDecimalHeight.TabIndex = 14;
            this.txtDecimalHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            this.txtDecimalHeight.Validating += new System.ComponentModel.CancelEventHandler(this.txtCoordZ_Validating);
            // 
            // txtDecimalLat
            // 
            this.txtDecimalLat.Location = new System.Drawing.Point(44, 40);
            this.txtDecimalLat.Name = "txtDecimalLat";
            this.txtDecimalLat.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDecimalLat.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtDecimalLat.Size = new System.Drawing.Size(197, 20);
            this.txtDecimalLat.TabIndex = 13;
            this.txtDecimalLat.EditValueChanged += new System.EventHandler(this.txtLong_EditValueChanged);
            this.txtDecimalLat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            // 
            // txtDecimalLong
            // 
            this.txtDecimalLong.Location = new System.Drawing.Point(44, 5);
            this.txtDecimalLong.Name = "txtDecimalLong";
            this.txtDecimalLong.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDecimalLong.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtDecimalLong.Size = new System.Drawing.Size(197, 20);
            this.txtDecimalLong.TabIndex = 12;
            this.txtDecimalLong.EditValueChanged += new System.EventHandler(this.txtLong_EditValueChanged);
            this.txtDecimalLong.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLong_KeyDown);
            // 
            // FormCoordinateLocation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(328, 325);
            this.Controls.Add(this.panelPrjCoordCtrl);
            this.Controls.Add(this.panelDMSCtrl);
            this.Controls.Add(this.panelDMCtrl);
            this.Controls.Add(this.btnFlytoLoc);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.btnSaveAsMarker);
            this.Controls.Add(this.btnCoordSetting);
            this.Controls.Add(this.grpLatLongtitude);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FormCoordinateLocation";
            this.Location = new System.Drawing.Point(15, 15);
            this.Text = "FormCoordinateQuery";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCoordinateQuery_FormClosing);
            this.Load += new System.EventHandler(this.FormCoordinateQuery_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grpLatLongtitude)).EndInit();
            this.grpLatLongtitude.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelDecimalCtrl)).EndInit();
            this.panelDecimalCtrl.ResumeLayout(false);
            this.panelDecimalCtrl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbxFormatEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEngineerCoord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseLatLong.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDMCtrl)).EndInit();
            this.panelDMCtrl.ResumeLayout(false);
            this.panelDMCtrl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDMSCtrl)).EndInit();
            this.panelDMSCtrl.ResumeLayout(false);
            this.panelDMSCtrl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPrjCoordCtrl)).EndInit();
            this.panelPrjCoordCtrl.ResumeLayout(false);
            this.panelPrjCoordCtrl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoordZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoordYNorth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoordXEast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMSLatM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMSLongM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMSLatS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMSLongS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMSHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMSLat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMSLong.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMLatM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMLongM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMLat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDMLong.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecimalHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecimalLat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecimalLong.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Collections.Generic.List<string> formatList= new System.Collections.Generic.List<string>() { "小数", "度分秒", "度分" };
        private DevExpress.XtraEditors.GroupControl grpLatLongtitude;
        private DevExpress.XtraEditors.SimpleButton btnCoordSetting;
        private DalnoLin.DataProcessingBuilder.CoordinateSystem.CoordinateEntity coordinateEntity;
        private DevExpress.XtraEditors.SimpleButton btnSaveAsMarker;
        private GeoScene.Data.GSOFeature feature = null;
        private GeoScene.Globe.GSOLayer tempMemoryLayer = null;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit chkEngineerCoord;
        private DevExpress.XtraEditors.CheckEdit chkUseLatLong;
        private DevExpress.XtraEditors.SimpleButton btnFlytoLoc;
        private DevExpress.XtraEditors.PanelControl panelDecimalCtrl;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private UnShortTextEdit txtDecimalHeight;
        private UnShortTextEdit txtDecimalLat;
        private UnShortTextEdit txtDecimalLong;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.PanelControl panelDMCtrl;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private UnShortTextEdit txtDMLatM;
        private UnShortTextEdit txtDMLongM;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private UnShortTextEdit txtDMHeight;
        private UnShortTextEdit txtDMLat;
        private UnShortTextEdit txtDMLong;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.PanelControl panelDMSCtrl;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private UnShortTextEdit txtDMSLatM;
        private UnShortTextEdit txtDMSLongM;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private UnShortTextEdit txtDMSLatS;
        private UnShortTextEdit txtDMSLongS;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private UnShortTextEdit txtDMSHeight;
        private UnShortTextEdit txtDMSLat;
        private UnShortTextEdit txtDMSLong;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.PanelControl panelPrjCoordCtrl;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        private UnShortTextEdit txtCoordZ;
        private UnShortTextEdit txtCoordYNorth;
        private UnShortTextEdit txtCoordXEast;
        private DevExpress.XtraEditors.LabelControl labelControl32;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        private DevExpress.XtraEditors.LabelControl labelControl34;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.ComboBoxEdit cbxFormatEdit;

        private bool isOutLongtitudeRange = false;
        private bool isOutLatitudeRange = false;
        bool isHandle = false;
        string coordFormat = "小数";
    }
}
