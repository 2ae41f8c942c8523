/*
 * GSOWebUI drives an offscreen Chromium browser and shows its output on the globe: each painted
 * frame is copied into a HUD image view, and then the globe control is refreshed. Globe mouse and
 * keyboard input arrives through the public On* methods. Mouse coordinates are scaled into page
 * coordinates using ratios that OnPaint records, then sent to the browser host. SearchObjectForJs
 * is an object for page script to call. Its search results are turned into JSON, Base64-encoded as
 * UTF-8 and pushed back into the page by calling page functions. Its PointManager work runs
 * through the main form's InvokeTask, and script can reach the page only after webBrowser has been
 * assigned.
 */
using System;
using System.Windows.Forms;
using CefSharp;
using DalnoLin.Core;
using GarneVex.CommonTools;
using DalnoLin.FuncTools.Classes.Search;

namespace DalnoLin.FuncTools.Classes
{
    public class GSOWebUI
    {
        /// <summary>
        /// The page address most recently loaded; SetUrl replaces it.
        /// </summary>
        public string m_strUrl;
        public int m_nHudWidth = 0;
        public int m_nHudHeight = 0;

        public GeoScene.Globe.GSOHudImgWebView mHudImgWebView = null;
        public CefSharp.OffScreen.ChromiumWebBrowser mBrowser = null;
        public GeoScene.Globe.GSOGlobeControl mGlobeControl = null;
        public System.Drawing.Point mLastMouseDown = new System.Drawing.Point();

        /// <summary>
        /// Ratio of painted frame width to the HUD's actual width, written by OnPaint. The starting
        /// value of -1 means no frame has been drawn, and ScreenPos2PagePos then passes coordinates
        /// through unscaled.
        /// </summary>
        float m_fXScale = -1;
        float m_fYScale = -1;
        /// <summary>
        /// When true, OnPaint resizes the browser to the HUD's actual size rather than drawing a
        /// frame whose size differs from it.
        /// </summary>
        bool m_bAutoPageSize = false;

        /// <summary>
        /// Builds a browser with local storage enabled and a fixed starting size of 1920x1080.
        /// LegacyBindingEnabled is set only if the browser already reports itself as initialized at
        /// this point.
        /// </summary>
        public GSOWebUI(string strUrl, GeoScene.Globe.GSOHudImgWebView hudImgWebView, GeoScene.Globe.GSOGlobeControl globeControl)
        {
            m_strUrl = strUrl;
            mHudImgWebView = hudImgWebView;
            mGlobeControl = globeControl;

            CefSharp.BrowserSettings browserSettings = new CefSharp.BrowserSettings(false);
            browserSettings.AcceptLanguageList = "zh_CN";
            browserSettings.LocalStorage = CefSharp.CefState.Enabled;

            CefSharp.RequestContextSettings requestContextSettings = new CefSharp.RequestContextSettings();
            CefSharp.RequestContext requestContext = new CefSharp.RequestContext(requestContextSettings);
            //will create a img frame bind on the control
            mBrowser = new CefSharp.OffScreen.ChromiumWebBrowser(m_strUrl, browserSettings, requestContext);
            if(mBrowser.IsBrowserInitialized)//在重启动程序后LegacyBindingEnabled属性没能正确出现
                mBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
            mBrowser.Paint += OnPaint;
            mBrowser.LoadingStateChanged += OnLoadingStateChanged;
            SetSize(1920, 1080);//启动后1920 1080显示不正确
        }

        /// <summary>
        /// Builds a browser at the caller's size. This path leaves local storage and
        /// LegacyBindingEnabled at their defaults.
        /// </summary>
        public GSOWebUI(string strUrl, int xSize, int ySize, GeoScene.Globe.GSOHudImgWebView hudImgWebView, GeoScene.Globe.GSOGlobeControl globeControl)
        {
            m_strUrl = strUrl;
            mHudImgWebView = hudImgWebView;
            mGlobeControl = globeControl;

            CefSharp.BrowserSettings browserSettings = new CefSharp.BrowserSettings(false);
            browserSettings.AcceptLanguageList = "zh_CN";
            CefSharp.RequestContextSettings requestContextSettings = new CefSharp.RequestContextSettings();
            CefSharp.RequestContext requestContext = new CefSharp.RequestContext(requestContextSettings);
            //will create a img frame bind on the control
            mBrowser = new CefSharp.OffScreen.ChromiumWebBrowser(m_strUrl, browserSettings, requestContext);
            mBrowser.Paint += OnPaint;
            mBrowser.LoadingStateChanged += OnLoadingStateChanged;
            SetSize(xSize, ySize);
        }

        /// <summary>
        /// A frame is skipped unless a HUD exists, the buffer is non-null and both the frame and
        /// the HUD have positive sizes, which also keeps the scale divisions below from dividing by
        /// zero. Example: a 1920-wide frame on a 960-wide HUD gives m_fXScale = 2.0.
        /// </summary>
        public void OnPaint(object sender, CefSharp.OffScreen.OnPaintEventArgs e)
        {
            if (mHudImgWebView != null && e.BufferHandle != null && e.Width > 0 && e.Height > 0 && mHudImgWebView.ActualWidth > 0 && mHudImgWebView.ActualHeight > 0)
            {
                if (m_bAutoPageSize)
                {
                    if (mHudImgWebView.ActualWidth != e.Width || mHudImgWebView.ActualHeight != e.Height)
                    {//the two must be equal otherwise the imge will distort and there will be cursor fault
                        // This frame is dropped. The resize makes the browser paint again at the
                        // HUD's size, and that matching frame takes the else branch.
                        SetSize(mHudImgWebView.ActualWidth, mHudImgWebView.ActualHeight);
                    }
                    else
                    {
                        //paste data to GSOHudImgWebView
                        mHudImgWebView.SetImgData(e.BufferHandle, e.Width, e.Height);
                        // On this branch the frame and HUD sizes are equal, so both scales come
                        // out as 1.
                        m_fXScale = (float)e.Width / (float)mHudImgWebView.ActualWidth;
                        m_fYScale = (float)e.Height / (float)mHudImgWebView.ActualHeight;
                    }
                }
                else
                {
                    //paste data to GSOHudImgWebView
                    mHudImgWebView.SetImgData(e.BufferHandle, e.Width, e.Height);
                    m_fXScale = (float)e.Width / (float)mHudImgWebView.ActualWidth;
                    m_fYScale = (float)e.Height / (float)mHudImgWebView.ActualHeight;
                }
                if (mGlobeControl != null)
                {
                    // Forces a redraw so the image just pasted into the HUD becomes visible.
                    mGlobeControl.Refresh();
                }
            }
        }
        /// <summary>
        /// Runs once loading finishes. Setting the size one pixel larger and then restoring it
        /// causes two resizes, and the browser ends up repainting at its original size.
        /// </summary>
        public void OnLoadingStateChanged(object sender, CefSharp.LoadingStateChangedEventArgs e)
        {
            if (!e.IsLoading)
            {
                var size = mBrowser.Size;
                mBrowser.Size = new System.Drawing.Size(size.Width + 1, size.Height + 1);//如果不这样做，js发过来的数据显示不出来
                mBrowser.Size = size;
            }
        }

        /// <summary>
        /// Scales a HUD-relative point by the last recorded ratios; the int casts truncate toward
        /// zero. Example: with a scale of 2.0, x = 100 becomes page x = 200.
        /// </summary>
        System.Drawing.Point ScreenPos2PagePos(int x, int y)
        {
            if (m_fXScale < 0 || m_fYScale < 0)
                return new System.Drawing.Point(x, y);
            else
                //Do a conversion. I guess this is because the browser is rendering at a different resolution, so that you will prevail clicking at the correct place.

                return new System.Drawing.Point((int)(x * m_fXScale), (int)(y * m_fYScale));
        }
        /// <summary>
        /// Only the left-button branch sends an event to the browser. bMouseUp chooses press or
        /// release, and e.Clicks is passed through as the click count.
        /// </summary>
        public void OnMouseClick(System.Windows.Forms.MouseEventArgs e, bool bMouseUp)
        {
            CefSharp.MouseButtonType mouseButtonType = CefSharp.MouseButtonType.Left;
            var pagePoint = ScreenPos2PagePos(e.X, e.Y);
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                mouseButtonType = CefSharp.MouseButtonType.Left;
                var mouseEvent = new CefSharp.MouseEvent(pagePoint.X, pagePoint.Y, CefSharp.CefEventFlags.None);
                mBrowser.GetBrowserHost().SendMouseClickEvent(mouseEvent, mouseButtonType, bMouseUp, e.Clicks);
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                mouseButtonType = CefSharp.MouseButtonType.Right;
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Middle)
            {
                mouseButtonType = CefSharp.MouseButtonType.Middle;
            }
        }
        /// <summary>
        /// Every move is flagged with LeftMouseButton whatever buttons are actually held. Moves are
        /// skipped until the browser is initialized, and the false argument means the mouse is not
        /// leaving the view.
        /// </summary>
        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            var pagePoint = ScreenPos2PagePos(e.X, e.Y);
            var mouseEvent = new CefSharp.MouseEvent(pagePoint.X, pagePoint.Y, CefSharp.CefEventFlags.LeftMouseButton);
            if (mBrowser.IsBrowserInitialized) mBrowser.GetBrowserHost().SendMouseMoveEvent(mouseEvent, false);
        }
        /// <summary>
        /// The arrow keys move the caret of the page element with id 'inputId' through script. Left
        /// stops at position 0. The script result is not awaited.
        /// </summary>
        public void OnPreViewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Left)
            {
                var left = @"var element = document.getElementById('inputId');  if(element.selectionStart>0){element.selectionStart = element.selectionStart - 1;element.selectionEnd = element.selectionStart;}";
                mBrowser.EvaluateScriptAsync(left, null, false);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Right)
            {
                var right = @"var element = document.getElementById('inputId');element.selectionStart = element.selectionStart+1;element.selectionEnd = element.selectionStart;";
                mBrowser.EvaluateScriptAsync(right, null, false);
            }
        }
        /// <summary>
        /// Ctrl+C, V, X and A map onto the browser's clipboard and select-all commands. Any other
        /// Ctrl combination sends two key-down events, a fixed code and then the pressed key. Keys
        /// without Ctrl send a single key-down carrying e.KeyValue.
        /// </summary>
        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == System.Windows.Forms.Keys.C)
            {
                mBrowser.Copy();
            }
            else if (e.Control && e.KeyCode == System.Windows.Forms.Keys.V)
            {
                mBrowser.Paste();
            }
            else if (e.Control && e.KeyCode == System.Windows.Forms.Keys.X)
            {
                mBrowser.Cut();
            }
            else if (e.Control && e.KeyCode == System.Windows.Forms.Keys.A)
            {
                mBrowser.SelectAll();
            }
            else if (e.Control)
            {
                //下面这种方式，无法粘贴剪切板数据，详情有待理解
                CefSharp.KeyEvent key = new CefSharp.KeyEvent();
                key.WindowsKeyCode = 162;
                key.FocusOnEditableField = true;
                key.IsSystemKey = false;
                key.Type = CefSharp.KeyEventType.KeyDown;
                this.mBrowser.GetBrowserHost().SendKeyEvent(key);

                key = new CefSharp.KeyEvent();
                key.WindowsKeyCode = e.KeyValue;
                key.FocusOnEditableField = true;
                key.IsSystemKey = false;
                key.Type = CefSharp.KeyEventType.KeyDown;
                mBrowser.GetBrowserHost().SendKeyEvent(key);
            }
            else
            {
                CefSharp.KeyEvent key = new CefSharp.KeyEvent();
                key.WindowsKeyCode = e.KeyValue;
                key.FocusOnEditableField = true;
                key.IsSystemKey = false;
                key.Type = CefSharp.KeyEventType.KeyDown;
                this.mBrowser.GetBrowserHost().SendKeyEvent(key);
            }
        }
        public void OnKeyUp(KeyEventArgs e)
        {
        }
        /// <summary>
        /// Sends a Char event with the typed character's code, alongside the key-down events that
        /// OnKeyDown sends.
        /// </summary>
        public void OnKeyPress(KeyPressEventArgs e)
        {
            CefSharp.KeyEvent key = new CefSharp.KeyEvent();
            key.WindowsKeyCode = (int)e.KeyChar;
            key.FocusOnEditableField = true;
            key.IsSystemKey = false;
            key.Type = CefSharp.KeyEventType.Char;
            //传达了keypress事件，下层地球的keypress事件不会再收到了
            e.Handled = true;
            this.mBrowser.GetBrowserHost().SendKeyEvent(key);
        }

        /// <summary>
        /// Stops the current load, blocks the calling thread for 100 ms, then loads the new address
        /// and refreshes the globe.
        /// </summary>
        public void SetUrl(string strUrl)
        {
            m_strUrl = strUrl;

            mBrowser.Stop();
            System.Threading.Thread.Sleep(100);
            mBrowser.Load(m_strUrl);
            if (mGlobeControl != null)
            {
                mGlobeControl?.Refresh();
            }
        }
        /// <summary>
        /// Sets the browser's render size. Later Paint frames have this size, and OnPaint compares
        /// it with the HUD to derive the scale ratios.
        /// </summary>
        public void SetSize(int nWidth, int nHeight)
        {
            mBrowser.Size = new System.Drawing.Size(nWidth, nHeight);
            if (mGlobeControl != null)
            {
                mGlobeControl?.Refresh();
            }
        }
    }

    /// <summary>
    /// Page script calls these lowercase methods through the name they are registered under. The
    /// searches hand results to the page, and the other calls forward an id to PointManager through
    /// the main form.
    /// </summary>
    public class SearchObjectForJs
    {

        DalnoLin.Core.IFormMain mainFrm;
        /// <summary>
        /// The browser that results are sent to. While it is null, the script calls and
        /// ShowDevTools do nothing.
        /// </summary>
        public CefSharp.OffScreen.ChromiumWebBrowser webBrowser;
        /// <summary>
        /// 用于优化执行效率，仅执行最近一次的搜索
        /// 避免执行过多无意义搜索
        /// </summary>
        private global::GarneVex.CommonTools.TaskCyc.ExuteLastAction geoRecommendAction = new global::GarneVex.CommonTools.TaskCyc.ExuteLastAction(0);
        /// <summary>
        /// A separate instance from geoRecommendAction, so POI searches and recommendations are
        /// scheduled independently of each other.
        /// </summary>
        private global::GarneVex.CommonTools.TaskCyc.ExuteLastAction poiSearchAction = new global::GarneVex.CommonTools.TaskCyc.ExuteLastAction(0);
        public SearchObjectForJs()
        {
            // Reads the main form at construction time, so GarneVex.Instance must already hold it.
            this.mainFrm = GarneVex.Instance.MainForm;
        }

        /// <summary>
        /// The JSON is Base64-encoded from UTF-8 bytes because the Base64 alphabet contains no
        /// quotes or non-ASCII characters that could break the single-quoted script literal; the
        /// page has to decode it. The script is sent before the cache update is queued.
        /// </summary>
        public void geoRecommend(string keyWord)
        {
            geoRecommendAction.RunAction(() =>
            {
                MapResponse data = PointManager.DataSource.GetGeoRecommend(keyWord);
                string json = JsonHelp.ObjectToJson(data);
                byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(json);
                string utf8EncodedJson = Convert.ToBase64String(utf8Bytes);

                ExecuteJavaScriptAsync(@"setGeoRecommend('" + utf8EncodedJson + "')");
                Invoke(() =>
                {
                    PointManager.UpdatePointsCache(data, false);
                });
            });
        }

        /// <summary>
        /// The paging values default to page 1 with 10 results. After the results are sent to the
        /// page, the cache update passes true, where geoRecommend passes false.
        /// </summary>
        public void poiSearch(string keyWord, int page = 1, int limit = 10, bool isPage = false)
        {
            poiSearchAction.RunAction(() =>
            {
                MapResponse data = PointManager.DataSource.GetPoiSearchResult(keyWord, page, limit, isPage);
                string json = JsonHelp.ObjectToJson(data);
                byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(json);
                string utf8EncodedJson = Convert.ToBase64String(utf8Bytes);

                ExecuteJavaScriptAsync(@"setPoiSearch('" + utf8EncodedJson + "')");
                Invoke(() =>
                {
                    PointManager.UpdatePointsCache(data, true);
                });
            });
        }

        /// <summary>
        /// collect, click, doubleClick and clearSearch do no work here; each queues the matching
        /// PointManager call through Invoke.
        /// </summary>
        public void collect(string id)
        {
            Invoke(() =>
            {
                PointManager.CollectPoint(id);
            });
        }



        public void click(string id)
        {
            Invoke(() =>
            {
                PointManager.ClickPoint(id);
            });
        }

        public void doubleClick(string id)
        {
            Invoke(() =>
            {
                PointManager.DoubleClickPoint(id);
            });
        }

        public void clearSearch()
        {
            Invoke(() =>
            {
                PointManager.ClearSearch();
            });
        }
        public void hover(string id)
        {

        }

        /// <summary>
        /// The scale goes to the page as text inside a quoted argument, formatted with the current
        /// culture's rules.
        /// </summary>
        public void getComputerScreenScale()
        {
            var scale = WinFormCommonHelper.GetComputerScreenScale();
            ExecuteJavaScriptAsync(String.Format("setGetComputerScreenScale('{0}')", scale));
        }
        public void opendevtools()
        {
            this.webBrowser?.ShowDevTools();
        }
        /// <summary>
        /// Runs the action through the main form's InvokeTask.
        /// </summary>
        private void Invoke(Action action)
        {
            mainFrm.InvokeTask(action);
        }
        /// <summary>
        /// Runs script in the main frame without waiting for a result.
        /// </summary>
        private void ExecuteJavaScriptAsync(string args)
        {
            this.webBrowser?.GetMainFrame().ExecuteJavaScriptAsync(args);
        }
    }

}
