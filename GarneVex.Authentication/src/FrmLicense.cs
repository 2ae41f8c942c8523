/*
 * Registers a software license in one of three ways: a license file, a USB dongle or a license
 * server address. The user picks a way by clicking one of three picture boxes, which switches the
 * tab control. That tab control has no headers, so the pictures are the only switch. File and
 * server registration start an external license manager executable, then wait for it to exit.
 * Every way then reloads its own license source on the shared license object and calls
 * InitOfflineLicenses. If that returns true, the form closes with DialogResult.OK. Closing without
 * an available license asks whether to end the whole process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DalnoLin.Utility;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Authentication.Properties;
using GarneVex.Controls.Classes;

namespace GarneVex.Authentication
{
    public partial class FrmLicense : XtraForm
    {
        public FrmLicense()
        {
            InitializeComponent();
            // Must run after InitializeComponent: txtFile starts empty, so btnApply starts
            // disabled.
            ApplyEnable();
            lblComputerCode.Text = _license.LicenseId;
            // Falls back to the built-in resource image when either SkinSetting or its image is
            // null. The handlers below do the same for each image.
            pictureBoxFile.Image = SkinEditor.SkinSetting?.LicFileImg == null ? Resource.licenFile : SkinEditor.SkinSetting.LicFileImg;
        }

        private void pictureBoxFile_Click(object sender, EventArgs e)
        {
            // Each picture handler shows the selected image for its own choice and the unselected
            // image for the other two. The tab index follows the page order: file 0, dongle 1,
            // server 2.
            pictureBoxFile.Image = SkinEditor.SkinSetting?.LicFileImg == null ? Resource.licenFile : SkinEditor.SkinSetting.LicFileImg;
            pictureBoxHard.Image = SkinEditor.SkinSetting?.DongleUnselectImg == null ? Resource.licenseHardUnSelected : SkinEditor.SkinSetting.DongleUnselectImg;
            pictureBoxServer.Image = SkinEditor.SkinSetting?.TeamSvrLicUnselectImg == null ? Resource.licenseServerUnSelected : SkinEditor.SkinSetting.TeamSvrLicUnselectImg;
            tabControlLicense.SelectedTabPageIndex = 0;
        }

        private void pictureBoxHard_Click(object sender, EventArgs e)
        {
            pictureBoxFile.Image = SkinEditor.SkinSetting?.LicFileUnselectImg == null ? Resource.licenseFileUnSelected : SkinEditor.SkinSetting.LicFileUnselectImg;
            pictureBoxHard.Image = SkinEditor.SkinSetting?.DongleImg == null ? Resource.licenseHard : SkinEditor.SkinSetting.DongleImg;
            pictureBoxServer.Image = SkinEditor.SkinSetting?.TeamSvrLicUnselectImg == null ? Resource.licenseServerUnSelected : SkinEditor.SkinSetting.TeamSvrLicUnselectImg;
            tabControlLicense.SelectedTabPageIndex = 1;
        }

        private void pictureBoxLicenseServer_Click(object sender, EventArgs e)
        {
            pictureBoxFile.Image = SkinEditor.SkinSetting?.LicFileUnselectImg == null ? Resource.licenseFileUnSelected : SkinEditor.SkinSetting.LicFileUnselectImg;
            pictureBoxHard.Image = SkinEditor.SkinSetting?.DongleUnselectImg == null ? Resource.licenseHardUnSelected : SkinEditor.SkinSetting.DongleUnselectImg;
            pictureBoxServer.Image = SkinEditor.SkinSetting?.TeamSvrLicImg == null ? Resource.licenseServer : SkinEditor.SkinSetting.TeamSvrLicImg;
            tabControlLicense.SelectedTabPageIndex = 2;
            // Refills the address and port every time this choice is clicked, replacing whatever
            // the user had typed. The designer's default port is 2500.
            LicenseChecker.GetLicServerInfo(out string ip, out string port);
            textEditIP.Text = ip;
            textEditPort.Text = port;
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog file = new OpenFileDialog();
            file.Filter = "授权文件(*.lic)|*.lic";
            if (file.ShowDialog() == DialogResult.OK)
            {
                string filePath = file.FileName;
                txtFile.Text = filePath;
            }

            // Runs on cancel too. Cancelling keeps the earlier path, so the button's state stays
            // the same.
            ApplyEnable();
        }

        /// <summary>
        /// The apply button is enabled exactly when txtFile holds non-empty text.
        /// </summary>
        private void ApplyEnable()
        {
            if (string.IsNullOrEmpty(txtFile.Text))
            {
                btnApply.Enabled = false;
            }
            else
            {
                btnApply.Enabled = true;
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            string licPath = txtFile.Text;
            var id = System.Security.Principal.WindowsIdentity.GetCurrent();
            var principal = new WindowsPrincipal(id);
            var startInfo = new ProcessStartInfo();
            startInfo.FileName = Path.Combine(ConfigPath.CurrentPath, "packages", "GlobeDll", "DalnoLin.LicenseManager.exe");
            string tempPath = string.Empty;
            // The path goes into the argument unquoted, and the command line splits arguments at
            // spaces. So a path with a space is first copied to a name without spaces, at a drive
            // root.
            if (licPath.Contains(" "))
            {
                // Takes the drive letter of the program folder. For "C:\App" the head is "C:\".
                var head = $"{ConfigPath.CurrentPath.Split(':')[0]}:\\";
                // On drive C, uses the first drive whose name does not start with "C", such as
                // "D:\". If no such drive exists, the head stays "C:\".
                if (head.StartsWith("C"))
                {
                    var otherDirverInfo = DriveInfo.GetDrives();
                    foreach (var driveInfo in otherDirverInfo)
                    {
                        if (!driveInfo.Name.StartsWith("C"))
                        {
                            head = driveInfo.Name;
                            break;
                        }
                    }
                }

                // Format "N" gives 32 hex digits with no hyphens. The result looks like "D:\<32
                // hex>.lic".
                tempPath = head + Guid.NewGuid().ToString("N") + Path.GetExtension(licPath);
                File.Copy(licPath, tempPath, true);
                licPath = tempPath;
            }

            startInfo.Arguments = $"Register&{licPath}"; 
            // Without administrator rights, the "runas" verb with shell execute raises an
            // elevation prompt. An administrator starts the tool directly.
            if (!principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                startInfo.Verb = "runas";
                startInfo.UseShellExecute = true;
            }

            // Blocks the UI thread until the manager exits, so the reload below reads what it
            // registered.
            Process.Start(startInfo).WaitForExit();
            // The temporary copy is removed only after the manager has finished with it.
            if (!string.IsNullOrEmpty(tempPath))
            {
                if (File.Exists(tempPath))
                {
                    File.Delete(tempPath);
                }
            }
            _license.ReLoadFileLic();
            var offlineAvailable = loginMagager.InitOfflineLicenses();
            if (offlineAvailable)
            {
                XtraMessageBox.Show(this, "软件已授权", "提示");
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                XtraMessageBox.Show(this, "授权失败", "提示");
            }
        }

        /// <summary>
        /// The dongle route starts no external process; it only reloads the hardware license
        /// source.
        /// </summary>
        private void simpleButtonApplyHard_Click(object sender, EventArgs e)
        {
            _license.ReLoadHardLic();
            var offlineAvailable = loginMagager.InitOfflineLicenses();
            if (offlineAvailable)
            {
                XtraMessageBox.Show(this, "软件已授权", "提示");
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                XtraMessageBox.Show(this, "授权失败", "提示");
            }
        }

        private void simpleButtonApplyServer_Click(object sender, EventArgs e)
        {
            string ip = textEditIP.Text;
            string port = textEditPort.Text;
            // The address is only checked for blank text; its mask limits what can be typed. The
            // port only has to parse as an int, so "2500" passes.
            if(string.IsNullOrWhiteSpace(ip))
            {
                XtraMessageBox.Show("地址不能为空!", "提示");
                return;
            }
            if(!int.TryParse(port, out int p))
            {
                XtraMessageBox.Show("端口不符合要求!", "提示");
                return;
            }
            var id = WindowsIdentity.GetCurrent();
            var principal = new WindowsPrincipal(id);
            var startInfo = new ProcessStartInfo();
            startInfo.FileName = Path.Combine(ConfigPath.CurrentPath, "packages", "GlobeDll", "DalnoLin.LicenseManager.exe");
            startInfo.Arguments = $"RegisterServer&{ip}&{port}";

            if (!principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                startInfo.Verb = "runas";
                startInfo.UseShellExecute = true;
            }

            Process.Start(startInfo).WaitForExit();
            _license.ReLoadNetLic();
            var offlineAvailable = loginMagager.InitOfflineLicenses();
            if (offlineAvailable)
            {
                XtraMessageBox.Show(this, "软件已授权", "提示");
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                XtraMessageBox.Show(this, "授权失败", "提示");
            }
        }

        /// <summary>
        /// Read from the main form on every access, not cached.
        /// </summary>
        private IAuthentication loginMagager => VelviVio.Instance.MainForm.Authority;

        private IGsoLicense _license => loginMagager.License;

        /// <summary>
        /// Runs on every close, including the close after a successful apply. In that case Item1 is
        /// already true and nothing is asked.
        /// </summary>
        private void Frm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var result = _license.IsLicenseAvailable(VelviVio.Instance.MainForm.Authority.ProgressProductId,
                VelviVio.Instance.MainForm.ApplicationCaption, true).Item1;
            if (!result)
            {
                var dr = XtraMessageBox.Show(this, "是否退出并关闭软件？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.OK)
                {
                    // Kill ends the process at once, without running the rest of the normal
                    // shutdown.
                    Process.GetCurrentProcess().Kill();
                }
                else
                {
                    // Cancelling the close keeps the form open so the user can try another license
                    // route.
                    e.Cancel = true;
                }
            }
        }

        private void lblCopy_Click(object sender, EventArgs e)
        {
            // Copies the machine code shown at the top, which comes from LicenseId, so it can be
            // pasted elsewhere.
            Clipboard.SetDataObject(lblComputerCode.Text);
        }
    }
}
