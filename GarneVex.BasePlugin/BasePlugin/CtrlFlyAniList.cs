/*
 * Hosts a Chromium page that lists saved flight routes for the globe and connects it to an object
 * the page's script can call. Init must run before the other public methods. It reads the route
 * list from a JSON file next to the workspace, creates the browser, registers the callback object,
 * and hooks globe mouse events. When the page first finishes loading, the list is pushed into it
 * as a JSON string. AddFlyPath, StopAni and UnregisterGlobeEvent pass their work to that callback
 * object, which gets the same list instance and file path.
 */
using CefSharp;
using CefSharp.WinForms;
using DevExpress.XtraEditors;
using DalnoLin.Controls;
using GarneVex.BasePlugin.Classes;
using GarneVex.CommonTools;
using GarneVex.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace GarneVex.BasePlugin
{
    /// <summary>
    /// 飞行路线列表
    /// </summary>
    public partial class CtrlFlyAniList : XtraUserControl
    {
        /// <summary>
        /// 谷歌内核浏览器
        /// </summary>
        private ChromiumWebBrowser chromeBrowser;
        /// <summary>
        /// 回调类
        /// </summary>
        private FlyAniHandleCefCallback flyAniHandleCefCallback;
        /// <summary>
        /// 地球
        /// </summary>
        private IFormMain formMain => VelviVio.Instance.MainForm;
        /// <summary>
        /// 页面路径
        /// </summary>
        private string url = Path.Combine(ConfigPathBase.DllConfigDirPath, "treeFly.html");
        /// <summary>
        /// 保存飞行路线的文件路径
        /// </summary>
        private string lineFilePath = string.Empty;
        /// <summary>
        /// 飞行线路集合
        /// </summary>
        private List<FlyAniListItem> flyAniListItems = new List<FlyAniListItem>();

        /// <summary>
        /// 是否正在初始化
        /// </summary>
        private bool isInit = true;

        public CtrlFlyAniList()
        {
            InitializeComponent();

        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Init can run again for another workspace, so the old browser is removed from the
            // control and isInit is reset so the new page receives the list once.
            Controls.Clear();
            isInit = true;
            //飞行路线存储在工程目录下
            lineFilePath = Path.Combine(formMain.WorkSpaceMgr.WorkPath.Replace(".tpz", ""), "FlyAniInfos.json");
            // The workspace path without ".tpz" is used as a folder, so proj\site.tpz gives
            // proj\site\FlyAniInfos.json. When no file exists yet, the page starts with an empty
            // list.
            if (File.Exists(lineFilePath))
            {
                flyAniListItems = JsonHelp.Readjson<List<FlyAniListItem>>(lineFilePath);
            }
            else
            {
                flyAniListItems = new List<FlyAniListItem>();
            }
            chromeBrowser = new ChromiumWebBrowser(url);
            chromeBrowser.Dock = DockStyle.Fill;
            //启用WCF，并将回调对象绑定到浏览器
            CefSharpSettings.WcfEnabled = true;
            // Legacy binding exposes the registered object to page script without the page having
            // to bind it explicitly.
            chromeBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
            // The callback receives the same list reference that is serialized on first load, plus
            // the path it can save to. It gets the browser so it can run script back in the page.
            flyAniHandleCefCallback = new FlyAniHandleCefCallback(flyAniListItems, formMain, lineFilePath);
            flyAniHandleCefCallback.webBrowser = chromeBrowser;
            chromeBrowser.JavascriptObjectRepository.Register("FlyAniHandleCefCallback", flyAniHandleCefCallback, false, BindingOptions.DefaultBinder);
            chromeBrowser.LoadingStateChanged += ChromeBrowser_LoadingStateChanged;
            chromeBrowser.FrameLoadEnd += ChromeBrowser_FrameLoadEnd;
            Controls.Add(chromeBrowser);
            // 需要注销场景鼠标事件
            formMain.GlobeControl.MouseClick -= GlobeControl_MouseClick;
            // Removing each handler before adding it keeps exactly one subscription when Init is
            // called repeatedly.
            formMain.GlobeControl.MouseClick += GlobeControl_MouseClick;
            formMain.GlobeControl.MouseUp -= GlobeControl_MouseUp;
            formMain.GlobeControl.MouseUp += GlobeControl_MouseUp;
        }

        /// <summary>
        /// 渲染页面后根据显示比例调整浏览器显示比例
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChromeBrowser_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            // 只处理主frame
            if (e.Frame.IsMain)
            {
                float screenScale = WinFormCommonHelper.GetComputerScreenScale();
                // Only a scale outside 0.99 to 1.01 counts as non-100%, which avoids zooming on
                // rounding noise.
                if (screenScale > 1.01 || screenScale < 0.99)
                {
                    // 显示比例不为1时，按固定比例缩放页面
                    double zoom = 0.85;
                    // SetZoomLevel takes a level rather than a factor, and log2(0.85) ≈ -0.234 is
                    // the level passed.
                    double logBase = Math.Log(zoom, 2);
                    chromeBrowser?.SetZoomLevel(logBase);
                }

            }
        }

        /// <summary>
        /// 地球鼠标弹起事件，用来暂停飞行
        /// </summary>
        private void GlobeControl_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The pause happens only while a route page is open and playing. Errors are logged
                // here instead of escaping into the globe's event dispatch.
                if (flyAniHandleCefCallback.currentPage != null && flyAniHandleCefCallback.isPlay)
                {
                    formMain.GlobeControl.GlobeManipulator.PauseFlight();
                }
            }
            catch (Exception ec)
            {
                VelviVio.Instance.LogManager.Logger.Error(ec);
            }
        }

        /// <summary>
        /// 地球单击事件
        /// </summary>
        private void GlobeControl_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 网站页面加载完成激活js调用
        /// </summary>
        private void ChromeBrowser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            if (!e.IsLoading)
            {
                // LoadingStateChanged fires on both start and finish and again on reloads, so
                // isInit limits the list push to the first completed load after Init.
                if (isInit)
                {
                    string strJson = JsonHelp.ObjectToJson(flyAniListItems);
                    // Backslashes and single quotes are escaped so the JSON survives inside the
                    // single-quoted script literal, for example a\b becomes a\\b in the script
                    // text.
                    strJson = strJson?.Replace("\\", "\\\\").Replace("'", "\\'");
                    chromeBrowser?.GetBrowser().MainFrame.ExecuteJavaScriptAsync("setRoamList('" + strJson + "')");
                    isInit = false;
                }
            }
        }

        /// <summary>
        /// 停止飞行路线动画
        /// </summary>
        public void StopAni()
        {
            flyAniHandleCefCallback?.StopAni();
        }

        /// <summary>
        /// 释放浏览器
        /// </summary>
        public void DisposeBrowser()
        {
            if (chromeBrowser != null)
                chromeBrowser.LoadingStateChanged -= ChromeBrowser_LoadingStateChanged;
            chromeBrowser?.Dispose();
        }

        /// <summary>
        /// Detaches both globe handlers added by Init and asks the callback to drop its own. Init
        /// must have run, because the callback is created there.
        /// </summary>
        public void UnregisterGlobeEvent()
        {
            // 取消原地球单击事件
            formMain.GlobeControl.MouseClick -= GlobeControl_MouseClick;
            formMain.GlobeControl.MouseUp -= GlobeControl_MouseUp;
            flyAniHandleCefCallback.UnregisterGlobeEvent();
        }

        /// <summary>
        /// 新的飞行路线
        /// </summary>
        /// <param name="flyAniListItem"></param>
        public void AddFlyPath(FlyAniListItem flyAniListItem)
        {
            // The shared route list and file path live in the callback, so adding a route goes
            // through it.
            flyAniHandleCefCallback.AddAlongLinePath(flyAniListItem);
        }
    }
}
