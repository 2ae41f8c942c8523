/*
 * Floating base-map toolbar in the globe's lower-left corner, shown as a web view. It is built
 * when the main form loads: the local resource description is read, and a remote copy is
 * downloaded and adopted when it is newer or when no local copy exists. The chosen description is
 * passed to OnlineMapFloatWebView. Globe resizes reset its bottom margin by screen scale, and Run
 * does nothing because the toolbar is created at load.
 */
using CefSharp;
using CefSharp.WinForms;
using System;
using GarneVex.BasePlugin.Classes.OnlineMap;
using GarneVex.Core;
using GarneVex.CommonTools;
using System.IO;
using GarneVex.CommonTools.Http;
using DalnoLin.Controls;
using DevExpress.XtraEditors;

namespace GarneVex.BasePlugin.CtrlActions.OnlineMap
{
    /// <summary>
    /// 地球左下角的底图浮动工具栏
    /// </summary>
    [ActionAttr("球左下角底图浮动工具栏", "球左下角底图浮动工具栏")]
    public class OnOpenOnlineMapFloatingToolbarCtrlAction : _CtrlAction
    {
        private OnlineMapFloatWebView floatWebview { get; set; }

        private OnlineMapFloatToollResource mapFloatToollResource;

        private string htmlPath = Path.Combine(ConfigPath.CurrentResourcesDirPath, "在线图源\\floatResouceDist", "index.html");
        private string url = "https://appupdate.example/LSV5/FloatMapResource/floatMapResource.json";

        private string localJson = Path.Combine(ConfigPath.CurrentResourcesDirPath, "Config", "floatMapResource.json");
        public OnOpenOnlineMapFloatingToolbarCtrlAction()
        {
            Main.FormLoaded += Main_FormLoaded;
            Globe.SizeChanged += Globe_SizeChanged;
        }

        private void Globe_SizeChanged(object sender, EventArgs e)
        {
            if (floatWebview != null)
            {
                // The margin scales with DPI, e.g. 20 at a scale of 1.5 gives 30.
                floatWebview.BottomMargin = (int)(20 * WinFormCommonHelper.GetComputerScreenScaleByDpi());
            }
        }

        private void InitWebview()
        {
            mapFloatToollResource = JsonHelp.Readjson<OnlineMapFloatToollResource>(localJson);
            HttpHelp httpHelp = new HttpHelp();
            string downloadTmpPath = Path.Combine(ConfigPath.CurrentResourcesDirPath, "Config", "OnlineMapFloatTemp.json");
            // When the download fails, the local description is used as is and may be null.
            if (httpHelp.DownLoadFile(url, downloadTmpPath))
            {
                var remoteResource = JsonHelp.Readjson<OnlineMapFloatToollResource>(downloadTmpPath);

                if (remoteResource != null && mapFloatToollResource != null)
                {
                    // Version compares field by field as numbers, so local 1.2.0 against remote
                    // 1.10.0 adopts the remote copy; a malformed version string makes Parse throw.
                    Version remoteVersion = Version.Parse(remoteResource.version);
                    Version localVersion = Version.Parse(mapFloatToollResource.version);

                    // 比较版本号
                    if (localVersion.CompareTo(remoteVersion) < 0)
                    {
                        mapFloatToollResource = remoteResource;
                        // Saving the newer copy over the local file lets later starts begin from
                        // it.
                        JsonHelp.Writejson(mapFloatToollResource, localJson);
                    }
                }
                else if (remoteResource != null && mapFloatToollResource == null)
                {
                    mapFloatToollResource = remoteResource;
                    JsonHelp.Writejson(mapFloatToollResource, localJson);
                }
                // The temp file is deleted only after a successful download.
                File.Delete(downloadTmpPath);
            }

            // Uses the globe's size at load time; later size changes only adjust BottomMargin.
            floatWebview = new OnlineMapFloatWebView(htmlPath, Main.GlobeControl, Globe.Width, Globe.Height, mapFloatToollResource);
        }

        private void Browser_BrowserInitialized(object sender, EventArgs e)
        {

            floatWebview.Browser.ShowDevTools();
        }

        private void Main_FormLoaded(object sender, EventArgs e)
        {
            InitWebview();
        }

        public override void Run(params object[] data)
        {

        }

    }
}
