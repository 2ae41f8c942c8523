/*
 * Offers three ways to license the software offline: a .lic file, a hardware dongle, or a license
 * server address and port. The user picks one by clicking one of three picture boxes, which switch
 * a tab control whose headers are hidden. The file and server paths launch an external license
 * manager executable with an ampersand-joined argument string. That executable is elevated through
 * the runas verb when the user is not an administrator, and the control blocks until it exits.
 * Each apply handler then asks customLogin to reload one license source, reruns
 * InitOfflineLicenses, shows the result, and on success raises OnOperationSuccess with the
 * matching OutlineType.
 */
namespace GarneVex.Authentication.Login
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;

    using GarneVex.Authentication.Properties;
    using GarneVex.Controls.Classes;
    using GarneVex.Core;

    using DalnoLin.Utility;

    /// <summary>
    ///     离线授权控件.
    /// </summary>
    public class UcOutLine : Uc, IUc
    {
        /// <summary>
        /// Together with pictureBoxHard and pictureBoxFile, serves as the visible tab selector
        /// because the tab control hides its headers; each click swaps the three images between
        /// their selected and unselected forms.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxServer;

        private System.Windows.Forms.PictureBox pictureBoxHard;

        private System.Windows.Forms.PictureBox pictureBoxFile;

        private DevExpress.XtraEditors.LabelControl labelControl3;

        private DevExpress.XtraEditors.LabelControl labelControl4;

        /// <summary>
        /// Pages are added in the order file, dongle, server, so SelectedTabPageIndex 0, 1 and 2 in
        /// the click handlers select them in that order.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabControlLicense;

        private DevExpress.XtraTab.XtraTabPage tabPageFile;

        /// <summary>
        ///     The panel control file.
        /// </summary>
        private PanelControl panelControlFile;

        private DevExpress.XtraEditors.LabelControl labelControl7;

        private DevExpress.XtraEditors.SimpleButton btnbuyLicense;

        private DevExpress.XtraEditors.LabelControl labelControl8;

        private DevExpress.XtraEditors.SimpleButton btnApply;

        /// <summary>
        /// Read-only and unfocusable, so it is filled only by the file dialog; its text decides
        /// whether btnApply is enabled.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtFile;

        private DevExpress.XtraEditors.SimpleButton btnSelectFile;

        private DevExpress.XtraTab.XtraTabPage tabPageHard;

        /// <summary>
        ///     The panel control hard.
        /// </summary>
        private PanelControl panelControlHard;

        private DevExpress.XtraEditors.LabelControl labelControl5;

        /// <summary>
        /// Wired to btnbuyLicense_Click, the same handler btnbuyLicense uses.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButtonByLicense;

        private DevExpress.XtraEditors.SimpleButton simpleButtonApplyHard;

        private DevExpress.XtraTab.XtraTabPage tabPageLicenseServer;

        /// <summary>
        ///     The panel control server.
        /// </summary>
        private PanelControl panelControlServer;

        private DevExpress.XtraEditors.LabelControl labelControl12;

        /// <summary>
        /// Starts as 2500 and is masked to digits; selecting the server tab overwrites it with the
        /// stored server port.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditPort;

        private DevExpress.XtraEditors.LabelControl labelControl11;

        private DevExpress.XtraEditors.LabelControl labelControl9;

        private DevExpress.XtraEditors.LabelControl labelControl10;

        private DevExpress.XtraEditors.SimpleButton simpleButtonApplyServer;

        /// <summary>
        /// Masked to a dotted four-part address with each part from 0 to 255, and blank input is
        /// allowed.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditIP;

        /// <summary>
        /// Shows the hardware machine code set in Init; lblCopy copies this text.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblComputerCode;

        private DevExpress.XtraEditors.LabelControl lblCopy;

        /// <summary>
        ///     The components.
        /// </summary>
        private IContainer components = null;

        public UcOutLine()
        {
            this.InitializeComponent();
            // Uses the skin image when both a skin setting and that image exist, otherwise the
            // built-in resource; every picture assignment below follows the same fallback rule.
            this.pictureBoxFile.Image = SkinEditor.SkinSetting?.LicFileImg == null
                                            ? Resource.licenFile
                                            : SkinEditor.SkinSetting.LicFileImg;
        }

        /// <summary>
        ///     初始化
        /// </summary>
        public void Init()
        {
            // txtFile starts empty, so this leaves Apply disabled until a file is chosen.
            this.ApplyEnable();
            this.lblComputerCode.Text = LicenseChecker.GetHardwareComputerID();
        }

        /// <summary>
        ///     文件图片单击
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void pictureBoxFile_Click(object sender, EventArgs e)
        {
            this.pictureBoxFile.Image = SkinEditor.SkinSetting?.LicFileImg == null
                                            ? Resource.licenFile
                                            : SkinEditor.SkinSetting.LicFileImg;
            this.pictureBoxHard.Image = SkinEditor.SkinSetting?.DongleUnselectImg == null
                                            ? Resource.licenseHardUnSelected
                                            : SkinEditor.SkinSetting.DongleUnselectImg;
            this.pictureBoxServer.Image = SkinEditor.SkinSetting?.TeamSvrLicUnselectImg == null
                                              ? Resource.licenseServerUnSelected
                                              : SkinEditor.SkinSetting.TeamSvrLicUnselectImg;
            // Index 0 is tabPageFile.
            this.tabControlLicense.SelectedTabPageIndex = 0;
        }

        /// <summary>
        ///     加密狗图片框单击
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void pictureBoxHard_Click(object sender, EventArgs e)
        {
            this.pictureBoxFile.Image = SkinEditor.SkinSetting?.LicFileUnselectImg == null
                                            ? Resource.licenseFileUnSelected
                                            : SkinEditor.SkinSetting.LicFileUnselectImg;
            this.pictureBoxHard.Image = SkinEditor.SkinSetting?.DongleImg == null
                                            ? Resource.licenseHard
                                            : SkinEditor.SkinSetting.DongleImg;
            this.pictureBoxServer.Image = SkinEditor.SkinSetting?.TeamSvrLicUnselectImg == null
                                              ? Resource.licenseServerUnSelected
                                              : SkinEditor.SkinSetting.TeamSvrLicUnselectImg;
            // Index 1 is tabPageHard.
            this.tabControlLicense.SelectedTabPageIndex = 1;
        }

        /// <summary>
        ///     授权服务器图片单击
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void pictureBoxLicenseServer_Click(object sender, EventArgs e)
        {
            this.pictureBoxFile.Image = SkinEditor.SkinSetting?.LicFileUnselectImg == null
                                            ? Resource.licenseFileUnSelected
                                            : SkinEditor.SkinSetting.LicFileUnselectImg;
            this.pictureBoxHard.Image = SkinEditor.SkinSetting?.DongleUnselectImg == null
                                            ? Resource.licenseHardUnSelected
                                            : SkinEditor.SkinSetting.DongleUnselectImg;
            this.pictureBoxServer.Image = SkinEditor.SkinSetting?.TeamSvrLicImg == null
                                              ? Resource.licenseServer
                                              : SkinEditor.SkinSetting.TeamSvrLicImg;
            // Index 2 is tabPageLicenseServer.
            this.tabControlLicense.SelectedTabPageIndex = 2;
            // Every visit to the server tab reloads the stored address and port, replacing
            // anything typed there earlier.
            LicenseChecker.GetLicServerInfo(out var serverAddress, out var serverPort);
            this.textEditIP.Text = serverAddress;
            this.textEditPort.Text = serverPort;
        }

        /// <summary>
        /// The btn buy license_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnbuyLicense_Click(object sender, EventArgs e)
        {
            // Both buy buttons end up here and pass this control to BuySimpleVip.
            VelviVio.Instance.MainForm.Authority.BuySimpleVip(this);
        }

        /// <summary>
        /// 文件应用
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            var fileName = this.txtFile.Text;
            var wid = System.Security.Principal.WindowsIdentity.GetCurrent();
            var wprin = new System.Security.Principal.WindowsPrincipal(wid);
            var psi = new ProcessStartInfo();
            // Resolved relative to ConfigPath.CurrentPath, so the executable must sit under
            // packages\GlobeDll there.
            psi.FileName = Path.Combine(ConfigPath.CurrentPath, @"packages\GlobeDll\DalnoLin.LicenseManager.exe");
            var tempfilename = string.Empty;
            // The path is appended to the argument string without quotes, so a space would split
            // it into separate arguments; such a path is first copied to a name without spaces.
            if (fileName.Contains(" "))
            {
                //路径含空格时拷贝到临时文件，优先使用非C盘
                var driversName = ConfigPath.CurrentPath.Split(':')[0] + ":\\";
                // Example: a CurrentPath of C:\App gives C:\, and with drives C:\ and D:\ the
                // first drive not starting with C, D:\, is chosen. If every drive name starts with
                // C, the root of C stays in use.
                if (driversName.StartsWith("C"))
                {
                    var di = DriveInfo.GetDrives();
                    //获取磁盘所有名字
                    foreach (var item in di)
                    {
                        if (!item.Name.StartsWith("C"))
                        {
                            driversName = item.Name;
                            break;
                        }
                    }
                }

                // Guid format N gives 32 hex digits with no hyphens, so a name such as D:\ plus 32
                // digits plus .lic has no space. The copy overwrites any existing file of that
                // name.
                tempfilename = driversName + Guid.NewGuid().ToString("N") + Path.GetExtension(fileName);
                File.Copy(fileName, tempfilename, true);
                fileName = tempfilename;
            }

            // Example: the path D:\keys\a.lic yields the argument Register&D:\keys\a.lic.
            psi.Arguments = "Register&" + fileName;
            // Non-administrators get the runas verb, which needs UseShellExecute and makes Windows
            // ask for elevation before the executable runs.
            if (!wprin.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator))
            {
                psi.Verb = "runas";
                psi.UseShellExecute = true;
            }

            // Blocks the UI thread until the license manager exits, so the reload below runs only
            // after registration has finished.
            Process.Start(psi).WaitForExit();
            // tempfilename is non-empty only when a copy was made, so only the temporary copy is
            // deleted and never the user's chosen file.
            if (!string.IsNullOrEmpty(tempfilename))
            {
                if (File.Exists(tempfilename))
                {
                    File.Delete(tempfilename);
                }
            }

            // Only the file license source is reloaded before InitOfflineLicenses rechecks the
            // offline licenses.
            customLogin.License.ReLoadFileLic();
            var ret = customLogin.InitOfflineLicenses();
            if (ret)
            {
                XtraMessageBox.Show(this, "软件已授权", "提示");
                // Success is reported with OperationType.File and an argument whose OutlineType is
                // File.
                this.OnOperationSuccess(OperationType.File, new OutLineApplyArgs { OutlineType = OutlineType.File });
            }
            else
            {
                XtraMessageBox.Show(this, "授权失败", "提示");
            }
        }

        /// <summary>
        ///     文件选择
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "授权文件(*.lic)|*.lic";
            // On cancel the previous path is kept; ApplyEnable runs in either case.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                var filePath = openFileDialog.FileName;
                this.txtFile.Text = filePath;
            }

            this.ApplyEnable();
        }

        /// <summary>
        ///     应用启用
        /// </summary>
        private void ApplyEnable()
        {
            // Apply is enabled exactly when txtFile holds any text.
            if (string.IsNullOrEmpty(this.txtFile.Text))
            {
                this.btnApply.Enabled = false;
            }
            else
            {
                this.btnApply.Enabled = true;
            }
        }

        /// <summary>
        ///     复制机器码
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void lblCopy_Click(object sender, EventArgs e)
        {
            // The text comes from Init, so what is copied is the code LicenseChecker reported.
            Clipboard.SetDataObject(this.lblComputerCode.Text);
        }

        /// <summary>
        ///     硬件加密应用
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void simpleButtonApplyHard_Click(object sender, EventArgs e)
        {
            // No external process runs for the dongle; the hardware source is reloaded directly
            // and the offline licenses are rechecked.
            customLogin.License.ReLoadHardLic();
            var ret = customLogin.InitOfflineLicenses();
            if (ret)
            {
                XtraMessageBox.Show(this, "软件已授权", "提示");
                this.OnOperationSuccess(OperationType.BoxHard, new OutLineApplyArgs { OutlineType = OutlineType.BoxHard });
            }
            else
            {
                XtraMessageBox.Show(this, "授权失败", "提示");
            }
        }

        /// <summary>
        /// The simple button apply server_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void simpleButtonApplyServer_Click(object sender, EventArgs e)
        {
            var ipAddress = this.textEditIP.Text;
            var port = this.textEditPort.Text;
            // Checks run in this order: a blank address, then a port that int.TryParse rejects,
            // then an address that IPAddress.TryParse rejects. The first failure shows its message
            // and stops the handler.
            if (string.IsNullOrWhiteSpace(ipAddress))
            {
                XtraMessageBox.Show("地址不能为空!", "提示");
                return;
            }

            if (!int.TryParse(port, out _))
            {
                XtraMessageBox.Show("端口不符合要求!", "提示");
                return;
            }

            if (!IPAddress.TryParse(ipAddress, out _))
            {
                XtraMessageBox.Show("地址无效!", "提示");
                return;
            }

            var wid = System.Security.Principal.WindowsIdentity.GetCurrent();
            var wprin = new System.Security.Principal.WindowsPrincipal(wid);
            var psi = new ProcessStartInfo();
            psi.FileName = Path.Combine(ConfigPath.CurrentPath, @"packages\GlobeDll\DalnoLin.LicenseManager.exe");
            psi.Arguments = "RegisterServer&" + ipAddress + "&" + port;
            if (!wprin.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator))
            {
                psi.Verb = "runas";
                psi.UseShellExecute = true;
            }

            // Waits for the license manager to exit before reloading, as the file path does.
            Process.Start(psi).WaitForExit();

            // Only the network license source is reloaded before the recheck.
            customLogin.License.ReLoadNetLic();
            var ret = customLogin.InitOfflineLicenses();
            if (ret)
            {
                XtraMessageBox.Show(this, "软件已授权", "提示");
                // Success is reported with OperationType.BoxServer and an argument whose
                // OutlineType is BoxServer.
                this.OnOperationSuccess(OperationType.BoxServer, new OutLineApplyArgs { OutlineType = OutlineType.BoxServer });
            }
            else
            {
                XtraMessageBox.Show(this, "授权失败", "提示");
            }
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     true if managed resources should be disposed;
        ///     otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-owned components; child
            // controls are disposed through base.Dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the machine code row at the top, then the three selector pictures,
        /// then the header-less tab control with one borderless panel per license type. It also
        /// wires the click handlers defined above.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxServer = new System.Windows.Forms.PictureBox();
            this.pictureBoxHard = new System.Windows.Forms.PictureBox();
            this.pictureBoxFile = new System.Windows.Forms.PictureBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.tabControlLicense = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageFile = new DevExpress.XtraTab.XtraTabPage();
            this.panelControlFile = new DevExpress.XtraEditors.PanelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.btnbuyLicense = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            this.txtFile = new DevExpress.XtraEditors.TextEdit();
            this.btnSelectFile = new DevExpress.XtraEditors.SimpleButton();
            this.tabPageHard = new DevExpress.XtraTab.XtraTabPage();
            this.panelControlHard = new DevExpress.XtraEditors.PanelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonByLicense = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonApplyHard = new DevExpress.XtraEditors.SimpleButton();
            this.tabPageLicenseServer = new DevExpress.XtraTab.XtraTabPage();
            this.panelControlServer = new DevExpress.XtraEditors.PanelControl();
            this.textEditIP = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.textEditPort = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonApplyServer = new DevExpress.XtraEditors.SimpleButton();
            this.lblComputerCode = new DevExpress.XtraEditors.LabelControl();
            this.lblCopy = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFile)).BeginInit();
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
            this.SuspendLayout();
            // 
            // pictureBoxServer
            // 
            this.pictureBoxServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pictureBoxServer.Image = global::GarneVex.Authentication.Properties.Resource.licenseServerUnSelected;
            this.pictureBoxServer.Location = new System.Drawing.Point(236, 42);
            this.pictureBoxServer.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxServer.Name = "pictureBoxServer";
            this.pictureBoxServer.Size = new System.Drawing.Size(100, 28);
            this.pictureBoxServer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxServer.TabIndex = 18;
            this.pictureBoxServer.TabStop = false;
            this.pictureBoxServer.Click += new System.EventHandler(this.pictureBoxLicenseServer_Click);
            // 
            // pictureBoxHard
            // 
            this.pictureBoxHard.Image = global::GarneVex.Authentication.Properties.Resource.licenseHardUnSelected;
            this.pictureBoxHard.Location = new System.Drawing.Point(136, 42);
            this.pictureBoxHard.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxHard.Name = "pictureBoxHard";
            this.pictureBoxHard.Size = new System.Drawing.Size(100, 28);
            this.pictureBoxHard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxHard.TabIndex = 17;
            this.pictureBoxHard.TabStop = false;
            this.pictureBoxHard.Click += new System.EventHandler(this.pictureBoxHard_Click);
            // 
            // pictureBoxFile
            // 
            this.pictureBoxFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pictureBoxFile.Image = global::GarneVex.Authentication.Properties.Resource.licenFile;
            this.pictureBoxFile.Location = new System.Drawing.Point(36, 42);
            this.pictureBoxFile.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxFile.Name = "pictureBoxFile";
            this.pictureBoxFile.Size = new System.Drawing.Size(100, 28);
            this.pictureBoxFile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxFile.TabIndex = 16;
            this.pictureBoxFile.TabStop = false;
            this.pictureBoxFile.Click += new System.EventHandler(this.pictureBoxFile_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(89, 230);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(174, 14);
            this.labelControl3.TabIndex = 15;
            this.labelControl3.Text = "购买及试用热线：400-555-0100";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(36, 10);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(72, 14);
            this.labelControl4.TabIndex = 11;
            this.labelControl4.Text = "设备机器码：";
            // 
            // tabControlLicense
            // 
            this.tabControlLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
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
            this.tabControlLicense.Location = new System.Drawing.Point(36, 69);
            this.tabControlLicense.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlLicense.Name = "tabControlLicense";
            this.tabControlLicense.PageImagePosition = DevExpress.XtraTab.TabPageImagePosition.Far;
            this.tabControlLicense.SelectedTabPage = this.tabPageFile;
            this.tabControlLicense.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabControlLicense.Size = new System.Drawing.Size(300, 133);
            this.tabControlLicense.TabIndex = 14;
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
            this.tabPageFile.Size = new System.Drawing.Size(298, 131);
            this.tabPageFile.Text = "授权文件";
            // 
            // panelControlFile
            // 
            this.panelControlFile.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControlFile.Appearance.Options.UseBackColor = true;
            this.panelControlFile.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlFile.Controls.Add(this.labelControl7);
            this.panelControlFile.Controls.Add(this.btnbuyLicense);
            this.panelControlFile.Controls.Add(this.labelControl8);
            this.panelControlFile.Controls.Add(this.btnApply);
            this.panelControlFile.Controls.Add(this.txtFile);
            this.panelControlFile.Controls.Add(this.btnSelectFile);
            this.panelControlFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlFile.Location = new System.Drawing.Point(0, 0);
            this.panelControlFile.Margin = new System.Windows.Forms.Padding(4);
            this.panelControlFile.Name = "panelControlFile";
            this.panelControlFile.Size = new System.Drawing.Size(298, 131);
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
            // btnbuyLicense
            // 
            this.btnbuyLicense.Location = new System.Drawing.Point(15, 92);
            this.btnbuyLicense.Margin = new System.Windows.Forms.Padding(4);
            this.btnbuyLicense.Name = "btnbuyLicense";
            this.btnbuyLicense.Size = new System.Drawing.Size(70, 27);
            this.btnbuyLicense.TabIndex = 5;
            this.btnbuyLicense.Text = "购买许可";
            this.btnbuyLicense.Click += new System.EventHandler(this.btnbuyLicense_Click);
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
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(213, 92);
            this.btnApply.Margin = new System.Windows.Forms.Padding(4);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(70, 27);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "应用";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // txtFile
            // 
            this.txtFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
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
            this.txtFile.Size = new System.Drawing.Size(133, 20);
            this.txtFile.TabIndex = 2;
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFile.Location = new System.Drawing.Point(213, 53);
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
            this.tabPageHard.Size = new System.Drawing.Size(298, 131);
            this.tabPageHard.Text = "xtraTabPage2";
            // 
            // panelControlHard
            // 
            this.panelControlHard.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControlHard.Appearance.Options.UseBackColor = true;
            this.panelControlHard.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlHard.Controls.Add(this.labelControl5);
            this.panelControlHard.Controls.Add(this.simpleButtonByLicense);
            this.panelControlHard.Controls.Add(this.simpleButtonApplyHard);
            this.panelControlHard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlHard.Location = new System.Drawing.Point(0, 0);
            this.panelControlHard.Margin = new System.Windows.Forms.Padding(4);
            this.panelControlHard.Name = "panelControlHard";
            this.panelControlHard.Size = new System.Drawing.Size(298, 131);
            this.panelControlHard.TabIndex = 7;
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Location = new System.Drawing.Point(15, 8);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(279, 36);
            this.labelControl5.TabIndex = 0;
            this.labelControl5.Text = "将授权加密狗插入电脑的USB端口，点击应用获得授权";
            // 
            // simpleButtonByLicense
            // 
            this.simpleButtonByLicense.Location = new System.Drawing.Point(15, 92);
            this.simpleButtonByLicense.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonByLicense.Name = "simpleButtonByLicense";
            this.simpleButtonByLicense.Size = new System.Drawing.Size(70, 27);
            this.simpleButtonByLicense.TabIndex = 5;
            this.simpleButtonByLicense.Text = "购买许可";
            this.simpleButtonByLicense.Click += new System.EventHandler(this.btnbuyLicense_Click);
            // 
            // simpleButtonApplyHard
            // 
            this.simpleButtonApplyHard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonApplyHard.Location = new System.Drawing.Point(212, 92);
            this.simpleButtonApplyHard.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonApplyHard.Name = "simpleButtonApplyHard";
            this.simpleButtonApplyHard.Size = new System.Drawing.Size(70, 27);
            this.simpleButtonApplyHard.TabIndex = 4;
            this.simpleButtonApplyHard.Text = "应用";
            this.simpleButtonApplyHard.Click += new System.EventHandler(this.simpleButtonApplyHard_Click);
            // 
            // tabPageLicenseServer
            // 
            this.tabPageLicenseServer.Controls.Add(this.panelControlServer);
            this.tabPageLicenseServer.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageLicenseServer.Name = "tabPageLicenseServer";
            this.tabPageLicenseServer.Size = new System.Drawing.Size(298, 131);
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
            this.panelControlServer.Controls.Add(this.labelControl11);
            this.panelControlServer.Controls.Add(this.labelControl9);
            this.panelControlServer.Controls.Add(this.labelControl10);
            this.panelControlServer.Controls.Add(this.simpleButtonApplyServer);
            this.panelControlServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlServer.Location = new System.Drawing.Point(0, 0);
            this.panelControlServer.Margin = new System.Windows.Forms.Padding(4);
            this.panelControlServer.Name = "panelControlServer";
            this.panelControlServer.Size = new System.Drawing.Size(298, 131);
            this.panelControlServer.TabIndex = 7;
            // 
            // textEditIP
            // 
            this.textEditIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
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
            this.textEditIP.Properties.MaskSettings.Set("mask", @"(([01]?[0-9]?[0-9])|(2[0-4][0-9])|(25[0-5]))\.(([01]?[0-9]?[0-9])|(2[0-4][0-9])|(25[0-5]))\.(([01]?[0-9]?[0-9])|(2[0-4][0-9])|(25[0-5]))\.(([01]?[0-9]?[0-9])|(2[0-4][0-9])|(25[0-5]))");
            this.textEditIP.Properties.MaskSettings.Set("allowBlankInput", true);
            this.textEditIP.Size = new System.Drawing.Size(134, 20);
            this.textEditIP.TabIndex = 2;
            // 
            // labelControl12
            // 
            this.labelControl12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl12.Location = new System.Drawing.Point(193, 55);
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
            this.textEditPort.Location = new System.Drawing.Point(237, 52);
            this.textEditPort.Margin = new System.Windows.Forms.Padding(4);
            this.textEditPort.Name = "textEditPort";
            this.textEditPort.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.textEditPort.Properties.Appearance.Options.UseBackColor = true;
            this.textEditPort.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.textEditPort.Properties.MaskSettings.Set("MaskManagerSignature", "isOptimistic=False");
            this.textEditPort.Properties.MaskSettings.Set("mask", @"\d+");
            this.textEditPort.Properties.UseMaskAsDisplayFormat = true;
            this.textEditPort.Size = new System.Drawing.Size(50, 20);
            this.textEditPort.TabIndex = 7;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelControl11.Appearance.Options.UseForeColor = true;
            this.labelControl11.Location = new System.Drawing.Point(15, 97);
            this.labelControl11.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(153, 14);
            this.labelControl11.TabIndex = 5;
            this.labelControl11.Text = "如需团队授权请联系400热线";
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
            this.simpleButtonApplyServer.Location = new System.Drawing.Point(217, 91);
            this.simpleButtonApplyServer.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonApplyServer.Name = "simpleButtonApplyServer";
            this.simpleButtonApplyServer.Size = new System.Drawing.Size(70, 27);
            this.simpleButtonApplyServer.TabIndex = 4;
            this.simpleButtonApplyServer.Text = "应用";
            this.simpleButtonApplyServer.Click += new System.EventHandler(this.simpleButtonApplyServer_Click);
            // 
            // lblComputerCode
            // 
            this.lblComputerCode.Location = new System.Drawing.Point(116, 10);
            this.lblComputerCode.Margin = new System.Windows.Forms.Padding(4);
            this.lblComputerCode.Name = "lblComputerCode";
            this.lblComputerCode.Size = new System.Drawing.Size(0, 14);
            this.lblComputerCode.TabIndex = 12;
            // 
            // lblCopy
            // 
            this.lblCopy.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.lblCopy.Appearance.Options.UseForeColor = true;
            this.lblCopy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCopy.Location = new System.Drawing.Point(223, 10);
            this.lblCopy.Margin = new System.Windows.Forms.Padding(4);
            this.lblCopy.Name = "lblCopy";
            this.lblCopy.Size = new System.Drawing.Size(24, 14);
            this.lblCopy.TabIndex = 13;
            this.lblCopy.Text = "复制";
            this.lblCopy.Click += new System.EventHandler(this.lblCopy_Click);
            // 
            // UcOutLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxServer);
            this.Controls.Add(this.pictureBoxHard);
            this.Controls.Add(this.pictureBoxFile);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.tabControlLicense);
            this.Controls.Add(this.lblComputerCode);
            this.Controls.Add(this.lblCopy);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UcOutLine";
            this.Size = new System.Drawing.Size(373, 268);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFile)).EndInit();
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
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
