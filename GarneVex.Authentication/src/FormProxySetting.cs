using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using GarneVex.Controls.FormBase;
using GarneVex.Core;

namespace GarneVex.Authentication
{
    /// <summary>
    /// 网络代理设置 (sign-in panels, Tx5CustomAuthority.SetProxyConfig): edits the proxy the user-centre calls go through and
    /// stores it where the main window reads it at start (ConfigPath.ProxyConfigPath).
    /// </summary>
    public class FormProxySetting : XtraFormBase
    {
        private readonly CheckEdit ckUseProxy = new CheckEdit { Text = "使用代理服务器", Location = new Point(20, 16), Width = 200 };
        private readonly TextEdit txtIp = new TextEdit { Location = new Point(100, 46), Width = 180 };
        private readonly TextEdit txtPort = new TextEdit { Location = new Point(100, 78), Width = 80 };
        private readonly CheckEdit ckAccount = new CheckEdit { Text = "需要身份验证", Location = new Point(20, 110), Width = 200 };
        private readonly TextEdit txtUser = new TextEdit { Location = new Point(100, 140), Width = 180 };
        private readonly TextEdit txtPassword = new TextEdit { Location = new Point(100, 172), Width = 180 };

        public FormProxySetting()
        {
            Text = "网络代理";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(310, 250);
            txtPassword.Properties.PasswordChar = '●';
            var btnOk = new SimpleButton { Text = "确定", Location = new Point(120, 210), Size = new Size(75, 26) };
            var btnCancel = new SimpleButton { Text = "取消", Location = new Point(205, 210), Size = new Size(75, 26), DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.AddRange(new Control[]
            {
                ckUseProxy,
                new LabelControl { Text = "地址", Location = new Point(40, 50) }, txtIp,
                new LabelControl { Text = "端口", Location = new Point(40, 82) }, txtPort,
                ckAccount,
                new LabelControl { Text = "用户名", Location = new Point(40, 144) }, txtUser,
                new LabelControl { Text = "密码", Location = new Point(40, 176) }, txtPassword,
                btnOk, btnCancel
            });
            CancelButton = btnCancel;

            ProxyConfigInfo info = VelviVio.Instance.MainForm?.ProxyInfo ?? new ProxyConfigInfo();
            ckUseProxy.Checked = info.UseProxy;
            txtIp.Text = info.Ip;
            txtPort.Text = info.Port > 0 ? info.Port.ToString() : "";
            ckAccount.Checked = info.AccountVrfy;
            txtUser.Text = info.UserName;
            txtPassword.Text = info.Password;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int port = 0;
            if (ckUseProxy.Checked && (string.IsNullOrWhiteSpace(txtIp.Text) || !int.TryParse(txtPort.Text, out port) || port <= 0 || port > 65535))
            {
                XtraMessageBox.Show(this, "端口不符合要求!", "提示");
                return;
            }
            int.TryParse(txtPort.Text, out port);
            var info = new ProxyConfigInfo
            {
                UseProxy = ckUseProxy.Checked,
                Ip = txtIp.Text?.Trim() ?? "",
                Port = port,
                AccountVrfy = ckAccount.Checked,
                UserName = txtUser.Text,
                Password = txtPassword.Text
            };
            XmlHelper.WriteXml(info, ConfigPath.ProxyConfigPath);
            if (VelviVio.Instance.MainForm != null)
                VelviVio.Instance.MainForm.ProxyInfo = info;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
