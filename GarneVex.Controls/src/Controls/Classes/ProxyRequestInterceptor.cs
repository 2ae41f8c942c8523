/*
 * Hands a fixed proxy username and password to Chromium. GetAuthCredentials answers every proxy
 * authentication challenge with them. OnBeforeResourceLoad, when it is called, puts a Basic
 * Proxy-Authorization header on the request.
 */
using CefSharp;
using System;
using System.Collections.Generic;
using System.Text;

namespace GarneVex.Controls.Classes
{
    public class ProxyRequestInterceptor : CefSharp.Handler.RequestHandler
    {
        private readonly string _proxyUsername;
        private readonly string _proxyPassword;

        public ProxyRequestInterceptor(string username, string password)
        {
            _proxyUsername = username;
            _proxyPassword = password;
        }

        public CefReturnValue OnBeforeResourceLoad(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback)
        {
            // The header is added only when both values are non-empty; otherwise the request goes
            // on unchanged.
            if (!string.IsNullOrEmpty(_proxyUsername) && !string.IsNullOrEmpty(_proxyPassword))
            {
                // For user "u" and password "p", the text "u:p" encodes to "dTpw", so the header
                // value is "Basic dTpw".
                var auth = Convert.ToBase64String(Encoding.UTF8.GetBytes(_proxyUsername + ":" + _proxyPassword));
                var headers = request.Headers;
                // Removing first replaces any earlier Proxy-Authorization value instead of adding
                // a second one.
                headers.Remove("Proxy-Authorization");
                headers.Add("Proxy-Authorization", "Basic " + auth);
                request.Headers = headers;
            }
            return CefReturnValue.Continue;
        }

        protected override bool GetAuthCredentials(IWebBrowser chromiumWebBrowser, IBrowser browser, string originUrl, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback)
        {
            if (isProxy)
            {
                callback.Continue(_proxyUsername, _proxyPassword);
                return true;
            }
            // Challenges that are not from a proxy are declined by returning false.
            return false;
        }
    }
}
