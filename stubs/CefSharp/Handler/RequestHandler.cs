// Stand-in for CefSharp.Handler.RequestHandler (CefSharp is a browser engine and is not served): the base a request handler overrides; no request is ever made, so it is never called.
namespace CefSharp.Handler
{
    public class RequestHandler : IRequestHandler
    {
        protected virtual bool GetAuthCredentials(IWebBrowser chromiumWebBrowser, IBrowser browser, string originUrl, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback)
        {
            callback?.Cancel();
            return false;
        }
    }
}
