/*
 * Hosts an offscreen Chromium page inside the scene control as an image widget. Each browser Paint
 * callback copies the frame into a Bitmap that becomes the widget's Image, and mouse and keyboard
 * events from the scene control are mapped to page coordinates and forwarded to the browser host.
 * The constructor's order matters: handlers are hooked, the browser is created, the widget is
 * added and raised, then Resize sizes the browser from the scene control. A static counter shared
 * by all instances records clipboard shortcuts the browser handled so that their key-ups can be
 * marked handled.
 */
using CefSharp;
using CefSharp.OffScreen;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using DalnoLin.Controls;
using GarneVex;
using GarneVex.CommonTools;

namespace GarneVex.Core.Scene
{
    public class TxWebView : ImageWidget
    {
        /// <summary>
        /// Offsets subtracted from page coordinates before they are sent to the browser or used to
        /// sample the painted bitmap in CanDrillPick.
        /// </summary>
        private int leftMargin = 0;
        private int topMargin = 0;
        protected TxSceneControl _globe;
        public string WebUrl { get; private set; }  // 显示的地址
        public string Name = string.Empty;
        /// <summary>
        /// Ratios of the painted frame size to the widget size, set by OnPaint; while they are
        /// still -1 (nothing painted yet), ScreenPos2PagePos passes coordinates through unchanged.
        /// </summary>
        private float m_fXScale = -1;
        private float m_fYScale = -1;
        /// <summary>
        /// Widget size in screen pixels, set by the constructor and by Resize; OnPaint divides by
        /// these, so a zero value skips the frame.
        /// </summary>
        private int imgWidth = 0, imgHeight = 0;
        /// <summary>
        /// Static, so it is shared across every instance: the number of clipboard key-ups still to
        /// be swallowed, raised on key-down of a handled shortcut while shown and lowered by
        /// Globe_KeyUp or ConsumeTreeClipboardKeyUp.
        /// </summary>
        private static int _suppressTreeClipboardKeyUp;
        public ChromiumWebBrowser Browser { get; private set; }
        public TxWebView(string url, TxSceneControl sceneControl, int width, int height)
        {
            this.WebUrl = "file:///" + url;
            this._globe = sceneControl;
            this.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.DrillPickEnabled = true;
            this.DrillPickCheckEnabled = true;
            this.DrillPickOpacity = 0.1f;
            this.Width = imgWidth = width;
            this.Height = imgHeight = height;
            // InitWebUI needs WebUrl and the size fields already set, and Resize must come after
            // it because Resize writes Browser.Size.
            InitializationEvent();
            InitWebUI();
            this._globe.AddWidget(this);
            this._globe.RaiseWidgetToTop(this);
            this.Resize();
            _globe.SizeChanged += _globe_SizeChanged;
        }

        private void _globe_SizeChanged(object sender, EventArgs e)
        {
            // 拼接控件如果隐藏则不需要调整控件大小
            if (!Show) return;
            Resize();
        }

        /// <summary>
        /// 绑定
        /// </summary>
        public virtual void OnBindObject(object objectToBind, string objectName)
        {
            // Registers the object for asynchronous binding, then adds a handler that, whenever a
            // load finishes, runs a script binding it if the page does not have it yet; every call
            // adds another handler.
            Browser.JavascriptObjectRepository.Register(objectName, objectToBind, isAsync: true, options: BindingOptions.DefaultBinder);
            Browser.LoadingStateChanged += delegate (object sender, LoadingStateChangedEventArgs e)
            {
                if (!e.IsLoading)
                {
                    // For objectName "bridge" this yields if(window.bridge==
                    // undefined){CefSharp.BindObjectAsync('bridge')}.
                    string jsToBindObjectAsync = "if(window." + objectName + "== undefined){CefSharp.BindObjectAsync('" + objectName + "')}";
                    Browser.GetMainFrame().ExecuteJavaScriptAsync(jsToBindObjectAsync, "about:blank", 1);
                }
            };
        }

        /// <summary>
        /// The widget takes the full size of the scene control, while the browser gets that size
        /// divided by the DPI scale, capped at 2: 1920x1080 at 1.5 gives a 1280x720 browser, and at
        /// 2.5 gives 960x540.
        /// </summary>
        public virtual void Resize()
        {
            int iWidth = _globe.Width;
            int iHeight = _globe.Height;
            this.Width = imgWidth = iWidth;
            this.Height = imgHeight = iHeight;
            // 和系统屏幕缩放相关
            float fScale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            if(fScale > 2)
            {
                fScale = 2;
            }
            iWidth = (int)(iWidth / fScale);
            iHeight = (int)(iHeight / fScale);
            Browser.Size = new Size(iWidth, iHeight);
        }

        /// <summary>
        /// 页面跳转
        /// </summary>
        public void SetUrl(string url)
        {
            WebUrl = "file:///" + url;
            // Stops the current load and blocks the calling thread for 100 ms before loading the
            // new address.
            Browser.Stop();
            Thread.Sleep(100);
            Browser.Load(WebUrl);
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Reload()
        {
            // Reloads by loading WebUrl again, so after SetUrl it returns to the last address set.
            Browser.Load(WebUrl);
        }

        /// <summary>
        /// 初始化浏览器
        /// </summary>
        private void InitWebUI()
        {
            BrowserSettings browserSettings = new BrowserSettings(false);
            browserSettings.AcceptLanguageList = "zh_CN";  // 解决乱码问题
            RequestContextSettings requestContextSettings = new RequestContextSettings();
            // Each instance builds its own RequestContext from default settings instead of sharing
            // one.
            RequestContext requestContext = new RequestContext(requestContextSettings);
            // The final argument asks for the browser to be created right away;
            // IsBrowserInitialized only turns true later, which is why the input handlers test it
            // before using the host.
            Browser = new ChromiumWebBrowser(WebUrl, browserSettings, requestContext, true);
            Browser.Paint += new EventHandler<OnPaintEventArgs>(OnPaint);
            // Starts at the constructor's size; Resize replaces it immediately afterwards with the
            // DPI-adjusted size.
            Browser.Size = new Size(imgWidth, imgHeight);
        }

        /// <summary>
        /// 用户界面渲染事件
        /// </summary>
        public void OnPaint(object sender, OnPaintEventArgs e)
        {
            // 使用DirectWrite在dc上渲染一个对象时，可能会导致应用程序中出现内存访问冲突。
            // https://github.com/chromiumembedded/cef/issues/2879
            var destWidth = e.Width;
            var destHeight = e.Height;
            // Frames under 8 pixels in either direction are ignored, including the 1-pixel-high
            // frame BumpOffScreenSurface causes, so the image is not replaced by a single-row
            // bitmap.
            if(destWidth < 8 || destHeight < 8)
            {
                return;
            }
            var sourceBuffer = e.BufferHandle;
            // The imgWidth and imgHeight checks guard the scale divisions below against zero.
            if (destWidth > 0 && destHeight > 0 && imgWidth > 0 && imgHeight > 0)
            {
                // CEF's paint buffer is wrapped with a stride of 4 bytes per pixel and copied into
                // a bitmap that owns its pixels. For example, 800 px gives 3200 bytes per row.
                Bitmap bitmap;
                using (var wrapped = new Bitmap(destWidth, destHeight, destWidth * 4, PixelFormat.Format32bppArgb, sourceBuffer))
                {
                    // The wrapper only points at CEF's buffer and is disposed at the end of the
                    // using block; the copy owns its pixels and outlives the callback.
                    bitmap = new Bitmap(wrapped);
                }
                // The previous image is disposed only after the new one is assigned, and never
                // when it is the same object.
                var oldImage = this.Image as IDisposable;
                this.Image = bitmap;
                if (oldImage != null && !ReferenceEquals(oldImage, bitmap))
                {
                    oldImage.Dispose();
                }
                // If the widget is 1600 wide and the frame is 800 wide, the X scale is 0.5, so
                // screen x 700 maps to page x 350.
                m_fXScale = (float)destWidth / imgWidth;
                m_fYScale = (float)destHeight / imgHeight;
            }
        }

        /// <summary>
        /// CEF 离屏面在视觉属性更新时可能不会重绘
        /// </summary>
        public void BumpOffScreenSurface()
        {
            if (Browser == null)
            {
                return;
            }
            // Forces a fresh paint by shrinking the height to 1 and restoring it; sizes under 8
            // are skipped, matching the frames OnPaint ignores.
            var size = Browser.Size;
            if (size.Width < 8 || size.Height < 8)
            {
                return;
            }
            Browser.Size = new Size(size.Width, 1);
            Browser.Size = size;
        }
        private void InitializationEvent()
        {
            // 防止重复注册
            _globe.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.globeControl_MouseMove);
            _globe.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.globeControl_MouseDown);
            _globe.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.globeControl_MouseUp);
            _globe.MouseWheel -= this._globe_MouseWheel;
            _globe.KeyPress -= this.Globe_KeyPress;
            _globe.KeyDown -= this.Globe_KeyDown;
            _globe.KeyUp -= this.Globe_KeyUp;
            _globe.PreviewKeyDown -= this.Globe_PreviewKeyDown;

            // Because each handler is removed first, calling this again still leaves exactly one
            // subscription per handler.
            _globe.MouseMove += new System.Windows.Forms.MouseEventHandler(this.globeControl_MouseMove);
            _globe.MouseDown += new System.Windows.Forms.MouseEventHandler(this.globeControl_MouseDown);
            _globe.MouseUp += new System.Windows.Forms.MouseEventHandler(this.globeControl_MouseUp);
            _globe.MouseWheel += this._globe_MouseWheel;
            _globe.KeyPress += this.Globe_KeyPress;
            _globe.KeyDown += this.Globe_KeyDown;
            this._globe.KeyUp += this.Globe_KeyUp;
            _globe.PreviewKeyDown += this.Globe_PreviewKeyDown;
        }
        /// <summary>
        /// Multiplies by the paint-to-widget ratios; before the first paint it returns the input
        /// point as is.
        /// </summary>
        public virtual Point ScreenPos2PagePos(int x, int y)
        {
            if(m_fXScale < 0 || m_fYScale < 0)
                return new Point(x, y);
            else
                return new Point((int)(x*m_fXScale), (int)(y*m_fYScale));
        }

        private void Globe_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        /// <summary>
        /// True only for Ctrl+C, Ctrl+V, Ctrl+X or Ctrl+A; a null argument gives false.
        /// </summary>
        private static bool IsClipboardShortcut(KeyEventArgs e)
        {
            if (e == null || !e.Control)
            {
                return false;
            }
            return e.KeyCode == Keys.C ||
                e.KeyCode == Keys.V ||
                e.KeyCode == Keys.X ||
                e.KeyCode == Keys.A;
        }

        /// <summary>Suppresses tree clipboard shortcuts after paste/select/copy in the browser (shared with main form).</summary>
        public static bool ConsumeTreeClipboardKeyUp(KeyEventArgs e)
        {
            // Returns true and marks the key-up handled only when it is a clipboard shortcut and
            // the shared counter is positive, using up one count.
            if (!IsClipboardShortcut(e) || _suppressTreeClipboardKeyUp <= 0)
            {
                return false;
            }
            --_suppressTreeClipboardKeyUp;
            e.Handled = true;
            return true;
        }

        private void MarkTreeClipboardSuppressed()
        {
            // Counts only while the page is shown, so shortcuts pressed while it is hidden are
            // never suppressed.
            if (Show)
            {
                ++_suppressTreeClipboardKeyUp;
            }
        }

        private void Globe_KeyUp(object sender, KeyEventArgs e)
        {
            // Same consumption as ConsumeTreeClipboardKeyUp, but only while this view is shown.
            if (!Show || !IsClipboardShortcut(e))
            {
                return;
            }
            if (_suppressTreeClipboardKeyUp > 0)
            {
                --_suppressTreeClipboardKeyUp;
                e.Handled = true;
            }
        }

        private void Globe_KeyDown(object sender, KeyEventArgs e)
        {
            if (!Browser.IsBrowserInitialized || !Show)
            {
                return;
            }
            // Ctrl+C, Ctrl+X and Ctrl+V go to the browser's own commands, with paste going through
            // the focused field first. Ctrl+A selects through script. Other Ctrl combinations send
            // a Ctrl key-down followed by the key, and plain keys send a single key-down.
            if (e.Control && e.KeyCode == Keys.C)
            {
                MarkTreeClipboardSuppressed();
                Browser.Copy();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                MarkTreeClipboardSuppressed();
                // TryPasteIntoFocusedField returns false only when the clipboard has no text, so
                // Browser.Paste runs only then, even if the page has no focused input.
                if (!TryPasteIntoFocusedField())
                {
                    Browser.Paste();
                }
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.X)
            {
                MarkTreeClipboardSuppressed();
                Browser.Cut();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.A)
            {
                MarkTreeClipboardSuppressed();
                TrySelectAllFocusedField();
                e.Handled = true;
            }
            else if (e.Control)
            {
                Browser.GetBrowserHost().SendKeyEvent(new KeyEvent()
                {
                    WindowsKeyCode = (int)Keys.LControlKey,
                    FocusOnEditableField = true,
                    IsSystemKey = false,
                    Type = KeyEventType.KeyDown
                });
                Browser.GetBrowserHost().SendKeyEvent(new KeyEvent()
                {
                    WindowsKeyCode = e.KeyValue,
                    FocusOnEditableField = true,
                    IsSystemKey = false,
                    Type = KeyEventType.KeyDown
                });
            }
            else
            {
                // Only key-downs are sent here; the typed character itself reaches the page as a
                // Char event from Globe_KeyPress.
                KeyEvent keyEvent = new KeyEvent
                {
                    Type = KeyEventType.KeyDown,
                    FocusOnEditableField = true,
                    IsSystemKey = false,
                    WindowsKeyCode = e.KeyValue
                };
                Browser.GetBrowserHost().SendKeyEvent(keyEvent);
            }
        }

        private void Globe_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Browser.IsBrowserInitialized || !Show)
                return;
            KeyEvent keyEvent = new KeyEvent();
            keyEvent.WindowsKeyCode = e.KeyChar;
            keyEvent.FocusOnEditableField = true;
            keyEvent.IsSystemKey = false;
            keyEvent.Type = KeyEventType.Char;
            // Every key press is marked handled while the page is shown, even if the browser does
            // nothing with it.
            e.Handled = true;
            Browser.GetBrowserHost().SendKeyEvent(keyEvent);
        }
        private void _globe_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Browser == null || !Browser.IsBrowserInitialized)
                return;
            Point pntPage = ScreenPos2PagePos(e.X, e.Y);
            if (!IsInsideBrowserClient(pntPage))
                return; // 鼠标不在浏览器区域时 不应该在浏览器中滚动
            // The same wheel delta is passed as both the horizontal and the vertical amount.
            MouseEvent mouseEvent = new MouseEvent(pntPage.X - leftMargin, pntPage.Y - topMargin, CefEventFlags.MiddleMouseButton);
            Browser.GetBrowserHost().SendMouseWheelEvent(mouseEvent, e.Delta, e.Delta);
        }

        protected bool IsInsideBrowserClient(Point pntPage)
        {
            if (Browser == null || !Browser.IsBrowserInitialized)
                return false;
            Size szPage = Browser.Size;
            // Compares against Browser.Size, which is the DPI-divided size set by Resize.
            return (pntPage.X >= 0 && pntPage.Y >= 0 && pntPage.X < szPage.Width && pntPage.Y < szPage.Height);
        }

        /// <summary>
        /// Whether a click at (x, y) on the globe goes through the page to the globe: the page is
        /// hidden, or the point is outside it, or the page is more transparent there than
        /// DrillPickOpacity.
        /// </summary>
        public bool CanDrillPick(int x, int y)
        {
            if (!Show)
                return true;
            Point pntPage = ScreenPos2PagePos(x, y);
            if (!IsInsideBrowserClient(pntPage))
                return true;
            // Inside the page with drill pick disabled, the page always blocks the click.
            if (!DrillPickEnabled)
                return false;
            Bitmap page = this.Image as Bitmap;
            int px = pntPage.X - leftMargin;
            int py = pntPage.Y - topMargin;
            // Before the first paint there is no bitmap, so the click goes through to the globe.
            if (page == null || px < 0 || py < 0 || px >= page.Width || py >= page.Height)
                return true;
            // With the constructor's DrillPickOpacity of 0.1, the threshold is 25.5, so pixels
            // with alpha 0 to 25 let the click through.
            return page.GetPixel(px, py).A < DrillPickOpacity * 255;
        }

        private void globeControl_MouseMove(object sender, MouseEventArgs e)
        {
            Point pntPage = ScreenPos2PagePos(e.X, e.Y);
            if (!IsInsideBrowserClient(pntPage))
                return; // 鼠标不在浏览器区域时 不应该在浏览器中响应鼠标事件
            // Every move carries the left-button flag, whatever buttons are actually pressed.
            MouseEvent mouseEvent = new MouseEvent(pntPage.X - leftMargin, pntPage.Y - topMargin, CefEventFlags.LeftMouseButton);
            if (Browser.IsBrowserInitialized)
                Browser.GetBrowserHost().SendMouseMoveEvent(mouseEvent, false);
        }

        private void globeControl_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseClick(e, false);
        }


        private void globeControl_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseClick(e, true);
        }

        public void OnMouseClick(MouseEventArgs e, bool bMouseUp)
        {
            MouseButtonType type = MouseButtonType.Left;
            Point pntPage = ScreenPos2PagePos(e.X, e.Y);
            // Only left-button presses inside the page reach the browser; for the right and middle
            // buttons the type is set but no event is sent.
            if (e.Button == MouseButtons.Left)
            {
                type = MouseButtonType.Left;
                if(Browser != null && Browser.IsBrowserInitialized && IsInsideBrowserClient(pntPage))
                {
                    MouseEvent mouseEvent = new MouseEvent(pntPage.X - leftMargin, pntPage.Y - topMargin, CefEventFlags.LeftMouseButton);
                    // e.Clicks passes the click count that CEF receives.
                    Browser.GetBrowserHost().SendMouseClickEvent(mouseEvent, type, bMouseUp, e.Clicks); //上一个参数 代表双击 或者 单击 
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                type = MouseButtonType.Right;
            }
            else if (e.Button == MouseButtons.Middle)
            {
                type = MouseButtonType.Middle;
            }
        }

        public void ShowDevTools()
        {
            Browser.ShowDevTools();
        }
        public void SetBrowserNull()
        {
            if (Browser == null)
                return;
            // Empties the page body by script; the browser instance itself stays alive and loaded.
            Browser.ExecuteScriptAsync("document.body.innerHTML = '';");
        }


        /// <summary>
        /// 执行JavaScript脚本
        /// </summary>
        public void ExecuteJavaScriptAsync(string args)
        {
            if (Browser == null || !Browser.IsBrowserInitialized)
                return;
            Browser.GetMainFrame().ExecuteJavaScriptAsync(args, "about:blank", 1);
        }

        private bool TrySelectAllFocusedField()
        {
            var browser = Browser;
            if (browser == null)
            {
                return true;
            }
#pragma warning disable 4014
            // Selects the text of a focused input or textarea; the script's result is discarded,
            // so the method returns true whenever a browser exists.
            browser.GetMainFrame().ExecuteJavaScriptAsync(
                "(function(){" +
                "var el=document.activeElement;" +
                "if(!el||(el.tagName!=='INPUT'&&el.tagName!=='TEXTAREA'))return false;" +
                "el.select();return true;" +
                "})()",
                "about:blank", 1);
#pragma warning restore 4014
            return true;
        }

        private bool TryPasteIntoFocusedField()
        {
            if (!Clipboard.ContainsText())
            {
                return false;
            }
            var text = Clipboard.GetText();
            if (text == null)
            {
                return false;
            }
            // Base64 of the UTF-8 bytes keeps quotes and newlines from breaking the script
            // literal, and the page reverses it with atob and decodeURIComponent(escape(...));
            // "a'b" becomes "YSdi".
            var encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text));
            var browser = Browser;
            if (browser == null)
            {
                return true;
            }
#pragma warning disable 4014
            // Replaces the field's selection with the text, puts the caret after it, and raises an
            // input event so page listeners see the change: "hello" with selection 1 to 3 and text
            // "XY" becomes "hXYlo" with the caret at 3.
            browser.GetMainFrame().ExecuteJavaScriptAsync(
                "(function(){" +
                "var t=decodeURIComponent(escape(atob('" + encoded + "')));" +
                "var el=document.activeElement;" +
                "if(!el||(el.tagName!=='INPUT'&&el.tagName!=='TEXTAREA'))return false;" +
                "var s=el.selectionStart!=null?el.selectionStart:el.value.length;" +
                "var end=el.selectionEnd!=null?el.selectionEnd:el.value.length;" +
                "var v=el.value||'';" +
                "el.value=v.substring(0,s)+t+v.substring(end);" +
                "var p=s+t.length;el.setSelectionRange(p,p);" +
                "el.dispatchEvent(new Event('input',{bubbles:true}));" +
                "return true;" +
                "})()",
                "about:blank", 1);
#pragma warning restore 4014
            return true;
        }

    }
}
