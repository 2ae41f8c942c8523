/*
 * Declares VIP membership levels and the authentication contract. The contract covers initialising
 * and clearing offline and online licences, logging in, and tracking login state. It also holds
 * licence items and a list of function dictionaries searchable by key. Forms and a control for
 * account UI complete it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalnoLin.Core.Interface.Authority;

namespace DalnoLin.Core.Interface
{
    /// <summary>
    /// 会员类型
    /// </summary>
    public enum EnumVipType
    {
        /// <summary>
        /// 商业用户（非Vip或过期用户）
        /// </summary>
        None = 0,
        /// <summary>
        /// Vip1简易版
        /// </summary>
        SimpleVip = 1,
        /// <summary>
        /// Vip2高级版
        /// </summary>
        SuperVip = 2,
        /// <summary>
        /// Vip3Q编辑版
        /// </summary>
        QVip = 3,
    }

    public interface IAuthentication
    {
        /// <summary>
        /// Pairs with IsOfflineLogin and IsOnlineLogin, which report the two login kinds
        /// separately.
        /// </summary>
        event EventHandler LoginStateChanged;

        System.Collections.Generic.List<DalnoLin.Core.Interface.Authority.ILicenseItem> LicenseItems { get; }

        string CurUniqueId { get; }

        string UserId { get; }

        string LicenseId { get; }

        int ProgressProductId { get; }

        IGsoLicense License { get; }

        bool IsOfflineLogin { get; }

        bool IsOnlineLogin { get; }

        /// <summary>
        /// 线下登录
        /// </summary>
        bool InitOfflineLicenses();

        void ClearOfflineLicenses();


        /// <summary>
        /// 线上登录
        /// </summary>
        bool InitOnlineLicenses();

        void ClearOnlineLicenses();

        /// <summary>
        /// 登录
        /// </summary>
        bool Login(bool isLogin = false);

        Form LoginForm { get; }

        Form GetLoginFormByLoginType();

        /// <summary>
        /// Adds an entry to FuncitionDics, the list FindByKey searches by each entry's Key.
        /// </summary>
        void AppendFuncitionDics(IFuncitionDic funcition);

        List<IFuncitionDic> FuncitionDics { get; set; }

        IFuncitionDic FindByKey(string key);

        IUserLicense UserLicense { get; }

        /// <summary>
        /// Adds an item to the LicenseItems list.
        /// </summary>
        void AppendLicenseItem(ILicenseItem item);

        /// <summary>
        /// 初始化注册信息
        /// </summary>
        void InitConfig();

        void LicenseVerification(Action action);

        IControl GetAccountCtrl();

        Form GetFormLogoPurchaseMsg();
    }
}
