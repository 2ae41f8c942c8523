/*
 * Keeps one shared HUD image view and one GSOWebUI in static state to show a web page over the
 * globe. setVisible and getVisible create the view on first use; setPPTUrl shows the view, creates
 * the browser on its first call and afterwards only changes the URL. While the view is visible,
 * globe mouse events are forwarded to the browser. removeHudWebView clears both so the next call
 * rebuilds them, and CefSharpCallBack holds the methods that the page's script can call.
 */
using CefSharp;

using GeoScene.Globe;

using System;
using System.Diagnostics;
using System.Windows.Forms;

using DalnoLin.Core;
using DalnoLin.Edit3DPPT;

namespace DalnoLin.Edit3DPPT
{
    public class PPTWebViewHelper
    {
        private static GSOHudImgWebView pptWebView { get; set; } = null;
        public static GSOWebUI pptWebUI { get; set; } = null;

        /// <summary>
        /// Read from the main form when the class is first used, so the main form and its globe
        /// control must already exist by then.
        /// </summary>
        private static GSOGlobeControl globeControl { get; set; } = GarneVex.Instance.MainForm.GlobeControl;

        public static void setVisible(bool visible)
        {
            if (pptWebView == null)
            {
                initWebView();
            }
            pptWebView.Visible = visible;
            // Terrain hit testing on mouse move is turned off while the page is shown and back on
            // when it is hidden.
            globeControl.Globe.MouseMoveHitTerrainEnable = !visible;
        }

        public static bool getVisible()
        {
            if (pptWebView == null)
            {
                initWebView();
            }
            return pptWebView.Visible;
        }

        public static void setPPTUrl(string pptUrl)
        {
            setVisible(true);
            if (pptWebUI == null)
            {
                // pptWebView is set at this point, because setVisible(true) above created it if
                // needed.
                pptWebUI = new GSOWebUI(pptUrl, pptWebView, globeControl);
                var com = new CefSharpCallBack();
                // Registers the callback object under the name CefSharpCallBack with async
                // binding, so calls from script return promises.
                pptWebUI.mBrowser.JavascriptObjectRepository.Register("CefSharpCallBack", com, isAsync: true, options: BindingOptions.DefaultBinder);
                pptWebUI.mBrowser.LoadingStateChanged += (object sender, LoadingStateChangedEventArgs e) =>
                {
                    // Runs after every finished load, so each newly loaded page binds the object
                    // unless window already has it.
                    if (!e.IsLoading) // 网页加载完成
                    {
                        var executeJsString = $"if(window.CefSharpCallBack == undefined){{CefSharp.BindObjectAsync('CefSharpCallBack')}}";
                        pptWebUI?.mBrowser.GetMainFrame().ExecuteJavaScriptAsync(executeJsString);
                    }
                };
            }
            else
            {
                pptWebUI.SetUrl(pptUrl);
            }
        }

        private static void initWebView()
        {
            // Any earlier control with this name is removed, so only one exists on the globe.
            if (globeControl.Globe.GetHudControlByName("hudPPTWebview") != null)
            {
                globeControl.Globe.RemoveHudControlByName("hudPPTWebview");
            }

            pptWebView = new GSOHudImgWebView();
            pptWebView.Width = 1;
            pptWebView.Height = 1;
            pptWebView.WidthFixed = false;
            pptWebView.HeightFixed = false;
            pptWebView.Name = "hudPPTWebview";
            pptWebView.NaviMouseEnable = true;
            pptWebView.NaviPosCheckEnable = true;
            pptWebView.NaviPosCheckValue = 190;

            globeControl.Globe.AddHudControl(pptWebView);
            globeControl.Globe.MoveBottomHudControl(pptWebView);

            // Detaching first means that a repeated initialization, for example after
            // removeHudWebView, still leaves each handler attached only once.
            globeControl.MouseMove -= globeControl_MouseMove;
            globeControl.MouseDown -= globeControl_MouseDown;
            globeControl.MouseUp -= globeControl_MouseUp;

            globeControl.MouseMove += globeControl_MouseMove;
            globeControl.MouseDown += globeControl_MouseDown;
            globeControl.MouseUp += globeControl_MouseUp;
        }

        private static void globeControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (pptWebView == null) return;

            bool isMouseHudControl = globeControl.Globe.CheckHudControlsNaviMouseEnable(e.X, e.Y);

            if (pptWebView.Visible) pptWebUI?.OnMouseMove(e);
        }

        private static void globeControl_MouseDown(object sender, MouseEventArgs e)
        {
            // A press over HUD controls that take navigation mouse input is kept from the page, so
            // a click on a globe button does not also click the page.
            bool isMouseHudControl = globeControl.Globe.CheckHudControlsNaviMouseEnable(e.X, e.Y);
            if (isMouseHudControl)
            {
                return;
            }

            if (pptWebView == null) return;
            if (pptWebView.Visible) pptWebUI?.OnMouseClick(e, false);
        }

        private static void globeControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (pptWebView == null) return;
            if (pptWebView.Visible) pptWebUI?.OnMouseClick(e, true);
        }

        public static void removeHudWebView()
        {
            // The view and the web UI are cleared only when the named control is present;
            // otherwise both fields stay as they are.
            if (globeControl.Globe.GetHudControlByName("hudPPTWebview") != null)
            {
                globeControl.Globe.RemoveHudControlByName("hudPPTWebview");
                pptWebView = null;
                pptWebUI = null;
            }
        }
    }

    public class CefSharpCallBack
    {
        /// <summary>
        /// 添加新页面
        /// </summary>
        public void addNewPage()
        {
            var pagesmanagerdockbar = GarneVex.Instance.MainForm.DockBarManager[typeof(PagesManagerControl)];
            if (pagesmanagerdockbar != null && pagesmanagerdockbar.Control is PagesManagerControl)
            {
                var managerControl = pagesmanagerdockbar.Control as PagesManagerControl;
                // Bound methods are called off the UI thread, so the page is added and the web
                // view hidden through Invoke on the dock control.
                managerControl?.Invoke(new Action(() =>
                {
                    managerControl.AddNewPage(null, null);
                    PPTWebViewHelper.setVisible(false);
                }));
            }
        }

        public void openUrlByDefaultBrowser(string url)
        {
            GarneVex.Instance.MainForm?.InvokeTask(() =>
            {
                // Only absolute http or https URLs are opened, through Process.Start on the main
                // form's task; a relative path or a file URL, for example, is ignored.
                if (!string.IsNullOrEmpty(url)
                    && Uri.TryCreate(url, UriKind.Absolute, out Uri uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    Process.Start(uri.AbsoluteUri);
                }
            });
        }
    }
}
