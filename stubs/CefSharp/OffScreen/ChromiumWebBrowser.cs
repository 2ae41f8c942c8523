// Stand-in for CefSharp.OffScreen.ChromiumWebBrowser (CefSharp is a browser engine and is not served): keeps its address and size and raises its loading events; it renders nothing, so Paint is never raised and a screenshot is transparent.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading.Tasks;

namespace CefSharp.OffScreen
{
    public class ChromiumWebBrowser : IWebBrowser
    {
        private readonly BrowserEvents _events;

        public ChromiumWebBrowser(string address = "", BrowserSettings browserSettings = null, IRequestContext requestContext = null, bool automaticallyCreateBrowser = true)
        {
            BrowserSettings = browserSettings ?? new BrowserSettings();
            RequestContext = requestContext;
            _events = new BrowserEvents(this);
            _events.Core.Url = address ?? string.Empty;
            if (automaticallyCreateBrowser)
            {
                _events.Initialize(() => BrowserInitialized?.Invoke(this, EventArgs.Empty));
            }
        }

        public string Address => _events.Core.Url;

        public bool IsBrowserInitialized => _events.IsInitialized;

        public bool IsLoading => _events.Core.IsLoading;

        public BrowserSettings BrowserSettings { get; }

        private IRequestContext RequestContext { get; }

        public Size Size { get; set; } = new Size(1366, 768);

        public IJavascriptObjectRepository JavascriptObjectRepository => _events.Repository;

        public IContextMenuHandler MenuHandler { get; set; }

        public IKeyboardHandler KeyboardHandler { get; set; }

        public IRequestHandler RequestHandler { get; set; }

        public event EventHandler BrowserInitialized;

        /// <summary>Raised when the page is drawn; no page is drawn here.</summary>
        public event EventHandler<OnPaintEventArgs> Paint;

        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged
        {
            add => _events.LoadingStateChanged += value;
            remove => _events.LoadingStateChanged -= value;
        }

        public event EventHandler<FrameLoadStartEventArgs> FrameLoadStart
        {
            add => _events.FrameLoadStart += value;
            remove => _events.FrameLoadStart -= value;
        }

        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd
        {
            add => _events.FrameLoadEnd += value;
            remove => _events.FrameLoadEnd -= value;
        }

        public event EventHandler<LoadErrorEventArgs> LoadError
        {
            add => _events.LoadError += value;
            remove => _events.LoadError -= value;
        }

        public void Load(string url)
        {
            _events.Navigate(url);
        }

        public IBrowser GetBrowser()
        {
            return IsBrowserInitialized ? _events.Core : null;
        }

        /// <summary>The page as an image of the browser's size; nothing is rendered, so it is transparent.</summary>
        public Task<Bitmap> ScreenshotAsync(bool ignoreExistingScreenshot = false, PopupBlending blend = PopupBlending.Main)
        {
            var bitmap = new Bitmap(Math.Max(1, Size.Width), Math.Max(1, Size.Height), PixelFormat.Format32bppArgb);
            return Task.FromResult(bitmap);
        }

        public void Dispose()
        {
        }
    }
}
