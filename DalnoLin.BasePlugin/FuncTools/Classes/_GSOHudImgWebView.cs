/*
 * _GSOHudImgWebView is a globe HUD control that owns a GSOWebUI and shows its rendered page. The
 * constructor adds the control to the globe, subscribes it to the globe's mouse and keyboard
 * events and builds the browser on a local file URL. It then registers an object for page script.
 * Each forwarding handler passes input to WebUI only while the control is Visible. After every
 * finished load, a script binds the registered object unless the page already has it.
 */
using GeoScene.Globe;
using CefSharp.OffScreen;
using CefSharp;

namespace DalnoLin.FuncTools.Classes
{
    public class _GSOHudImgWebView : GSOHudImgWebView
    {
        private DalnoLin.Core.SceneControl _globe;
        public GSOWebUI WebUI { get; set; }
        private string _url = "";
        public _GSOHudImgWebView(float width, float height,
                                            GeoScene.Data.EnumAlign align,
                                            string name, string url, object objectToBind, string objectName, Core.SceneControl globe)
        {
            _globe = globe;
            Align = GeoScene.Data.EnumAlign.LeftTop;
            Width = width; Height = height;
            // Fixed width and height keep the HUD at the size given here, which GSOWebUI compares
            // against each painted frame.
            WidthFixed = true; HeightFixed = true;
            Name = name;
            NaviMouseEnable = true;//determin whether this layer will be selected when you click mouse,without this mouse event will not be monitored
            NaviPosCheckEnable = true;
            NaviPosCheckValue = 190;

            globe.Globe.AddHudControl(this);//将UI加入

            globe.MouseMove -= globeControl_MouseMove;
            globe.MouseDown -= globeControl_MouseDown;
            globe.MouseUp -= globeControl_MouseUp;

            globe.KeyPress -= Globe_KeyPress;
            globe.KeyDown -= Globe_KeyDown;
            globe.KeyUp -= Globe_KeyUp;

            globe.MouseMove += globeControl_MouseMove;
            globe.MouseDown += globeControl_MouseDown;
            globe.MouseUp += globeControl_MouseUp;

            globe.KeyPress += Globe_KeyPress;
            globe.KeyDown += Globe_KeyDown;
            globe.KeyUp += Globe_KeyUp;

            globe.PreviewKeyDown += Globe_PreviewKeyDown;

            // The url argument is treated as a local path; _url keeps the prefixed form that
            // ReloadUrl reuses.
            _url = "file:///" + url;
            WebUI = new GSOWebUI(_url, (int)width, (int)height, this, globe);
            // The object is registered as async, so the page gets it only through
            // CefSharp.BindObjectAsync, which the load handler below calls.
            WebUI.mBrowser.JavascriptObjectRepository.Register(objectName, objectToBind, isAsync: true, options: BindingOptions.DefaultBinder);
            WebUI.mBrowser.LoadingStateChanged += (sender, e) =>
            {
                if (!e.IsLoading)
                {
                    //exec the BindObjectAsync function in js
                    var str = "if(window." + objectName + "== undefined){CefSharp.BindObjectAsync('" + objectName + "')}";
                    WebUI?.mBrowser.GetMainFrame().ExecuteJavaScriptAsync(str);
                }
            };
        }
        /// <summary>
        /// Changes only the HUD's dimensions; the browser's render size is set separately through
        /// WebUI.SetSize.
        /// </summary>
        public void SetSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
        private void Globe_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            if (Visible)
            {
                WebUI?.OnPreViewKeyDown(e);
            }
        }

        private void Globe_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (Visible)
            {
                WebUI?.OnKeyUp(e);
            }
        }

        private void Globe_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (Visible)
            {
                WebUI?.OnKeyDown(e);
            }
        }

        private void Globe_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Visible)
            {
                WebUI?.OnKeyPress(e);
            }
        }

        /// <summary>
        /// Reloads the file URL built in the constructor, including the 100 ms block inside SetUrl.
        /// </summary>
        public void ReloadUrl()
        {
            WebUI.SetUrl(_url);
        }
        private void globeControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (Visible) WebUI?.OnMouseMove(e);
        }

        /// <summary>
        /// Mouse down is sent as a press (false) and mouse up as a release (true), both at the
        /// globe-relative position.
        /// </summary>
        private void globeControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (Visible) WebUI?.OnMouseClick(e, false);
        }

        private void globeControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (Visible) WebUI?.OnMouseClick(e, true);
        }
    }
}
