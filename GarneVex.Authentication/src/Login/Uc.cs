using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Authentication.Class;
using GarneVex.Core;

namespace GarneVex.Authentication.Login
{
    /// <summary>
    /// 登录面板接口: what FrmLogin asks of each of its panels.
    /// </summary>
    public interface IUc
    {
        /// <summary>Shows a message on the panel (empty clears it).</summary>
        void SetErrorInfo(string message);
    }

    /// <summary>
    /// 登录面板基类 (account, phone, register and offline-licence panels of FrmLogin): the signed-in configuration of the
    /// current authority, and the event that tells FrmLogin a panel finished its sign-in or licence step.
    /// </summary>
    public class Uc : XtraUserControl, IUc
    {
        /// <summary>
        /// Read on every access; null when the authority is not a CustomAuthority.
        /// </summary>
        protected CustomAuthority customLogin
        {
            get { return VelviVio.Instance.MainForm?.Authority as CustomAuthority; }
        }

        /// <summary>保存的用户配置信息</summary>
        public UserConfig UserConfigInfo
        {
            get { return customLogin?.UserConfigInfo; }
        }

        /// <summary>API 配置信息</summary>
        public ApiConfig ApiConfigInfo
        {
            get { return customLogin?.ApiConfigInfo; }
        }

        /// <summary>
        /// Raised when the panel completed its step; it may be raised from a worker thread.
        /// </summary>
        public event EventHandler<OperationSuccessEventArgs> OperationSuccess;

        protected void OnOperationSuccess(OperationType type, object args)
        {
            OperationSuccess?.Invoke(this, new OperationSuccessEventArgs(type, args));
        }

        public virtual void SetErrorInfo(string message)
        {
        }

        /// <summary>
        /// Called by FrmLogin for a key pressed anywhere in the form while this panel shows.
        /// </summary>
        public virtual void OnUcAccount_KeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }
    }

    /// <summary>
    /// 登录/授权方式: the step a panel completed.
    /// </summary>
    public enum OperationType
    {
        /// <summary>账号密码登录</summary>
        Account,
        /// <summary>手机验证码登录</summary>
        Phone,
        /// <summary>手机号注册（注册后即登录）</summary>
        Register,
        /// <summary>授权文件</summary>
        File,
        /// <summary>加密狗</summary>
        BoxHard,
        /// <summary>授权服务器</summary>
        BoxServer
    }

    /// <summary>
    /// 离线授权方式 (UcOutLine).
    /// </summary>
    public enum OutlineType
    {
        File,
        BoxHard,
        BoxServer
    }

    public class OperationSuccessEventArgs : EventArgs
    {
        public OperationSuccessEventArgs(OperationType type, object args)
        {
            Type = type;
            Args = args;
        }

        public OperationType Type { get; }

        /// <summary>AccountSuccess, PhoneLoginSuccessArgs or OutLineApplyArgs.</summary>
        public object Args { get; }
    }

    /// <summary>账号密码登录成功</summary>
    public class AccountSuccess
    {
        public string Account { get; set; }
        public string Password { get; set; }
        public string Token { get; set; }
    }

    /// <summary>手机验证码登录（或注册）成功</summary>
    public class PhoneLoginSuccessArgs
    {
        public string Phone { get; set; }
        public string Code { get; set; }
        public string Token { get; set; }
    }

    /// <summary>
    /// 埋点操作码 of the sign-in panels.
    /// </summary>
    public enum NetOperatorEnum
    {
        点击登录网络代理设置 = 5153
    }
}
