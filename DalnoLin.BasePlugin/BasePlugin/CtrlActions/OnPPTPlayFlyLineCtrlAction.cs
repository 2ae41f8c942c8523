/*
 * A ribbon action that shows a web page listing saved fly-through animations read from
 * FlyAniInfos.json in the workspace folder. The page is drawn in a HUD control on the globe. The
 * constructor creates the hidden HUD view and hooks the globe's mouse events, which forward input
 * to the page while a GSOWebUI exists. Run either closes the list when passed true, or loads the
 * JSON, builds a GSOWebUI and registers a callback object for the page. Once the page finishes
 * loading, Run pushes the screen scale and the filtered list into it. CloseListPage hides the
 * view, pauses and clears the animation pages, and drops the GSOWebUI, which stops the forwarding.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using DalnoLin.Frame;
using DalnoLin.Core;
using GeoScene.Globe;
using System.Windows.Forms;
using GarneVex.CommonTools;
using CefSharp;
using System.IO;
using Newtonsoft.Json;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Forms;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("演示汇报漫游", "打开演示汇报漫游列表页面")]
    public class OnPPTPlayFlyLineCtrlAction : _CtrlAction
    {
        private GSOHudImgWebView hudWebView;
        private GSOWebUI webUI;
        private bool isExitPPT = false;
        private string flylineJsonPath = "";
        private string flyUrl = Path.Combine(ConfigPathBase.PluginDirectoryPath, "fly.html");

        public OnPPTPlayFlyLineCtrlAction()
        {
            InitWebView();
            // The view stays hidden until Run has loaded a page and sent it data.
            hudWebView.Visible = false;

            (Globe as Control).MouseMove -= globeControl_MouseMove;
            (Globe as Control).MouseDown -= globeControl_MouseDown;
            (Globe as Control).MouseUp -= globeControl_MouseUp;
            (Globe as Control).MouseWheel -= Globe_MouseWheel;
            (Globe as Control).MouseMove += globeControl_MouseMove;
            (Globe as Control).MouseDown += globeControl_MouseDown;
            (Globe as Control).MouseUp += globeControl_MouseUp;
            (Globe as Control).MouseWheel += Globe_MouseWheel;
        }

        private void Globe_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel events reach the page only while a GSOWebUI exists and its view is visible.
            if(webUI == null || hudWebView?.Visible != true)
            {
                return;
            }
            webUI?.OnMouseWheel(e);
        }

        private void globeControl_MouseMove(object sender, MouseEventArgs e)
        {
            MouseEventArgs arg = e as MouseEventArgs;
            // When the check returns true the move is not forwarded; otherwise it goes to the page
            // under the same guard as the wheel handler.
            bool bln = Globe.Globe.CheckHudControlsNaviMouseEnable(arg.X, arg.Y);
            if (bln)
            {

            }
            else
            {
                if (webUI == null || hudWebView?.Visible != true)
                {
                    return;
                }
                webUI?.OnMouseMove(arg);
            }
        }

        private void globeControl_MouseDown(object sender, MouseEventArgs e)
        {
            MouseEventArgs arg = e as MouseEventArgs;
            bool bln = Globe.Globe.CheckHudControlsNaviMouseEnable(arg.X, arg.Y);
            // When the check passes, a press pauses the first animation page if it is playing and
            // calls setPlaybackEnd() in the page. Otherwise the press goes to the page as a
            // mouse-down (false). This branch has no visibility check, only the null-conditional
            // on webUI.
            if (bln)
            {
                var page = Main.GlobeControl.Globe.AnimationPages.GetAt(0);
                if (page != null && page.IsPlaying == true)
                {
                    page.Pause();
                    webUI?.mBrowser.GetMainFrame().ExecuteJavaScriptAsync("setPlaybackEnd()");
                }
            }
            else
            {
                webUI?.OnMouseClick(arg, false);
            }
        }

        private void globeControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (webUI == null || hudWebView?.Visible != true)
            {
                return;
            }
            // true marks a mouse-up, pairing with the false sent on mouse-down.
            webUI?.OnMouseClick(e as MouseEventArgs,true);
        }

        public override void Run(params object[] data)
        {
            // Rebuilt on every run from the current workspace: D:\p\a.tpz gives
            // D:\p\a\FlyAniInfos.json.
            flylineJsonPath = Path.Combine(Main.WorkSpaceMgr.WorkPath.Replace(".tpz", ""), "FlyAniInfos.json");
            // A leading true closes the list instead of opening it; false or any other argument
            // falls through to the open path.
            if (data != null && data.Length > 0 && data[0] is bool)
            {
                if ((bool)data[0] == true)
                {
                    CloseListPage();
                    return;
                }
            }

            if (hudWebView?.Visible == true) return;
            if (hudWebView == null)
            {
                InitWebView();
            }
            // The panel is shown only once a page has loaded and received its data.
            hudWebView.Visible = false;
            // With no file, or a null or empty list, the view stays hidden and no page is created.
            if (File.Exists(flylineJsonPath))
            {
                var flyAniLists = JsonHelp.Readjson<List<FlyAniListItem>>(flylineJsonPath);
                if (flyAniLists != null && flyAniLists.Count > 0)
                {
                    webUI = new GSOWebUI(flyUrl, hudWebView, Globe);
                    hudWebView.Visible = false;
                    // The callback gets the list, Main and the JSON path, and reaches
                    // CloseListPage through closeAction. Registering it as async lets the page
                    // bind it through CefSharp.BindObjectAsync.
                    FlyAniHandleCefCallback fac = new FlyAniHandleCefCallback(flyAniLists, Main,flylineJsonPath);
                    fac.closeAction = () => { CloseListPage(); };
                    fac.offBrowser = webUI.mBrowser;
                    webUI.mBrowser.JavascriptObjectRepository.Register("FlyAniHandleCefCallback", fac, true);
                    // Runs on every completed load of this browser, so a reload pushes the data
                    // again.
                    webUI.mBrowser.LoadingStateChanged += (object sender, LoadingStateChangedEventArgs e) =>
                    {
                        if (!e.IsLoading)
                        {
                            // Binds the callback only if the page has not defined
                            // window.CefSharpCallBack.
                            string jsCodeBind = "if(window.CefSharpCallBack == undefined){CefSharp.BindObjectAsync('FlyAniHandleCefCallback')}";
                            webUI?.mBrowser.GetMainFrame().ExecuteJavaScriptAsync(jsCodeBind);

                            List<FlyAniListItem> deletedListItems = new List<FlyAniListItem>();
                            // Entries with fewer than two viewpoints are removed, but only when
                            // more than one entry exists, so a lone entry is always kept. E.g.
                            // three entries with 5, 1 and 3 viewpoints leave the 5 and 3 ones. A
                            // null ViewPoints stays, since null < 2 is false for a nullable int.
                            // The callback holds this same list object, so it sees the removals
                            // too.
                            if (flyAniLists.Count > 1)
                            {
                                foreach (var item in flyAniLists)
                                {
                                    if (item.ViewPoints?.Count < 2)
                                    {
                                        deletedListItems.Add(item);
                                    }
                                }
                                foreach (var item in deletedListItems)
                                {
                                    flyAniLists.Remove(item);
                                }
                            }

                            float scale = WinFormCommonHelper.GetComputerScreenScale();
                            webUI?.mBrowser.GetMainFrame().ExecuteJavaScriptAsync(string.Format("setGetComputerScreenScale('{0}')", scale));

                            string flyGroupJson = JsonConvert.SerializeObject(flyAniLists);
                            // Backslashes are doubled first and quotes escaped second, so the JSON
                            // survives inside the single-quoted JavaScript literal. Reversing the
                            // order would double the backslashes added for the quotes.
                            flyGroupJson = flyGroupJson.Replace("\\", "\\\\").Replace("'", "\\'");
                            webUI?.mBrowser.GetMainFrame().ExecuteJavaScriptAsync("setSeletRoamData('" + flyGroupJson + "')");
                            hudWebView.Visible = true;
                        }

                    };
                }
            }
        }

        public void CloseListPage()
        {
            if (hudWebView != null)
            {
                hudWebView.Visible = false;
            }
            // Only the first animation page is paused, then every page is removed.
            var page = Main.GlobeControl.Globe.AnimationPages.GetAt(0);
            if (page != null)
                page.Pause();
            Main.GlobeControl.Globe.AnimationPages.RemoveAll();
            // With webUI null the mouse handlers stop forwarding; the HUD view is kept and reused
            // by the next Run.
            webUI = null;
            isExitPPT = false;
        }

        public void InitWebView()
        {
            float scale = WinFormCommonHelper.GetComputerScreenScale();
            hudWebView = new GSOHudImgWebView();
            hudWebView.Name = "PPTFlylineView";
            // Created at 1×1 with neither dimension fixed.
            hudWebView.Width = 1;
            hudWebView.Height = 1;
            hudWebView.WidthFixed = false;
            hudWebView.HeightFixed = false;
            Globe.Globe.AddHudControl(hudWebView);
            // Looked up by name, so this string must match the Name set above.
            Globe.Globe.MoveBottomHudControlByName("PPTFlylineView");
        }
    }
}
