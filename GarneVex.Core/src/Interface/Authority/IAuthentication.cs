/*
 * Login and licensing contract: it reports offline and online login, loads and clears licenses for
 * each, and exposes the user, license and product ids. It holds a function dictionary and a
 * license item list that callers append to and search. It also offers entry points for buying or
 * viewing VIP levels and for contact and order pages. For desktop notices, EvaluateDesktopNotice
 * returns a DesktopNoticeDecision that MarkDesktopNoticeShown takes back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarneVex.Core.Interface.Authority
{
    /// <summary>
    /// 用户登录与授权认证接口
    /// </summary>
    public interface IAuthentication
    {
        /// <summary>
        /// A plain EventHandler; the login state itself is read from IsOfflineLogin and
        /// IsOnlineLogin.
        /// </summary>
        event EventHandler LoginStateChanged;

        string CurUniqueId { get; }

        string UserId { get; }

        string LicenseId { get; }

        int ProgressProductId { get; }

        IGsoLicense License { get; }

        //是否已离线登录
        bool IsOfflineLogin { get; }
        //是否已在线登录
        bool IsOnlineLogin { get; }

        /// <summary>
        /// InitOfflineLicenses and InitOnlineLicenses return a bool, while the matching Clear
        /// methods return nothing.
        /// </summary>
        bool InitOfflineLicenses();

        void ClearOfflineLicenses();

        bool InitOnlineLicenses();

        void ClearOnlineLicenses();

        bool Login(bool isLogin = false);

        Form LoginForm { get; }

        Form GetLoginFormByLoginType();

        #region 功能字典
        void AppendFuncitionDics(IFuncitionDic funcition);

        /// <summary>
        /// The list is settable and mutable, so entries can also be added without
        /// AppendFuncitionDics.
        /// </summary>
        List<IFuncitionDic> FuncitionDics { get; set; }

        /// <summary>
        /// IFuncitionDic.Key has no setter, so the key an entry is found by cannot be changed
        /// through that interface.
        /// </summary>
        IFuncitionDic FindByKey(string key);
        #endregion

        IUserLicense UserLicense { get; }

        List<Authority.ILicenseItem> LicenseItems { get; }

        void AppendLicenseItem(Authority.ILicenseItem item);

        void InitConfig();

        void LicenseVerification(Action action);

        IControl GetAccountCtrl();

        Form GetFormLogoPurchaseMsg();

        string GetVipStringByVipLevel(EnumVipType vipLevel, bool isOnline);

        Image GetVipImageByVipLevel(EnumVipType vipLevel);

        /// <summary>
        /// Returns a bool; owner defaults to null, and targetVip is a nullable EnumVipType that
        /// also defaults to null.
        /// </summary>
        bool OpenBrowserBuySimpleVip(BuyType buyType, IWin32Window owner = null, EnumVipType? targetVip = null);

        void ViewMembershipBenefits();

        void ShowContactUs();

        void SetContactUsParam(string contactUsPng, string contactUsLink);

        void BuySimpleVip(IWin32Window owner);

        void LogOut();

        void JumpToMyOrderManage();

        void SetProxyConfig();

        void ShowTouchPurchaseMsg();

        #region 桌面提醒
        DesktopNoticeDecision EvaluateDesktopNotice();

        void MarkDesktopNoticeShown(DesktopNoticeDecision decision);

        void ShowDesktopNotice();
        #endregion
    }
}
