// Program D's offline licence panel of the account page, missing from DalnoLin.BasePlugin: the account action adds it to the backstage
// page when the sign-in library supplies no account control. Written from that caller after program G's twin
// (GarneVex.BasePlugin.Forms.Authentication.OfflineLicCtl): it shows the licence state that the
// sign-in library reports and opens its licence window; it grants nothing itself.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Core;
using DalnoLin.Core.Interface;
using DalnoLin.Frame;

namespace DalnoLin.BasePlugin
{
    /// <summary>
    /// Licence state (licensed or not, licence kind, member level) and a button to the licence window.
    /// </summary>
    public class OfflineLicCtl : _BackstageClient, IControl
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

        /// <summary>
        /// Reads the licence state again from the main window's sign-in library.
        /// </summary>
        public new void refreshStatus()
        {
            IUserLicense license = GarneVex.Instance.MainForm?.Authority?.UserLicense;
            ILicenseInfo offline = license?.Offline;
            if (license == null || !license.Success || offline == null)
            {
                _lblState.Text = "授权状态：未授权";
                _lblKind.Text = string.Empty;
                _lblLevel.Text = string.Empty;
                return;
            }
            _lblState.Text = "授权状态：已授权";
            _lblKind.Text = "授权方式：" + offline.LicenseType;
            _lblLevel.Text = "会员等级：" + license.VipType;
        }

        private void BtnLicense_Click(object sender, EventArgs e)
        {
            Form form = GarneVex.Instance.MainForm?.Authority?.LoginForm;
            if (form == null)
            {
                return;
            }
            form.ShowDialog(FindForm());
            refreshStatus();
        }
    }
}
