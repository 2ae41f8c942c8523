// Stand-in for the CefSharp browser, frame, host and handler interfaces (CefSharp is a browser engine and is not served).
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;

namespace CefSharp
{
    public interface IWebBrowser : IDisposable
    {
        string Address { get; }

        bool IsBrowserInitialized { get; }

        bool IsLoading { get; }

        IJavascriptObjectRepository JavascriptObjectRepository { get; }

        IContextMenuHandler MenuHandler { get; set; }

        IKeyboardHandler KeyboardHandler { get; set; }

        IRequestHandler RequestHandler { get; set; }

        event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

        event EventHandler<FrameLoadStartEventArgs> FrameLoadStart;

        event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        event EventHandler<LoadErrorEventArgs> LoadError;

        void Load(string url);

        IBrowser GetBrowser();
    }

    public interface IBrowser
    {
        IFrame MainFrame { get; }

        bool IsLoading { get; }

        IBrowserHost GetHost();

        void Reload(bool ignoreCache = false);

        void StopLoad();
    }

    public interface IFrame
    {
        bool IsMain { get; }

        IBrowser Browser { get; }

        void ExecuteJavaScriptAsync(string code, string scriptUrl = "about:blank", int startLine = 1);

        Task<JavascriptResponse> EvaluateScriptAsync(string script, string scriptUrl = "about:blank", int startLine = 1, TimeSpan? timeout = null);

        void Copy();

        void Cut();

        void Paste();

        void SelectAll();
    }

    public interface IBrowserHost
    {
        void SetZoomLevel(double zoomLevel);

        void ShowDevTools();

        void SendKeyEvent(KeyEvent keyEvent);

        void SendMouseClickEvent(MouseEvent mouseEvent, MouseButtonType mouseButtonType, bool mouseUp, int clickCount);

        void SendMouseMoveEvent(MouseEvent mouseEvent, bool mouseLeave);

        void SendMouseWheelEvent(MouseEvent mouseEvent, int deltaX, int deltaY);
    }

    public interface IContextMenuParams
    {
    }

    public interface IMenuModel
    {
        int Count { get; }

        bool Clear();
    }

    public interface IRunContextMenuCallback
    {
    }

    /// <summary>
    /// Empty here, unlike CefSharp, whose context-menu, keyboard and request handler interfaces
    /// declare the callbacks the browser makes; a handler set on a browser in this stub is only
    /// held.
    /// </summary>
    public interface IContextMenuHandler
    {
    }

    public interface IKeyboardHandler
    {
    }

    public interface IRequestHandler
    {
    }

    public interface IRequest
    {
        NameValueCollection Headers { get; set; }
    }

    public interface IRequestCallback
    {
    }

    public interface IAuthCallback
    {
        void Continue(string username, string password);

        void Cancel();
    }
}
