// Stand-in for the CefSharp load event arguments (CefSharp is a browser engine and is not served).
using System;

namespace CefSharp
{
    /// <summary>
    /// CefSharp's versions also carry CanGoBack, CanGoForward and, on the frame events, the URL;
    /// these stub classes keep only what is shown.
    /// </summary>
    public class LoadingStateChangedEventArgs : EventArgs
    {
        public LoadingStateChangedEventArgs(IBrowser browser, bool isLoading)
        {
            Browser = browser;
            IsLoading = isLoading;
        }

        public IBrowser Browser { get; }

        public bool IsLoading { get; }
    }

    public class FrameLoadStartEventArgs : EventArgs
    {
        public FrameLoadStartEventArgs(IBrowser browser, IFrame frame)
        {
            Browser = browser;
            Frame = frame;
        }

        public IBrowser Browser { get; }

        public IFrame Frame { get; }
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(IBrowser browser, IFrame frame)
        {
            Browser = browser;
            Frame = frame;
        }

        public IBrowser Browser { get; }

        public IFrame Frame { get; }
    }

    public class LoadErrorEventArgs : EventArgs
    {
        public LoadErrorEventArgs(IBrowser browser, IFrame frame, CefErrorCode errorCode)
        {
            Browser = browser;
            Frame = frame;
            ErrorCode = errorCode;
        }

        public IBrowser Browser { get; }

        public IFrame Frame { get; }

        public CefErrorCode ErrorCode { get; }
    }
}
