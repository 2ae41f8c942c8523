namespace GarneVex.Authentication.UserControl
{
    partial class AccountUserCtl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountUserCtl));
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblGlobeEngineVersion = new DevExpress.XtraEditors.LabelControl();
            this.lblSoftwareVersion = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pictureAboutSoftware = new DevExpress.XtraEditors.PictureEdit();
            this.lblRegister = new DevExpress.XtraEditors.LabelControl();
            this.btnbuyLicense = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.panelPermit = new DevExpress.XtraEditors.PanelControl();
            this.lblPerVersion = new DevExpress.XtraEditors.LabelControl();
            this.lblkind = new DevExpress.XtraEditors.LabelControl();
            this.lblUpdatePer = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.lblCopy = new DevExpress.XtraEditors.LabelControl();
            this.lblComputerCode = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.panelLogin = new DevExpress.XtraEditors.PanelControl();
            this.pnlQuit = new DevExpress.XtraEditors.PanelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.lblOutLogin = new DevExpress.XtraEditors.LabelControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.pnlAccountInfo = new DevExpress.XtraEditors.PanelControl();
            this.lblBuy = new DevExpress.XtraEditors.LabelControl();
            this.labelControlUpgrade = new DevExpress.XtraEditors.LabelControl();
            this.lblRenew = new DevExpress.XtraEditors.LabelControl();
            this.picMemberIcon = new DevExpress.XtraEditors.PictureEdit();
            this.lblDueTime = new DevExpress.XtraEditors.LabelControl();
            this.lblAccountInfo = new DevExpress.XtraEditors.LabelControl();
            this.panelControlUserName = new DevExpress.XtraEditors.PanelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.lblUserName = new DevExpress.XtraEditors.LabelControl();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.lblPhone = new DevExpress.XtraEditors.LabelControl();
            this.panelUnLogin = new DevExpress.XtraEditors.PanelControl();
            this.btnLogin = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAboutSoftware.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPermit)).BeginInit();
            this.panelPermit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelLogin)).BeginInit();
            this.panelLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlQuit)).BeginInit();
            this.pnlQuit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAccountInfo)).BeginInit();
            this.pnlAccountInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMemberIcon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlUserName)).BeginInit();
            this.panelControlUserName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelUnLogin)).BeginInit();
            this.panelUnLogin.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.panelControl5);
            this.panelControl2.Controls.Add(this.labelControl2);
            this.panelControl2.Controls.Add(this.separatorControl1);
            this.panelControl2.Controls.Add(this.panelControl3);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(1763, 1569);
            this.panelControl2.TabIndex = 5;
            // 
            // panelControl5
            // 
            this.panelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.panelControl1);
            this.panelControl5.Controls.Add(this.lblRegister);
            this.panelControl5.Controls.Add(this.btnbuyLicense);
            this.panelControl5.Controls.Add(this.labelControl8);
            this.panelControl5.Controls.Add(this.panelPermit);
            this.panelControl5.Controls.Add(this.labelControl7);
            this.panelControl5.Controls.Add(this.lblCopy);
            this.panelControl5.Controls.Add(this.lblComputerCode);
            this.panelControl5.Controls.Add(this.labelControl6);
            this.panelControl5.Location = new System.Drawing.Point(882, 98);
            this.panelControl5.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(882, 1471);
            this.panelControl5.TabIndex = 5;
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblGlobeEngineVersion);
            this.panelControl1.Controls.Add(this.lblSoftwareVersion);
            this.panelControl1.Controls.Add(this.labelControl16);
            this.panelControl1.Controls.Add(this.labelControl15);
            this.panelControl1.Controls.Add(this.labelControl9);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.pictureAboutSoftware);
            this.panelControl1.Location = new System.Drawing.Point(0, 620);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(882, 851);
            this.panelControl1.TabIndex = 11;
            // 
            // lblGlobeEngineVersion
            // 
            this.lblGlobeEngineVersion.Location = new System.Drawing.Point(398, 260);
            this.lblGlobeEngineVersion.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblGlobeEngineVersion.Name = "lblGlobeEngineVersion";
            this.lblGlobeEngineVersion.Size = new System.Drawing.Size(150, 36);
            this.lblGlobeEngineVersion.TabIndex = 14;
            this.lblGlobeEngineVersion.Text = "软件版本：";
            // 
            // lblSoftwareVersion
            // 
            this.lblSoftwareVersion.Location = new System.Drawing.Point(398, 183);
            this.lblSoftwareVersion.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblSoftwareVersion.Name = "lblSoftwareVersion";
            this.lblSoftwareVersion.Size = new System.Drawing.Size(150, 36);
            this.lblSoftwareVersion.TabIndex = 13;
            this.lblSoftwareVersion.Text = "软件版本：";
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(238, 260);
            this.labelControl16.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(150, 36);
            this.labelControl16.TabIndex = 12;
            this.labelControl16.Text = "引擎版本：";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(238, 183);
            this.labelControl15.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(150, 36);
            this.labelControl15.TabIndex = 11;
            this.labelControl15.Text = "软件版本：";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("黑体", 10F);
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Location = new System.Drawing.Point(340, 93);
            this.labelControl9.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(102, 34);
            this.labelControl9.TabIndex = 10;
            this.labelControl9.Text = "图新说";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("黑体", 10F);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(238, 93);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(68, 34);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "关于";
            // 
            // pictureAboutSoftware
            // 
            this.pictureAboutSoftware.EditValue = global::GarneVex.Authentication.Properties.Resource.关于;
            this.pictureAboutSoftware.Location = new System.Drawing.Point(24, 87);
            this.pictureAboutSoftware.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.pictureAboutSoftware.Name = "pictureAboutSoftware";
            this.pictureAboutSoftware.Properties.AllowFocused = false;
            this.pictureAboutSoftware.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureAboutSoftware.Properties.ShowMenu = false;
            this.pictureAboutSoftware.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureAboutSoftware.Size = new System.Drawing.Size(175, 211);
            this.pictureAboutSoftware.TabIndex = 0;
            // 
            // lblRegister
            // 
            this.lblRegister.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblRegister.Appearance.Options.UseForeColor = true;
            this.lblRegister.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRegister.Location = new System.Drawing.Point(478, 126);
            this.lblRegister.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblRegister.Name = "lblRegister";
            this.lblRegister.Size = new System.Drawing.Size(120, 36);
            this.lblRegister.TabIndex = 10;
            this.lblRegister.Text = "注册许可";
            this.lblRegister.Click += new System.EventHandler(this.lblUpdatePer_Click);
            // 
            // btnbuyLicense
            // 
            this.btnbuyLicense.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnbuyLicense.Appearance.Options.UseFont = true;
            this.btnbuyLicense.Location = new System.Drawing.Point(612, 195);
            this.btnbuyLicense.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.btnbuyLicense.Name = "btnbuyLicense";
            this.btnbuyLicense.Size = new System.Drawing.Size(182, 54);
            this.btnbuyLicense.TabIndex = 9;
            this.btnbuyLicense.Text = "购买许可";
            this.btnbuyLicense.Click += new System.EventHandler(this.btnbuyLicense_Click);
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("黑体", 10F);
            this.labelControl8.Appearance.Options.UseFont = true;
            this.labelControl8.Location = new System.Drawing.Point(24, 129);
            this.labelControl8.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(136, 34);
            this.labelControl8.TabIndex = 8;
            this.labelControl8.Text = "设备信息";
            // 
            // panelPermit
            // 
            this.panelPermit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPermit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelPermit.Controls.Add(this.lblPerVersion);
            this.panelPermit.Controls.Add(this.lblkind);
            this.panelPermit.Controls.Add(this.lblUpdatePer);
            this.panelPermit.Controls.Add(this.labelControl11);
            this.panelPermit.Controls.Add(this.labelControl10);
            this.panelPermit.Location = new System.Drawing.Point(10, 257);
            this.panelPermit.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.panelPermit.Name = "panelPermit";
            this.panelPermit.Size = new System.Drawing.Size(865, 306);
            this.panelPermit.TabIndex = 1;
            // 
            // lblPerVersion
            // 
            this.lblPerVersion.Location = new System.Drawing.Point(199, 44);
            this.lblPerVersion.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblPerVersion.Name = "lblPerVersion";
            this.lblPerVersion.Size = new System.Drawing.Size(0, 36);
            this.lblPerVersion.TabIndex = 8;
            // 
            // lblkind
            // 
            this.lblkind.Location = new System.Drawing.Point(199, 126);
            this.lblkind.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblkind.Name = "lblkind";
            this.lblkind.Size = new System.Drawing.Size(0, 36);
            this.lblkind.TabIndex = 7;
            // 
            // lblUpdatePer
            // 
            this.lblUpdatePer.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblUpdatePer.Appearance.Options.UseForeColor = true;
            this.lblUpdatePer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUpdatePer.Location = new System.Drawing.Point(22, 219);
            this.lblUpdatePer.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblUpdatePer.Name = "lblUpdatePer";
            this.lblUpdatePer.Size = new System.Drawing.Size(150, 36);
            this.lblUpdatePer.TabIndex = 4;
            this.lblUpdatePer.Text = "更换许可证";
            this.lblUpdatePer.Click += new System.EventHandler(this.lblUpdatePer_Click);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(15, 44);
            this.labelControl11.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(150, 36);
            this.labelControl11.TabIndex = 2;
            this.labelControl11.Text = "到期时间：";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(15, 126);
            this.labelControl10.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(150, 36);
            this.labelControl10.TabIndex = 1;
            this.labelControl10.Text = "许可类型：";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("黑体", 11F);
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Location = new System.Drawing.Point(24, 54);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(304, 37);
            this.labelControl7.TabIndex = 7;
            this.labelControl7.Text = "离线许可授权信息";
            // 
            // lblCopy
            // 
            this.lblCopy.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblCopy.Appearance.Options.UseForeColor = true;
            this.lblCopy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCopy.Location = new System.Drawing.Point(478, 206);
            this.lblCopy.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblCopy.Name = "lblCopy";
            this.lblCopy.Size = new System.Drawing.Size(60, 36);
            this.lblCopy.TabIndex = 6;
            this.lblCopy.Text = "复制";
            this.lblCopy.Click += new System.EventHandler(this.lblCopy_Click);
            // 
            // lblComputerCode
            // 
            this.lblComputerCode.Location = new System.Drawing.Point(202, 206);
            this.lblComputerCode.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblComputerCode.Name = "lblComputerCode";
            this.lblComputerCode.Size = new System.Drawing.Size(0, 36);
            this.lblComputerCode.TabIndex = 5;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(24, 206);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(180, 36);
            this.labelControl6.TabIndex = 4;
            this.labelControl6.Text = "设备机器码：";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("黑体", 14F);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(882, 33);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(192, 47);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "产品信息";
            // 
            // separatorControl1
            // 
            this.separatorControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.separatorControl1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl1.Location = new System.Drawing.Point(826, 0);
            this.separatorControl1.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(22, 23, 22, 23);
            this.separatorControl1.Size = new System.Drawing.Size(53, 1569);
            this.separatorControl1.TabIndex = 2;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.panelControl4);
            this.panelControl3.Controls.Add(this.labelControl3);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(826, 1569);
            this.panelControl3.TabIndex = 1;
            // 
            // panelControl4
            // 
            this.panelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.panelLogin);
            this.panelControl4.Controls.Add(this.panelUnLogin);
            this.panelControl4.Location = new System.Drawing.Point(56, 98);
            this.panelControl4.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(767, 1471);
            this.panelControl4.TabIndex = 6;
            // 
            // panelLogin
            // 
            this.panelLogin.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLogin.Controls.Add(this.pnlQuit);
            this.panelLogin.Controls.Add(this.panelControl6);
            this.panelLogin.Controls.Add(this.pnlAccountInfo);
            this.panelLogin.Controls.Add(this.panelControlUserName);
            this.panelLogin.Location = new System.Drawing.Point(2, 337);
            this.panelLogin.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.panelLogin.Name = "panelLogin";
            this.panelLogin.Size = new System.Drawing.Size(758, 967);
            this.panelLogin.TabIndex = 0;
            // 
            // pnlQuit
            // 
            this.pnlQuit.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlQuit.Appearance.Options.UseBackColor = true;
            this.pnlQuit.AutoSize = true;
            this.pnlQuit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pnlQuit.Controls.Add(this.pictureEdit1);
            this.pnlQuit.Controls.Add(this.labelControl12);
            this.pnlQuit.Controls.Add(this.lblOutLogin);
            this.pnlQuit.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQuit.Location = new System.Drawing.Point(0, 437);
            this.pnlQuit.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.pnlQuit.Name = "pnlQuit";
            this.pnlQuit.Size = new System.Drawing.Size(758, 138);
            this.pnlQuit.TabIndex = 0;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::GarneVex.Authentication.Properties.Resource.退出;
            this.pictureEdit1.Location = new System.Drawing.Point(29, 21);
            this.pictureEdit1.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEdit1.Size = new System.Drawing.Size(97, 103);
            this.pictureEdit1.TabIndex = 2;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelControl12.Appearance.Options.UseFont = true;
            this.labelControl12.Location = new System.Drawing.Point(168, 87);
            this.labelControl12.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(162, 33);
            this.labelControl12.TabIndex = 1;
            this.labelControl12.Text = "注销登录状态";
            // 
            // lblOutLogin
            // 
            this.lblOutLogin.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblOutLogin.Appearance.Options.UseFont = true;
            this.lblOutLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOutLogin.Location = new System.Drawing.Point(168, 15);
            this.lblOutLogin.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblOutLogin.Name = "lblOutLogin";
            this.lblOutLogin.Size = new System.Drawing.Size(160, 48);
            this.lblOutLogin.TabIndex = 0;
            this.lblOutLogin.Text = "退出登录";
            this.lblOutLogin.Click += new System.EventHandler(this.lblOutLogin_Click);
            // 
            // panelControl6
            // 
            this.panelControl6.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl6.Appearance.Options.UseBackColor = true;
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl6.Location = new System.Drawing.Point(0, 411);
            this.panelControl6.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(758, 26);
            this.panelControl6.TabIndex = 9;
            // 
            // pnlAccountInfo
            // 
            this.pnlAccountInfo.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlAccountInfo.Appearance.Options.UseBackColor = true;
            this.pnlAccountInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pnlAccountInfo.Controls.Add(this.lblBuy);
            this.pnlAccountInfo.Controls.Add(this.labelControlUpgrade);
            this.pnlAccountInfo.Controls.Add(this.lblRenew);
            this.pnlAccountInfo.Controls.Add(this.picMemberIcon);
            this.pnlAccountInfo.Controls.Add(this.lblDueTime);
            this.pnlAccountInfo.Controls.Add(this.lblAccountInfo);
            this.pnlAccountInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAccountInfo.Location = new System.Drawing.Point(0, 267);
            this.pnlAccountInfo.Margin = new System.Windows.Forms.Padding(73, 77, 73, 77);
            this.pnlAccountInfo.Name = "pnlAccountInfo";
            this.pnlAccountInfo.Size = new System.Drawing.Size(758, 144);
            this.pnlAccountInfo.TabIndex = 7;
            this.pnlAccountInfo.Visible = false;
            this.pnlAccountInfo.Click += new System.EventHandler(this.pnlAccountInfo_Click);
            // 
            // lblBuy
            // 
            this.lblBuy.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lblBuy.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblBuy.Appearance.Options.UseFont = true;
            this.lblBuy.Appearance.Options.UseForeColor = true;
            this.lblBuy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBuy.Location = new System.Drawing.Point(617, 41);
            this.lblBuy.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblBuy.Name = "lblBuy";
            this.lblBuy.Size = new System.Drawing.Size(54, 33);
            this.lblBuy.TabIndex = 5;
            this.lblBuy.Text = "购买";
            this.lblBuy.Visible = false;
            this.lblBuy.Click += new System.EventHandler(this.lblBuy_Click);
            // 
            // labelControlUpgrade
            // 
            this.labelControlUpgrade.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelControlUpgrade.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.labelControlUpgrade.Appearance.Options.UseFont = true;
            this.labelControlUpgrade.Appearance.Options.UseForeColor = true;
            this.labelControlUpgrade.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControlUpgrade.Location = new System.Drawing.Point(687, 90);
            this.labelControlUpgrade.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControlUpgrade.Name = "labelControlUpgrade";
            this.labelControlUpgrade.Size = new System.Drawing.Size(54, 33);
            this.labelControlUpgrade.TabIndex = 4;
            this.labelControlUpgrade.Text = "升级";
            this.labelControlUpgrade.Visible = false;
            this.labelControlUpgrade.Click += new System.EventHandler(this.labelControlUpgrade_Click);
            // 
            // lblRenew
            // 
            this.lblRenew.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lblRenew.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblRenew.Appearance.Options.UseFont = true;
            this.lblRenew.Appearance.Options.UseForeColor = true;
            this.lblRenew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRenew.Location = new System.Drawing.Point(617, 90);
            this.lblRenew.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblRenew.Name = "lblRenew";
            this.lblRenew.Size = new System.Drawing.Size(54, 33);
            this.lblRenew.TabIndex = 3;
            this.lblRenew.Text = "续费";
            this.lblRenew.Visible = false;
            this.lblRenew.Click += new System.EventHandler(this.lblRenew_Click);
            // 
            // picMemberIcon
            // 
            this.picMemberIcon.EditValue = resources.GetObject("picMemberIcon.EditValue");
            this.picMemberIcon.Location = new System.Drawing.Point(29, 21);
            this.picMemberIcon.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.picMemberIcon.Name = "picMemberIcon";
            this.picMemberIcon.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.picMemberIcon.Properties.Appearance.Options.UseBackColor = true;
            this.picMemberIcon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picMemberIcon.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picMemberIcon.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.picMemberIcon.Size = new System.Drawing.Size(97, 103);
            this.picMemberIcon.TabIndex = 2;
            this.picMemberIcon.Click += new System.EventHandler(this.pnlAccountInfo_Click);
            // 
            // lblDueTime
            // 
            this.lblDueTime.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lblDueTime.Appearance.Options.UseFont = true;
            this.lblDueTime.Location = new System.Drawing.Point(168, 87);
            this.lblDueTime.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblDueTime.Name = "lblDueTime";
            this.lblDueTime.Size = new System.Drawing.Size(413, 33);
            this.lblDueTime.TabIndex = 1;
            this.lblDueTime.Text = "2323年11月12日 到期 剩余 365 天";
            this.lblDueTime.Click += new System.EventHandler(this.pnlAccountInfo_Click);
            // 
            // lblAccountInfo
            // 
            this.lblAccountInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblAccountInfo.Appearance.Options.UseFont = true;
            this.lblAccountInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAccountInfo.Location = new System.Drawing.Point(168, 15);
            this.lblAccountInfo.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblAccountInfo.Name = "lblAccountInfo";
            this.lblAccountInfo.Size = new System.Drawing.Size(200, 48);
            this.lblAccountInfo.TabIndex = 0;
            this.lblAccountInfo.Text = "标准版会员";
            this.lblAccountInfo.Click += new System.EventHandler(this.pnlAccountInfo_Click);
            // 
            // panelControlUserName
            // 
            this.panelControlUserName.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControlUserName.Appearance.Options.UseBackColor = true;
            this.panelControlUserName.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlUserName.Controls.Add(this.labelControl13);
            this.panelControlUserName.Controls.Add(this.lblUserName);
            this.panelControlUserName.Controls.Add(this.lblName);
            this.panelControlUserName.Controls.Add(this.labelControl14);
            this.panelControlUserName.Controls.Add(this.lblPhone);
            this.panelControlUserName.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlUserName.Location = new System.Drawing.Point(0, 0);
            this.panelControlUserName.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.panelControlUserName.Name = "panelControlUserName";
            this.panelControlUserName.Size = new System.Drawing.Size(758, 267);
            this.panelControlUserName.TabIndex = 8;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(10, 105);
            this.labelControl13.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(120, 36);
            this.labelControl13.TabIndex = 4;
            this.labelControl13.Text = "用户名：";
            // 
            // lblUserName
            // 
            this.lblUserName.Appearance.Font = new System.Drawing.Font("黑体", 11F);
            this.lblUserName.Appearance.Options.UseFont = true;
            this.lblUserName.Location = new System.Drawing.Point(10, 36);
            this.lblUserName.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(114, 37);
            this.lblUserName.TabIndex = 1;
            this.lblUserName.Text = "您好，";
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(141, 105);
            this.lblName.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(120, 36);
            this.lblName.TabIndex = 6;
            this.lblName.Text = "用户名：";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(10, 180);
            this.labelControl14.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(120, 36);
            this.labelControl14.TabIndex = 3;
            this.labelControl14.Text = "手机号：";
            // 
            // lblPhone
            // 
            this.lblPhone.Location = new System.Drawing.Point(141, 180);
            this.lblPhone.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(120, 36);
            this.lblPhone.TabIndex = 5;
            this.lblPhone.Text = "手机号：";
            // 
            // panelUnLogin
            // 
            this.panelUnLogin.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelUnLogin.Controls.Add(this.btnLogin);
            this.panelUnLogin.Controls.Add(this.labelControl5);
            this.panelUnLogin.Controls.Add(this.labelControl4);
            this.panelUnLogin.Location = new System.Drawing.Point(2, 8);
            this.panelUnLogin.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.panelUnLogin.Name = "panelUnLogin";
            this.panelUnLogin.Size = new System.Drawing.Size(758, 314);
            this.panelUnLogin.TabIndex = 0;
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(10, 206);
            this.btnLogin.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(182, 59);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(10, 121);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(510, 36);
            this.labelControl5.TabIndex = 1;
            this.labelControl5.Text = "登录到图新说即可享受软件的高级功能";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("黑体", 11F);
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(10, 46);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(228, 37);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "登录到图新说";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("黑体", 14F);
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(56, 31);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(96, 47);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "账户";
            // 
            // AccountUserCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(17F, 36F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.panelControl2);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.Name = "AccountUserCtl";
            this.Size = new System.Drawing.Size(1763, 1569);
            this.Load += new System.EventHandler(this.AccountUserCtl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAboutSoftware.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPermit)).EndInit();
            this.panelPermit.ResumeLayout(false);
            this.panelPermit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelLogin)).EndInit();
            this.panelLogin.ResumeLayout(false);
            this.panelLogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlQuit)).EndInit();
            this.pnlQuit.ResumeLayout(false);
            this.pnlQuit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAccountInfo)).EndInit();
            this.pnlAccountInfo.ResumeLayout(false);
            this.pnlAccountInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMemberIcon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlUserName)).EndInit();
            this.panelControlUserName.ResumeLayout(false);
            this.panelControlUserName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelUnLogin)).EndInit();
            this.panelUnLogin.ResumeLayout(false);
            this.panelUnLogin.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelPermit;
        private DevExpress.XtraEditors.PanelControl panelLogin;
        private DevExpress.XtraEditors.PanelControl panelUnLogin;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton btnLogin;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl lblCopy;
        private DevExpress.XtraEditors.LabelControl lblComputerCode;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.SimpleButton btnbuyLicense;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl lblUpdatePer;
        private DevExpress.XtraEditors.LabelControl lblPerVersion;
        private DevExpress.XtraEditors.LabelControl lblkind;
        private DevExpress.XtraEditors.LabelControl lblUserName;
        private DevExpress.XtraEditors.PanelControl pnlQuit;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.LabelControl lblPhone;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl lblOutLogin;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl lblRegister;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl lblGlobeEngineVersion;
        private DevExpress.XtraEditors.LabelControl lblSoftwareVersion;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PictureEdit pictureAboutSoftware;
        private DevExpress.XtraEditors.PanelControl pnlAccountInfo;
        private DevExpress.XtraEditors.PictureEdit picMemberIcon;
        private DevExpress.XtraEditors.LabelControl lblDueTime;
        private DevExpress.XtraEditors.LabelControl lblAccountInfo;
        private DevExpress.XtraEditors.LabelControl lblRenew;
        private DevExpress.XtraEditors.PanelControl panelControlUserName;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.LabelControl labelControlUpgrade;
        private DevExpress.XtraEditors.LabelControl lblBuy;
    }
}
