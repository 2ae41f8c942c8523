/*
 * Hosts a Chromium browser in a form and exposes the derived object to the page's JavaScript under
 * ObjectName. The constructor builds the browser with its own request context and places it in the
 * supplied form or a new one. It then registers F12 on the main globe control to open developer
 * tools, with the key unregistered when the form closes, and finally binds the object. After
 * binding, every frame load runs a script that asks CefSharp to bind the object if the page does
 * not have it yet. A load failure caused by lost internet calls Disconnected.
 */
using CefSharp;
using CefSharp.WinForms;
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.Controls.Entity.WebView
{
    /// <summary>
    /// 与JS交互的对象接口
    /// </summary>
    public abstract class BaseObjectForJs
    {
        /// <summary>
        /// WEB触发事件后C#执行的方法名（JS端对象名称）
        /// </summary>
        public abstract string ObjectName { get; set; }
        /// <summary>
        /// 标签未连接状态
        /// </summary>
        public abstract void Disconnected();

        /// <summary>
        /// Handle returned by RegisterKeyAction, kept so that FormClosing unregisters exactly this
        /// F12 binding.
        /// </summary>
        private string key = "";
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="m_strUrl">加载的URL</param>
        /// <param name="size">浏览窗口的大小</param>
        /// <param name="title">窗体的标题</param>
        public BaseObjectForJs(string m_strUrl, Size size, string title, XtraFormBase form = null)
        {
            // A separate RequestContext is created for each instance rather than using the shared
            // global one.
            RequestContextSettings settings = new RequestContextSettings();
            RequestContext context = new RequestContext(settings);
            //浏览窗口
            this.WebBrowser = new ChromiumWebBrowser(m_strUrl, context);
            // The form must exist before FormClosing is subscribed. ObjectName must not depend on
            // fields set in a derived constructor, because BindObject reads it while the base
            // constructor is still running.
            this.AddWebControl(form, size, title);
            key = GarneVex.Instance.MainForm.GlobeControl.RegisterKeyAction(Keys.F12, WbViewForm_KeyDown);
            this.WbViewForm.FormClosing += WbViewForm_FormClosing;
            BindObject();
        }

        /// <summary>
        /// 添加浏览试图
        /// </summary>
        /// <param name="size"></param>
        public virtual void AddWebControl(XtraFormBase form, Size size, string title)
        {
            // With no form supplied, a new FrmWbView is created. A supplied form is reused, but
            // its size and title are overwritten.
            if (form == null)
                this.WbViewForm = new FrmWbView();
            else this.WbViewForm = form;
            this.WbViewForm.Size = size;
            this.WbViewForm.Text = title;
            //浏览窗口占满窗体
            this.WebBrowser.Dock = DockStyle.Fill;
            //将浏览窗口添加到窗体控件上
            this.WbViewForm.Controls.Add(this.WebBrowser);
        }

        /// <summary>
        /// 窗体关闭时注销F12快捷键
        /// </summary>
        private void WbViewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            GarneVex.Instance.MainForm.GlobeControl.UnRegisterKeyAction(key);
        }
        /// <summary>
        /// 添加按下F12事件
        /// </summary>
        /// <param name="args"></param>
        private void WbViewForm_KeyDown(PreviewKeyDownEventArgs args)
        {
            var view = WebBrowser;
            if (view == null)
                return;
            WebBrowserExtensions.ShowDevTools(view);
        }

        /// <summary>
        /// 浏览器控件
        /// </summary>
        public ChromiumWebBrowser WebBrowser { get; set; }

        /// <summary>
        /// 窗体视图
        /// </summary>
        public XtraFormBase WbViewForm { get; set; }

        /// <summary>
        /// 窗体显示
        /// </summary>
        public virtual void FrmShow()
        {
            WbViewForm?.FrmShow(GarneVex.Instance.MainForm.GlobeControl, EnumLocation.TopLeft);
        }

        #region 绑定对象
        /// <summary>
        /// 绑定对象
        /// </summary>
        public virtual void BindObject()
        {
            // Registered with async binding, so page scripts call this object's methods
            // asynchronously and get promises back.
            this.WebBrowser.JavascriptObjectRepository.Register(this.ObjectName, this, isAsync:true,options:BindingOptions.DefaultBinder);

            this.WebBrowser.FrameLoadStart += WebBrowser_FrameLoadStart;
            //网络未连接时设置未连接状态
            WebBrowser.LoadError += WebBrowser_LoadError;
        }
        /// <summary>
        /// 网络未连接时设置未连接状态
        /// </summary> 
        private void WebBrowser_LoadError(object sender, LoadErrorEventArgs e)
        {
            //-106 网络未连接
            if (e.ErrorCode == CefErrorCode.InternetDisconnected)
            {
                //标签处于未连接状态(Disconnected)
                this.Disconnected();
            }
        }
        /// <summary>
        /// 启动对象异步调用JS
        /// </summary> 
        private void WebBrowser_FrameLoadStart(object sender, FrameLoadStartEventArgs e)
        {
            // Example: with ObjectName boundObj, the script is if(window.boundObj==
            // undefined){CefSharp.BindObjectAsync('boundObj')}. It runs on every frame load, so
            // navigating to a new page binds the object again.
            string sResult = "if(window." + this.ObjectName + "== undefined){"  //判断内部对象(C#端对象)是否被绑定
                             + "CefSharp.BindObjectAsync('" + this.ObjectName + "')}";

            this.WebBrowser.GetMainFrame().ExecuteJavaScriptAsync(sResult);
        }
        #endregion
        /// <summary>
        /// C#调用JS
        /// </summary>
        /// <param name="args"></param>
        public void ExecuteJavaScriptAsync(String args)
        {
            //判断浏览器是否已初始化
            if (!this.WebBrowser.IsBrowserInitialized)
                return;
            var web = this.WebBrowser;
            if (web == null)
                return;
            // Runs the script in the main frame without waiting for a result. Calls made before
            // the browser is initialized are silently dropped.
            web.GetMainFrame().ExecuteJavaScriptAsync(args);
        }
    }
}
