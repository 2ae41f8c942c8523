/*
 * Keeps the login button's caption, tooltip and image in step with the signed-in user. On each
 * login-state change it reads Mobile and NickName from the online user info and masks an
 * 11-character mobile. It then picks an image by VIP type, or shows a not-logged-in caption with
 * no glyph. Run uses the same Mobile test to choose between the account backstage tab and the
 * modal login form.
 */
using DevExpress.XtraBars;
using System;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Properties;
using DalnoLin.Core;
using DalnoLin.Core.Interface;
namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 账号登录
    /// </summary>
    public class OnAuthLoginCtrlAction : _CtrlAction
    {
        public OnAuthLoginCtrlAction()
        {
            Main.Authority.LoginStateChanged += UserConfigInfo_UserInfoChanged;
        }

        private void UserConfigInfo_UserInfoChanged(object sender, EventArgs e)
        {
            // A user counts as logged in only when the "OnlineDataInfo" entry has a non-null
            // Mobile property; Run makes the same check.
            var userInfo = GarneVex.Instance.MainForm.Authority.FindByKey("OnlineDataInfo");
            var Mobile = userInfo?.GetValueByPropertyName("Mobile")?.ToString();
            var userLicense = Main.Authority.UserLicense;
            if (Mobile != null)
            {
                var ctrl = GarneVex.Instance.GetControlByActionkey(Key)?.FirstOrDefault();
                if (ctrl != null)
                {
                    string NickName = userInfo?.GetValueByPropertyName("NickName")?.ToString();
                    string mobileStr = Mobile;
                    // Only 11-character values are masked, keeping the first 3 and last 4
                    // characters, e.g. 13812345678 becomes 138****5678; other lengths are shown
                    // unchanged.
                    if (Mobile.Length == 11) mobileStr = Mobile.Substring(0, 3) + "****" + Mobile.Substring(7, 4);
                    // A non-empty nickname takes priority, and the masked mobile is the fallback.
                    ctrl.itemCaption = string.IsNullOrEmpty(NickName) ? mobileStr : NickName;
                    ctrl.tip = ctrl.itemCaption;
                    // A null license makes VipType null, which matches neither comparison, so it
                    // falls to the final image branch.
                    if (userLicense?.VipType == EnumVipType.None)
                    {
                        ctrl.itemImage = Resources.novip;
                    }
                    else if (userLicense?.VipType == EnumVipType.SimpleVip)
                    {
                        ctrl.itemImage = Resources.vip大;
                    }
                    else
                    {
                        ctrl.itemImage = Resources.svip20;
                    }
                }
            }
            else
            {
                //未登录上
                var ctrl = GarneVex.Instance.GetControlByActionkey(Key)?.FirstOrDefault();
                if (ctrl != null)
                {
                    ctrl.itemCaption = "未登录";
                    // Only a BarButtonItem has its Glyph cleared; other control kinds keep the
                    // image they had.
                    if (ctrl is BarButtonItem)
                        (ctrl as BarButtonItem).Glyph = null;
                    ctrl.tip = ctrl.itemCaption;
                }
            }
        }

        public override void Run(params object[] data)
        {
            var userInfo = GarneVex.Instance.MainForm.Authority.FindByKey("OnlineDataInfo");
            var Mobile = userInfo?.GetValueByPropertyName("Mobile");
            // Logged in: the account-info action's backstage tab, found by that action's full type
            // name, is selected, and the backstage view opens only if the selection succeeded.
            if (Mobile != null)
            {
                //已经登录
                if (Main.Backstage.SetSelectedTab("DalnoLin.BasePlugin.CtrlActions.OnAccountInfoOnlineCtrlAction"))
                    Main.ShowBackStageView(false);
            }
            else
            {
                Form form = Main.Authority.GetLoginFormByLoginType();
                // The dialog blocks until the login form closes; Run itself does not touch the
                // caption, which is left to the LoginStateChanged handler.
                form.ShowDialog();
            }
        }
    }
}
