/*
 * Builds a window that shows a local HTML page in an embedded Chromium browser and exposes a
 * callback object to the page's script. On construction it loads the local online-map config,
 * downloads a remote copy and keeps it if its version is newer, then narrows the data to the one
 * tab matching the requested type. The browser and the callback object are created only when the
 * form loads, and are unhooked when it closes. A close request from the callback is marshalled
 * back to the form's own thread.
 */
using CefSharp;
using CefSharp.WinForms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarneVex.BasePlugin.Classes.OnlineMap;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Http;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.BasePlugin.Forms.OnlineLayer
{
    public partial class FormOnlineMapResources : XtraFormBase
    {
        /// <summary>
        /// Tab type keys compared against each resource tab's rootType when filtering the config.
        /// </summary>
        public static string strOnlineMap = "map";     //地图
        public static string strSpecialMap = "ztmap";  //专题图

        /// <summary>
        /// Must be set before UpdateOnlineMapResources runs, because the filter reads it.
        /// </summary>
        public string strMapType;

        private ChromiumWebBrowser chromeBrowser;
        private string url = System.IO.Path.Combine(ConfigPath.CurrentResourcesDirPath, "在线图源", "index.html");

        private OnlineMapResourceCallBack onlineMap;
        private OnlineMapData mapData;

        private HttpHelp httpHelp;
        private bool isInit = true;
        /// <summary>
        /// Order matters: strMapType is assigned before the config is filtered, and userVipType is
        /// set afterwards on whichever mapData the filter left, before Load hands it to the
        /// callback object.
        /// </summary>
        public FormOnlineMapResources(string onlineUrl, string mapTabType)
        {
            strMapType = mapTabType;
            InitializeComponent();
            UpdateOnlineMapResources(onlineUrl);

            IAuthentication authentication = VelviVio.Instance.MainForm.Authority;
            // Free or trial licences map to 0, every other licence to 1.
            if (authentication.UserLicense.VipType == EnumVipType.Free || authentication.UserLicense.Trial)
            {
                mapData.userVipType = 0;
            }
            else
            {
                mapData.userVipType = 1;
            }
        }

        /// <summary>
        /// 更新在线图源配置文件
        /// </summary>
        /// <param name="onlineUrl"></param>
        private void UpdateOnlineMapResources(string onlineUrl)
        {
            Cursor = Cursors.WaitCursor;
            httpHelp = new HttpHelp();
            // The local config is the fallback when the download fails or the remote copy is
            // unreadable.
            mapData = JsonHelp.Readjson<OnlineMapData>(ConfigPath.OnlineMapConfig);
            string saveFile = System.IO.Path.Combine(ConfigPath.CurrentResourcesDirPath, "Config", "OnlineMapTempConfig.json");
            if (httpHelp.DownLoadFile(onlineUrl, saveFile, "", 5000, 2000))
            {
                OnlineMapData onlineMap = JsonHelp.Readjson<OnlineMapData>(saveFile);
                if (onlineMap != null)
                {
                    Version onlineVersion = Version.Parse(onlineMap.version);
                    Version localVersion = Version.Parse(mapData.version);
                    // Version compares numeric parts, so local "1.2" against online "1.10" counts
                    // as older and the online copy replaces and overwrites the local file.
                    // Version.Parse throws on a malformed version string.
                    if (localVersion.CompareTo(onlineVersion) < 0)
                    {
                        mapData = onlineMap;
                        JsonHelp.Writejson(mapData, ConfigPath.OnlineMapConfig);
                    }
                }
                // The downloaded temp file is removed whether or not it was adopted.
                File.Delete(saveFile);
            }
            else
            {
                Cursor = Cursors.Default;
                VelviVio.Instance.LogManager.Logger.Error("网络环境请求失败-在线图源配置文件下载失败");
            }

            //只保留要显示的标签
            OnlineMapData onlineMaps = new OnlineMapData();
            onlineMaps.resources = new List<ResourcesTab>();
            onlineMaps.version = mapData.version;
            onlineMaps.userVipType = mapData.userVipType;
            if (strMapType == strOnlineMap)
            {
                ResourcesTab resourcesTab = mapData.resources.Where(a => a.rootType == strOnlineMap).FirstOrDefault();
                if (resourcesTab != null)
                {
                    onlineMaps.resources.Add(resourcesTab);
                }
            }
            else if (strMapType == strSpecialMap)
            {
                ResourcesTab resourcesTab = mapData.resources.Where(a => a.rootType == strSpecialMap).FirstOrDefault();
                if (resourcesTab != null)
                {
                    onlineMaps.resources.Add(resourcesTab);
                }
            }

            // If the type matches neither key, or no tab has that rootType, the full config is
            // kept rather than an empty one. For example, "ztmap" with a matching tab leaves
            // mapData holding only that tab.
            if (onlineMaps.resources.Count != 0)
            {
                mapData = onlineMaps;
            }
        }

        private void FormOnlineLayerResources_Load(object sender, EventArgs e)
        {
            InitWebBrowser();
        }

        private void InitWebBrowser()
        {
            chromeBrowser = new ChromiumWebBrowser(url)
            {
                Dock = DockStyle.Fill,
                MenuHandler = new MenuHandler()
            };
            // Legacy binding makes the registered object available to the page without the script
            // having to bind it first.
            CefSharpSettings.WcfEnabled = true;
            chromeBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;

            onlineMap = new OnlineMapResourceCallBack(mapData, this);
            onlineMap.CloseEvent += OnlineMap_CloseEvent;
            onlineMap.webBrowser = chromeBrowser;
            // Registered before the browser is added to Controls, so the object is in place when
            // the page script runs, under the name "OnlineMapResource".
            chromeBrowser.JavascriptObjectRepository.Register("OnlineMapResource", onlineMap, false, BindingOptions.DefaultBinder);
            chromeBrowser.LoadingStateChanged += ChromeBrowser_LoadingStateChanged;
            chromeBrowser.FrameLoadEnd += ChromeBrowser_FrameLoadEnd;
            Controls.Add(chromeBrowser);
        }

        /// <summary>
        /// 解决浏览器显示太大，帧结束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChromeBrowser_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            if (e.Frame.IsMain)
            {
                float rate = WinFormCommonHelper.GetComputerScreenScale();
                // Zoom is adjusted only when display scaling differs from 100% by more than 1%.
                // For example, 1.25 triggers it and 1.0 does not.
                if (rate > 1.01 || rate < 0.99)
                {
                    double zoomLevel = 0.85;
                    // log2(0.85) is about -0.234, and that value is passed to SetZoomLevel.
                    double value = Math.Log(zoomLevel, 2);
                    chromeBrowser?.SetZoomLevel(value);
                }
            }
        }

        private void OnlineMap_CloseEvent(object sender, EventArgs e)
        {
            // BeginInvoke queues Close on the UI thread, so the event can safely come from a
            // thread other than the form's own.
            this.BeginInvoke(new Action(() =>
            {
                this.Close();
            }));
        }

        private void ChromeBrowser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            if (!e.IsLoading)
            {
                if (isInit)
                {
                }

            }
        }

        private void FormOnlineMapResources_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaches the handler and the browser reference so the callback object no longer
            // points back into this closed form.
            onlineMap.ClearPreviewLayer();
            onlineMap.CloseEvent -= OnlineMap_CloseEvent;
            onlineMap.webBrowser = null;
            onlineMap = null;
        }
    }
}
