// Stand-in for the browser, frame and host behind a CefSharp ChromiumWebBrowser (CefSharp is a browser engine and is not served): it keeps the address and the input it is sent, renders nothing and runs no script.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CefSharp
{
    internal sealed class BrowserCore : IBrowser, IFrame, IBrowserHost
    {
        private const string NoEngine = "No browser engine is installed, so no script runs.";

        private readonly Action<string> _navigate;

        public BrowserCore(Action<string> navigate)
        {
            _navigate = navigate;
        }

        public string Url { get; set; } = string.Empty;

        public bool IsLoading { get; set; }

        public double ZoomLevel { get; private set; }

        /// <summary>The scripts handed to the page, in order; none of them runs.</summary>
        public List<string> Scripts { get; } = new List<string>();

        /// <summary>The input events sent to the page, in order.</summary>
        public List<object> Input { get; } = new List<object>();

        public IFrame MainFrame => this;

        public bool IsMain => true;

        public IBrowser Browser => this;

        public IBrowserHost GetHost() => this;

        public void Reload(bool ignoreCache = false) => _navigate(Url);

        public void StopLoad() => IsLoading = false;

        public void ExecuteJavaScriptAsync(string code, string scriptUrl = "about:blank", int startLine = 1)
        {
            lock (Scripts)
            {
                Scripts.Add(code);
            }
        }

        public Task<JavascriptResponse> EvaluateScriptAsync(string script, string scriptUrl = "about:blank", int startLine = 1, TimeSpan? timeout = null)
        {
            ExecuteJavaScriptAsync(script, scriptUrl, startLine);
            return Task.FromResult(new JavascriptResponse(false, NoEngine));
        }

        public void Copy()
        {
        }

        public void Cut()
        {
        }

        public void Paste()
        {
        }

        public void SelectAll()
        {
        }

        public void SetZoomLevel(double zoomLevel) => ZoomLevel = zoomLevel;

        public void ShowDevTools()
        {
        }

        public void SendKeyEvent(KeyEvent keyEvent) => Record(keyEvent);

        public void SendMouseClickEvent(MouseEvent mouseEvent, MouseButtonType mouseButtonType, bool mouseUp, int clickCount) => Record(mouseEvent);

        public void SendMouseMoveEvent(MouseEvent mouseEvent, bool mouseLeave) => Record(mouseEvent);

        public void SendMouseWheelEvent(MouseEvent mouseEvent, int deltaX, int deltaY) => Record(mouseEvent);

        private void Record(object input)
        {
            lock (Input)
            {
                // Only the latest events are kept; nothing reads them back in bulk.
                if (Input.Count >= 256)
                {
                    Input.RemoveAt(0);
                }
                Input.Add(input);
            }
        }
    }
}
