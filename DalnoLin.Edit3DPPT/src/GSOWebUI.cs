/*
 * Runs a web page in an offscreen Chromium browser and shows it on the globe: each frame the
 * browser paints is copied into a GSOHudImgWebView, and the globe control is then refreshed.
 * OnPaint also records the ratio between the painted frame size and the view's on-screen size, and
 * ScreenPos2PagePos applies that ratio to mouse positions before mouse events go to the browser
 * host. Keyboard events from the form are turned into CefSharp key events. A constructor must
 * create the browser before any input or SetUrl call, and SetSize sets the frame size that later
 * paints report.
 */
using CefSharp;
using CefSharp.OffScreen;

using GeoScene.Globe;

using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using DalnoLin.Core;
using DalnoLin.Edit3DPPT.Classes;

namespace DalnoLin.Edit3DPPT
{
    /// <summary>
    /// 程序创建的网页项目
    /// </summary>
    public class GSOWebUI
    {
        public string m_strUrl;

        private IntPtr bufferHandle;

        public int m_nHudWidth = 0;
        public int m_nHudHeight = 0;

        public GSOHudImgWebView mHudImgWebView = null;
        public ChromiumWebBrowser mBrowser = null;
        public GSOGlobeControl mGlobeControl = null;

        public Point mLastMouseDown = new Point();

        /// <summary>
        /// 缩放比例
        /// </summary>
        private float m_fXScale = -1;

        /// <summary>
        /// Both scale factors start at -1, meaning no frame has been painted yet; until then
        /// ScreenPos2PagePos returns positions unchanged.
        /// </summary>
        private float m_fYScale = -1;

        /// <summary>
        /// 是否自动调整页面大小
        /// </summary>
        private bool m_bAutoPageSize = false;

        /// <summary>
        /// Creates the browser at 1920 by 1080 with local storage enabled. Legacy JavaScript
        /// binding is turned on only if the browser already reports itself initialized at this
        /// point.
        /// </summary>
        public GSOWebUI(string strUrl, GSOHudImgWebView hudImgWebView, GSOGlobeControl globeControl)
        {
            m_strUrl = strUrl;
            mHudImgWebView = hudImgWebView;
            mGlobeControl = globeControl;

            var settings = new BrowserSettings(false);
            settings.AcceptLanguageList = "zh_CN";
            settings.LocalStorage = CefSharp.CefState.Enabled;

            RequestContextSettings requestContextSettings = new RequestContextSettings();
            RequestContext requestContext = new RequestContext(requestContextSettings);

            mBrowser = new ChromiumWebBrowser(m_strUrl, settings, requestContext);
            if (mBrowser.IsBrowserInitialized) mBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;

            mBrowser.Paint += OnPaint;
            mBrowser.LoadingStateChanged += OnLoadingStateChanged;

            SetSize(1920, 1080);
        }

        /// <summary>
        /// Same as the first constructor, but the page size comes from the caller and the local
        /// storage and legacy binding settings are not applied.
        /// </summary>
        public GSOWebUI(string strUrl, int xSize, int ySize, GSOHudImgWebView hudImgWebView, GSOGlobeControl globeControl)
        {
            m_strUrl = strUrl;
            mHudImgWebView = hudImgWebView;
            mGlobeControl = globeControl;

            var settings = new BrowserSettings(false);
            settings.AcceptLanguageList = "zh_CN";

            RequestContextSettings requestContextSettings = new RequestContextSettings();
            RequestContext requestContext = new RequestContext(requestContextSettings);


            mBrowser = new ChromiumWebBrowser(m_strUrl, settings, requestContext);

            mBrowser.Paint += OnPaint;
            mBrowser.LoadingStateChanged += OnLoadingStateChanged;

            SetSize(xSize, ySize);
        }

        public void OnPaint(object sender, OnPaintEventArgs e)
        {
            try
            {
                // These checks guard both the copy and the scale division: a zero view size would
                // make the ratios infinite, and a zero frame has nothing to copy.
                if (mHudImgWebView != null && e.BufferHandle != null && e.Width > 0 && e.Height > 0 && mHudImgWebView.ActualWidth > 0 && mHudImgWebView.ActualHeight > 0)
                {
                    if (m_bAutoPageSize)
                    {
                        // With automatic sizing, a frame whose size differs from the view's size
                        // is not shown; instead the browser is resized to match the view. The next
                        // paint at the new size passes this check and is copied, with scale 1.
                        if (mHudImgWebView.ActualWidth != e.Width || mHudImgWebView.ActualHeight != e.Height)
                        {
                            SetSize(mHudImgWebView.ActualWidth, mHudImgWebView.ActualHeight);
                        }
                        else
                        {
                            mHudImgWebView.SetImgData(e.BufferHandle, e.Width, e.Height);
                            m_fXScale = (float)e.Width / (float)mHudImgWebView.ActualWidth;
                            m_fYScale = (float)e.Height / (float)mHudImgWebView.ActualHeight;
                        }
                    }
                    else
                    {
                        mHudImgWebView.SetImgData(e.BufferHandle, e.Width, e.Height);
                        // Example: a 1920-wide frame shown in a 960-wide view gives an X scale of
                        // 2, so a click at view x 100 reaches the page at x 200.
                        m_fXScale = (float)e.Width / (float)mHudImgWebView.ActualWidth;
                        m_fYScale = (float)e.Height / (float)mHudImgWebView.ActualHeight;
                    }

                    if (mGlobeControl != null)
                    {
                        mGlobeControl.Refresh();
                    }
                }
            }
            catch (Exception ec)
            {
                // Errors are logged and swallowed so that the browser's paint callback does not
                // throw.
                GarneVex.Instance.LogManager.Logger.Error(ec);
            }
        }

        /// <summary>
        /// 页面装载状态改变回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnLoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            if (!e.IsLoading) //当加载结束时调用
            {
                // Growing the size by one pixel and then restoring it makes the browser lay out
                // and paint again at the original size, so the view receives a frame of the
                // finished page.
                Size orgSize = mBrowser.Size;
                mBrowser.Size = new Size(orgSize.Width + 1, orgSize.Height + 1);
                mBrowser.Size = orgSize;
            }
        }

        private Point ScreenPos2PagePos(int x, int y)
        {
            if (m_fXScale < 0 || m_fYScale < 0) return new Point(x, y);
            return new Point((int)(x * m_fXScale), (int)(y * m_fYScale));
        }

        public void OnMouseClick(MouseEventArgs e, bool bMouseUp)
        {
            MouseButtonType btnType = MouseButtonType.Left;

            Point pagePoint = ScreenPos2PagePos(e.X, e.Y);
            // Only left-button presses are sent to the browser; e.Clicks passes the click count,
            // so a double click arrives with a count of 2.
            if (e.Button == MouseButtons.Left)
            {
                btnType = MouseButtonType.Left;

                var me = new MouseEvent(pagePoint.X, pagePoint.Y, CefEventFlags.LeftMouseButton);
                mBrowser.GetBrowserHost().SendMouseClickEvent(me, btnType, bMouseUp, e.Clicks);
            }
            else if (e.Button == MouseButtons.Right)
            {
                btnType = MouseButtonType.Right;
            }
            else if (e.Button == MouseButtons.Middle)
            {
                btnType = MouseButtonType.Middle;
            }
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            Point pagePoint = ScreenPos2PagePos(e.X, e.Y);
            var me = new MouseEvent(pagePoint.X, pagePoint.Y, CefEventFlags.LeftMouseButton);
            // Moves are dropped until the browser is initialized, and each move is sent with the
            // left-button flag set, whatever buttons are held.
            if (mBrowser.IsBrowserInitialized)
            {
                mBrowser.GetBrowserHost().SendMouseMoveEvent(me, false);
            }
        }

        public void OnPreViewKeyDown(PreviewKeyDownEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control)
            {
                // With Control held, a fixed key-down code is sent first and then the pressed
                // key's code, both as key-down events with no key-up.
                var keyControl = new KeyEvent { WindowsKeyCode = 162, FocusOnEditableField = true, IsSystemKey = false, Type = KeyEventType.KeyDown };
                mBrowser.GetBrowserHost().SendKeyEvent(keyControl);

                var keyA = new KeyEvent { WindowsKeyCode = e.KeyValue, FocusOnEditableField = true, IsSystemKey = false, Type = KeyEventType.KeyDown };
                mBrowser.GetBrowserHost().SendKeyEvent(keyA);
            }
            else
            {
                int virtualKeyCoded = e.KeyValue;
                var keyEvent = new KeyEvent
                {
                    WindowsKeyCode = virtualKeyCoded,
                    FocusOnEditableField = true,
                    IsSystemKey = false,
                    Type = KeyEventType.KeyDown
                };
                mBrowser.GetBrowserHost().SendKeyEvent(keyEvent);
            }
        }

        public void OnKeyUp(KeyEventArgs e)
        {
        }

        public void OnKeyPress(KeyPressEventArgs e)
        {
            //发送一个按键事件到浏览器
            var keyEvent = new KeyEvent
            {
                WindowsKeyCode = e.KeyChar,
                FocusOnEditableField = true,
                IsSystemKey = false,
                Type = KeyEventType.Char
            };

            // Marking the event handled stops the form from processing the character itself; the
            // browser receives it as a Char event.
            e.Handled = true;
            mBrowser.GetBrowserHost().SendKeyEvent(keyEvent);
        }

        public void SetUrl(string strUrl)
        {
            // Before initialization the call returns without storing the new URL, so the URL is
            // not kept for later.
            if (!mBrowser.IsBrowserInitialized)
            {
                // 浏览器还没初始化时，跳过修改URL
                return;
            }
            m_strUrl = strUrl;
            // The current load is stopped, and the calling thread blocks for 100 ms before the new
            // load starts.
            mBrowser.Stop();
            Thread.Sleep(100);
            mBrowser.Load(m_strUrl);

            if (mGlobeControl != null)
            {
                mGlobeControl?.Refresh();
            }
        }

        /// <summary>
        /// 设置浏览器页面大小
        /// </summary>
        /// <param name="nWidth"></param>
        /// <param name="nHeight"></param>
        public void SetSize(int nWidth, int nHeight)
        {
            // Changing the browser size makes it paint frames of that size, which OnPaint then
            // copies and uses for the scale factors.
            mBrowser.Size = new Size(nWidth, nHeight);

            if (mGlobeControl != null)
            {
                mGlobeControl.Refresh();
            }
        }

        /// <summary>
        /// 获取像素数据
        /// </summary>
        /// <param name="e"></param>
        private bool GetPixelData(OnPaintEventArgs e)
        {
            try
            {
                // Copies a fixed 1920 by 1080 block at three bytes per pixel from the paint
                // buffer, decodes it as an image and saves it as a PNG with a random name in the
                // plugin directory. The method returns whether the file exists afterwards; an
                // out-of-memory error returns false, and other exceptions propagate.
                int width = 1920;
                int height = 1080;
                byte[] rgbValues = new byte[width * height * 3];
                IntPtr ptr = e.BufferHandle;
                Marshal.Copy(ptr, rgbValues, 0, rgbValues.Length);

                if (rgbValues.Length == 0)
                {
                    return false;
                }

                //将流读取到Bitmap对象
                MemoryStream memoryStream = new MemoryStream(rgbValues);
                System.Drawing.Image img = System.Drawing.Image.FromStream(memoryStream);

                string saveimgfile = Path.Combine(PluginResourceFilePaths.PluginDirectoryPath, Guid.NewGuid().ToString("N") + ".PNG");
                img.Save(saveimgfile);

                if (File.Exists(saveimgfile))
                {
                    return true;
                }

                return false;
            }
            catch (OutOfMemoryException)
            {
                return false;
            }
        }

        /// <summary>
        /// 将InPtr转化为image
        /// </summary>
        /// <param name="intPtr"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public async void ConvertIntPtrToImage(IntPtr intPtr, int width, int height, System.Drawing.Imaging.PixelFormat format)
        {
            // A zero pointer ends the call. Otherwise the saved image comes from a browser
            // screenshot, not from the pointer, and is written as a PNG with a random name in the
            // plugin directory.
            if (intPtr == IntPtr.Zero)
                return;
            Bitmap bitmap = await mBrowser.ScreenshotAsync(false, CefSharp.OffScreen.PopupBlending.Popup);
            string saveimgfile = Path.Combine(PluginResourceFilePaths.PluginDirectoryPath, Guid.NewGuid().ToString("N") + ".PNG");
            bitmap.Save(saveimgfile, System.Drawing.Imaging.ImageFormat.Png);
        }
    }
}
