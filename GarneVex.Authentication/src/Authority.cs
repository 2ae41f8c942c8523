/*
 * Implements IAuthentication as a license authority. Login runs an offline check and, when
 * allowed, an online one, stores what it finds in UserLicense, and then either raises
 * LoginStateChanged or shows a modal login form and tries again. The offline path goes through
 * InitOffline: it asks a new GsoLicense whether a product id is licensed, then copies the returned
 * OfflineLicense fields into a CustomOfflineLicense tagged with a VIP type. Function-code
 * dictionaries and license items are kept in two lists created by the constructor. Many purchase,
 * notice and account members here only return null, false or an empty decision.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarneVex.Authentication.Class.Config;
using GarneVex.Authentication.Properties;
using GarneVex.Controls;
using GarneVex.Controls.Entity;
using GarneVex.Controls.Entity.Authority;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Interface.Authority.Authority;

namespace GarneVex.Authentication
{
    public class Authority : IAuthentication
    {
        protected ILog logger;
        public Authority()
        {
            // The log is created for the runtime type, so a derived authority logs under its own
            // class name rather than under Authority.
            logger = VelviVio.Instance.LogManager.CreateLog(this.GetType());
            // Both lists are created here so that FindByKey, AppendFuncitionDics and
            // AppendLicenseItem can run before anything is added. FuncitionDics has a public
            // setter, so callers can replace it later.
            FuncitionDics = new List<IFuncitionDic>();
            LicenseItems = new List<ILicenseItem>();//初始化许可
            // Every construction passes this fixed key string to the controls library's check
            // mode.
            DalnoLin.Controls.Settings.SetCheckMode("5e312bfe-8f2c-d466-e762-19bd2e8152ba");
        }

        public virtual GarneVex.Authentication.Class.Config.ConfigMgr Config
        {
            get
            {
                // Each read builds a new ConfigMgr bound to this authority, so nothing is kept
                // between reads and InitConfig works on a fresh instance.
                return new GarneVex.Authentication.Class.Config.ConfigMgr(this);
            }
        }

        /// <summary>
        /// 初始化配置
        /// </summary>
        public virtual void InitConfig()
        {
            // The null-conditional only matters when an override of Config returns null; then
            // initialisation is skipped.
            Config?.Init();
        }
        /// <summary>
        /// 登陆状态改变
        /// </summary>
        public event EventHandler LoginStateChanged;

        /// <summary>
        /// 授权状态变更事件
        /// </summary>
        public void OnLoginStateChanged()
        {
            // Lets callers outside the class raise the event, which Login also raises directly on
            // success.
            LoginStateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// 功能码字典(有多个，增强的产品有效)
        /// </summary>
        public List<IFuncitionDic> FuncitionDics { get; set; }

        private string _curUniqueId;
        /// <summary>
        /// 当前运行标识
        /// </summary>
        public string CurUniqueId
        {
            get
            {
                // The id is created once on first read and then reused for the life of this
                // instance, so UserId stays stable between calls.
                if (string.IsNullOrEmpty(_curUniqueId))
                {
                    _curUniqueId = System.Guid.NewGuid().ToString();
                }
                return _curUniqueId;
            }
        }
        /// <summary>
        /// 当前的授权ID
        /// </summary>
        public string LicenseId
        {
            // License builds a new GsoLicense on each read, so every read of LicenseId queries a
            // fresh object.
            get { return (License.LicenseId); }
        }

        /// <summary>
        /// 根据key获取字典中的对于数据
        /// </summary>
        /// <param name="key"></param>
        public IFuncitionDic FindByKey(string key)
        {
            // Returns the first dictionary whose Key equals the argument, or null when none does.
            // AppendFuncitionDics does not reject duplicate keys, so with duplicates the earliest
            // one added wins.
            return (from o in FuncitionDics where o.Key == key select o).FirstOrDefault();
        }

        /// <summary>
        /// 添加功能码字典
        /// </summary>
        /// <param name="funcitionDics"></param>
        public void AppendFuncitionDics(IFuncitionDic funcition)
        {
            // Appends without checking for an existing key, unlike AppendLicenseItem, which merges
            // by LicenseKey.
            FuncitionDics.Add(funcition);
        }

        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="isLogin">是否允许向服务器发送请求</param>
        /// <returns>登陆成功返回true,登陆失败返回false</returns>
        public bool Login(bool isLogin = false)
        {
            Form targetFrm = VelviVio.Instance.MainForm as Form;
            // The wait cursor covers both license checks and is reset before the event is raised
            // or the login dialog opens.
            targetFrm.Cursor = Cursors.WaitCursor;
            bool offline = false, online = false;
            if (IsOfflineLogin) offline = InitOfflineLicenses();//登陆离线
            // The non-short-circuit | reads both flags. The online check runs when the authority
            // supports online login or when the caller forces it with isLogin.
            if (IsOnlineLogin | isLogin) online = InitOnlineLicenses();//登陆在线
            targetFrm.Cursor = Cursors.Default;

            // One successful source is enough. For example, offline true and online false still
            // counts as logged in.
            bool isLogined = offline | online;
            if (isLogined)
            {
                LoginStateChanged?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                // LoginForm returns a new form on each read, so every retry shows a fresh dialog.
                var frm = this.LoginForm;
                frm.TopLevel = true;
                frm.ShowDialog();
                // After the dialog closes, Login calls itself with isLogin set to true, so the
                // online check is also attempted. Because this branch recurses, any value Login
                // returns is true.
                return Login(true);
            }

            return isLogined;
        }

        /// <summary>
        /// 当前授权信息
        /// </summary>
        public virtual IGsoLicense License
        {
            // Each read creates a new GsoLicense wrapping this authority. Repeated reads do not
            // share state.
            get { return new GsoLicense(this); }
        }
        /// <summary>
        /// 是否支持离线登陆
        /// </summary>
        public virtual bool IsOfflineLogin
        {
            // By default only the offline check takes part in Login; derived classes can change
            // this by overriding these flags.
            get { return true; }
        }
        /// <summary>
        /// 是否支持在线登陆
        /// </summary>
        public virtual bool IsOnlineLogin
        {
            get { return false; }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public virtual string UserId
        {
            // Combines the license id and this instance's run id, for example
            // "<licenseId>_<guid>". The part after the underscore differs between instances even
            // when the license is the same.
            get { return LicenseId + "_" + CurUniqueId; }
        }

        /// <summary>
        /// 当前授权许可对应的用户信息
        /// </summary>
        public virtual IUserLicense UserLicense { get; set; } = new UserLicense();

        /// <summary>
        /// 当前产品Id
        /// </summary>
        public virtual int ProgressProductId { get { return 39880; } }

        /// <summary>
        /// 包月vip产品Id
        /// </summary>
        public virtual int SimpleVipProductId { get { return 2200; } }

        /// <summary>
        /// 包年vip产品Id
        /// </summary>
        public virtual int SuperVipProductId { get { return 2300; } }

        /// <summary>
        /// 获取登陆窗体
        /// </summary>
        public virtual Form LoginForm
        {
            // Each read constructs a new FrmLicense.
            get { return new FrmLicense(); }
        }

        /// <summary>
        /// 登陆的许可列表
        /// </summary>
        public List<ILicenseItem> LicenseItems { get; private set; }
        /// <summary>
        /// 初始化离线许可信息
        /// </summary>
        public virtual bool InitOfflineLicenses()
        {
            // Cleared first, so a failed check leaves Offline null instead of holding a stale
            // license.
            UserLicense.Offline = null;
            // The base offline check uses the current product id and tags a found license as
            // Professional.
            var doubleVal = InitOffline(ProgressProductId, EnumVipType.Professional);
            if (doubleVal.Item1)
            {
                UserLicense.Offline = doubleVal.Item2;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 授权校验
        /// </summary>
        /// <param name="productId">产品id</param>
        protected Tuple<bool, ILicenseInfo> InitOffline(int productId, EnumVipType vipType)
        {
            // IsLicenseAvailable returns a pair: whether the product is licensed, and the license
            // object that is then read as an OfflineLicense.
            var licenseResult = License.IsLicenseAvailable(productId);
            if (licenseResult.Item1)
            {
                var rootLic = licenseResult.Item2 as OfflineLicense;
                // The license fields are copied into a CustomOfflineLicense, which also carries a
                // VipType that is set below.
                CustomOfflineLicense rootCustomOffline = new CustomOfflineLicense()
                {
                    bResExpired = rootLic.bResExpired,
                    bResTrail = rootLic.bResTrail,
                    LicenseKey = rootLic.LicenseKey,
                    LicType = rootLic.LicType,
                    nResLeftDays = rootLic.nResLeftDays,
                    nResVaildDays = rootLic.nResVaildDays,
                    nResVersion = rootLic.nResVersion,
                    Trial = rootLic.Trial,
                };
                // The VIP type is assigned unless the license is both a trial and expired. For
                // example, a trial that has not expired still gets vipType, while an expired trial
                // keeps the CustomOfflineLicense's initial VipType.
                if (!(rootCustomOffline.bResTrail && rootCustomOffline.bResExpired))
                {
                    rootCustomOffline.VipType = vipType;
                }
                // Item1 is always true on this branch. The failure tuple below carries a null
                // license.
                return new Tuple<bool, ILicenseInfo>(licenseResult.Item1, rootCustomOffline);
            }
            return new Tuple<bool, ILicenseInfo>(false, null);
        }

        /// <summary>
        /// 初始化在线许可
        /// </summary>
        public virtual bool InitOnlineLicenses()
        {
            // The base online check clears any online license and reports failure. Login therefore
            // succeeds here only through the offline path unless a subclass overrides this.
            UserLicense.Online = null;
            return false;
        }

        /// <summary>
        /// 清空离线许可信息
        /// </summary>
        public void ClearOfflineLicenses()
        {
            UserLicense.Offline = null;
        }
        /// <summary>
        /// 清空在线许可信息
        /// </summary>
        public void ClearOnlineLicenses()
        {
            UserLicense.Online = null;
        }
        /// <summary>
        /// 添加一个许可
        /// </summary>
        /// <param name="item"></param>
        public void AppendLicenseItem(ILicenseItem item)
        {
            // Items are matched by LicenseKey, so appending a key that is already present updates
            // the entry instead of adding a second one.
            var find = (from o in LicenseItems where o.LicenseKey == item.LicenseKey select o).FirstOrDefault();
            if (find != null)
            {
                // Only License and LicenseName are copied onto the existing entry. It keeps its
                // place in the list and its other fields.
                find.License = item.License;
                find.LicenseName = item.LicenseName;
            }
            else
            {
                LicenseItems.Add(item);
            }
        }

        /// <summary>
        /// 当授权信息注册检验完毕后在工具条中执行功能，可以先检测产品是否注册。
        /// </summary>
        /// <param name="action"></param>
        public void LicenseVerification(Action action)
        {
            // A null action is ignored. Otherwise the action runs at once, with no registration
            // check in this class.
            if (action == null) return;
            action.Invoke();
        }

        /// <summary>
        /// 获取账户管理控件
        /// </summary>
        /// <returns></returns>
        public IControl GetAccountCtrl()
        {
            // Returns null here, so callers must handle the lack of an account control.
            return null;
        }

        /// <summary>
        /// 获取登陆信息弹窗 增强产品用
        /// </summary>
        /// <returns></returns>
        public Form GetFormLogoPurchaseMsg()
        {
            return null;
        }

        /// <summary>
        /// 获取登陆弹窗
        /// </summary>
        /// <returns></returns>
        public Form GetLoginFormByLoginType()
        {
            return null;
        }

        /// <summary>
        /// 购买React网页
        /// </summary>
        public bool OpenBrowserBuySimpleVip()
        {
            return false;
        }


        /// <summary>
        /// 官网教育培训联系页
        /// </summary>
        public void ShowContactUs()
        {

        }

        /// <summary>
        /// 设置联系我们的参数
        /// </summary>
        /// <param name="contactUsPng"></param>
        /// <param name="contactUsLink"></param>
        public void SetContactUsParam(string contactUsPng, string contactUsLink)
        {

        }

        /// <summary>
        ///  获取vip信息
        /// </summary>
        public virtual string GetVipStringByVipLevel(EnumVipType vipLevel, bool isOnline)
        {
            // Maps a VIP level to its Chinese edition label. isOnline is not used in this version,
            // and unlisted levels give an empty string.
            switch (vipLevel)
            {
                case EnumVipType.Simple:
                    return "标准版";                    
                case EnumVipType.Professional:
                    return "高级版";
                case EnumVipType.Trial:
                    return "免费版";
                case EnumVipType.Introduction:
                    return "入门版";
                case EnumVipType.Superior:
                    return "旗舰版";                
                default:
                    return "";
            }
        }

        /// <summary>
        ///  获取Vip Image
        /// </summary>
        public virtual Image GetVipImageByVipLevel(EnumVipType vipLevel)
        {
            // Professional and Superior share one image, and Trial shares the fallback image used
            // for unlisted levels.
            switch (vipLevel)
            {
                case EnumVipType.Simple:
                    return Resource.vip大2;
                case EnumVipType.Professional:
                    return Resource.svip32;
                case EnumVipType.Trial:
                    return Resource.vip大灰;
                case EnumVipType.Superior:
                    return Resource.svip32;
                case EnumVipType.Introduction:
                    return Resource.入门大;
                default:
                    return Resource.vip大灰;
            }
        }

        /// <summary>
        /// 切换vip等级
        /// </summary>
        public virtual bool OpenBrowserBuySimpleVip(BuyType buyType, IWin32Window owner = null, EnumVipType? targetVip = null)
        {
            // The purchase flow does nothing here and reports false.
            return false;
        }

        /// <summary>
        /// 购买离线许可
        /// </summary>
        /// <param name="owner"></param>
        public virtual void BuySimpleVip(IWin32Window owner)
        {
            
        }

        /// <summary>
        /// 会员权益信息
        /// </summary>
        public virtual void ViewMembershipBenefits()
        {

        }

        /// <summary>
        /// 退出登陆
        /// </summary>
        public virtual void LogOut()
        {

        }

        /// <summary>
        /// 跳转到订单管理页面
        /// </summary>
        public virtual void JumpToMyOrderManage()
        {

        }
        /// <summary>
        /// 代理配置弹窗
        /// </summary>
        public virtual void SetProxyConfig()
        {
            
        }

        /// <summary>
        /// 添加系列产品触控购买信息
        /// </summary>
        public virtual void ShowTouchPurchaseMsg()
        {
            
        }

        /// <summary>
        /// 评估是否需要显示顶部 Wps 风格横幅通知
        /// </summary>
        /// <returns></returns>
        public virtual DesktopNoticeDecision EvaluateDesktopNotice()
        {
            // Returns the empty decision, so no banner is requested unless an override supplies
            // one.
            return DesktopNoticeDecision.None();
        }

        /// <summary>
        /// 记录某条通知的展示结果
        /// </summary>
        /// <param name="decision"></param>
        public virtual void MarkDesktopNoticeShown(DesktopNoticeDecision decision)
        {
            return;
        }

        /// <summary>
        /// 显示顶部横幅通知（由框架在适当时机调用）
        /// </summary>
        public virtual void ShowDesktopNotice()
        {

        }
    }
}
