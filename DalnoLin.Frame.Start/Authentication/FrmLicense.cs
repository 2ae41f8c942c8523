// Program D's licence window, missing from the tree (Authority.LoginForm): written after program G's twin
// (GarneVex.Authentication.FrmLicense). A licence file or a licence server is registered through program D's
// licence tool (DalnoLin.LicenseManager.exe), a dongle is read again by the engine; closing the window
// without a licence ends the program.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Core;
using DalnoLin.Core.Interface;

namespace DalnoLin.Authentication
{
    /// <summary>
    /// 许可配置
    /// </summary>
    public class FrmLicense : XtraForm
    {
        private readonly TextBox txtFile;
        private readonly Button btnApply;
        private readonly TextBox textEditIP;
        private readonly TextBox textEditPort;
        private readonly Label lblComputerCode;

        public FrmLicense()
        {
            Text = "许可配置";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(520, 330);

            var groupFile = new GroupBox { Text = "授权文件", Location = new Point(12, 12), Size = new Size(496, 90) };
            groupFile.Controls.Add(new Label { Text = "选择“许可文件”后，点击应用。", Location = new Point(10, 22), AutoSize = true });
            groupFile.Controls.Add(new Label { Text = "文件路径", Location = new Point(10, 53), AutoSize = true });
            txtFile = new TextBox { Location = new Point(72, 50), Size = new Size(250, 22), ReadOnly = true };
            var btnSelectFile = new Button { Text = "选择", Location = new Point(330, 48), Size = new Size(70, 26) };
            btnApply = new Button { Text = "应用", Location = new Point(408, 48), Size = new Size(70, 26) };
            btnSelectFile.Click += btnSelectFile_Click;
            btnApply.Click += btnApply_Click;
            groupFile.Controls.AddRange(new Control[] { txtFile, btnSelectFile, btnApply });

            var groupHard = new GroupBox { Text = "加密狗", Location = new Point(12, 108), Size = new Size(496, 60) };
            groupHard.Controls.Add(new Label { Text = "将授权加密狗插入电脑的USB端口，点击应用获得授权", Location = new Point(10, 26), AutoSize = true });
            var btnApplyHard = new Button { Text = "应用", Location = new Point(408, 20), Size = new Size(70, 26) };
            btnApplyHard.Click += simpleButtonApplyHard_Click;
            groupHard.Controls.Add(btnApplyHard);

            var groupServer = new GroupBox { Text = "授权服务器", Location = new Point(12, 174), Size = new Size(496, 90) };
            groupServer.Controls.Add(new Label { Text = "填写授权服务器IP地址及端口，点击应用。", Location = new Point(10, 22), AutoSize = true });
            groupServer.Controls.Add(new Label { Text = "地址：", Location = new Point(10, 53), AutoSize = true });
            textEditIP = new TextBox { Location = new Point(56, 50), Size = new Size(160, 22) };
            groupServer.Controls.Add(new Label { Text = "端口：", Location = new Point(226, 53), AutoSize = true });
            textEditPort = new TextBox { Location = new Point(272, 50), Size = new Size(60, 22), Text = "2500" };
            var btnApplyServer = new Button { Text = "应用", Location = new Point(408, 48), Size = new Size(70, 26) };
            btnApplyServer.Click += simpleButtonApplyServer_Click;
            groupServer.Controls.AddRange(new Control[] { textEditIP, textEditPort, btnApplyServer });

            Controls.Add(new Label { Text = "设备机器码：", Location = new Point(12, 282), AutoSize = true });
            lblComputerCode = new Label { Location = new Point(96, 282), Size = new Size(340, 20) };
            var lblCopy = new LinkLabel { Text = "复制", Location = new Point(450, 282), AutoSize = true };
            lblCopy.Click += lblCopy_Click;
            Controls.AddRange(new Control[] { groupFile, groupHard, groupServer, lblComputerCode, lblCopy });

            // Apply starts disabled: the path box is read-only and only the file dialog fills it.
            ApplyEnable();
            lblComputerCode.Text = _license.LicenseId;
            FormClosing += Frm_FormClosing;
        }

        /// <summary>
        /// Looked up on each access, not cached.
        /// </summary>
        private IAuthentication loginMagager => GarneVex.Instance.MainForm.Authority;

        private IGsoLicense _license => loginMagager.License;

        /// <summary>
        /// Program D's licence tool, beside the engine files.
        /// </summary>
        private static string LicenseManagerPath
        {
            get { return Path.Combine(ConfigPath.CurrentPath, "packages", "GlobeDll", "DalnoLin.LicenseManager.exe"); }
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog file = new OpenFileDialog();
            file.Filter = "授权文件(*.lic)|*.lic";
            // Cancelling keeps any earlier path.
            if (file.ShowDialog() == DialogResult.OK)
            {
                txtFile.Text = file.FileName;
            }
            ApplyEnable();
        }

        private void ApplyEnable()
        {
            btnApply.Enabled = !string.IsNullOrEmpty(txtFile.Text);
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // The licence tool takes "Register&<file>"; the path is quoted so that spaces stay in one argument.
            RunLicenseManager("\"Register&" + txtFile.Text + "\"");
            // The reload must follow the tool's exit so that it sees what the tool registered.
            _license.ReLoadFileLic();
            ShowResult();
        }

        private void simpleButtonApplyHard_Click(object sender, EventArgs e)
        {
            _license.ReLoadHardLic();
            ShowResult();
        }

        private void simpleButtonApplyServer_Click(object sender, EventArgs e)
        {
            string ip = textEditIP.Text;
            string port = textEditPort.Text;
            if (string.IsNullOrWhiteSpace(ip))
            {
                XtraMessageBox.Show("地址不能为空!", "提示");
                return;
            }
            if (!int.TryParse(port, out int p))
            {
                XtraMessageBox.Show("端口不符合要求!", "提示");
                return;
            }
            RunLicenseManager("RegisterServer&" + ip + "&" + port);
            _license.ReLoadNetLic();
            ShowResult();
        }

        /// <summary>
        /// Runs the licence tool and waits for it, so that the reload afterwards sees its result.
        /// </summary>
        private void RunLicenseManager(string arguments)
        {
            try
            {
                var startInfo = new ProcessStartInfo(LicenseManagerPath, arguments)
                {
                    WorkingDirectory = Path.GetDirectoryName(LicenseManagerPath),
                    UseShellExecute = false
                };
                Process.Start(startInfo)?.WaitForExit();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error("许可工具运行失败", ex);
            }
        }

        private void ShowResult()
        {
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
        /// Without a licence, closing asks whether to end the program; Cancel keeps the window open.
        /// </summary>
        private void Frm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var result = _license.IsLicenseAvailable(loginMagager.ProgressProductId,
                GarneVex.Instance.MainForm.ApplicationCaption, true).Item1;
            if (!result)
            {
                var dr = XtraMessageBox.Show(this, "是否退出并关闭软件？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.OK)
                {
                    Process.GetCurrentProcess().Kill();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void lblCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(lblComputerCode.Text);
        }
    }
}
