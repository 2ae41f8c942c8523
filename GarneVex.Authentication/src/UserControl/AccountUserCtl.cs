/*
 * Shows the user's account and license status: a logged-in or logged-out panel, an offline license
 * panel, the device code and version numbers. The constructor subscribes to the authority's
 * LoginStateChanged event, and both that event and the control's Load event run Loaded. Loaded
 * refreshes the license, decides which panels are visible, fills the version labels, then runs
 * InitOffLineInfo and InitOnlineInfo. Both of those read the visibility Loaded has just set. Click
 * handlers open login dialogs or purchase pages, and most first record a numeric event code
 * through BuriedMgr.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Utility;

using GarneVex.Authentication.Api;
using GarneVex.Authentication.Class;
using GarneVex.Authentication.Login;
using GarneVex.Controls.Classes;
using GarneVex.Controls.Entity;
using GarneVex.Core;
using GarneVex.Controls.FormBase;
using GarneVex.CommonTools;
using GarneVex.Core.Classes;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication.UserControl
{
    /// <summary>
    /// 账户用户控件 
    /// </summary>
    public partial class AccountUserCtl : BaseUserCtl
    {
        /// <summary>
        /// The 'as' cast yields null when the main form's Authority is not a CustomAuthority, which
        /// is why most uses below go through '?.'.
        /// </summary>
        private CustomAuthority customAuthority = VelviVio.Instance.MainForm.Authority as CustomAuthority;

        /// <summary>
        /// This is read once, when the control is built. If Authority.UserLicense is later replaced
        /// with a new object, this field still refers to the old one.
        /// </summary>
        private CustomUserLicense userLicense = (VelviVio.Instance.MainForm.Authority as CustomAuthority)?.UserLicense as CustomUserLicense;

        private IFormMain formMain => VelviVio.Instance.MainForm;

        /// <summary>
        /// Returns null when customAuthority is null.
        /// </summary>
        public UserConfig UserConfigInfo { get { return customAuthority?.UserConfigInfo; } }

        private ApiConfig ApiConfigInfo { get { return customAuthority?.ApiConfigInfo; } }

        public AccountUserCtl()
        {
            InitializeComponent();

            // Every login state change reruns Loaded, so the panels follow logins and logouts that
            // happen elsewhere.
            VelviVio.Instance.MainForm.Authority.LoginStateChanged += UserConfigInfo_LoginStatChanged;

            // A skin's About picture replaces the designer's default image only when both the skin
            // setting and its picture exist.
            if (SkinEditor.SkinSetting != null && SkinEditor.SkinSetting.AboutSoftwarePic != null)
            {
                pictureAboutSoftware.Image = SkinEditor.SkinSetting.AboutSoftwarePic;
            }
        }

        /// <summary>
        /// 加载用户控件时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AccountUserCtl_Load(object sender, EventArgs e)
        {
            Loaded();
        }

        /// <summary>
        /// Does not call Loaded itself; it routes the refresh through the authority's
        /// OnLoginStateChanged.
        /// </summary>
        public override void refreshStatus()
        {
            customAuthority.OnLoginStateChanged();
        }

        /// <summary>
        /// 当加载账户用户控件时
        /// </summary>
        public void Loaded()
        {
            // Refreshes first so that the visibility checks below read current license state.
            customAuthority?.RefreshLicense();

            // If customAuthority is null, the whole '?.' chain yields null, so the logged-out
            // panel shows and the logged-in panel hides.
            panelLogin.Visible = customAuthority?.UserLicense.Online != null;
            panelUnLogin.Visible = customAuthority?.UserLicense.Online == null;

            // The offline details panel and the buy-license button are mutually exclusive: exactly
            // one shows, depending on whether an offline license exists.
            panelPermit.Visible = customAuthority?.UserLicense.Offline != null;

            btnbuyLicense.Visible = customAuthority?.UserLicense.Offline == null;


            // Both panels fill the same area; their complementary Visible flags ensure only one is
            // seen.
            panelLogin.Dock = DockStyle.Fill;
            panelUnLogin.Dock = DockStyle.Fill;

            lblComputerCode.Text = LicenseChecker.GetHardwareComputerID();
            lblGlobeEngineVersion.Text = DalnoLin.Controls.Settings.ProductVersion;
            // Resolves to a Config folder under "资源文件" in the parent of the startup directory.
            string mJsonPath = Path.Combine(Application.StartupPath, "..\\", "资源文件", "Config", "UpateVersion.config");
            string productVersion = JsonHelp.Readjson<UpdateApiConfig>(mJsonPath)?.ProductVersion;

            // Falls back to the executable's file version when the config read gives no object or
            // no ProductVersion.
            lblSoftwareVersion.Text = productVersion ?? FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion;

            labelControl9.Text = VelviVio.Instance.MainForm.ApplicationCaption;

            labelControl4.Text = $"登录到{VelviVio.Instance.MainForm.ApplicationCaption}";
            labelControl5.Text = $"登录到{VelviVio.Instance.MainForm.ApplicationCaption}即可享受软件的高级功能";

            InitOffLineInfo();
            InitOnlineInfo();
        }

        /// <summary>
        /// Fills the offline license panel only when that panel is visible and the license is an
        /// OfflineLicense. It also fills the user labels when the logged-in panel is visible.
        /// </summary>
        private void InitOffLineInfo()
        {
            var mOffLicenseAuthentication = VelviVio.Instance.MainForm.Authority;
            var offlineLicense = mOffLicenseAuthentication.UserLicense.Offline as OfflineLicense;


            if (panelPermit.Visible && offlineLicense != null)
            {
                if (offlineLicense.bResTrail)
                {
                    // The expiry date is computed from today plus the remaining days. For example,
                    // 10 days left shows today+10 with 10 in green; 3 or fewer days shows the
                    // count in red.
                    string strLeftTime = DateTime.Now.AddDays(offlineLicense.nResLeftDays).ToString("yyyy年MM月dd日");
                    lblPerVersion.AllowHtmlString = true;
                    if (offlineLicense.nResLeftDays > 3)
                    {
                        lblPerVersion.Text = $"{strLeftTime}   剩余<color=green>{offlineLicense.nResLeftDays}</color>天";
                    }
                    else
                    {
                        lblPerVersion.Text = $"{strLeftTime}   剩余<color=red>{offlineLicense.nResLeftDays}</color>天";
                    }
                }
                else
                {
                    // A license that is not a trial is shown as permanent.
                    lblPerVersion.Text = "永久";
                }

                if (offlineLicense.LicenseType == LicenseType.Dog)
                    lblkind.Text = "硬件狗";
                else if (offlineLicense.LicenseType == LicenseType.Local)
                    lblkind.Text = "本地文件";
                else if (offlineLicense.LicenseType == LicenseType.Server)
                    lblkind.Text = "服务器许可";
                else
                {
                    // Any license type other than Dog, Local or Server falls to this generic
                    // label.
                    lblkind.Text = "本地许可";
                }
                var cusOfflineLicense = userLicense?.CusOffline;
                // The VIP label is appended to the type, giving for example "本地文件 - <vip>"; an
                // empty string leaves the type alone.
                var mVip = mOffLicenseAuthentication.GetVipStringByVipLevel(cusOfflineLicense.VipType, false);

                if (!string.IsNullOrEmpty(mVip))
                {
                    lblkind.Text += $" - {mVip}";
                }

                // The register link is offered only when no offline license details are displayed.
                lblRegister.Visible = false;
            }
            else
            {
                lblRegister.Visible = true;
            }

            if (panelLogin.Visible)
            {
                // The greeting falls back to loginName only when nickName is null; an empty
                // nickName is kept.
                lblUserName.Text = $"您好，{userLicense?.CusOnline?.User?.nickName ?? userLicense?.CusOnline?.User?.loginName}";
                lblName.Text = userLicense?.CusOnline?.User?.loginName;
                lblPhone.Text = userLicense?.CusOnline?.User?.mobile;
            }
        }

        /// <summary>
        /// Shows the account card only for an online user with an id. It picks the card's text,
        /// icon and action links from the VIP type and package expiry.
        /// </summary>
        private void InitOnlineInfo()
        {
            var mOnLineAuthentication = VelviVio.Instance.MainForm.Authority;

            if (userLicense?.CusOnline?.User?.id != null)
            {
                pnlAccountInfo.Visible = true;

                var cusOnlineLicense = userLicense?.CusOnline;

                // Non-members get a purchase prompt instead of an expiry line, with every action
                // link hidden.
                if (cusOnlineLicense != null && cusOnlineLicense.VipType == EnumVipType.Unvip)
                {
                    lblDueTime.Text = "享受去水印等更高权益";
                    lblAccountInfo.Text = "购买产品";
                    picMemberIcon.Image = mOnLineAuthentication.GetVipImageByVipLevel(EnumVipType.Unvip);
                    lblRenew.Visible = false;
                    labelControlUpgrade.Visible = false;
                    lblBuy.Visible = false;
                }
                else if (!string.IsNullOrEmpty(userLicense?.CusOnline?.Package?.plainText?.expire))
                {
                    // The expiry string is parsed with Convert.ToDateTime. TimeSpan.Days truncates
                    // toward zero, so an expiry 36 hours away shows 1, and a past expiry shows a
                    // negative count.
                    var dueTimeDate = Convert.ToDateTime(userLicense?.CusOnline?.Package?.plainText?.expire);
                    var timeSpan = dueTimeDate.Subtract(DateTime.Now);

                    lblDueTime.AllowHtmlString = true;
                    lblDueTime.Text = $"{dueTimeDate.ToString("yyyy年MM月dd日")} 到期  剩余 <color=green>{timeSpan.Days}</color> 天";
                    var mVipString = "";
                    if (cusOnlineLicense != null)
                        mVipString = mOnLineAuthentication.GetVipStringByVipLevel(cusOnlineLicense.VipType, true);

                    lblAccountInfo.Text = mVipString;

                    picMemberIcon.Image = mOnLineAuthentication.GetVipImageByVipLevel(cusOnlineLicense.VipType);


                    var isfree = cusOnlineLicense?.Package?.plainText?.free?.ToLower();

                    // For a free package under Tx5CustomAuthority, only the buy link shows, and it
                    // is moved into the renew link's slot.
                    if (isfree == "true" && mOnLineAuthentication is Tx5CustomAuthority)
                    {
                        lblRenew.Visible = false;
                        labelControlUpgrade.Visible = false;
                        lblBuy.Visible = true;
                        lblBuy.Location = lblRenew.Location;
                    }
                    else if (cusOnlineLicense != null && cusOnlineLicense.VipType == EnumVipType.VipP)
                    {
                        // VipP and VipS get both renew and upgrade. VipG gets renew only. Any
                        // other type keeps whatever visibility the links already had.
                        lblRenew.Visible = true;
                        labelControlUpgrade.Visible = true;
                        lblBuy.Visible = false;
                    }
                    else if (cusOnlineLicense != null && cusOnlineLicense.VipType == EnumVipType.VipS)
                    {
                        lblRenew.Visible = true;
                        labelControlUpgrade.Visible = true;
                        lblBuy.Visible = false;
                    }
                    else if (cusOnlineLicense != null && cusOnlineLicense.VipType == EnumVipType.VipG)
                    {
                        lblRenew.Visible = true;
                        labelControlUpgrade.Visible = false;
                        lblBuy.Visible = false;
                    }
                }
                else
                {
                    // With neither a non-member type nor an expiry string, the card keeps its
                    // previous text and the panels are not repositioned.
                    return;
                }

                // The quit panel sits below the account card when the card is shown, and takes the
                // card's place otherwise.
                pnlAccountInfo.Location = new System.Drawing.Point(19, 110);
                pnlQuit.Location = new System.Drawing.Point(19, 181);
            }
            else
            {
                pnlQuit.Location = new System.Drawing.Point(19, 110);
                pnlAccountInfo.Visible = false;
            }
        }

        /// <summary>
        /// 登录的时候调用登录窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Passes the configured login type, or null when there is no user config.
            FrmLogin mFrnLogin = new FrmLogin(UserConfigInfo?.LoginConfg.LoginType);

            mFrnLogin.ShowDialog();
        }

        /// <summary>
        /// 复制设备码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(this.lblComputerCode.Text);
        }

        /// <summary>
        /// 购买许可
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnbuyLicense_Click(object sender, EventArgs e)
        {
            VelviVio.Instance.BuriedMgr.BuriedInfo(5145);
            customAuthority?.BuySimpleVip(this);
        }

        /// <summary>
        /// 注册或更新许可
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblUpdatePer_Click(object sender, EventArgs e)
        {
            // Shared by the register link and the change-license link; it passes the fixed
            // argument 1 rather than the configured login type.
            FrmLogin mFrmLoinUI = new FrmLogin(1);
            mFrmLoinUI.ShowDialog();
        }

        /// <summary>
        /// 注销登录状态改变登录窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblOutLogin_Click(object sender, EventArgs e)
        {
            string path = ConfigPath.UserConfigFilePath;

            // The logged-out state is persisted before the logout call and before the online
            // license is dropped.
            UserConfigInfo.LoginConfg.IsLogined = false;
            UserConfigInfo.Token = null;
            customAuthority.SaveUserConfig();
            UserApi.Instance.LoginOut();
            customAuthority.UserLicense.Online = null;
            // If the license is no longer successful, the control reloads itself and forces a
            // modal login over the main form. Otherwise the authority's state change drives the
            // refresh.
            if (!customAuthority.UserLicense.Success)
            {
                Loaded();
                FrmLogin mFrmLogin = new FrmLogin(null);
                mFrmLogin.ShowDialog(base.Main as Form);
            }
            else
            {
                customAuthority.OnLoginStateChanged();
            }
        }

        /// <summary>
        /// 当登录状态改变时，重新加载用户控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserConfigInfo_LoginStatChanged(object sender, EventArgs e)
        {
            // Runs for every LoginStateChanged raised by the authority.
            Loaded();
        }

        /// <summary>
        /// 续费
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblRenew_Click(object sender, EventArgs e)
        {
            // Each purchase-related handler records its own event code before opening the browser
            // with a specific BuyType.
            VelviVio.Instance.BuriedMgr.BuriedInfo(5055);
            customAuthority.OpenBrowserBuySimpleVip(BuyType.OpreationVip);
        }

        /// <summary>
        /// 未开通会员时点击账户信息购买会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlAccountInfo_Click(object sender, EventArgs e)
        {
            // Acts only for non-members. A null userLicense makes the comparison false, so nothing
            // happens.
            if (userLicense?.Online.VipType == EnumVipType.Unvip)
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(5144);
                customAuthority?.OpenBrowserBuySimpleVip(BuyType.PlanVip);
            }
        }

        /// <summary>
        /// 升级会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelControlUpgrade_Click(object sender, EventArgs e)
        {
            VelviVio.Instance.BuriedMgr.BuriedInfo(5056);
            // Uses the same BuyType as a non-member clicking the account card, under a different
            // event code.
            customAuthority?.OpenBrowserBuySimpleVip(BuyType.PlanVip);
        }


        private void lblBuy_Click(object sender, EventArgs e)
        {
            VelviVio.Instance.BuriedMgr.BuriedInfo(5054);
            // Calls without a BuyType, so the method's default applies.
            customAuthority?.OpenBrowserBuySimpleVip();
        }
    }
}
