using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication.UserControl
{
    /// <summary>
    /// 会员套餐条: shown by CustomAuthority under the layer tree while the signed-in user has no paid membership (or a trial):
    /// the user's level, a button that opens the membership purchase page and, while the user may still take a trial, one
    /// that asks the user centre for it (CustomAuthority.ReceiveTrial).
    /// </summary>
    public class PackagesSubControl : XtraUserControl
    {
        private readonly LabelControl lblLevel;
        private readonly SimpleButton btnBuy;
        private readonly SimpleButton btnTrial;

        private CustomAuthority Authority => VelviVio.Instance.MainForm?.Authority as CustomAuthority;

        public PackagesSubControl()
        {
            Height = 40;
            lblLevel = new LabelControl { Location = new Point(8, 12), AutoSizeMode = LabelAutoSizeMode.Default };
            btnBuy = new SimpleButton { Text = "开通会员", Size = new Size(80, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnTrial = new SimpleButton { Text = "领取试用", Size = new Size(80, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnBuy.Click += btnBuy_Click;
            btnTrial.Click += btnTrial_Click;
            Controls.AddRange(new Control[] { lblLevel, btnBuy, btnTrial });
            Layout += (s, e) =>
            {
                btnBuy.Location = new Point(Width - btnBuy.Width - 8, 7);
                btnTrial.Location = new Point(btnBuy.Left - btnTrial.Width - 6, 7);
            };
            ParentChanged += (s, e) => RefreshInfo();
            VisibleChanged += (s, e) => RefreshInfo();
            if (Authority != null)
                Authority.LoginStateChanged += (s, e) => RefreshInfo();
        }

        private void RefreshInfo()
        {
            var authority = Authority;
            if (authority == null)
                return;
            var license = authority.UserLicense as CustomUserLicense;
            EnumVipType level = license?.VipType ?? EnumVipType.Free;
            lblLevel.Text = authority.GetVipStringByVipLevel(level, true);
            btnTrial.Visible = license?.CusOnline?.IsReceiveTrialChance == true;
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            Authority?.OpenBrowserBuySimpleVip(BuyType.None, FindForm());
        }

        private void btnTrial_Click(object sender, EventArgs e)
        {
            Authority?.ReceiveTrial();
            RefreshInfo();
        }
    }
}
