/*
 * Renders a web page off-screen with a CefSharp ChromiumWebBrowser and shows each painted frame as
 * a HUD image on the globe. OnPaint copies the frame buffer into the GSOHudImgWebView, records the
 * ratio between page pixels and displayed pixels, and refreshes the globe control. When a page
 * finishes loading, the browser size is changed by one pixel and back to force a new paint. The
 * host forwards mouse and keyboard input through the On* methods. Mouse positions are scaled by
 * the ratio from the last paint before they reach the browser host. SetUrl and SetSize change the
 * page and refresh the globe.
 */
using CefSharp;
using CefSharp.OffScreen;
using GeoScene.Globe;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DalnoLin.BasePlugin.Classes
{
    public class GSOWebUI
    {
        /// <summary>
        /// 页面宽度。
        /// </summary>
        public int m_nHudWidth = 0;
        /// <summary>
        /// 页面高度。
        /// </summary>
        public int m_nHudHeight = 0;
        /// <summary>
        /// 页面链接。
        /// </summary>
        public string m_strUrl;
        /// <summary>
        /// 显示图片。
        /// </summary>
        public GSOHudImgWebView mHudImgWebView = null;
        /// <summary>
        /// 浏览器。
        /// </summary>
        public ChromiumWebBrowser mBrowser = null;
        /// <summary>
        /// 球体控件。
        /// </summary>
        public GSOGlobeControl mGlobeControl = null;
        /// <summary>
        /// 鼠标按下时的坐标。
        /// </summary>
        public Point mLastMouseDown = new Point();
        /// <summary>
        /// -1 means no frame has been painted yet. Until OnPaint sets a real ratio,
        /// ScreenPos2PagePos passes coordinates through unscaled.
        /// </summary>
        private float m_fXScale = -1;
        private float m_fYScale = -1;
        private bool m_bAutoPageSize = false;

        /// <summary>
        /// Creates the browser with its own request context and a default 1920 x 1080 page. The
        /// second constructor takes the page size as parameters.
        /// </summary>
        public GSOWebUI(string strUrl, GSOHudImgWebView hudImgWebView, GSOGlobeControl globeControl)
        {
            m_strUrl = strUrl;
            mHudImgWebView = hudImgWebView;
            mGlobeControl = globeControl;

            // 创建浏览器对象和请求上下文
            BrowserSettings browserSettings = new BrowserSettings(false);
            // Sets the browser's Accept-Language list to zh_CN.
            browserSettings.AcceptLanguageList = "zh_CN";
            RequestContextSettings requestSettings = new RequestContextSettings();
            RequestContext requestContext = new RequestContext(requestSettings);

            // 构造、初始化浏览器
            mBrowser = new ChromiumWebBrowser(m_strUrl, browserSettings, requestContext, true);
            // Removing the handler before adding it keeps OnPaint subscribed exactly once for this
            // browser.
            mBrowser.Paint -= OnPaint;
            mBrowser.Paint += OnPaint;
            mBrowser.LoadingStateChanged += OnLoadingStateChanged;

            // 设置大小
            SetSize(1920, 1080);
        }
        public GSOWebUI(string strUrl, int xSize, int ySize, GSOHudImgWebView hudImgWebView, GSOGlobeControl globeControl)
        {
            m_strUrl = strUrl;
            mHudImgWebView = hudImgWebView;
            mGlobeControl = globeControl;

            // 创建浏览器对象和请求上下文
            BrowserSettings browserSettings = new BrowserSettings(false);
            browserSettings.AcceptLanguageList = "zh_CN";
            RequestContextSettings requestSettings = new RequestContextSettings();
            RequestContext requestContext = new RequestContext(requestSettings);

            // 构造、初始化浏览器
            mBrowser = new ChromiumWebBrowser(m_strUrl, browserSettings, requestContext, true);
            mBrowser.Paint += OnPaint;
            mBrowser.LoadingStateChanged += OnLoadingStateChanged;

            // 设置大小
            SetSize(xSize, ySize);
        }
        /// <summary>
        /// 发生重绘时的响应函数。
        /// </summary>
        public void OnPaint(object sender, OnPaintEventArgs e)
        {
            // 检查绘制控制区是否存在。
            // 有些时候因为控件正在销毁导致这些信息不存在。
            if (mHudImgWebView != null && e.BufferHandle != null && e.Width > 0 && e.Height > 0 &&
                mHudImgWebView.ActualWidth > 0 && mHudImgWebView.ActualHeight > 0)
            {
                // In auto mode, a frame whose size differs from the view is not drawn. The browser
                // is resized to the view, and the next frame at the matching size is drawn with a
                // scale of 1.
                if (m_bAutoPageSize)
                {
                    // 需要根据显示区的大小自动设置页面大小。
                    if (mHudImgWebView.ActualWidth != e.Width ||
                        mHudImgWebView.ActualHeight != e.Height)
                    {
                        // 大小不一致则用显示区的大小覆盖浏览器的大小
                        SetSize(mHudImgWebView.ActualWidth, mHudImgWebView.ActualHeight);
                    }
                    else
                    {
                        // 更新页面贴图。
                        mHudImgWebView.SetImgData(e.BufferHandle, e.Width, e.Height);

                        // 更新缩放系数。因为有AutoPageSize，所以HTML页面宽高和屏幕像素完全一致。
                        m_fXScale = (float)e.Width / (float)mHudImgWebView.ActualWidth;
                        m_fYScale = (float)e.Height / (float)mHudImgWebView.ActualHeight;
                    }
                }
                else
                {
                    // 更新页面贴图。
                    mHudImgWebView.SetImgData(e.BufferHandle, e.Width, e.Height);

                    // 更新缩放系数。
                    m_fXScale = (float)e.Width / (float)mHudImgWebView.ActualWidth;
                    // The ratio is page pixels per displayed pixel, computed separately for each
                    // axis from the same frame.
                    m_fYScale = (float)e.Height / (float)mHudImgWebView.ActualHeight;
                }

                // 刷新GlobeControl，以显示更新的内容。
                if (mGlobeControl != null)
                {
                    // The HUD texture only becomes visible after the globe redraws.
                    mGlobeControl.Refresh();
                }
            }
        }
        /// <summary>
        /// 页面加载状态改变时的响应函数。
        /// </summary>
        public void OnLoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            // Runs only when loading ends. The two size assignments leave the final size unchanged
            // but make the browser paint the loaded page.
            if (!e.IsLoading)
            {
                // 缩放大小再恢复，以刷新页面
                Size lastSize = mBrowser.Size;
                mBrowser.Size = new Size(lastSize.Width + 1, lastSize.Height + 1);
                mBrowser.Size = lastSize;
            }
        }
        /// <summary>
        /// 屏幕坐标转页面坐标
        /// </summary>
        private Point ScreenPos2PagePos(int x, int y)
        {
            // Either ratio still at its initial -1 means no paint has happened yet.
            if (m_fXScale < 0 || m_fYScale < 0)
                return new Point(x, y);
            // Example: a 1920 x 1080 frame shown in a 960 x 540 view gives ratios of 2, so a mouse
            // at (100, 50) reaches the page at (200, 100). The int cast truncates, so 49.5 becomes
            // 49.
            return new Point((int)(x * m_fXScale), (int)(y * m_fYScale));
        }
        /// <summary>
        /// 鼠标单击事件
        /// </summary>
        public void OnMouseClick(MouseEventArgs e, bool bMouseUp)
        {
            // Clicks that arrive before the browser is ready are dropped.
            if (!mBrowser.IsBrowserInitialized)
                return;

            MouseButtonType buttonType = MouseButtonType.Left;
            Point point = ScreenPos2PagePos(e.X, e.Y);

            if (e.Button == MouseButtons.Left)
            {
                buttonType = MouseButtonType.Left;

                MouseEvent mouseEvent = new MouseEvent(point.X, point.Y, CefEventFlags.None);
                // bMouseUp selects press or release. e.Clicks passes the click count, so a double
                // click reaches the page with a count of 2.
                mBrowser.GetBrowserHost().SendMouseClickEvent(mouseEvent, buttonType, bMouseUp, e.Clicks);
            }
            else if (e.Button == MouseButtons.Right)
            {
                buttonType = MouseButtonType.Right;
            }
            else if (e.Button == MouseButtons.Middle)
            {
                buttonType = MouseButtonType.Middle;
            }
        }
        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            Point point = ScreenPos2PagePos(e.X, e.Y);
            MouseEvent mouseEvent = new MouseEvent(point.X, point.Y, CefEventFlags.LeftMouseButton); // LeftMouseButton表示鼠标左键已经按下。
            // Moves before initialization are dropped silently, while the point is still computed.
            if (mBrowser.IsBrowserInitialized)
                mBrowser.GetBrowserHost().SendMouseMoveEvent(mouseEvent, false);
        }
        public void OnMouseWheel(MouseEventArgs e)
        {
            Point point = ScreenPos2PagePos(e.X, e.Y);
            MouseEvent mouseEvent = new MouseEvent(point.X, point.Y, CefEventFlags.MiddleMouseButton);
            if (mBrowser.IsBrowserInitialized)
                mBrowser.GetBrowserHost().SendMouseWheelEvent(mouseEvent, e.Delta, e.Delta);
        }
        public void OnKeyDown(KeyEventArgs e)
        {
            // 如果是 Ctrl 组合键，需要额外发送对应的 Ctrl 键。
            if (e.Control)
            {
                // 发送 Ctrl 键
                KeyEvent key1 = new KeyEvent();
                key1.WindowsKeyCode = 162;
                key1.FocusOnEditableField = true;
                key1.IsSystemKey = false;
                key1.Type = KeyEventType.KeyDown;
                // Only key-down events are sent for the Ctrl key and the combined key; this method
                // sends no key-up.
                mBrowser.GetBrowserHost().SendKeyEvent(key1);

                // 发送键
                KeyEvent key2 = new KeyEvent();
                // KeyValue is the key code as an integer, so this is the key pressed together with
                // Ctrl.
                key2.WindowsKeyCode = e.KeyValue;
                key2.FocusOnEditableField = true;
                key2.IsSystemKey = false;
                key2.Type = KeyEventType.KeyDown;
                mBrowser.GetBrowserHost().SendKeyEvent(key2);
            }
            else
            {
                KeyEvent key = new KeyEvent();
                key.WindowsKeyCode = e.KeyValue;
                key.FocusOnEditableField = true;
                key.IsSystemKey = false;
                key.Type = KeyEventType.KeyDown;
                mBrowser.GetBrowserHost().SendKeyEvent(key);
            }
        }
        /// <summary>
        /// 键盘键入事件
        /// </summary>
        public void OnKeyPress(KeyPressEventArgs e)
        {
            KeyEvent keyEvent = new KeyEvent();
            // A Char event carries the typed character's UTF-16 value, separate from the KeyDown
            // sent by OnKeyDown.
            keyEvent.WindowsKeyCode = (int)e.KeyChar;
            keyEvent.FocusOnEditableField = true;
            keyEvent.IsSystemKey = false;
            keyEvent.Type = KeyEventType.Char;

            // Marking the event handled stops WinForms from processing the character further.
            e.Handled = true;
            mBrowser.GetBrowserHost().SendKeyEvent(keyEvent);
        }
        /// <summary>
        /// 设置链接
        /// </summary>
        /// <param name="strUrl">链接</param>
        public void SetUrl(string strUrl)
        {
            m_strUrl = strUrl;

            // 假如更换链接时没有立刻载入，则需要重复多次载入才能生效。因此记录更换链接的时间，在一定时间后进行加载。
            mBrowser.Load(m_strUrl);
            // The loop spins on the calling thread without sleeping and blocks it for just over 5
            // ms. The first reading above 5 triggers the second Load of the same URL, then the
            // loop ends.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // 等待5ms，然后重新加载url
            while (stopWatch.IsRunning)
            {
                if (stopWatch.ElapsedMilliseconds > 5)
                {
                    mBrowser.Load(m_strUrl);
                    if (mGlobeControl != null)
                    {
                        mGlobeControl.Refresh();
                    }
                    stopWatch.Stop();
                    break;
                }
            }

            // Runs after the loop as well, so with a globe control present it is refreshed twice
            // per call.
            if (mGlobeControl != null)
            {
                mGlobeControl.Refresh();
            }
        }
        /// <summary>
        /// 设置显示大小
        /// </summary>
        /// <param name="nWidth">宽度</param>
        /// <param name="nHeight">高度</param>
        public void SetSize(int nWidth, int nHeight)
        {
            // The browser size sets the frame size that OnPaint receives, and therefore the ratio
            // used to map mouse positions.
            mBrowser.Size = new Size(nWidth, nHeight);
            if (mGlobeControl != null)
            {
                mGlobeControl.Refresh();
            }
        }
    }
}
