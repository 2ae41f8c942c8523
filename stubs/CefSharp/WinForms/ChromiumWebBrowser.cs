// Stand-in for CefSharp.WinForms.ChromiumWebBrowser (CefSharp is a browser engine and is not served): a plain control that keeps its address and raises its loading events; no page is rendered.
using System;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        private readonly BrowserEvents _events;

        public ChromiumWebBrowser() : this(string.Empty)
        {
        }

        public ChromiumWebBrowser(string address, IRequestContext requestContext = null)
        {
            RequestContext = requestContext;
            _events = new BrowserEvents(this);
            _events.Core.Url = address ?? string.Empty;
        }

        public string Address => _events.Core.Url;

        public bool IsBrowserInitialized => _events.IsInitialized;

        public bool IsLoading => _events.Core.IsLoading;

        /// <summary>
        /// Kept but never read by this class, whereas CefSharp's browser uses its request context
        /// for cache and cookies.
        /// </summary>
        private IRequestContext RequestContext { get; }

        public BrowserSettings BrowserSettings { get; set; } = new BrowserSettings();

        public IJavascriptObjectRepository JavascriptObjectRepository => _events.Repository;

        public IContextMenuHandler MenuHandler { get; set; }

        public IKeyboardHandler KeyboardHandler { get; set; }

        public IRequestHandler RequestHandler { get; set; }

        public event EventHandler IsBrowserInitializedChanged;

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

        /// <summary>The browser is created with the control's window, as the engine's is.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            _events.Initialize(() => IsBrowserInitializedChanged?.Invoke(this, EventArgs.Empty));
        }
    }
}
