// Stand-in for CefSharp.WebBrowserExtensions (CefSharp is a browser engine and is not served): the helpers hand on to the browser's main frame and host.
using System;
using System.Threading.Tasks;

namespace CefSharp
{
    /// <summary>
    /// Before the browser is initialised GetBrowser gives null, so most of these helpers do nothing
    /// or give null here, whereas CefSharp's throw; only EvaluateScriptAsync throws in this stub.
    /// </summary>
    public static class WebBrowserExtensions
    {
        public static IFrame GetMainFrame(this IWebBrowser browser) => browser.GetBrowser()?.MainFrame;

        /// <summary>Shows html as the page of url: the browser loads url (the stand-in renders nothing).</summary>
        public static void LoadHtml(this IWebBrowser browser, string html, string url) => browser.Load(url);

        public static IBrowserHost GetBrowserHost(this IWebBrowser browser) => browser.GetBrowser()?.GetHost();

        public static void ExecuteScriptAsync(this IWebBrowser browser, string script) => browser.GetMainFrame()?.ExecuteJavaScriptAsync(script);

        public static Task<JavascriptResponse> EvaluateScriptAsync(this IWebBrowser browser, string script, TimeSpan? timeout = null, bool useImmediatelyInvokedFuncExpression = false)
        {
            if (useImmediatelyInvokedFuncExpression)
            {
                script = "(function() { " + script + " })();";
            }
            IFrame frame = browser.GetMainFrame();
            if (frame == null)
            {
                throw new InvalidOperationException("The browser is not initialised yet.");
            }
            return frame.EvaluateScriptAsync(script, timeout: timeout);
        }

        public static void Stop(this IWebBrowser browser) => browser.GetBrowser()?.StopLoad();

        public static void ShowDevTools(this IWebBrowser browser) => browser.GetBrowserHost()?.ShowDevTools();

        public static void ShowDevTools(this IBrowser browser) => browser.GetHost()?.ShowDevTools();

        public static void SetZoomLevel(this IWebBrowser browser, double zoomLevel) => browser.GetBrowserHost()?.SetZoomLevel(zoomLevel);

        public static void Copy(this IWebBrowser browser) => browser.GetMainFrame()?.Copy();

        public static void Cut(this IWebBrowser browser) => browser.GetMainFrame()?.Cut();

        public static void Paste(this IWebBrowser browser) => browser.GetMainFrame()?.Paste();

        public static void SelectAll(this IWebBrowser browser) => browser.GetMainFrame()?.SelectAll();
    }
}
