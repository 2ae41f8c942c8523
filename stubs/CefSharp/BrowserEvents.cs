// Stand-in for the loading sequence of a CefSharp browser (CefSharp is a browser engine and is not served): a navigation keeps the address and raises start, end and loading-state events; nothing is fetched or drawn.
using System;
using System.Threading;

namespace CefSharp
{
    internal sealed class BrowserEvents
    {
        private readonly object _sender;
        private readonly SynchronizationContext _context;

        public BrowserEvents(object sender)
        {
            _sender = sender;
            _context = SynchronizationContext.Current;
            Core = new BrowserCore(url => Navigate(url));
        }

        public BrowserCore Core { get; }

        public IJavascriptObjectRepository Repository { get; } = new JavascriptObjectRepository();

        public bool IsInitialized { get; private set; }

        public Action<string> AddressChanged { get; set; }

        public EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

        public EventHandler<FrameLoadStartEventArgs> FrameLoadStart;

        public EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        public EventHandler<LoadErrorEventArgs> LoadError;

        /// <summary>Marks the browser as created, then loads the address it holds (if any).</summary>
        public void Initialize(Action raiseInitialized)
        {
            Post(() =>
            {
                if (IsInitialized)
                {
                    return;
                }
                IsInitialized = true;
                raiseInitialized?.Invoke();
                if (!string.IsNullOrEmpty(Core.Url))
                {
                    RaiseLoad(Core.Url);
                }
            });
        }

        public void Navigate(string url)
        {
            Core.Url = url ?? string.Empty;
            AddressChanged?.Invoke(Core.Url);
            if (IsInitialized)
            {
                Post(() => RaiseLoad(Core.Url));
            }
        }

        private void RaiseLoad(string url)
        {
            // A later navigation supersedes this one.
            if (url != Core.Url)
            {
                return;
            }
            Core.IsLoading = true;
            LoadingStateChanged?.Invoke(_sender, new LoadingStateChangedEventArgs(Core, true));
            FrameLoadStart?.Invoke(_sender, new FrameLoadStartEventArgs(Core, Core));
            FrameLoadEnd?.Invoke(_sender, new FrameLoadEndEventArgs(Core, Core));
            Core.IsLoading = false;
            LoadingStateChanged?.Invoke(_sender, new LoadingStateChangedEventArgs(Core, false));
        }

        /// <summary>Events reach the thread that made the browser (the UI thread), later, as the engine's would.</summary>
        private void Post(Action action)
        {
            if (_context != null)
            {
                _context.Post(_ => action(), null);
            }
            else
            {
                ThreadPool.QueueUserWorkItem(_ => action());
            }
        }
    }
}
