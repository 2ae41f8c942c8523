/*
 * Hosts a CefSharp Chromium browser in a form and exposes a subclass instance to page JavaScript
 * under ObjectName. The constructor creates the browser, optionally installs handlers that clear
 * the context menu and forward keys, chooses or creates the host form, and registers the object.
 * These virtual members run inside the base constructor, so subclass overrides of ObjectName,
 * AddWebControl and BindObject run before the subclass constructor body. After each page load a
 * script binds the object if it is missing, and load errors become Disconnected or Aborted calls.
 */
using CefSharp;
using CefSharp.WinForms;
using System;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Controls.FormBase;
using GarneVex.Core;

namespace GarneVex.Controls.Entity.WebView
{
    /// <summary>
    /// 用于与JS交互的基本类型
    /// </summary>
    public abstract class BaseObjectForJs
    {
        /// <summary>
        /// 用于页面运行彻底中断（由浏览器主动断开会话）
        /// </summary>
        public abstract void Aborted();

        /// <summary>
        /// 用于页面运行彻底中断（由用户导致断开会话）
        /// </summary>
        public abstract void Disconnected();

        //对象名称
        public abstract string ObjectName { get; set; }

        /// <summary>
        /// Passed to UnRegisterKeyAction when the host form closes.
        /// </summary>
        private string key = "";

        private CustomMenuHandler _menuHandler = new CustomMenuHandler();

        private CustomKeyHandler _keyHandler = new CustomKeyHandler();

        public BaseObjectForJs(string m_strUrl, Size size, string title, XtraFormBase form = null, bool isWebSetHandler = true)
        {
            RequestContextSettings settings = new RequestContextSettings();
            RequestContext rc = new RequestContext(settings);
            // Each instance gets its own RequestContext built from default settings.
            WebBrowser = new ChromiumWebBrowser(m_strUrl, rc);
            // When false, the browser keeps CefSharp's default menu and keyboard handling.
            // KeyEvent is still subscribed below, but this browser only raises it when KeyHandler
            // is installed here.
            if (isWebSetHandler)
            {
                WebBrowser.MenuHandler = MenuHandler;
                WebBrowser.KeyboardHandler = KeyHandler;//设置浏览器键盘监听事件
            }

            var setting = new CefSharp.BrowserSettings(false)
            {
                //开启插件支持 如支持PDF
                Plugins = CefState.Enabled,
                //开启本地资源跨域
                FileAccessFromFileUrls = CefState.Enabled
            };
            WebBrowser.BrowserSettings = setting;
            ///启用 WCF 服务。 默认为false
            CefSharpSettings.WcfEnabled = true;
            KeyHandler.KeyEvent += KeyHandler_KeyEvent;
            // Must run before the FormClosing subscription because it assigns WbViewForm.
            AddWebControl(form, size, title);

            ////当窗口关闭时调用
            WbViewForm.FormClosing += WbViewForm_FormClosing;
            //绑定对象
            BindObject();
        }

        /// <summary>
        /// Opens DevTools only when the CefWindowsKeyCodeF12 app setting is exactly "true"
        /// (case-sensitive). A missing setting does nothing.
        /// </summary>
        private void KeyHandler_KeyEvent(object sender, KeyEventArgs e)
        {
            string isopenDev = System.Configuration.ConfigurationManager.AppSettings["CefWindowsKeyCodeF12"];
            if (isopenDev != null)
            {
                if (e.WindowsKeyCode == (int)Keys.F12 && isopenDev.Equals("true"))//监听F12按键事件
                {
                    WebBrowser?.ShowDevTools();
                }
            }
        }

        /// <summary>
        /// Uses the supplied form or a new FrmWbView. The browser control is added only when that
        /// form raises Load.
        /// </summary>
        public virtual void AddWebControl(XtraFormBase form, Size size, string title)
        {
            if (form == null)
            {
                WbViewForm = new FrmWbView();
            }
            else
            {
                WbViewForm = form;
            }
            WbViewForm.Size = size;
            WbViewForm.Text = title;
            WbViewForm.Load += WbViewForm_Load;
        }

        private void WbViewForm_Load(object sender, EventArgs e)
        {
            //通过Invoke操作主线程线程内容
            WbViewForm.BeginInvoke(new MethodInvoker(() =>
            {
                ///将体位布局设置为填满
                WebBrowser.Dock = DockStyle.Fill;
                /// 将创建的浏览器控件添加到form的控件面板中
                WbViewForm.Controls.Add(WebBrowser);
            }));
        }

        private void WbViewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            VelviVio.Instance.MainForm.GlobeControl.UnRegisterKeyAction(key);
        }

        public virtual CustomMenuHandler MenuHandler
        {
            get { return _menuHandler; }
        }

        public CustomKeyHandler KeyHandler
        {
            get { return _keyHandler; }
        }

        public ChromiumWebBrowser WebBrowser { get; set; }

        public XtraFormBase WbViewForm { get; set; }

        public virtual void FrmShow()
        {
            // Shows the form at the top-left relative to the main form's GlobeControl. Does
            // nothing when no form is set.
            WbViewForm?.FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.TopLeft);
        }

        public virtual void BindObject()
        {
            /// 从async方法中注册对象通过远程通讯
            WebBrowser.JavascriptObjectRepository.Register(ObjectName, this, true, BindingOptions.DefaultBinder);
            // 过滤载入错误的HTML页面
            WebBrowser.LoadingStateChanged += WebBrowser_LoadingStateChanged;
            //偶尔加载首页时会出现崩溃
            WebBrowser.LoadError += WebBrowser_LoadError;
        }
        /// <summary>
        /// 打开开发者调试工具
        /// </summary>
        public void showDevTools()
        {
            WebBrowser?.ShowDevTools();
        }

        private void WebBrowser_LoadError(object sender, LoadErrorEventArgs e)
        {
            // Only these two error codes reach the subclass; every other load error is ignored.
            if (e.ErrorCode == CefErrorCode.InternetDisconnected)
            {
                Disconnected();
            }
            else if (e.ErrorCode == CefErrorCode.Aborted)
            {
                Aborted();
            }
        }

        private void WebBrowser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            // 这里判断如果页面加载完成，就自动执行绑定对象的js
            if (!(e.IsLoading))
            {
                // 绑定对象的js
                string script = "if(window." + ObjectName + "== undefined){CefSharp.BindObjectAsync('" + ObjectName + "')}";

                WebBrowser.GetMainFrame().ExecuteJavaScriptAsync(script);
            }
        }

        public void ExecuteJavaScriptAsync(string args)
        {
            // Returns silently before the browser is initialized; the script is dropped, not
            // queued.
            if (!WebBrowser.IsBrowserInitialized)
            {
                return;
            }
            WebBrowser?.GetMainFrame().ExecuteJavaScriptAsync(args);
        }
    }

    /// <summary>
    /// Raises KeyEvent from OnPreKeyEvent and returns false there, so the key still reaches the
    /// page. OnKeyEvent returns true, reporting every key as handled at that later stage.
    /// </summary>
    public class CustomKeyHandler : IKeyboardHandler
    {
        public event EventHandler<KeyEventArgs> KeyEvent;

        public virtual bool OnKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type,
            int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey) => true;

        public bool OnPreKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode,
            int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut)
        {
            KeyEvent?.Invoke(this, new KeyEventArgs()
            {
                IsSystemKey = isSystemKey,
                KType = type,
                Modifiers = modifiers,
                NativeKeyCode = nativeKeyCode,
                WindowsKeyCode = windowsKeyCode
            });

            return false;
        }
    }

    /// <summary>
    /// Shares its name with the WinForms KeyEventArgs. Within this namespace the name refers to
    /// this class, which is why the F12 handler can read WindowsKeyCode.
    /// </summary>
    public class KeyEventArgs : EventArgs
    {
        public KeyType KType { get; set; }

        public int WindowsKeyCode { get; set; }

        public int NativeKeyCode { get; set; }

        public CefEventFlags Modifiers { get; set; }

        public bool IsSystemKey { get; set; }
    }

    /// <summary>
    /// Clears the menu model and returns true from RunContextMenu and OnContextMenuCommand, so no
    /// right-click menu appears.
    /// </summary>
    public class CustomMenuHandler : IContextMenuHandler
    {
        public virtual void OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame,
            IContextMenuParams parameters, IMenuModel model)
        {
            // 禁止打开右键菜单
            model.Clear();
        }

        public virtual bool OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame,
            IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags) => true;

        public virtual void OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame)
        {
        }

        public virtual bool RunContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame,
            IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback) => true;
    }
}
