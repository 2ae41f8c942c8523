using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;
using GarneVex.Controls.UserControl;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication
{
    /// <summary>
    /// 会员购买提示 for member-only settings (CustomAuthority.GetFormLogoPurchaseMsg, e.g. the scene logo): opens the
    /// membership purchase page; the dialog ends with OK only when the user holds a membership afterwards.
    /// </summary>
    public class FormLogoPurchaseMsg : XtraFormBase
    {
        public FormLogoPurchaseMsg()
        {
            Text = "提示";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 130);
            var label = new LabelControl { Text = "该功能为会员专属功能。", Location = new Point(24, 28) };
            var btnBuy = new CustomColorButton { Text = "开通会员", Size = new Size(100, 30), Location = new Point(110, 76) };
            btnBuy.Click += btnBuy_Click;
            Controls.Add(label);
            Controls.Add(btnBuy);
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            var authority = VelviVio.Instance.MainForm?.Authority;
            authority?.OpenBrowserBuySimpleVip(BuyType.None, this);
            DialogResult = authority?.UserLicense?.VipType > EnumVipType.None ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }
    }
}
