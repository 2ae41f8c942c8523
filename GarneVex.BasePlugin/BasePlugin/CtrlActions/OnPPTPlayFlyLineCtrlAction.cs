/*
 * Shows and hides a web-page overlay on the globe that lists the workspace's fly-through routes
 * from FlyAniInfos.json. The first Run builds the TxWebView and registers a
 * FlyAniHandleCefCallback object so page scripts can call back into it. When routes exist, it also
 * pushes the route list and a scaled item height to the page after every finished load. Later Runs
 * reload and re-show the same view. While the overlay is up, a globe mouse-down that CanDrillPick
 * accepts stops the camera flight and tells the page that playback ended. CloseListPage is also
 * handed to the callback object; it hides the overlay, stops any flight and unhooks the mouse
 * handler.
 */
using CefSharp;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.BasePlugin.Classes;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Frame;
using Path = System.IO.Path;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr("演示汇报漫游", "打开演示汇报漫游列表页面")]
    public class OnPPTPlayFlyLineCtrlAction : _CtrlAction
    {
        private TxWebView webUI;
        bool isExitPPT = false;
        private string flyUrl = Path.Combine(ConfigPathBase.PluginDirectoryPath, "fly.html");
        public OnPPTPlayFlyLineCtrlAction()
        {
            // Subscribed in the constructor, so the overlay is hidden whenever the main form
            // switches to the cover screen, whether or not the list was opened through Run.
            Main.MainFormTypeChanged += Main_MainFormTypeChanged;
        }

        /// <summary>
        /// 当封面显示时 演示汇报工具栏不需要显示 当包含操作界面时需要显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_MainFormTypeChanged(object sender, EventArgs e)
        {
            // Only the StartForScreen switch is handled; other form types leave the overlay as it
            // is.
            if (Main.MainFormType == MainFormType.StartForScreen)
            {
                if (webUI != null)
                    webUI.Show = false;

            }
        }

        private void Globe_MouseDown(object sender, MouseEventArgs e)
        {
            if (webUI != null && webUI.Show == true)
            {
                // The flight is cut short only when CanDrillPick returns true for the click
                // position.
                bool isDrillPick = webUI.CanDrillPick(e.X, e.Y);
                if (isDrillPick)
                {
                    Globe.GlobeManipulator.StopFlight();
                    // The script is sent only once the browser is initialized; before that, only
                    // the flight stop happens.
                    if (webUI.Browser.IsBrowserInitialized)
                    {
                        webUI?.Browser?.GetMainFrame().ExecuteJavaScriptAsync("setPlaybackEnd()");//播放结束
                    }
                }
            }
        }

        /// <summary>
        /// Set on every Run and read by the load handler when it fires, so a reload after a
        /// workspace change reads the file of the new workspace.
        /// </summary>
        string flylineJsonPath = "";
        /// <summary>
        /// Run。
        /// </summary>
        public override void Run(params object[] data)
        {
            flylineJsonPath = Path.Combine(Main.WorkSpaceMgr.WorkPath.Replace(".tpz", ""), "FlyAniInfos.json");

            // A true first argument closes the list instead of opening it; false or any other
            // argument takes the open path.
            if (data != null && data.Length > 0 && data[0] is bool)
            {
                if ((bool)data[0])
                {
                    CloseListPage();
                    return;
                }
            }
            if (webUI != null)
            {
                // When the overlay is already visible, nothing is done, so a repeated click does
                // not reload the page.
                if (webUI.Show)
                {
                    return;
                }
            }

            // Removing the handler before adding it keeps exactly one subscription, however often
            // Run is called.
            Globe.MouseDown -= Globe_MouseDown;
            Globe.MouseDown += Globe_MouseDown;

            var flyAniLists = new List<FlyAniListItem>();
            if (webUI == null)
            {

                // Without the file the list stays empty, so no load handler is attached below and
                // the page gets no route data.
                if (File.Exists(flylineJsonPath))
                    flyAniLists = JsonHelp.Readjson<List<FlyAniListItem>>(flylineJsonPath);

                webUI = new TxWebView(flyUrl, Globe, Globe.Width, Globe.Height);
                webUI.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                // The callback object gets the list, the main window and the file path, plus
                // CloseListPage and the browser set just below, so the page can act on routes and
                // close itself.
                var flyCefsharp = new FlyAniHandleCefCallback(flyAniLists, Main, flylineJsonPath);
                flyCefsharp.closeAction = new Action(CloseListPage);
                flyCefsharp.offBrowser = webUI.Browser;
                webUI.Browser.JavascriptObjectRepository.Register("FlyAniHandleCefCallback", flyCefsharp, true);


                // The load handler is attached only when routes existed at the first Run, and it
                // then stays for every later reload.
                if (flyAniLists != null && flyAniLists.Count > 0)
                {
                    webUI.Browser.LoadingStateChanged += (sender, e) =>
                    {
                        // Runs after every finished load, including the reloads from Run and
                        // CloseListPage. It re-reads the file so the page and the callback object
                        // get the newest list.
                        if (e.IsLoading == false)
                        {
                            if (File.Exists(flylineJsonPath))
                                flyAniLists = JsonHelp.Readjson<List<FlyAniListItem>>(flylineJsonPath);

                            flyCefsharp.flyAniLists = flyAniLists;

                            //电脑屏幕缩放比调整
                            float flyAniListsItemHeight = Convert.ToSingle(Math.Round(200 * WinFormCommonHelper.GetComputerScreenScale(), 2));
                            // The item height is 200 times the screen scale, rounded to two
                            // places; at a scale of 1.25 the page receives '250'.
                            webUI?.Browser?.GetMainFrame().ExecuteJavaScriptAsync($"setFlyAniListsItemHeight('{flyAniListsItemHeight}')");

                            string json = Newtonsoft.Json.JsonConvert.SerializeObject(flyAniLists);
                            // JsonConvert.ToString with a single-quote delimiter turns the JSON
                            // text into an escaped JavaScript string literal, so the page receives
                            // the list as a string.
                            webUI?.Browser?.GetMainFrame().ExecuteJavaScriptAsync("setSeletRoamData(" + Newtonsoft.Json.JsonConvert.ToString(json, '\'') + ")");
                        }
                    };
                }
            }
            else
            {
                // The page reloads before it is shown again, so the load handler above pushes
                // fresh data.
                webUI.Reload();
                webUI.Show = true;
            }
        }

        /// <summary>
        /// 隐藏漫游界面
        /// </summary>
        public void CloseListPage()
        {
            if (webUI != null)
            {
                webUI.Show = false;
                // Reloading after hiding resets the page state for the next time it is shown.
                webUI.Reload();
            }

            Globe.GlobeManipulator.StopFlight();
            isExitPPT = false;
            // Unhooks the click handler, so globe clicks no longer stop flights while the list is
            // closed.
            Globe.MouseDown -= Globe_MouseDown;
        }

    }
}
