/*
 * Manages the app's user license. At construction it loads API and user settings from JSON files,
 * including a stored password that may be in an older form. Offline licenses come from local
 * license checks and online licenses from two parallel server calls, and the results are stored on
 * UserLicense. Login, LicenseVerification and RefreshLicense combine these checks and show a modal
 * login form when none succeeds, while LoginStateChanged drives the packages panel once InitConfig
 * has attached its handler. The class also opens purchase and order pages with a base64 token
 * query, claims trial packages, and shows per-account purchase and desktop notices whose
 * shown-flags persist in JSON files keyed by UserId.
 */
using CefSharp;
using DevExpress.XtraEditors;
using DalnoLin.Controls;
using GarneVex.Authentication.Api;
using GarneVex.Authentication.Class;
using GarneVex.Authentication.Class.Api;
using GarneVex.Authentication.Class.Config;
using GarneVex.Authentication.Login;
using GarneVex.Authentication.Properties;
using GarneVex.Authentication.UserControl;
using GarneVex.CommonTools;
using GarneVex.CommonTools.DecEncry;
using GarneVex.CommonTools.Http;
using GarneVex.Controls.Entity;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Interface.Authority.Authority;
using GarneVex.Frame;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace GarneVex.Authentication
{
    /// <summary>
    /// Members marked virtual, such as the product ids, CheckModeKey, the plan-name map and the
    /// purchase and notice methods, let a subclass change tiers and behaviour. EnumVipTypeDir maps
    /// server plan names to levels, and two of its names map to Professional.
    /// </summary>
    public class CustomAuthority : IAuthentication
    {
        /// <summary>
        /// 授权类型
        /// </summary>
        public virtual Dictionary<string, EnumVipType> EnumVipTypeDir { get; set; } = new Dictionary<string, EnumVipType>()
        {
            { "标准版",EnumVipType.Basic},
            { "豪华版" ,EnumVipType.Professional},
            { "高级版" ,EnumVipType.Professional},
        };

        /// <inheritdoc />
        public IUserLicense UserLicense { get; set; } = new CustomUserLicense();

        /// <inheritdoc />
        public string ContactUsPng { get; set; } = null;

        /// <inheritdoc />
        public string ContactUsLink { get; set; } = null;

        /// <summary>
        /// Created in the constructor for the runtime type, so a subclass logs under its own type.
        /// The notice and flag methods call it through ?.
        /// </summary>
        protected ILog logger;

        /// <summary>
        /// Created on first use by GetDesktopNoticeConfig and then kept, so its loaded state
        /// carries over between notice evaluations.
        /// </summary>
        private DesktopNoticeConfig _desktopNoticeConfig;

        /// <summary>
        /// The notice window opened most recently. ShowDesktopNotice replaces it, and that form's
        /// FormClosed handler clears it.
        /// </summary>
        private FormDesktopNotice _desktopNoticeForm;

        /// <summary>
        /// Packages panel docked in the tree dock panel. It is created when first needed and set
        /// back to null when removed.
        /// </summary>
        private PackagesSubControl SubControl;

        /// <summary>
        /// Read from the global instance on each use rather than stored.
        /// </summary>
        protected IFormMain Main => VelviVio.Instance.MainForm;

        /// <summary>
        /// The order matters. InitApiConfig can redirect ConfigPath.UserConfigFilePath through
        /// UserConfigName, so both user-config loads must run after it. InitLogin then reloads the
        /// same file, replacing what InitUserConfig read and adding the decrypted password.
        /// </summary>
        public CustomAuthority()
        {
            logger = VelviVio.Instance.LogManager.CreateLog(GetType());

            FuncitionDics = new List<IFuncitionDic>();

            LicenseItems = new List<ILicenseItem>();

            InitApiConfig();

            InitUserConfig();

            InitLogin();

            // Registers CheckModeKey with Settings. A subclass override of CheckModeKey takes
            // effect here because the virtual getter is read during construction.
            Settings.SetCheckMode(CheckModeKey);
        }

        /// <summary>
        /// Each read builds a new CusConfigMgr bound to this object, so nothing is kept between
        /// reads.
        /// </summary>
        public virtual CusConfigMgr CusConfig => new CusConfigMgr(this);


        /// <inheritdoc />
        public void InitConfig()
        {
            // The handler is attached here, not in the constructor. Login-state changes therefore
            // reach the login dialog and panel updates only after InitConfig has run, and each
            // extra call adds another subscription.
            CusConfig.Init();
            LoginStateChanged += Authority_LoginStateChanged;
        }

        /// <summary>
        /// Reacts to every raised login-state change. With no valid license it first blocks on the
        /// login dialog, then refreshes the panels for whatever license state results.
        /// </summary>
        private void Authority_LoginStateChanged(object sender, EventArgs e)
        {
            if (!UserLicense.Success)
            {
                // Shown modally over the main form, so the panel updates below wait until it
                // closes.
                var lgForm = new FrmLogin();
                lgForm.ShowDialog(Main as Form);
            }

            AddorRemoveSubControl();
            AddorRemoveLayerCountCtrl();
        }

        /// <summary>
        /// Empty hook called after each login-state change; a subclass overrides it to update its
        /// own controls.
        /// </summary>
        protected virtual void AddorRemoveLayerCountCtrl()
        {
        }

        public void AddorRemoveSubControl()
        {

            // Reads the license through the main form's Authority, not through this instance. It
            // returns without touching the panel while no license is valid.
            CustomAuthority authority = VelviVio.Instance.MainForm.Authority as CustomAuthority;
            if (!authority.UserLicense.Success)
                return;

            bool isTrial = authority.UserLicense.Trial;
            // The null-conditional chain makes the comparison false when any cast or value is
            // null, which sends that case to the add branch. A VipType above zero that is not a
            // trial removes the panel; anything else, including a trial, shows it.
            if (((VelviVio.Instance.MainForm.Authority as CustomAuthority)?.UserLicense as CustomUserLicense)?.VipType > 0 && !isTrial)
            {
                if (SubControl != null)
                {
                    (Main as FormMain).treeDockPanel.ControlContainer.Controls.Remove(SubControl);
                    SubControl = null;
                }
            }
            else
            {
                if (SubControl == null)
                    SubControl = new PackagesSubControl();
                SubControl.Dock = DockStyle.Bottom;
                // The Contains check keeps repeated calls from adding the same control twice.
                if (!(Main as FormMain).treeDockPanel.ControlContainer.Controls.Contains(SubControl))
                    (Main as FormMain).treeDockPanel.ControlContainer.Controls.Add(SubControl);
            }

        }

        /// <summary>
        /// Key passed to Settings.SetCheckMode in the constructor; subclasses override it with
        /// their own value.
        /// </summary>
        public virtual string CheckModeKey => "YOUR_CHECK_MODE_KEY";

        /// <summary>
        /// Reads SimpleVipProductId, so overriding that also changes this.
        /// </summary>
        public int ProgressProductId { get { return SimpleVipProductId; } }

        /// <summary>
        /// 标准版 productId
        /// </summary>
        public virtual int SimpleVipProductId => 2200;

        /// <summary>
        /// 豪华版 productId
        /// </summary>
        public virtual int SuperVipProductId => 2300;

        /// <summary>
        /// 用户Id
        /// </summary>
        protected string _userId;

        /// <summary>
        /// Built once on first read as LicenseId + "_" + CurUniqueId. For example, license id L1
        /// and a generated GUID give L1_&lt;guid&gt;. A successful InitOnlineLicenses replaces it
        /// with the server user id. It keys the per-account notice flag files, so before an online
        /// login the key depends on a GUID made for this instance.
        /// </summary>
        public string UserId
        {
            get
            {
                if (string.IsNullOrEmpty(_userId))
                {
                    _userId = LicenseId + "_" + CurUniqueId;
                }

                return _userId;
            }
        }

        /// <summary>
        /// True only when a saved login config exists and auto-login is set. Login uses this to
        /// decide whether to contact the server without an explicit login.
        /// </summary>
        public bool IsOnlineLogin
        {
            get
            {
                if (UserConfigInfo.LoginConfg != null
                    && UserConfigInfo.LoginConfg.IsAutoLogined)
                {
                    return true;
                }

                return false;

            }
        }

        /// <summary>
        /// Always true, so Login always tries the offline license.
        /// </summary>
        public bool IsOfflineLogin
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Each read creates a new login form, which Login makes top-level and shows modally.
        /// </summary>
        public Form LoginForm
        {
            get
            {
                return new FrmLogin();
            }
        }



        /// <summary>
        /// Raised by OnLoginStateChanged, by Login after a silent success, and through ReceiveTrial
        /// and LogOut. InitConfig attaches the handler that reacts to it.
        /// </summary>
        public event EventHandler LoginStateChanged;

        /// <summary>
        /// 最近一次 InitOnlineLicenses 失败原因。
        /// </summary>
        public OnlineFetchFailInfo LastOnlineFetchFail { get; private set; }

        /// <summary>
        /// Fetches user and package info for the saved token and stores a new online license only
        /// when both calls succeed. With no saved token it returns false and leaves
        /// LastOnlineFetchFail null; any other failure returns false with a reason.
        /// UserLicense.Online is cleared before the calls, so a failed refresh drops an earlier
        /// online license.
        /// </summary>
        public virtual bool InitOnlineLicenses()
        {
            LastOnlineFetchFail = null;
            try
            {
                // This product id is compared with the package's product id below to tell whether
                // the package belongs to this product.
                var com = Main.ConfigHandle.AnalysisConfig() as FrameElement;
                var product = com.ProductInfo.ProductId;
                // Cleared before any network call, so afterwards the online license is either the
                // new one or null.
                UserLicense.Online = null;
                string token = UserConfigInfo.Token;

                if (!string.IsNullOrEmpty(token))
                {
                    // 并行拉取 user 与 package；两条均 Success 才注入 license。
                    var userTask = Task.Run(() => UserApi.Instance.GetUserInfoEx(token));
                    var packageTask = Task.Run(() => AuthorityApi.Instance.GetPackageInfoEx(token));

                    // Both tasks run at once and the calling thread blocks until each finishes. An
                    // exception from either surfaces here and reaches the catch.
                    var userResult = userTask.GetAwaiter().GetResult();
                    var packageResult = packageTask.GetAwaiter().GetResult();

                    if (userResult != null && userResult.Success
                        && packageResult != null && packageResult.Success)
                    {
                        var userInfo = userResult.Body;
                        var packageInfo = packageResult.Body;

                        // Starts as a non-trial Free license; the level is raised below only when
                        // the package matches this product.
                        CustomOnlineLicense dcl = new CustomOnlineLicense
                        {
                            User = userInfo.data,
                            LicenseKey = token,
                            Package = packageInfo.data,
                            VipType = EnumVipType.Free,
                            Id = userInfo.data.id,
                            Trial = false
                        };

                        var productId = packageInfo.data?.plainText?.productId;
                        // Example: package productId "p1" with config product "p1" and comboName
                        // 标准版 gives Basic, and a comboName not in EnumVipTypeDir also gives Basic.
                        // A missing or different productId keeps Free and marks that a trial can
                        // still be claimed.
                        if (!string.IsNullOrEmpty(productId) && productId == product)
                        {
                            var serverPackage = packageInfo.data?.plainText;

                            if (EnumVipTypeDir.ContainsKey(serverPackage.comboName))
                            {
                                dcl.VipType = EnumVipTypeDir[serverPackage.comboName];
                            }
                            else
                            {
                                dcl.VipType = EnumVipType.Basic;
                            }

                            dcl.IsReceiveTrialChance = false;
                        }
                        else
                        {
                            dcl.IsReceiveTrialChance = true;
                        }

                        // The package's cipher text is passed to the license layer whether or not
                        // the product matched.
                        License.ReloadNetPermission(packageInfo.data?.cipherText);

                        // Replaces the generated UserId so notice flags follow the server account.
                        _userId = userInfo.data?.id;
                        UserLicense.Online = dcl;

                        return true;
                    }

                    // Only a failing call contributes its Fail, and with two, MergeOnlineFetchFail
                    // keeps the higher-ranked cause. A call that failed without Fail info, such as
                    // a null result, leaves nothing to merge, and the fallback below then records
                    // BusinessError.
                    LastOnlineFetchFail = MergeOnlineFetchFail(
                        userResult != null && userResult.Success ? null : userResult?.Fail,
                        packageResult != null && packageResult.Success ? null : packageResult?.Fail);
                    if (LastOnlineFetchFail == null)
                    {
                        LastOnlineFetchFail = new OnlineFetchFailInfo
                        {
                            Kind = OnlineFetchFailKind.BusinessError,
                            ApiMessage = "user or package fetch failed without Fail info"
                        };
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception in the block, from the calls or from reading the response bodies,
                // is logged and recorded as Timeout with the exception message.
                VelviVio.Instance.LogManager.Logger.Error(e);
                LastOnlineFetchFail = new OnlineFetchFailInfo
                {
                    Kind = OnlineFetchFailKind.Timeout,
                    ApiMessage = e.Message
                };
            }

            return false;
        }

        /// <summary>
        /// Returns whichever reason is non-null. With both present it returns the one with the
        /// lower priority number, and a tie keeps a, the user-call reason. Example: a Timeout (3)
        /// and b NoNetwork (1) give b.
        /// </summary>
        private OnlineFetchFailInfo MergeOnlineFetchFail(OnlineFetchFailInfo a, OnlineFetchFailInfo b)
        {
            if (a == null) return b;
            if (b == null) return a;
            return OnlineFailPriority(a.Kind) <= OnlineFailPriority(b.Kind) ? a : b;
        }

        /// <summary>
        /// Lower numbers rank connection problems ahead of server and business errors. Kinds not
        /// listed get 99 and lose to any listed kind.
        /// </summary>
        private int OnlineFailPriority(OnlineFetchFailKind kind)
        {
            switch (kind)
            {
                case OnlineFetchFailKind.NoNetwork:
                    return 1;
                case OnlineFetchFailKind.Proxy:
                    return 2;
                case OnlineFetchFailKind.Timeout:
                    return 3;
                case OnlineFetchFailKind.ServerError:
                    return 4;
                case OnlineFetchFailKind.BusinessError:
                    return 5;
                default:
                    return 99;
            }
        }

        /// <summary>
        /// Clears the offline license, then tries the higher product first. A valid
        /// SuperVipProductId license wins as Professional; otherwise a SimpleVipProductId license
        /// gives Basic. With neither, Offline stays null and false is returned.
        /// </summary>
        public virtual bool InitOfflineLicenses()
        {
            UserLicense.Offline = null;

            var superOff = InitOffline(SuperVipProductId, EnumVipType.Professional);
            if (superOff.Item1)
            {
                UserLicense.Offline = superOff.Item2;
                return true;
            }

            var simpleOff = InitOffline(SimpleVipProductId, EnumVipType.Basic);
            if (simpleOff.Item1)
            {
                UserLicense.Offline = simpleOff.Item2;
                return true;
            }

            return false;
        }

        protected Tuple<bool, ILicenseInfo> InitOffline(int productId, EnumVipType vipType)
        {
            // Item1 tells whether a usable license exists for the product id, and Item2 is read as
            // an OfflineLicense.
            var result = License.IsLicenseAvailable(productId);
            if (result.Item1)
            {
                var license = result.Item2 as OfflineLicense;

                CustomOfflineLicense dcl = new CustomOfflineLicense
                {
                    bResExpired = license.bResExpired,
                    bResTrail = license.bResTrail,
                    LicenseKey = license.LicenseKey,
                    LicType = license.LicType,
                    nResLeftDays = license.nResLeftDays,
                    nResVaildDays = license.nResVaildDays,
                    nResVersion = license.nResVersion,
                    Trial = license.Trial
                };

                // The level is assigned unless the license is both a trial and expired. Example:
                // trial and expired both true skips it, while a trial that is not expired, or any
                // non-trial license, gets vipType.
                if (!dcl.bResTrail || !dcl.bResExpired)
                {
                    dcl.VipType = vipType;
                }

                return new Tuple<bool, ILicenseInfo>(result.Item1, dcl);
            }
            else
                return new Tuple<bool, ILicenseInfo>(false, null);
        }

        public IControl GetAccountCtrl()
        {
            return new AccountUserCtl();
        }

        public Form GetFormLogoPurchaseMsg()
        {
            return new FormLogoPurchaseMsg();
        }

        /// <summary>
        /// Passes the saved login type so the form opens on that method; it needs
        /// UserConfigInfo.LoginConfg to be set.
        /// </summary>
        public Form GetLoginFormByLoginType()
        {
            return new FrmLogin(UserConfigInfo.LoginConfg.LoginType);
        }

        /// <summary>
        /// 保存的用户配置信息
        /// </summary>
        public UserConfig UserConfigInfo { get; set; }

        /// <summary>
        /// API 配置信息
        /// </summary>
        public ApiConfig ApiConfigInfo { get; set; }

        private string _curUniqueId;

        /// <summary>
        /// 当前客户端端唯一标识
        /// </summary>
        public string CurUniqueId
        {
            // A GUID is made on first read and kept for the lifetime of this object, so each new
            // CustomAuthority gets a different one.
            get
            {
                if (string.IsNullOrEmpty(_curUniqueId))
                {
                    _curUniqueId = Guid.NewGuid().ToString();
                }

                return _curUniqueId;
            }
        }

        /// <summary>
        /// 授权id
        /// </summary>
        public string LicenseId
        {
            get
            {
                // Reads through License, which builds a new GsoLicense on each access.
                return License.LicenseId;
            }
        }

        /// <inheritdoc />
        public virtual IGsoLicense License => new GsoLicense(this);

        public List<IFuncitionDic> FuncitionDics { get; set; }

        /// <summary>
        /// Set only in the constructor; entries are added or updated through AppendLicenseItem.
        /// </summary>
        public List<ILicenseItem> LicenseItems { get; private set; }

        /// <summary>
        /// Leaves UserConfigInfo unchanged when the file is missing; InitLogin creates the file in
        /// that case.
        /// </summary>
        public void InitUserConfig()
        {
            var configFilePath = ConfigPath.UserConfigFilePath;
            if (File.Exists(configFilePath))
            {
                UserConfigInfo = JsonHelp.Readjson<UserConfig>(configFilePath);
            }
        }

        /// <summary>
        /// 初始化API 信息
        /// </summary>
        private void InitApiConfig()
        {
            // A missing API config file is replaced by a default ApiConfig that is written to
            // disk, so later runs read the same values.
            var configFilePath = AuthConfigPath.ApiConfigFilePath;
            if (File.Exists(configFilePath))
            {
                ApiConfigInfo = JsonHelp.Readjson<ApiConfig>(configFilePath);
            }
            else
            {
                ApiConfigInfo = new ApiConfig();
                JsonHelp.Writejson(ApiConfigInfo, configFilePath);
            }
            // A non-empty UserConfigName moves the user config file into the user data folder
            // under that name. Every later read and write of ConfigPath.UserConfigFilePath uses
            // the new path.
            if (!String.IsNullOrEmpty(ApiConfigInfo.UserConfigName))
            {
                ConfigPath.UserConfigFilePath = Path.Combine(ConfigPath.ConifgTxUserDataPath, ApiConfigInfo.UserConfigName);
            }
        }

        /// <summary>
        /// 加载登录配置信息
        /// </summary>
        private void InitLogin()
        {
            // Loads the user config and recovers the plain password into DecPassword from one of
            // three stored forms. The two older forms are rewritten in the current protected form.
            var configFilePath = ConfigPath.UserConfigFilePath;
            if (File.Exists(configFilePath))
            {
                // A file that parses to null is replaced by an empty config.
                UserConfigInfo = JsonHelp.Readjson<UserConfig>(configFilePath) ?? new UserConfig();

                // 处理密码
                string password = UserConfigInfo?.LoginConfg?.Password;
                // A non-null result means the password was already in the current protected form
                // and is used as is.
                string savedPassword = DecEncryHelp.UnprotectText(password);
                if (savedPassword != null)
                {
                    UserConfigInfo.LoginConfg.DecPassword = savedPassword;
                }
                else if (!string.IsNullOrEmpty(password))
                {
                    try
                    {
                        // Older configs are tried as base64. A decoded value starting with the
                        // 9-character prefix has it cut off; otherwise the decoded text is used
                        // whole.
                        string decryptedFromStorage = DecEncryHelp.FromBase64String(password);
                        if (decryptedFromStorage.StartsWith("txs666666"))
                        {
                            // Substring(9) removes exactly the prefix checked on the line above.
                            string realPassword = decryptedFromStorage.Substring(9);
                            UserConfigInfo.LoginConfg.DecPassword = realPassword;
                            //兼容老版本，相当于这个密码更新到新版本
                            WriteUserConfig(realPassword);
                        }
                        else
                        {
                            UserConfigInfo.LoginConfg.DecPassword = decryptedFromStorage;
                            //兼容老版本，相当于这个密码更新到新版本
                            WriteUserConfig(decryptedFromStorage);
                        }
                    }
                    catch (Exception)
                    {
                        // Text that is not valid base64 is taken as the plain password itself and
                        // then stored protected.
                        UserConfigInfo.LoginConfg.DecPassword = password;
                        //兼容老版本，相当于这个密码更新到新版本
                        WriteUserConfig(password);
                    }
                }
            }
            else
            {
                // With no file, an empty config is created and saved so the file exists for later
                // writes.
                UserConfigInfo = new UserConfig();
                JsonHelp.Writejson(UserConfigInfo, configFilePath);
            }
        }

        /// <summary>
        /// Overwrites Password with the protected form of the plain text and saves the whole
        /// config, so each legacy form is converted only once.
        /// </summary>
        private void WriteUserConfig(string password)
        {
            UserConfigInfo.LoginConfg.Password = DecEncryHelp.ProtectText(password);
            var configFilePath = ConfigPath.UserConfigFilePath;
            JsonHelp.Writejson(UserConfigInfo, configFilePath);
        }

        /// <summary>
        /// Writes a copy holding only Token and LoginConfg, so any other UserConfig property is
        /// written as a new instance sets it. The token is saved only when auto-login is on. The
        /// in-memory token is not changed.
        /// </summary>
        public void SaveUserConfig()
        {
            var configFilePath = ConfigPath.UserConfigFilePath;
            UserConfig clone = new UserConfig
            {
                Token = UserConfigInfo.Token,
                LoginConfg = UserConfigInfo.LoginConfg,
            };
            if (!clone.LoginConfg.IsAutoLogined)
            {
                clone.Token = "";
            }

            JsonHelp.Writejson(clone, configFilePath);

        }

        public virtual bool OpenBrowserBuySimpleVip(GarneVex.Core.Interface.Authority.BuyType buyType = default, IWin32Window owner = null, EnumVipType? targetVip = null)
        {
            // Returns false when no BuyingUrl is configured; otherwise the saved token is added as
            // a query by OpenBrowser.
            return OpenBrowser(ApiConfigInfo?.BuyingUrl , UserConfigInfo?.Token);
        }

        /// <summary>
        /// Appends "?" and the base64 of "token=&lt;token&gt;" to the URL; for token abc the query
        /// is the base64 encoding of token=abc. Without a token the URL is opened unchanged.
        /// </summary>
        public bool OpenBrowser(string url, string token)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            else
            {
                string urlT = url;
                if (!string.IsNullOrEmpty(token))
                {
                    var params1 = "token=" + token;
                    var base64Params = StringHelper.ToBase64(params1);

                    urlT = url + "?" + base64Params;
                }

                return OpenBrowser(urlT);
            }
        }

        /// <summary>
        /// Passes the URL to Process.Start and returns true whenever that call does not throw. The
        /// returned process object may be null and is disposed when present.
        /// </summary>
        public bool OpenBrowser(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            Process proc = Process.Start(url);
            proc?.Dispose();
            return true;

        }

        /// <summary>
        /// Professional and Flagship share one image; Free and unknown levels share the grey one.
        /// </summary>
        public virtual Image GetVipImageByVipLevel(EnumVipType vipLevel)
        {
            switch (vipLevel)
            {
                case  EnumVipType.Basic:
                    return Resource.vip大2;
                case EnumVipType.Professional:
                    return Resource.svip32;
                case EnumVipType.Free:
                    return Resource.vip大灰;
                case EnumVipType.Flagship:
                    return Resource.svip32;
                case EnumVipType.Inlet:
                    return Resource.入门大;
                default:
                    return Resource.vip大灰;
            }
        }

        /// <summary>
        /// The name returned for Professional is one of the two EnumVipTypeDir keys that map back
        /// to Professional. Unknown levels give an empty string.
        /// </summary>
        public virtual string GetVipStringByVipLevel(EnumVipType vipLevel,bool isOnline)
        {
            switch (vipLevel)
            {
               
                case EnumVipType.Basic:
                        return "标准版";
                case EnumVipType.Professional:
                        return "高级版";
                case EnumVipType.Free:
                    return "免费版";
                case EnumVipType.Flagship:
                    return "旗舰版";
                case EnumVipType.Inlet:
                    return "入门版";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 领取试用
        /// </summary>
        /// <returns></returns>
        public int ReceiveTrial()
        {
            // Return values: 13107 when no SKU id is available, -1 when the POST returns null,
            // otherwise the server's code, where 0 means the trial was granted.
            int res = -1;
            var skuId = AuthorityApi.Instance.GetSkuID();
            if(string.IsNullOrEmpty(skuId))
            {
                return 13107;
            }
            // The product config is read again here; its product id goes into the form body and
            // its user agent into the headers.
            FrameElement product = VelviVio.Instance.MainForm.ConfigHandle.AnalysisConfig() as FrameElement;
            var productId = product.ProductInfo.ProductId;

            Dictionary<string, string> headers = new Dictionary<string, string>();
            // The saved token and user agent are sent as headers on both the POST and the package
            // GET.
            headers.Add("token", UserConfigInfo.Token);
            headers.Add("User-Agent", product.ProductInfo.UserAgent);
            var http = new HttpHelp();
            var result = http.HttpPost(VelviVio.Instance.MainForm.ProxyInfo, ApiConfigInfo.ReceiveTrialUrl, new Dictionary<string, string>
            {
                { "productId", productId},
                { "SKUId" , skuId}
            }, headers);
            if (result != null)
            {
                // On code 0 the current online license is raised to Basic in memory. The package
                // list is then fetched so that Package and the network permission match the new
                // trial. CusOnline is dereferenced, so an online license must already exist.
                if (JsonHelp.JsonToObject<dynamic>(result).code == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("试用领取成功！", "提示", MessageBoxButtons.OK);
                    (UserLicense as CustomUserLicense).CusOnline.VipType = EnumVipType.Basic;

                    var packagesInfoStr = http.HttpGet(VelviVio.Instance.MainForm.ProxyInfo, ApiConfigInfo.PackagesUrl,
                                                    headers, ApiConfigInfo.ContentType, -1, "");
                    if (packagesInfoStr != null)
                    {
                        PackageInfo package = JsonHelp.JsonToObject<PackageInfo>(packagesInfoStr);
                        (UserLicense as CustomUserLicense).CusOnline.Package = package.data;
                        // Package is assigned before the code check, so any parsed package
                        // response replaces it. The permission string is set only for code 0 with
                        // a product id.
                        if (package.code == 0)
                        {
                            if (package.data?.plainText?.productId != null)
                            {
                                DalnoLin.Utility.LicenseChecker.SetNetPermissionString(package.data.cipherText);
                            }
                        }
                    }
                    // Raises the event so the attached handler refreshes the panels for the new
                    // trial.
                    OnLoginStateChanged();
                }
                // The response is parsed a second time to return its code.
                res = JsonHelp.JsonToObject<dynamic>(result).code;
            }
            return res;
        }

        public void OnLoginStateChanged()
        {
            LoginStateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reloads hardware and file licenses, and reloads the network license only when no offline
        /// license is found. The offline check then runs again after that reload, and online is
        /// tried only if it fails. With neither, the login dialog is shown and the action runs only
        /// if a valid license results. A null action just ends the check.
        /// </summary>
        public void LicenseVerification(Action action)
        {
            CustomUserLicense userLicense = UserLicense as CustomUserLicense;
            License.ReLoadHardLic();
            License.ReLoadFileLic();
            var offline = InitOfflineLicenses();
            if (!offline)
            {
                License.ReLoadNetLic();
            }

            if (InitOfflineLicenses() || InitOnlineLicenses())
            {
                if (action == null) return;
                action();
                return;
            }
            else
            {
                var form = new FrmLogin() { TopLevel = true };
                form.ShowDialog(VelviVio.Instance.MainForm as Form);
                if (userLicense.Success)
                {
                    if (action == null) return;
                    action();
                }
            }

        }

        /// <summary>
        /// Reloads file then hardware licenses, without the network reload that LicenseVerification
        /// does, and raises no event. Returns true when the offline check succeeds or, failing
        /// that, the online one.
        /// </summary>
        public bool RefreshLicense()
        {
            License.ReLoadFileLic();
            License.ReLoadHardLic();
            if (InitOfflineLicenses() || InitOnlineLicenses())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void ClearOfflineLicenses()
        {
            UserLicense.Offline = null;
        }

        public void ClearOnlineLicenses()
        {
            UserLicense.Online = null;
        }

        /// <summary>
        /// Always tries the offline license, and the online one when auto-login is set or isLogin
        /// is true. A silent success raises LoginStateChanged. With neither license it shows the
        /// login form modally and calls itself with isLogin true, repeating until a license is
        /// found. That later success is returned without raising the event here.
        /// </summary>
        public bool Login(bool isLogin = false)
        {
            var cur = VelviVio.Instance.MainForm as Form;
            cur.Cursor = Cursors.WaitCursor;
            bool offlineAuthorized = false;
            bool onlineAuthorized = false;
            if (IsOfflineLogin)
                offlineAuthorized = InitOfflineLicenses();

            // The non-short-circuit | evaluates both operands; for these bools the result equals
            // ||.
            if (IsOnlineLogin | isLogin)
                onlineAuthorized = InitOnlineLicenses();
            cur.Cursor = Cursors.Default;
            var authorized = offlineAuthorized || onlineAuthorized;

            if (authorized && !isLogin)
            {
                LoginStateChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (!authorized)
            {

                Form loginForm = LoginForm;
                loginForm.TopLevel = true;
                loginForm.ShowDialog(VelviVio.Instance.MainForm as Form);
                // isLogin = true is an assignment used as the argument, so the recursive call
                // always receives true.
                return Login(isLogin = true);
            }
            return authorized;
        }

        /// <inheritdoc />
        public void AppendFuncitionDics(IFuncitionDic funcition)
        {
            FuncitionDics.Add(funcition);
        }

        /// <inheritdoc />
        public IFuncitionDic FindByKey(string key)
        {
            // Returns the first entry with the key, or null when none matches.
            return FuncitionDics.Where(o => o.Key == key).FirstOrDefault();
        }

        /// <inheritdoc />
        public void AppendLicenseItem(ILicenseItem item)
        {
            // Entries are matched by LicenseKey. An existing entry keeps its object and takes the
            // new License and LicenseName, so a key is never added twice; a new key appends the
            // item.
            var target = LicenseItems.Where(o => o.LicenseKey == item.LicenseKey).FirstOrDefault();
            if (target != null)
            {
                target.License = item.License;
                target.LicenseName = item.LicenseName;
            }
            else
            {
                LicenseItems.Add(item);
            }

        }

        /// <summary>
        /// Shows the contact form anchored bottom-right over the backstage view when it is visible,
        /// otherwise over the main form.
        /// </summary>
        public void ShowContactUs()
        {
            Image image = ICONHelper.FindImage(ContactUsPng);
            FrmContactUs frm = new FrmContactUs(image, ContactUsLink);

            Control display = Main as Form;
            var back = Main?.Backstage as Control;
            if (back != null && back.Visible)
                display = back;

            frm.FrmShowDialog(display, EnumLocation.BottomRight);

        }

        public void SetContactUsParam(string contactUsPng, string contactUsLink)
        {
            ContactUsPng = contactUsPng;
            ContactUsLink = contactUsLink;
        }

        /// <summary>
        /// Unlike OpenBrowser(url, token), this always appends the token query. With a null or
        /// empty token the query encodes just "token=".
        /// </summary>
        public virtual void BuySimpleVip(IWin32Window owner)
        {
            var params1 = "token=" + UserConfigInfo.Token;
            var base64Params = StringHelper.ToBase64(params1);
            OpenBrowser(ApiConfigInfo.LicenseUrl + "?" + base64Params);
        }

        public virtual void ViewMembershipBenefits()
        {
        }

        /// <summary>
        /// Clears the saved login flag and token, logs out on the server and drops the online
        /// license. If no license remains, licenses are reloaded and the login dialog is shown. If
        /// an offline license still applies, only the state-change event is raised.
        /// </summary>
        public void LogOut()
        {
            var configFilePath = ConfigPath.UserConfigFilePath;
            UserConfigInfo.LoginConfg.IsLogined = false;
            UserConfigInfo.Token = null;
            SaveUserConfig();

            UserApi.Instance.LoginOut();

            UserLicense.Online = null;
            if (!UserLicense.Success)
            {
                RefreshLicense();
                var f = new FrmLogin();
                f.ShowDialog(Main as Form);
            }
            else
            {
                OnLoginStateChanged();
            }
        }

        public void JumpToMyOrderManage()
        {
            // Same token query as BuySimpleVip, but opening MyOrderUrl.
            var params1 = "token=" + UserConfigInfo.Token;
            var base64Params = StringHelper.ToBase64(params1);
            OpenBrowser(ApiConfigInfo.MyOrderUrl + "?" + base64Params);
        }

        public void SetProxyConfig()
        {
            
        }

        /// <summary>
        /// 触屏支持下（<see cref="SceneControl.IsTouchSupported"/>），标准版以下或试用时弹出购买提示，每个账号每种提示只弹一次。
        /// </summary>
        public virtual void ShowTouchPurchaseMsg()
        {
            // Leaves early without a user id, without a globe control or without touch support. A
            // null UserLicense counts as Free and non-trial.
            string userId = UserId;
            if (string.IsNullOrEmpty(userId))
                return;
            if (Main?.GlobeControl == null || !SceneControl.IsTouchSupported())
                return;
            EnumVipType vipLevel = UserLicense != null ? UserLicense.VipType : EnumVipType.Free;
            bool isTrial = UserLicense != null && UserLicense.Trial;
            // Remaining cases: a trial at Basic or above gets TrialNotice, and any level below
            // Basic gets NonMember, each only while its flag is unset. Example: a Free user whose
            // nonMemberShown is false sees NonMember once, and a Basic trial sees TrialNotice
            // once.
            if (vipLevel >= EnumVipType.Basic && !isTrial)
                return;
            TouchPurchaseMsgAccountFlags flags = LoadTouchPurchaseAccountFlags(userId);

            TouchPurchaseMsgMode? showMode = null;
            if (isTrial && vipLevel >= EnumVipType.Basic)
            {
                if (!flags.trialShown)
                    showMode = TouchPurchaseMsgMode.TrialNotice;
            }
            else if (vipLevel < EnumVipType.Basic)
            {
                if (!flags.nonMemberShown)
                    showMode = TouchPurchaseMsgMode.NonMember;
            }
            if (!showMode.HasValue)
                return;
            TouchPurchaseMsgMode showModeFinal = showMode.Value;
            try
            {
                using (var purchaseForm = new FormTouchPurchaseMsg(showModeFinal))
                {
                    bool marked = false;
                    // The flag is saved on Shown, so it is recorded only if the form actually
                    // appeared. marked stops repeated Shown events from saving again.
                    purchaseForm.Shown += delegate
                    {
                        if (marked)
                            return;
                        marked = true;
                        if (showModeFinal == TouchPurchaseMsgMode.TrialNotice)
                            flags.trialShown = true;
                        else
                            flags.nonMemberShown = true;
                        SaveTouchPurchaseAccountFlags(userId, flags);
                    };
                    purchaseForm.ShowDialog(Main as Form);
                }
            }
            catch (Exception ex)
            {
                // Errors while showing are logged and not rethrown.
                logger?.Error(ex);
            }
        }
        /// <summary>
        /// Returns the stored flags for the user, or new flags when the file, the account entry or
        /// its value is missing, or the read throws.
        /// </summary>
        private TouchPurchaseMsgAccountFlags LoadTouchPurchaseAccountFlags(string userId)
        {
            try
            {
                TouchPurchaseMsgFlagsRoot root = JsonHelp.Readjson<TouchPurchaseMsgFlagsRoot>(ConfigPath.Pribevik5TouchPurchaseMsgFlagsFilePath);
                if (root != null && root.accounts != null && root.accounts.ContainsKey(userId))
                {
                    TouchPurchaseMsgAccountFlags one = root.accounts[userId];
                    if (one != null)
                        return one;
                }
            }
            catch (Exception ex)
            {
                logger?.Error(ex);
            }
            return new TouchPurchaseMsgAccountFlags();
        }

        /// <summary>
        /// Creates the folder if needed, then reads the file, sets this user's entry and writes it
        /// back, keeping other accounts' entries. Errors are logged and the flags stay unsaved.
        /// </summary>
        private void SaveTouchPurchaseAccountFlags(string userId, TouchPurchaseMsgAccountFlags flags)
        {
            try
            {
                string path = ConfigPath.Pribevik5TouchPurchaseMsgFlagsFilePath;
                string dir = System.IO.Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir) && !System.IO.Directory.Exists(dir))
                    System.IO.Directory.CreateDirectory(dir);
                TouchPurchaseMsgFlagsRoot root = JsonHelp.Readjson<TouchPurchaseMsgFlagsRoot>(path);
                if (root == null)
                    root = new TouchPurchaseMsgFlagsRoot();
                if (root.accounts == null)
                    root.accounts = new Dictionary<string, TouchPurchaseMsgAccountFlags>();
                // Indexer assignment replaces an existing entry for the user or adds one.
                root.accounts[userId] = flags;
                JsonHelp.Writejson(root, path);
            }
            catch (Exception ex)
            {
                logger?.Error(ex);
            }
        }

        /// <summary>
        /// Returns None unless an online license and a user id exist. Flags are saved right after
        /// the judge runs, before the enable check, so any change EvaluateMember makes to them
        /// persists even when no notice is returned. A decision passes only when its kind is
        /// enabled in the config, which then fills in its content.
        /// </summary>
        public virtual DesktopNoticeDecision EvaluateDesktopNotice()
        {
            if (UserLicense?.Online == null) return DesktopNoticeDecision.None();
            string userId = UserId;
            if (string.IsNullOrEmpty(userId)) return DesktopNoticeDecision.None();

            try
            {
                var cfg = GetDesktopNoticeConfig();
                // Loading uses the main form's proxy; if Main is null, a null proxy is passed.
                cfg.EnsureLoaded(Main?.ProxyInfo, logger);
                var flags = LoadDesktopNoticeAccountFlags(userId);
                var snapshot = BuildDesktopNoticeMemberSnapshot();
                var judge = new DesktopNoticeJudge();
                var decision = judge.EvaluateMember(snapshot, flags, DateTime.Now);
                SaveDesktopNoticeAccountFlags(userId, flags);
                // A null or None decision maps to a fresh None, so callers can check Kind without
                // a null test.
                if (decision == null || decision.Kind == DesktopNoticeKind.None) return DesktopNoticeDecision.None();
                if (!cfg.IsEnabled(decision.Kind)) return DesktopNoticeDecision.None();
                cfg.ApplyContent(decision);
                return decision;
            }
            catch (Exception ex)
            {
                logger?.Error(ex);
                return DesktopNoticeDecision.None();
            }
        }

        private DesktopNoticeConfig GetDesktopNoticeConfig()
        {
            if (_desktopNoticeConfig == null) _desktopNoticeConfig = new DesktopNoticeConfig();
            return _desktopNoticeConfig;
        }

        /// <summary>
        /// Reloads the flags from disk rather than reusing the copy from EvaluateDesktopNotice. The
        /// judge then records the shown time, and the flags are saved.
        /// </summary>
        public virtual void MarkDesktopNoticeShown(DesktopNoticeDecision decision)
        {
            string userId = UserId;
            if (string.IsNullOrEmpty(userId) || decision == null || decision.Kind == DesktopNoticeKind.None) return;
            try
            {
                var flags = LoadDesktopNoticeAccountFlags(userId);
                var judge = new DesktopNoticeJudge();
                judge.MarkShown(flags, decision, DateTime.Now);
                SaveDesktopNoticeAccountFlags(userId, flags);
            }
            catch (Exception ex)
            {
                logger?.Error(ex);
            }
        }

        /// <summary>
        /// 弹出桌面通知框。
        /// </summary>
        public virtual void ShowDesktopNotice()
        {
            try
            {
                // Evaluation saves flags to disk, so this call writes the flag file even when no
                // notice appears.
                var decision = EvaluateDesktopNotice();
                if (decision == null || decision.Kind == DesktopNoticeKind.None) return;
                var mainForm = Main as Form;
                if (mainForm == null || mainForm.IsDisposed) return;

                // Any earlier notice window is closed and disposed first, so at most one notice is
                // tracked at a time.
                CloseDesktopNoticeForm();

                var frm = new FormDesktopNotice();
                bool marked = false;
                // The decision is marked as shown only when the form is actually shown, and only
                // once.
                frm.Shown += delegate
                {
                    if (marked) return;
                    marked = true;
                    MarkDesktopNoticeShown(decision);
                };
                // The click handler captures this decision and main form, so it acts on the notice
                // it was created with.
                frm.PrimaryButtonClick += delegate { HandleDesktopNoticePrimaryClick(decision, mainForm); };
                frm.FormClosed += delegate
                {
                    // The field is cleared only if it still points at this form, so closing an old
                    // form does not forget a newer one.
                    if (_desktopNoticeForm == frm) _desktopNoticeForm = null;
                };

                _desktopNoticeForm = frm;
                frm.ShowNotice(decision, mainForm);
            }
            catch (Exception ex)
            {
                logger?.Error(ex);
            }
        }

        private void HandleDesktopNoticePrimaryClick(DesktopNoticeDecision decision, Form mainForm)
        {
            if (decision == null) return;
            // Action "none" or empty does nothing. For other actions the main window is restored
            // and brought forward first. "app" with param upgrade or renew opens the purchase page
            // with that BuyType, and "url" opens only absolute http or https addresses. A false
            // open result or an exception shows a message.
            string action = decision.PrimaryAction;
            if (string.IsNullOrEmpty(action)) action = "none";
            if (string.Equals(action, "none", StringComparison.OrdinalIgnoreCase)) return;
            string param = decision.PrimaryActionParam ?? "";
            ActivateAndRestoreMain(mainForm);

            try
            {
                bool opened = false;
                if (string.Equals(action, "app", StringComparison.OrdinalIgnoreCase))
                {
                    BuyType? applyBuy = null;
                    if (string.Equals(param, "upgrade", StringComparison.OrdinalIgnoreCase)) applyBuy = BuyType.Upgrade;
                    else if (string.Equals(param, "renew", StringComparison.OrdinalIgnoreCase)) applyBuy = BuyType.Renew;
                    // An "app" param other than upgrade or renew returns without the message.
                    if (!applyBuy.HasValue) return;
                    opened = OpenBrowserBuySimpleVip(applyBuy.Value, mainForm);
                }
                else if (string.Equals(action, "url", StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(param)) return;
                    Uri target;
                    if (Uri.TryCreate(param, UriKind.Absolute, out target)
                        && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps))
                    {
                        opened = OpenBrowser(target.AbsoluteUri);
                    }
                }
                else
                {
                    // Unknown actions return silently, without the message.
                    return;
                }

                if (!opened)
                {
                    XtraMessageBox.Show(mainForm, "无法打开该内容", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception en)
            {
                logger?.Error(en);
                XtraMessageBox.Show(mainForm, "无法打开该内容", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ActivateAndRestoreMain(Form mainForm)
        {
            if (mainForm == null || mainForm.IsDisposed) return;
            // A minimized window is set back to Normal before it is brought forward and activated.
            if (mainForm.WindowState == FormWindowState.Minimized) mainForm.WindowState = FormWindowState.Normal;
            mainForm.BringToFront();
            mainForm.Activate();
        }

        private void CloseDesktopNoticeForm()
        {
            if (_desktopNoticeForm == null) return;
            try
            {
                if (!_desktopNoticeForm.IsDisposed)
                {
                    // Close raises FormClosed, whose handler also clears the field. The field is
                    // still set to null afterwards, even when Close or Dispose throws.
                    _desktopNoticeForm.Close();
                    _desktopNoticeForm.Dispose();
                }
            }
            catch (Exception ex)
            {
                logger?.Error(ex);
            }
            _desktopNoticeForm = null;
        }

        /// <summary>
        /// HasPackage is false when there is no online package, no expiry text, or expiry text
        /// DateTime.TryParse cannot read under the current culture.
        /// </summary>
        private DesktopNoticeMemberSnapshot BuildDesktopNoticeMemberSnapshot()
        {
            CustomOnlineLicense online = UserLicense?.Online as CustomOnlineLicense;
            if (online?.Package?.plainText == null)
                return new DesktopNoticeMemberSnapshot { HasPackage = false };
            string expireRaw = online.Package.plainText.expire;
            if (string.IsNullOrEmpty(expireRaw))
                return new DesktopNoticeMemberSnapshot { HasPackage = false };
            DateTime expireTime;
            if (!DateTime.TryParse(expireRaw, out expireTime))
                return new DesktopNoticeMemberSnapshot { HasPackage = false };

            bool isTrial = online.Trial;
            // A package whose free field equals "true" in any letter case counts as a trial even
            // when the license does not; for example, "True" sets it.
            if (!isTrial && online.Package.plainText.free != null
                && online.Package.plainText.free.ToLower().Equals("true"))
                isTrial = true;
            // The server's plan name is preferred; when it is empty the name comes from
            // GetVipDisplayNameWithoutTrial.
            string vipDisplayName = online.Package.plainText.comboName;
            if (string.IsNullOrEmpty(vipDisplayName))
                vipDisplayName = GetVipDisplayNameWithoutTrial(online.VipType);
            return new DesktopNoticeMemberSnapshot
            {
                HasPackage = true,
                IsTrial = isTrial,
                VipType = online.VipType,
                VipDisplayName = vipDisplayName,
                ExpireRaw = expireRaw,
                ExpireTime = expireTime
            };
        }

        /// <summary>
        /// Free and unlisted levels fall to the default, which gives the same name as Professional.
        /// </summary>
        private string GetVipDisplayNameWithoutTrial(EnumVipType vipType)
        {
            switch (vipType)
            {
                case EnumVipType.Inlet: return "入门版";
                case EnumVipType.Basic: return "基础版";
                case EnumVipType.Professional: return "专业版";
                case EnumVipType.Flagship: return "旗舰版";
                default: return "专业版";
            }
        }

        /// <summary>
        /// Same lookup as the touch-purchase flags, but against the desktop notice flags file; any
        /// miss or error yields new flags.
        /// </summary>
        private DesktopNoticeAccountFlags LoadDesktopNoticeAccountFlags(string userId)
        {
            try
            {
                DesktopNoticeFlagsRoot root = JsonHelp.Readjson<DesktopNoticeFlagsRoot>(ConfigPath.Pribevik5DesktopNoticeFlagsFilePath);
                if (root != null && root.accounts != null && root.accounts.ContainsKey(userId))
                {
                    DesktopNoticeAccountFlags one = root.accounts[userId];
                    if (one != null) return one;
                }
            }
            catch (Exception ex)
            {
                logger?.Error(ex);
            }
            return new DesktopNoticeAccountFlags();
        }

        /// <summary>
        /// Same read, update and write pattern as SaveTouchPurchaseAccountFlags, keeping other
        /// accounts' entries in the desktop notice flags file.
        /// </summary>
        private void SaveDesktopNoticeAccountFlags(string userId, DesktopNoticeAccountFlags flags)
        {
            try
            {
                string path = ConfigPath.Pribevik5DesktopNoticeFlagsFilePath;
                string dir = System.IO.Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir) && !System.IO.Directory.Exists(dir))
                    System.IO.Directory.CreateDirectory(dir);
                DesktopNoticeFlagsRoot root = JsonHelp.Readjson<DesktopNoticeFlagsRoot>(path);
                if (root == null) root = new DesktopNoticeFlagsRoot();
                if (root.accounts == null) root.accounts = new Dictionary<string, DesktopNoticeAccountFlags>();
                // Indexer assignment replaces an existing entry for the user or adds one.
                root.accounts[userId] = flags;
                JsonHelp.Writejson(root, path);
            }
            catch (Exception ex)
            {
                logger?.Error(ex);
            }
        }
    }
}
