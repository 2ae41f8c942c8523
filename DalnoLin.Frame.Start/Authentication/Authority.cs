// Program D's sign-in and licence object, missing from the tree (FormMain.InitLoginManager creates
// DalnoLin.Authentication.Authority from BIN/packages/GarneVexDll/GarneVex.Authentication.dll): written after program G's
// twin (GarneVex.Authentication.Authority), typed on DalnoLin.Core and program D's licence entities (DalnoLin.Controls).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Controls.Entity;
using DalnoLin.Core;
using DalnoLin.Core.Interface;
using DalnoLin.Core.Interface.Authority;

namespace DalnoLin.Authentication
{
    /// <summary>
    /// 授权管理：离线许可（授权文件、加密狗、授权服务器）由地球引擎的许可检查给出；没有许可时弹出许可配置窗口。
    /// </summary>
    public class Authority : IAuthentication
    {
        protected ILog logger;

        public Authority()
        {
            // The logger is created per concrete type, so subclass log lines carry the subclass name.
            logger = GarneVex.Instance.LogManager.CreateLog(this.GetType());
            FuncitionDics = new List<IFuncitionDic>();
            LicenseItems = new List<ILicenseItem>();//初始化许可
        }

        /// <summary>
        /// 初始化配置
        /// </summary>
        public virtual void InitConfig()
        {
        }

        /// <summary>
        /// 登陆状态改变
        /// </summary>
        public event EventHandler LoginStateChanged;

        /// <summary>
        /// 功能码字典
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
                // Generated once per instance, so UserId keeps the same suffix for the whole run.
                if (string.IsNullOrEmpty(_curUniqueId))
                {
                    _curUniqueId = Guid.NewGuid().ToString();
                }
                return _curUniqueId;
            }
        }

        /// <summary>
        /// 当前的授权ID（设备机器码）
        /// </summary>
        public string LicenseId
        {
            get { return License.LicenseId; }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public virtual string UserId
        {
            get { return LicenseId + "_" + CurUniqueId; }
        }

        public IFuncitionDic FindByKey(string key)
        {
            return FuncitionDics.Where(o => o.Key == key).FirstOrDefault();
        }

        public void AppendFuncitionDics(IFuncitionDic funcition)
        {
            FuncitionDics.Add(funcition);
        }

        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="isLogin">是否允许向服务器发送请求</param>
        /// <returns>登陆成功返回true</returns>
        public bool Login(bool isLogin = false)
        {
            Form targetFrm = GarneVex.Instance.MainForm as Form;
            if (targetFrm != null)
                targetFrm.Cursor = Cursors.WaitCursor;
            bool offline = false, online = false;
            // Offline is tried first; either path succeeding counts as logged in.
            if (IsOfflineLogin) offline = InitOfflineLicenses();//登陆离线
            if (IsOnlineLogin | isLogin) online = InitOnlineLicenses();//登陆在线
            if (targetFrm != null)
                targetFrm.Cursor = Cursors.Default;

            bool isLogined = offline | online;
            if (isLogined)
            {
                LoginStateChanged?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                // Without a licence the licence window is shown; it either gets a licence or ends the program.
                logger.Info("未找到可用许可");
                var frm = this.LoginForm;
                frm.TopLevel = true;
                frm.ShowDialog();
                return Login(true);
            }
            return isLogined;
        }

        /// <summary>
        /// 当前授权信息
        /// </summary>
        public virtual IGsoLicense License
        {
            get { return new GsoLicense(this); }
        }

        /// <summary>
        /// 是否支持离线登陆
        /// </summary>
        public virtual bool IsOfflineLogin
        {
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
        /// 当前授权许可对应的用户信息
        /// </summary>
        public virtual IUserLicense UserLicense { get; set; } = new UserLicense();

        /// <summary>
        /// 当前产品Id
        /// </summary>
        public virtual int ProgressProductId { get { return (int)ProductId.DalnoLinFrame; } }

        /// <summary>
        /// 获取登陆窗体
        /// </summary>
        public virtual Form LoginForm
        {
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
            // Cleared first so a failed check never leaves a stale offline licence behind.
            UserLicense.Offline = null;
            var licenseResult = License.IsLicenseAvailable(ProgressProductId);
            if (licenseResult.Item1)
            {
                UserLicense.Offline = licenseResult.Item2;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 初始化在线许可
        /// </summary>
        public virtual bool InitOnlineLicenses()
        {
            // This product has no online login: any online licence is cleared and the login fails.
            UserLicense.Online = null;
            return false;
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
        /// 添加一个许可
        /// </summary>
        public void AppendLicenseItem(ILicenseItem item)
        {
            // Licence keys are unique in the list: a duplicate key updates the existing entry.
            var find = LicenseItems.Where(o => o.LicenseKey == item.LicenseKey).FirstOrDefault();
            if (find != null)
            {
                find.License = item.License;
                find.LicenseName = item.LicenseName;
            }
            else
            {
                LicenseItems.Add(item);
            }
        }

        /// <summary>
        /// 当授权信息注册检验完毕后在工具条中执行功能
        /// </summary>
        public void LicenseVerification(Action action)
        {
            if (action == null) return;
            action.Invoke();
        }

        /// <summary>
        /// 获取账户管理控件（本产品无账户）
        /// </summary>
        public IControl GetAccountCtrl()
        {
            return null;
        }

        /// <summary>
        /// 获取登陆信息弹窗（本产品无）
        /// </summary>
        public Form GetFormLogoPurchaseMsg()
        {
            return null;
        }

        /// <summary>
        /// 获取登陆弹窗（本产品无在线登陆）
        /// </summary>
        public Form GetLoginFormByLoginType()
        {
            return null;
        }
    }
}
