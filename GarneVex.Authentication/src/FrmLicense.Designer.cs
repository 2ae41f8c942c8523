namespace GarneVex.Authentication
{
    partial class FrmLicense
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLicense));
            this.tabControlLicense = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageFile = new DevExpress.XtraTab.XtraTabPage();
            this.panelControlFile = new DevExpress.XtraEditors.PanelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            this.txtFile = new DevExpress.XtraEditors.TextEdit();
            this.btnSelectFile = new DevExpress.XtraEditors.SimpleButton();
            this.tabPageHard = new DevExpress.XtraTab.XtraTabPage();
            this.panelControlHard = new DevExpress.XtraEditors.PanelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonApplyHard = new DevExpress.XtraEditors.SimpleButton();
            this.tabPageLicenseServer = new DevExpress.XtraTab.XtraTabPage();
            this.panelControlServer = new DevExpress.XtraEditors.PanelControl();
            this.textEditIP = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.textEditPort = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonApplyServer = new DevExpress.XtraEditors.SimpleButton();
            this.lblComputerCode = new DevExpress.XtraEditors.LabelControl();
            this.pictureBoxServer = new System.Windows.Forms.PictureBox();
            this.pictureBoxHard = new System.Windows.Forms.PictureBox();
            this.pictureBoxFile = new System.Windows.Forms.PictureBox();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lblCopy = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlLicense)).BeginInit();
            this.tabControlLicense.SuspendLayout();
            this.tabPageFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFile)).BeginInit();
            this.panelControlFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).BeginInit();
            this.tabPageHard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlHard)).BeginInit();
            this.panelControlHard.SuspendLayout();
            this.tabPageLicenseServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlServer)).BeginInit();
            this.panelControlServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFile)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlLicense
            // 
            this.tabControlLicense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlLicense.Appearance.BackColor = System.Drawing.Color.White;
            this.tabControlLicense.Appearance.Options.UseBackColor = true;
            this.tabControlLicense.AppearancePage.Header.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tabControlLicense.AppearancePage.Header.Options.UseBackColor = true;
            this.tabControlLicense.AppearancePage.Header.Options.UseTextOptions = true;
            this.tabControlLicense.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tabControlLicense.AppearancePage.Header.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tabControlLicense.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.White;
            this.tabControlLicense.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.White;
            this.tabControlLicense.AppearancePage.HeaderActive.ForeColor = System.Drawing.Color.DodgerBlue;
            this.tabControlLicense.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.tabControlLicense.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.tabControlLicense.AppearancePage.HeaderActive.Options.UseForeColor = true;
            this.tabControlLicense.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
            this.tabControlLicense.Location = new System.Drawing.Point(13, 69);
            this.tabControlLicense.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlLicense.Name = "tabControlLicense";
            this.tabControlLicense.PageImagePosition = DevExpress.XtraTab.TabPageImagePosition.Center;
            this.tabControlLicense.SelectedTabPage = this.tabPageFile;
            this.tabControlLicense.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabControlLicense.Size = new System.Drawing.Size(342, 133);
            this.tabControlLicense.TabIndex = 22;
            this.tabControlLicense.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageFile,
            this.tabPageHard,
            this.tabPageLicenseServer});
            // 
            // tabPageFile
            // 
            this.tabPageFile.Controls.Add(this.panelControlFile);
            this.tabPageFile.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageFile.Name = "tabPageFile";
            this.tabPageFile.Size = new System.Drawing.Size(340, 131);
            this.tabPageFile.Text = "授权文件";
            // 
            // panelControlFile
            // 
            this.panelControlFile.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControlFile.Appearance.Options.UseBackColor = true;
            this.panelControlFile.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlFile.Controls.Add(this.labelControl7);
            this.panelControlFile.Controls.Add(this.labelControl8);
            this.panelControlFile.Controls.Add(this.btnApply);
            this.panelControlFile.Controls.Add(this.txtFile);
            this.panelControlFile.Controls.Add(this.btnSelectFile);
            this.panelControlFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlFile.Location = new System.Drawing.Point(0, 0);
            this.panelControlFile.Margin = new System.Windows.Forms.Padding(4);
            this.panelControlFile.Name = "panelControlFile";
            this.panelControlFile.Size = new System.Drawing.Size(340, 131);
            this.panelControlFile.TabIndex = 6;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl7.Appearance.Options.UseForeColor = true;
            this.labelControl7.Location = new System.Drawing.Point(15, 14);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(166, 14);
            this.labelControl7.TabIndex = 0;
            this.labelControl7.Text = "选择“许可文件”后，点击应用。\r\n";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(15, 55);
            this.labelControl8.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(48, 14);
            this.labelControl8.TabIndex = 1;
            this.labelControl8.Text = "文件路径";
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(274, 91);
            this.btnApply.Margin = new System.Windows.Forms.Padding(4);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(50, 27);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "应用";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // txtFile
            // 
            this.txtFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFile.EditValue = "";
            this.txtFile.Location = new System.Drawing.Point(73, 53);
            this.txtFile.Margin = new System.Windows.Forms.Padding(4);
            this.txtFile.Name = "txtFile";
            this.txtFile.Properties.AllowFocused = false;
            this.txtFile.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtFile.Properties.Appearance.ForeColor = System.Drawing.Color.Gainsboro;
            this.txtFile.Properties.Appearance.Options.UseBackColor = true;
            this.txtFile.Properties.Appearance.Options.UseForeColor = true;
            this.txtFile.Properties.NullValuePrompt = "许可文件.lic";
            this.txtFile.Properties.ReadOnly = true;
            this.txtFile.Size = new System.Drawing.Size(175, 20);
            this.txtFile.TabIndex = 2;
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFile.Location = new System.Drawing.Point(255, 53);
            this.btnSelectFile.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(70, 24);
            this.btnSelectFile.TabIndex = 3;
            this.btnSelectFile.Text = "选择";
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // tabPageHard
            // 
            this.tabPageHard.Controls.Add(this.panelControlHard);
            this.tabPageHard.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageHard.Name = "tabPageHard";
            this.tabPageHard.Size = new System.Drawing.Size(340, 131);
            this.tabPageHard.Text = "xtraTabPage2";
            // 
            // panelControlHard
            // 
            this.panelControlHard.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControlHard.Appearance.Options.UseBackColor = true;
            this.panelControlHard.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlHard.Controls.Add(this.labelControl5);
            this.panelControlHard.Controls.Add(this.simpleButtonApplyHard);
            this.panelControlHard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlHard.Location = new System.Drawing.Point(0, 0);
            this.panelControlHard.Margin = new System.Windows.Forms.Padding(4);
            this.panelControlHard.Name = "panelControlHard";
            this.panelControlHard.Size = new System.Drawing.Size(340, 131);
            this.panelControlHard.TabIndex = 7;
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Location = new System.Drawing.Point(15, 8);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(321, 36);
            this.labelControl5.TabIndex = 0;
            this.labelControl5.Text = "将授权加密狗插入电脑的USB端口，点击应用获得授权";
            // 
            // simpleButtonApplyHard
            // 
            this.simpleButtonApplyHard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonApplyHard.Location = new System.Drawing.Point(274, 91);
            this.simpleButtonApplyHard.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonApplyHard.Name = "simpleButtonApplyHard";
            this.simpleButtonApplyHard.Size = new System.Drawing.Size(50, 27);
            this.simpleButtonApplyHard.TabIndex = 4;
            this.simpleButtonApplyHard.Text = "应用";
            this.simpleButtonApplyHard.Click += new System.EventHandler(this.simpleButtonApplyHard_Click);
            // 
            // tabPageLicenseServer
            // 
            this.tabPageLicenseServer.Controls.Add(this.panelControlServer);
            this.tabPageLicenseServer.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageLicenseServer.Name = "tabPageLicenseServer";
            this.tabPageLicenseServer.Size = new System.Drawing.Size(340, 131);
            this.tabPageLicenseServer.Text = "xtraTabPage1";
            // 
            // panelControlServer
            // 
            this.panelControlServer.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControlServer.Appearance.Options.UseBackColor = true;
            this.panelControlServer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlServer.Controls.Add(this.textEditIP);
            this.panelControlServer.Controls.Add(this.labelControl12);
            this.panelControlServer.Controls.Add(this.textEditPort);
            this.panelControlServer.Controls.Add(this.labelControl9);
            this.panelControlServer.Controls.Add(this.labelControl10);
            this.panelControlServer.Controls.Add(this.simpleButtonApplyServer);
            this.panelControlServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlServer.Location = new System.Drawing.Point(0, 0);
            this.panelControlServer.Margin = new System.Windows.Forms.Padding(4);
            this.panelControlServer.Name = "panelControlServer";
            this.panelControlServer.Size = new System.Drawing.Size(340, 131);
            this.panelControlServer.TabIndex = 7;
            // 
            // textEditIP
            // 
            this.textEditIP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditIP.CausesValidation = false;
            this.textEditIP.EditValue = "";
            this.textEditIP.Location = new System.Drawing.Point(50, 51);
            this.textEditIP.Margin = new System.Windows.Forms.Padding(4);
            this.textEditIP.Name = "textEditIP";
            this.textEditIP.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.textEditIP.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.textEditIP.Properties.Appearance.Options.UseBackColor = true;
            this.textEditIP.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.textEditIP.Properties.MaskSettings.Set("MaskManagerSignature", "isOptimistic=False");
            this.textEditIP.Properties.MaskSettings.Set("mask", "(([01]?[0-9]?[0-9])|(2[0-4][0-9])|(25[0-5]))\\.(([01]?[0-9]?[0-9])|(2[0-4][0-9])|(25[0-5]))\\.(([01]?[0-9]?[0-9])|(2[0-4][0-9])|(25[0-5]))\\.(([01]?[0-9]?[0-9])|(2[0-4][0-9])|(25[0-5]))");
            this.textEditIP.Properties.MaskSettings.Set("allowBlankInput", true);
            this.textEditIP.Size = new System.Drawing.Size(176, 20);
            this.textEditIP.TabIndex = 2;
            // 
            // labelControl12
            // 
            this.labelControl12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl12.Location = new System.Drawing.Point(235, 55);
            this.labelControl12.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(36, 14);
            this.labelControl12.TabIndex = 6;
            this.labelControl12.Text = "端口：";
            // 
            // textEditPort
            // 
            this.textEditPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditPort.CausesValidation = false;
            this.textEditPort.EditValue = "2500";
            this.textEditPort.Location = new System.Drawing.Point(274, 52);
            this.textEditPort.Margin = new System.Windows.Forms.Padding(4);
            this.textEditPort.Name = "textEditPort";
            this.textEditPort.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.textEditPort.Properties.Appearance.Options.UseBackColor = true;
            this.textEditPort.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.textEditPort.Properties.MaskSettings.Set("MaskManagerSignature", "isOptimistic=False");
            this.textEditPort.Properties.MaskSettings.Set("mask", "\\d+");
            this.textEditPort.Properties.UseMaskAsDisplayFormat = true;
            this.textEditPort.Size = new System.Drawing.Size(50, 20);
            this.textEditPort.TabIndex = 7;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.labelControl9.Location = new System.Drawing.Point(15, 14);
            this.labelControl9.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(227, 14);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = "填写授权服务器IP地址及端口，点击应用。";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(15, 55);
            this.labelControl10.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(36, 14);
            this.labelControl10.TabIndex = 1;
            this.labelControl10.Text = "地址：";
            // 
            // simpleButtonApplyServer
            // 
            this.simpleButtonApplyServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonApplyServer.Location = new System.Drawing.Point(274, 91);
            this.simpleButtonApplyServer.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonApplyServer.Name = "simpleButtonApplyServer";
            this.simpleButtonApplyServer.Size = new System.Drawing.Size(50, 27);
            this.simpleButtonApplyServer.TabIndex = 4;
            this.simpleButtonApplyServer.Text = "应用";
            this.simpleButtonApplyServer.Click += new System.EventHandler(this.simpleButtonApplyServer_Click);
            // 
            // lblComputerCode
            // 
            this.lblComputerCode.Location = new System.Drawing.Point(113, 10);
            this.lblComputerCode.Margin = new System.Windows.Forms.Padding(4);
            this.lblComputerCode.Name = "lblComputerCode";
            this.lblComputerCode.Size = new System.Drawing.Size(0, 14);
            this.lblComputerCode.TabIndex = 20;
            // 
            // pictureBoxServer
            // 
            this.pictureBoxServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxServer.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxServer.Image")));
            this.pictureBoxServer.Location = new System.Drawing.Point(241, 42);
            this.pictureBoxServer.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxServer.Name = "pictureBoxServer";
            this.pictureBoxServer.Size = new System.Drawing.Size(114, 28);
            this.pictureBoxServer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxServer.TabIndex = 25;
            this.pictureBoxServer.TabStop = false;
            this.pictureBoxServer.Click += new System.EventHandler(this.pictureBoxLicenseServer_Click);
            // 
            // pictureBoxHard
            // 
            this.pictureBoxHard.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxHard.Image")));
            this.pictureBoxHard.Location = new System.Drawing.Point(122, 42);
            this.pictureBoxHard.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxHard.Name = "pictureBoxHard";
            this.pictureBoxHard.Size = new System.Drawing.Size(120, 28);
            this.pictureBoxHard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxHard.TabIndex = 24;
            this.pictureBoxHard.TabStop = false;
            this.pictureBoxHard.Click += new System.EventHandler(this.pictureBoxHard_Click);
            // 
            // pictureBoxFile
            // 
            this.pictureBoxFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxFile.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFile.Image")));
            this.pictureBoxFile.Location = new System.Drawing.Point(13, 42);
            this.pictureBoxFile.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxFile.Name = "pictureBoxFile";
            this.pictureBoxFile.Size = new System.Drawing.Size(114, 28);
            this.pictureBoxFile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxFile.TabIndex = 23;
            this.pictureBoxFile.TabStop = false;
            this.pictureBoxFile.Click += new System.EventHandler(this.pictureBoxFile_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(33, 10);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(72, 14);
            this.labelControl4.TabIndex = 19;
            this.labelControl4.Text = "设备机器码：";
            // 
            // lblCopy
            // 
            this.lblCopy.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.lblCopy.Appearance.Options.UseForeColor = true;
            this.lblCopy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCopy.Location = new System.Drawing.Point(220, 10);
            this.lblCopy.Margin = new System.Windows.Forms.Padding(4);
            this.lblCopy.Name = "lblCopy";
            this.lblCopy.Size = new System.Drawing.Size(24, 14);
            this.lblCopy.TabIndex = 21;
            this.lblCopy.Text = "复制";
            this.lblCopy.Click += new System.EventHandler(this.lblCopy_Click);
            // 
            // FrmLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 213);
            this.Controls.Add(this.tabControlLicense);
            this.Controls.Add(this.lblComputerCode);
            this.Controls.Add(this.pictureBoxServer);
            this.Controls.Add(this.pictureBoxHard);
            this.Controls.Add(this.pictureBoxFile);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.lblCopy);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLicense";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "许可配置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlLicense)).EndInit();
            this.tabControlLicense.ResumeLayout(false);
            this.tabPageFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFile)).EndInit();
            this.panelControlFile.ResumeLayout(false);
            this.panelControlFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).EndInit();
            this.tabPageHard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlHard)).EndInit();
            this.panelControlHard.ResumeLayout(false);
            this.tabPageLicenseServer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlServer)).EndInit();
            this.panelControlServer.ResumeLayout(false);
            this.panelControlServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFile)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraTab.XtraTabControl tabControlLicense;
        private DevExpress.XtraTab.XtraTabPage tabPageFile;
        private DevExpress.XtraEditors.PanelControl panelControlFile;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.SimpleButton btnApply;
        private DevExpress.XtraEditors.TextEdit txtFile;
        private DevExpress.XtraEditors.SimpleButton btnSelectFile;
        private DevExpress.XtraTab.XtraTabPage tabPageHard;
        private DevExpress.XtraEditors.PanelControl panelControlHard;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SimpleButton simpleButtonApplyHard;
        private DevExpress.XtraTab.XtraTabPage tabPageLicenseServer;
        private DevExpress.XtraEditors.PanelControl panelControlServer;
        private DevExpress.XtraEditors.TextEdit textEditIP;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit textEditPort;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.SimpleButton simpleButtonApplyServer;
        private DevExpress.XtraEditors.LabelControl lblComputerCode;
        private System.Windows.Forms.PictureBox pictureBoxServer;
        private System.Windows.Forms.PictureBox pictureBoxHard;
        private System.Windows.Forms.PictureBox pictureBoxFile;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl lblCopy;
    }
}
