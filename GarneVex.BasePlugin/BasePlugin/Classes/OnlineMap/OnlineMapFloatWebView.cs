/*
 * Hosts the online map float tool page in a TxWebView and exposes an OnlineMapFloatToollCallBack
 * to the page's JavaScript as OnlineMapFloatTool. The object is registered with CefSharp, and the
 * page is asked to bind it, either at once or when the browser finishes initializing. Every
 * completed page load then calls the callback's triggerInit.
 */
using CefSharp;
using DevExpress.XtraTreeList;
using Newtonsoft.Json.Linq;
using System;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Classes.Flatten;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.GlobeEngineExtension;
using DalnoLin.Controls;
using DalnoLin.Scene;
using DalnoLin.Utility;
using System.Windows.Forms;

namespace GarneVex.BasePlugin.Classes.OnlineMap
{
    public class OnlineMapFloatWebView : TxWebView
    {
        public OnlineMapFloatToollCallBack toollCallBack { get; private set; }
        public OnlineMapFloatWebView(string url, TxSceneControl sceneControl, int width, int height, OnlineMapFloatToollResource onlineMapFloatToollResource)
            : base(url, sceneControl, width, height)
        {
            // Twenty pixels times the screen DPI factor, truncated; a factor of 1.5 gives 30.
            this.BottomMargin = (int)(20 * WinFormCommonHelper.GetComputerScreenScaleByDpi());
            Browser.LoadingStateChanged += Browser_LoadingStateChanged;
            Browser.BrowserInitialized += Browser_BrowserInitialized;
            this.toollCallBack = new OnlineMapFloatToollCallBack(onlineMapFloatToollResource,this);
            // Registered as an asynchronous binding, so its methods return promises in JavaScript.
            Browser.JavascriptObjectRepository.Register("OnlineMapFloatTool", this.toollCallBack, true, BindingOptions.DefaultBinder);
            // Covers a browser that was already initialized before the BrowserInitialized handler
            // was attached. The undefined check keeps a repeated run of the script from binding
            // the object again.
            if (Browser.IsBrowserInitialized)
            {
                string script = "if(window.OnlineMapFloatTool== undefined){CefSharp.BindObjectAsync('OnlineMapFloatTool')}";
                Browser.GetMainFrame()?.ExecuteJavaScriptAsync(script);
            }
        }

        /// <summary>
        /// 浏览器初始化完成
        /// </summary>
        private void Browser_BrowserInitialized(object sender, EventArgs e)
        {
            string script = "if(window.OnlineMapFloatTool== undefined){CefSharp.BindObjectAsync('OnlineMapFloatTool')}";
            Browser.GetMainFrame()?.ExecuteJavaScriptAsync(script);
        }
        private void Browser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            // Only the end of a load triggers triggerInit. The null check covers a load that ends
            // before toollCallBack is assigned.
            if (!e.IsLoading)
            {
                this.toollCallBack?.triggerInit();
            }
        }

    }
}
