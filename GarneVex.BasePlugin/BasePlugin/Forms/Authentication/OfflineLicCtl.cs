// The account panel of an offline licence, missing from the tree: OnAccountInfoOnlineCtrlAction shows it in the
// back stage when the authentication module offers no account control of its own. It shows the offline licence
// the program holds (kind and member level), or that there is none, and opens the licence window.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.BasePlugin.Forms.Authentication
{
    public class OfflineLicCtl : BaseUserCtl
    {
        private readonly LabelControl _lblState = new LabelControl { AutoSize = true, Location = new Point(24, 24) };
        private readonly LabelControl _lblKind = new LabelControl { AutoSize = true, Location = new Point(24, 52) };
        private readonly LabelControl _lblLevel = new LabelControl { AutoSize = true, Location = new Point(24, 80) };
        private readonly SimpleButton _btnLicense = new SimpleButton { Text = "许可配置", Location = new Point(24, 116), Width = 100 };

        public OfflineLicCtl()
        {
            Dock = DockStyle.Fill;
            _btnLicense.Click += BtnLicense_Click;
            Controls.Add(_lblState);
            Controls.Add(_lblKind);
            Controls.Add(_lblLevel);
            Controls.Add(_btnLicense);
            refreshStatus();
        }

        /// <summary>Shows the offline licence the program holds now.</summary>
        public override void refreshStatus()
        {
            base.refreshStatus();
            ILicenseInfo offline = VelviVio.Instance.MainForm?.Authority?.UserLicense?.Offline;
            if (offline == null)
            {
                _lblState.Text = "授权状态：未授权";
                _lblKind.Text = string.Empty;
                _lblLevel.Text = string.Empty;
                return;
            }
            _lblState.Text = "授权状态：已授权" + (offline.Trial ? "(试用)" : string.Empty);
            _lblKind.Text = "授权方式：" + offline.LicenseType;
            _lblLevel.Text = "会员等级：" + (VelviVio.Instance.MainForm.Authority.GetVipStringByVipLevel(offline.VipType, false) ?? offline.VipType.ToString());
        }

        /// <summary>Opens the authentication module's licence window; the panel then shows the new state.</summary>
        private void BtnLicense_Click(object sender, EventArgs e)
        {
            Form form = VelviVio.Instance.MainForm?.Authority?.LoginForm;
            if (form == null)
            {
                return;
            }
            form.ShowDialog(FindForm());
            refreshStatus();
        }
    }
}
