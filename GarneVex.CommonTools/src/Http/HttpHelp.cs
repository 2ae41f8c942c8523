/*
 * Sends HTTP requests and downloads files, returning response bodies mostly as UTF-8 strings. The
 * multipart HttpPost uses the httpClient field, which is created once and reused. All other
 * requests are built fresh with HttpWebRequest: private GET, POST and DELETE workers apply Timeout
 * and caller headers, apply SetProxyConfig for GET and POST, return body bytes for a 200 reply and
 * pass 301/302 to the overridable OnHttpRedirect. Public wrappers decode those bytes, while
 * HttpGetEx reports failures through an HttpFailKind chosen by MapWebException. DownLoadFile
 * resumes partial files with the help of GetFileSize, and ObjectToFormData flattens an object's
 * properties into a=1&b=2 text.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Http;
using GarneVex.CommonTools.Http;
using System.Reflection;
using System.Linq;

namespace GarneVex.CommonTools.Http
{
    /// <summary>
    /// IsHttps, Timeout and OnHttpRedirect are virtual, so a subclass can change the certificate
    /// switch, the default timeout and how redirects are followed.
    /// </summary>
    public class HttpHelp
    {
        /// <summary>
        /// HttpClient请求对象
        /// </summary>
        public HttpClient httpClient;

        /// <summary>
        /// post请求(支持携带Header)
        /// </summary>
        /// <param name="proxyConfig">代理参数</param>
        /// <param name="url">地址</param>
        /// <param name="body">参数</param>
        /// <param name="header">请求header</param>
        /// <returns></returns>
        public string HttpPost( ProxyConfigInfo proxyConfig ,string url, Dictionary<string, string> body, Dictionary<string, string> header)
        {
            // Any exception in here ends in the catch below and the caller just gets null; that
            // includes a network failure, a null body or header dictionary, and a proxy address
            // that cannot form a URI.
            try
            {
                //判断是否需要初始化HttpClient对象
                if (httpClient == null)
                {
                    //有参数且参数正确
                    if (proxyConfig != null && proxyConfig.UseProxy && !string.IsNullOrEmpty(proxyConfig.Ip) && proxyConfig.Port > 0)
                    {
                        //参数设置
                        HttpClientHandler clientHanlder = new HttpClientHandler();
                        // Proxy settings are fixed into the handler only when httpClient is first
                        // created; later calls reuse that client, so a different proxyConfig
                        // passed afterwards has no effect.
                        Uri uri = new Uri($"http://{proxyConfig.Ip}:{proxyConfig.Port}");
                        WebProxy proxy = new WebProxy(uri);
                        //需要验证
                        if (!string.IsNullOrEmpty(proxyConfig.UserName))
                        {
                            // Unlike SetProxyConfig, this attaches credentials whenever UserName
                            // is set, without checking AccountVrfy.
                            proxy.Credentials = new NetworkCredential(proxyConfig.UserName, proxyConfig.Password);
                            clientHanlder.UseDefaultCredentials = false;
                        }
                        clientHanlder.Proxy = proxy;
                        httpClient = new HttpClient(clientHanlder);
                    }
                    else
                        httpClient = new HttpClient();
                }
                //MultipartFormDataContent key-value类型
                var content = new MultipartFormDataContent();
                // Each body entry becomes its own form-data part named by its key, e.g. {name: a,
                // id: 7} sends two string parts.
                foreach (var m in body)
                {
                    content.Add(new StringContent(m.Value), m.Key);
                }
                //默认放到Headers里面的属性有限制，后续有需求继续扩展
                foreach (var m in header)
                {
                    // Only the token and User-Agent keys are used, and every other header entry is
                    // skipped. The token goes on this request's content headers only.
                    if (m.Key == "token")
                    {
                        content.Headers.Add(m.Key, m.Value);
                    }
                    if (m.Key == "User-Agent")
                    {
                        // User-Agent is set on DefaultRequestHeaders, which stay on the shared
                        // client for later calls, so the old value is removed first; Add alone
                        // would append a second value.
                        httpClient.DefaultRequestHeaders.Remove(m.Key);
                        httpClient.DefaultRequestHeaders.Add(m.Key, m.Value);
                    }
                }
                var task = httpClient.PostAsync(url, content);
                // Wait blocks the calling thread until the post finishes; a failed or cancelled
                // request throws an AggregateException here, which the catch turns into null.
                task.Wait();
                if (task.IsCompleted)
                {
                    // The body is read whatever the status code, so a 404 or 500 error page comes
                    // back as an ordinary string, decoded as UTF-8 regardless of the declared
                    // charset.
                    byte[] result = task.Result.Content.ReadAsByteArrayAsync().Result;
                    string reuslt = Encoding.UTF8.GetString(result);
                    return reuslt;
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// JSON-style POST through the HttpWebRequest path. A null header becomes an empty
        /// dictionary. A reply that is neither 200 nor a redirect gives string.Empty rather than
        /// null, and a WebException from the worker is not caught here, so it reaches the caller.
        /// </summary>
        public string HttpPost(ProxyConfigInfo proxyConfig, string uri, string body, Dictionary<string, string> header = null, string contentType = "application/json", int timeout = -1)
        {
            var bytes = this.HttpPost(uri, body, this.OnHttpRedirect, timeout, contentType, header ?? new Dictionary<string, string>(),proxyConfig);
            if (bytes != null)
            {
                var rs = Encoding.UTF8.GetString(bytes);
                return rs;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns null when the worker gets a status other than 200/301/302 or a WebException. An
        /// ArgumentException from a malformed proxy address is not caught and reaches the caller.
        /// </summary>
        public string HttpGet(ProxyConfigInfo proxyConfig, string uri, Dictionary<string, string> header = null, string contentType = "application/json", int timeout = -1, string body = "")
        {
            var bytes = this.HttpGet(proxyConfig, uri, this.OnHttpRedirect, timeout, contentType, header ?? new Dictionary<string, string>(), body);
            if (bytes == null)
                return null;

			var rs = Encoding.UTF8.GetString(bytes);
			return rs;
		}

		/// <summary>
		/// 扩展版GET请求，返回HttpFetchResult，调用方根据FailKind区分具体失败原因（网络/代理/传输/超时/5xx）。
		/// 旧HttpGet保留兼容；新代码优先使用本方法。
		/// </summary>
		public HttpFetchResult HttpGetEx(ProxyConfigInfo proxyConfig, string uri, Dictionary<string, string> header = null, string contentType = "application/json", int timeout = -1, string body = "")
		{
			// Every path returns fr, so the caller reads StatusCode, Body, FailKind and
			// ErrorDetail instead of catching exceptions; Ok is set true only by the 200 and
			// redirect branches.
			HttpFetchResult fr = new HttpFetchResult();

			//无网络直接判定
			if (!NetworkInterface.GetIsNetworkAvailable())
			{
				// This is checked before building the request, so a machine with no active network
				// interface fails at once instead of waiting for a timeout.
				fr.FailKind = HttpFailKind.NoNetwork;
				fr.ErrorDetail = "NetworkInterface.GetIsNetworkAvailable() == false";
				return fr;
			}

			if (header == null) header = new Dictionary<string, string>();
			if (!string.IsNullOrEmpty(body))
				uri = uri + "?" + body;

			HttpWebRequest myHttpWebRequest;
			try
			{
				// Create throws for a malformed URI or an unsupported scheme; that is classed as
				// Transport before anything is sent.
				myHttpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
			}
			catch (Exception ex)
			{
				fr.FailKind = HttpFailKind.Transport;
				fr.ErrorDetail = ex.Message;
				return fr;
			}

			myHttpWebRequest.KeepAlive = false;
			myHttpWebRequest.ProtocolVersion = HttpVersion.Version11;
			// Automatic redirects are off, so a 301 or 302 reaches the branch below and is
			// followed by OnHttpRedirect instead.
			myHttpWebRequest.AllowAutoRedirect = false;
			myHttpWebRequest.Method = "GET";
			// -1 selects the Timeout property. The value is in seconds and is converted to
			// milliseconds, e.g. the default 5 becomes 5000. Zero or any other negative value
			// leaves the request's own default timeout.
			if (timeout == -1) timeout = Timeout;
			if (timeout > 0) myHttpWebRequest.Timeout = timeout * 1000;
			myHttpWebRequest.ContentType = contentType;

			try
			{
				// SetProxyConfig turns only a UriFormatException into ArgumentException, so this
				// catch means the proxy address or port could not be formed into a URI.
				SetProxyConfig(myHttpWebRequest, proxyConfig);
			}
			catch (ArgumentException ex)
			{
				fr.FailKind = HttpFailKind.Proxy;
				fr.ErrorDetail = ex.Message;
				return fr;
			}

			// Accept and User-Agent are restricted headers on HttpWebRequest and must be set
			// through their properties; every other entry is added in name:value form.
			foreach (var key in header.Keys)
			{
				if (key == "Accept")
					myHttpWebRequest.Accept = header[key];
				else if (key == "User-Agent")
					myHttpWebRequest.UserAgent = header[key];
				else
					myHttpWebRequest.Headers.Add(key + ":" + header[key]);
			}

			HttpWebResponse serviceResp = null;
			try
			{
				// HttpWebRequest throws WebException for error status codes, so 4xx and 5xx
				// replies normally land in the WebException handler below with the response
				// attached.
				serviceResp = (HttpWebResponse)myHttpWebRequest.GetResponse();
				fr.StatusCode = (int)serviceResp.StatusCode;

				// Only an exact 200 counts as success; other 2xx codes such as 204 fall through to
				// the failure branch.
				if (HttpStatusCode.OK == serviceResp.StatusCode)
				{
					fr.Body = ReadResponseText(serviceResp);
					fr.Ok = true;
					fr.FailKind = HttpFailKind.None;
					serviceResp.Close();
					return fr;
				}

				if (HttpStatusCode.Found == serviceResp.StatusCode || HttpStatusCode.MovedPermanently == serviceResp.StatusCode)
				{
					// The redirect is followed once by OnHttpRedirect's own plain request, which
					// carries none of this request's headers, proxy or timeout. An exception
					// thrown there is classified by the catch blocks below.
					byte[] bytes = this.OnHttpRedirect(serviceResp);
					serviceResp.Close();
					if (bytes != null)
					{
						fr.Body = Encoding.UTF8.GetString(bytes);
						fr.Ok = true;
						fr.FailKind = HttpFailKind.None;
					}
					else
					{
						// OnHttpRedirect is virtual, so an override that returns null is reported
						// as a Transport failure.
						fr.FailKind = HttpFailKind.Transport;
						fr.ErrorDetail = "redirect returned empty body";
					}
					return fr;
				}

				//HTTP返回码不属OK/302/301：多为服务端5xx或4xx
				if (fr.StatusCode >= 500) fr.FailKind = HttpFailKind.Server5xx;
				else fr.FailKind = HttpFailKind.Transport;
				// This is reached for status codes other than 200/301/302 that did not throw: 5xx
				// maps to Server5xx, and something like 204 gives Transport with ErrorDetail "HTTP
				// 204".
				fr.ErrorDetail = "HTTP " + fr.StatusCode;
				serviceResp.Close();
				return fr;
			}
			catch (WebException wex)
			{
				if (serviceResp != null) serviceResp.Close();
				// A protocol error carries the server's response. Its status and body are kept so
				// the caller can see the server's error text. A failure while reading that body is
				// ignored, so the classification still happens.
				HttpWebResponse errResp = wex.Response as HttpWebResponse;
				if (errResp != null)
				{
					fr.StatusCode = (int)errResp.StatusCode;
					try { fr.Body = ReadResponseText(errResp); } catch { /* ignore */ }
				}
				// Classification needs proxyConfig because connection failures are blamed on the
				// proxy whenever one is enabled.
				fr.FailKind = MapWebException(wex, proxyConfig);
				fr.ErrorDetail = wex.Message;
				if (errResp != null) errResp.Close();
				return fr;
			}
			catch (Exception ex)
			{
				if (serviceResp != null) serviceResp.Close();
				// Anything else is reported as Transport, such as an I/O error while reading the
				// body or a non-web exception from the redirect.
				fr.FailKind = HttpFailKind.Transport;
				fr.ErrorDetail = ex.Message;
				return fr;
			}
		}


		/// <summary>
		/// Pairs the response with its decoded text. The private overload has already closed the
		/// response and applies no proxy. A null return means a status other than 200/301/302, or a
		/// WebException.
		/// </summary>
		public Tuple<HttpWebResponse, string> HttpGetResponse(string uri, Dictionary<string, string> header = null, string contentType = "application/json", int timeout = -1, string body = "")
        {
            var tuple = this.HttpGetResponse(uri, this.OnHttpRedirect, timeout, contentType, header ?? new Dictionary<string, string>(), body);
            if (tuple == null)
                return null;

            var bytes = tuple.Item2;
            var rs = Encoding.UTF8.GetString(bytes);
            return new Tuple<HttpWebResponse, string>(tuple.Item1, rs);
        }

        /// <summary>
        /// DELETE with the body sent as a query string. No proxy is applied, and null means the
        /// request failed or returned an unhandled status.
        /// </summary>
        public string HttpDelete(string uri, Dictionary<string, string> header = null, string contentType = "application/json", int timeout = -1, string body = "")
        {
            var bytes = this.HttpDelete(uri, this.OnHttpRedirect, timeout, contentType, header ?? new Dictionary<string, string>(), body);
            if (bytes == null)
                return null;

            var rs = Encoding.UTF8.GetString(bytes);
            return rs;
        }

        /// <summary>
        /// Default redirect handling: requests the Location header's address with a new default
        /// WebRequest, without the caller's headers, proxy or Timeout, and returns the raw body
        /// bytes undecoded. Subclasses can override it to change how 301/302 replies are followed.
        /// </summary>
        protected virtual byte[] OnHttpRedirect(HttpWebResponse rsp)
        {
            var uri = rsp.Headers["Location"].ToString();
            WebRequest req = WebRequest.Create(uri);
            WebResponse response = req.GetResponse();

            long length = response.ContentLength;
            Stream stream = response.GetResponseStream();
            // ContentLength is -1 when the server sends no length, e.g. with chunked transfer, so
            // the whole stream is copied into memory instead.
            if (length < 0)
            {
                MemoryStream buffer = new MemoryStream();
                stream.CopyTo(buffer);
                stream.Close();
                return buffer.ToArray();
            }

            byte[] data = new byte[length];
            int offset = 0;
            // Read may return fewer bytes than asked, so it loops until length bytes arrive or the
            // stream ends; e.g. a length of 1000 might arrive as reads of 600 and 400.
            while (offset < length)
            {
                int read = stream.Read(data, offset, (int)length - offset);
                if (read <= 0)
                    break;
                offset += read;
            }
            stream.Close();
            return data;
        }
        /// <summary>
        /// 验证证书
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cert"></param>
        /// <param name="chain"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        protected static bool remoteCertificateValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            // A server certificate is accepted only when no SSL policy error was reported, such as
            // a name mismatch or an untrusted chain.
            return error == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Read only by the private HttpPost, to decide whether to install the certificate callback
        /// and the protocol setting; it does not change the URL scheme.
        /// </summary>
        public virtual bool IsHttps { get; set; } = true;

        /// <summary>
        /// 超时时间(秒)
        /// </summary>
        public virtual int Timeout { get; set; } = 5;

        /// <summary>
        /// 执行HttpWebRequest请求并返回获取到的数据
        /// </summary>
        /// <param name="url">请求的URL</param>
        /// <param name="redirectFunc">重定向URL处理回调</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="contentType">Content-Type</param>
        /// <param name="header">其他Header信息</param>
        /// <param name="body">请求内容</param>
        /// <returns>返回的数据</returns>
        private byte[] HttpDelete(string uri, Func<HttpWebResponse, byte[]> redirectFunc, int timeout, string contentType, Dictionary<string, string> header, string body = "")
        {
            // Unlike the GET and POST workers, this one applies no proxy and leaves
            // AllowAutoRedirect at its default.
            if (!string.IsNullOrEmpty(body))
            {
                uri = uri + "?" + body;
            }
            var myHttpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            myHttpWebRequest.KeepAlive = false;
            myHttpWebRequest.Method = "DELETE";
            if (timeout == -1) timeout = Timeout;
            if (timeout > 0) myHttpWebRequest.Timeout = timeout * 1000;
            myHttpWebRequest.ContentType = contentType;
            foreach (var key in header.Keys)
            {
                if (key == "Accept")
                {
                    myHttpWebRequest.Accept = header[key];
                }
                else if (key == "User-Agent")
                {
                    myHttpWebRequest.UserAgent = header[key];
                }
                else
                {
                    myHttpWebRequest.Headers.Add(key + ":" + header[key]);
                }
            }

            HttpWebResponse serviceResp = null;

            try
            {
                // A WebException is swallowed and yields null; other exceptions, such as an I/O
                // error while reading, propagate to the caller.
                serviceResp = (HttpWebResponse)myHttpWebRequest.GetResponse();

                if (HttpStatusCode.OK == serviceResp.StatusCode)
                {
                    // The body is read as text and re-encoded as UTF-8, so the returned bytes
                    // match what the public wrapper decodes back.
                    Stream stream = serviceResp.GetResponseStream();
                    StreamReader strmReader = new StreamReader(stream);
                    string responseContent = strmReader.ReadToEnd();

                    long length = responseContent.Length;
                    byte[] data = Encoding.UTF8.GetBytes(responseContent);
                    serviceResp.Close();
                    return data;
                }
                else if (HttpStatusCode.Found == serviceResp.StatusCode || HttpStatusCode.MovedPermanently == serviceResp.StatusCode)
                {
                    // With no callback the redirect yields null, which the wrapper passes on as
                    // null.
                    var bytes = redirectFunc != null ? redirectFunc(serviceResp) : null;
                    serviceResp.Close();

                    return bytes;
                }
                else
                {
                    serviceResp.Close();
                }
            }
            catch (WebException webEx)
            {
                if (serviceResp != null)
                {
                    serviceResp.Close();
                }
            }
            return null;
        }

        /// <summary>
        /// 执行HttpWebRequest请求并返回HttpWebResponse对象
        /// </summary>
        /// <param name="url">请求的URL</param>
        /// <param name="redirectFunc">重定向处理回调</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="contentType">Content-Type</param>
        /// <param name="header">其他Header信息</param>
        /// <param name="body">请求内容</param>
        /// <returns>返回的数据</returns>
        private Tuple<HttpWebResponse, byte[]> HttpGetResponse(string uri, Func<HttpWebResponse, byte[]> redirectFunc, int timeout, string contentType, Dictionary<string, string> header, string body = "")
        {
            // Same request setup as the GET worker but without proxy support; the response object
            // is returned alongside the bytes.
            if (!string.IsNullOrEmpty(body))
            {
                uri = uri + "?" + body;
            }
            var myHttpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            myHttpWebRequest.KeepAlive = false;
            myHttpWebRequest.ProtocolVersion = HttpVersion.Version11;
            myHttpWebRequest.AllowAutoRedirect = false;
            myHttpWebRequest.Method = "GET";
            if (timeout == -1) timeout = Timeout;
            if (timeout > 0) myHttpWebRequest.Timeout = timeout * 1000;
            myHttpWebRequest.ContentType = contentType;
            foreach (var key in header.Keys)
            {
                if (key == "Accept")
                {
                    myHttpWebRequest.Accept = header[key];
                }
                else if (key == "User-Agent")
                {
                    myHttpWebRequest.UserAgent = header[key];
                }
                else
                {
                    myHttpWebRequest.Headers.Add(key + ":" + header[key]);
                }
            }

            HttpWebResponse serviceResp = null;

            try
            {
                serviceResp = (HttpWebResponse)myHttpWebRequest.GetResponse();

                if (HttpStatusCode.OK == serviceResp.StatusCode)
                {
                    Stream stream = serviceResp.GetResponseStream();
                    StreamReader strmReader = new StreamReader(stream);
                    string responseContent = strmReader.ReadToEnd();

                    long length = responseContent.Length;
                    byte[] data = Encoding.UTF8.GetBytes(responseContent);
                    serviceResp.Close();
                    // The response is closed before it is put into the tuple, so callers receive a
                    // closed HttpWebResponse.
                    return new Tuple<HttpWebResponse, byte[]>(serviceResp, data);
                }
                else if (HttpStatusCode.Found == serviceResp.StatusCode || HttpStatusCode.MovedPermanently == serviceResp.StatusCode)
                {
                    var bytes = redirectFunc != null ? redirectFunc(serviceResp) : null;
                    serviceResp.Close();

                    return new Tuple<HttpWebResponse, byte[]>(serviceResp, bytes);
                }
                else
                {
                    serviceResp.Close();
                }
            }
            catch (WebException webEx)
            {
                if (serviceResp != null)
                {
                    serviceResp.Close();
                }
            }
            return null;
        }

        /// <summary>
        /// 执行HttpWebRequest请求并返回获取到的数据
        /// </summary>
        /// <param name="url">请求的URL</param>
        /// <param name="redirectFunc">重定向URL处理回调</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="contentType">Content-Type</param>
        /// <param name="header">其他Header信息</param>
        /// <param name="body">请求内容</param>
        /// <returns>返回的数据</returns>
        private byte[] HttpGet(ProxyConfigInfo proxyConfig, string uri, Func<HttpWebResponse, byte[]> redirectFunc, int timeout, string contentType, Dictionary<string, string> header, string body = "")
        {
            if (!string.IsNullOrEmpty(body))
            {
                uri = uri + "?" + body;
            }
            // WebRequest.Create and SetProxyConfig sit outside the try, so a bad URI or proxy
            // address throws to the caller instead of returning null.
            var myHttpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            myHttpWebRequest.KeepAlive = false;
            myHttpWebRequest.ProtocolVersion = HttpVersion.Version11;
            myHttpWebRequest.AllowAutoRedirect = false;
            myHttpWebRequest.Method = "GET";
            if (timeout == -1) timeout = Timeout;
            if (timeout > 0) myHttpWebRequest.Timeout = timeout * 1000;
            myHttpWebRequest.ContentType = contentType;

            //代理服务器配置
            this.SetProxyConfig(myHttpWebRequest, proxyConfig);

            foreach (var key in header.Keys)
            {
                if (key == "Accept")
                {
                    myHttpWebRequest.Accept = header[key];
                }
                else if (key == "User-Agent")
                {
                    myHttpWebRequest.UserAgent = header[key];
                }
                else
                {
                    myHttpWebRequest.Headers.Add(key + ":" + header[key]);
                }
            }

            HttpWebResponse serviceResp = null;

            try
            {
                serviceResp = (HttpWebResponse)myHttpWebRequest.GetResponse();

                if (HttpStatusCode.OK == serviceResp.StatusCode)
                {
                    Stream stream = serviceResp.GetResponseStream();
                    StreamReader strmReader = new StreamReader(stream);
                    string responseContent = strmReader.ReadToEnd();

                    long length = responseContent.Length;
                    byte[] data = Encoding.UTF8.GetBytes(responseContent);
                    serviceResp.Close();
                    return data;
                }
                else if (HttpStatusCode.Found == serviceResp.StatusCode || HttpStatusCode.MovedPermanently == serviceResp.StatusCode)
                {
                    var bytes = redirectFunc != null ? redirectFunc(serviceResp) : null;
                    serviceResp.Close();

                    return bytes;
                }
                else
                {
                    serviceResp.Close();
                }
            }
            catch (WebException webEx)
            {
                if (serviceResp != null)
                {
                    serviceResp.Close();
                }
            }
            // Null covers any status other than 200/301/302 and any WebException, including
            // timeouts and DNS failures. The caller cannot tell these apart; HttpGetEx is the
            // method that reports which one happened.
            return null;
        }

        /// <summary>
        /// 执行HttpWebRequest请求并返回获取到的数据
        /// </summary>
        /// <param name="url">请求的URL</param>
        /// <param name="body">请求内容</param>
        /// <param name="redirectFunc">重定向URL处理回调</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="contentType">Content-Type</param>
        /// <param name="header">其他Header信息</param>
        /// <returns>返回的数据</returns>
        private byte[] HttpPost(string uri, string body, Func<HttpWebResponse, byte[]> redirectFunc, int timeout, string contentType, Dictionary<string, string> header,ProxyConfigInfo proxyConfig)
        {
            // Builds a fresh POST with redirects off, so 301/302 go to redirectFunc. Unlike the
            // GET and DELETE workers, it rethrows WebExceptions rather than turning them into
            // null.
            var myHttpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            myHttpWebRequest.KeepAlive = false;
            myHttpWebRequest.AllowAutoRedirect = false;
            myHttpWebRequest.Method = "POST";
            if (timeout == -1) timeout = Timeout;
            if (timeout > 0) myHttpWebRequest.Timeout = timeout * 1000;
            myHttpWebRequest.ContentType = contentType;

            //代理服务器配置
            this.SetProxyConfig(myHttpWebRequest, proxyConfig);

            // ServicePointManager settings are process-wide, so with IsHttps on, the certificate
            // callback and the protocol choice apply to every later request in the process, not
            // just this one.
            if (IsHttps)
            {
                //加密协议版本由操作系统决定
                System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(remoteCertificateValidate);
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
            }
            foreach (var key in header.Keys)
            {
                if (key == "Accept")
                {
                    myHttpWebRequest.Accept = header[key];
                }
                else if (key == "User-Agent")
                {
                    myHttpWebRequest.UserAgent = header[key];
                }
                else
                {
                    myHttpWebRequest.Headers.Add(key + ":" + header[key]);
                }
            }
            Stream newStream = null;
            // A whitespace-only body counts as empty. ContentLength is the UTF-8 byte count, not
            // the character count: the single character 中 is three bytes.
            if (!string.IsNullOrWhiteSpace(body))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                myHttpWebRequest.ContentLength = bytes.Length;
                // GetRequestStream connects to the server before the try below, so a connection
                // failure here throws straight to the caller.
                newStream = myHttpWebRequest.GetRequestStream();
                //Send the data.
                newStream.Write(bytes, 0, bytes.Length);
                newStream.Close();
            }
            else
            {
                // A POST with no body states its length, as .NET Framework does by itself (Mono sends none, and servers answer 411).
                myHttpWebRequest.ContentLength = 0;
            }

            try
            {
                HttpWebResponse serviceResp = null;
                serviceResp = (HttpWebResponse)myHttpWebRequest.GetResponse();

                if (HttpStatusCode.OK == serviceResp.StatusCode)
                {
                    Stream stream = serviceResp.GetResponseStream();
                    StreamReader strmReader = new StreamReader(stream);
                    string responseContent = strmReader.ReadToEnd();

                    long length = responseContent.Length;
                    byte[] responseBytes = Encoding.UTF8.GetBytes(responseContent);
                    serviceResp.Close();
                    return responseBytes;
                }
                else if (HttpStatusCode.Found == serviceResp.StatusCode || HttpStatusCode.MovedPermanently == serviceResp.StatusCode)
                {
                    var bytes = redirectFunc != null ? redirectFunc(serviceResp) : null;
                    serviceResp.Close();

                    return bytes;
                }
                else
                {
                    serviceResp.Close();
                }
            }
            catch (WebException webEx)
            {
                if (newStream != null)
                {
                    newStream.Close();
                }
                // Rethrown so that the caller of the public HttpPost sees network and HTTP error
                // failures as exceptions.
                throw webEx;
            }
            // Reached for a status other than 200/301/302 that did not throw; the public wrapper
            // turns this null into string.Empty.
            return null;
        }

        /// <summary>
        /// 设置代理服务器配置
        /// </summary>
        /// <param name="httpRequest">httpRequest</param>
        /// <param name="proxyConfig">代理配置</param>
        private void SetProxyConfig(HttpWebRequest req, ProxyConfigInfo proxyConfig)
        {
            //验证数据是否正确
            if (proxyConfig!=null && proxyConfig.UseProxy && !string.IsNullOrEmpty(proxyConfig.Ip) && proxyConfig.Port > 0)
            {
                // When the check above fails, req.Proxy is left untouched, so the request keeps
                // its default proxy setting.
                try
                {
                    //设置请求代理服务器信息
                    Uri uri = new Uri($"http://{proxyConfig.Ip}:{proxyConfig.Port}");
                    WebProxy proxy = new WebProxy(uri);
                    // Credentials are attached only when AccountVrfy is true and UserName is
                    // non-empty; otherwise the proxy is used without them.
                    if (proxyConfig.AccountVrfy)
                    {
                        if (!string.IsNullOrEmpty(proxyConfig.UserName))
                        {
                            //设置身份验证信息
                            NetworkCredential credent = new NetworkCredential(proxyConfig.UserName, proxyConfig.Password);
                            proxy.Credentials = credent;
                            req.UseDefaultCredentials = false;
                        }
                    }
                    req.Proxy = proxy;
                }
                catch (UriFormatException ufEx)
                {
                    // Only an address that cannot form a URI ends up here, e.g. Port 70000 or an
                    // Ip containing a space; HttpGetEx maps the resulting ArgumentException to
                    // Proxy.
                    throw new ArgumentException("代理服务器地址或端口格式不正确");
                }
            }
        }

        /// <summary>
        /// 读取返回的数据
        /// </summary>
        /// <param name="rsp">HttpWebResponse</param>
        /// <returns></returns>
        private string ReadResponseText(HttpWebResponse rsp)
        {
            // Reads the whole body with StreamReader's default UTF-8 decoding. The reader is left
            // open, and callers close the response afterwards.
            Stream responseStream = rsp.GetResponseStream();
            StreamReader reader = new StreamReader(responseStream);
            var text = reader.ReadToEnd();
            return text;
        }

		/// <summary>
		/// 判断代理是否启用：UseProxy + Ip + Port 三项都有效才算启用
		/// </summary>
		private bool IsProxyEnabled(ProxyConfigInfo proxyConfig)
		{
			// This is the same test SetProxyConfig uses, so a failure is blamed on the proxy only
			// when a proxy was actually applied to the request.
			return proxyConfig != null && proxyConfig.UseProxy && !string.IsNullOrEmpty(proxyConfig.Ip) && proxyConfig.Port > 0;
		}

		/// <summary>
		/// 把 WebException 归类为 HttpFailKind。
		/// 顺序很关键：先看 HTTP 状态码（5xx / 407），再看连接类异常，最后兜底按"是否开启代理"归入 Proxy 或 Transport。
		/// </summary>
		private HttpFailKind MapWebException(WebException ex, ProxyConfigInfo proxyConfig)
		{
			// A response attached to the exception decides first: 407 is the proxy asking for
			// authentication, 5xx is Server5xx, and any other code, such as 404 or 401, is
			// Transport.
			HttpWebResponse resp = ex.Response as HttpWebResponse;
			if (resp != null)
			{
				int code = (int)resp.StatusCode;
				if (code == 407) return HttpFailKind.Proxy;
                if (code >= 500) return HttpFailKind.Server5xx;
                return HttpFailKind.Transport;
			}

			switch (ex.Status)
			{
				// A cancelled request is counted the same as a timed-out one.
				case WebExceptionStatus.RequestCanceled:
				case WebExceptionStatus.Timeout:
					return HttpFailKind.Timeout;
				case WebExceptionStatus.ProxyNameResolutionFailure:
					return HttpFailKind.Proxy;
				// With a proxy enabled the connection goes to the proxy, so DNS and connect
				// failures are blamed on it; without one they are Transport.
				case WebExceptionStatus.NameResolutionFailure:
				case WebExceptionStatus.ConnectFailure:
                    if (IsProxyEnabled(proxyConfig)) return HttpFailKind.Proxy;
                    return HttpFailKind.Transport;
			}

            // Any other status, e.g. SecureChannelFailure or ReceiveFailure, falls back on the
            // same proxy-or-transport rule.
            if (IsProxyEnabled(proxyConfig)) return HttpFailKind.Proxy;
            return HttpFailKind.Transport;
		}

		/// <summary>
		/// 获取远程文件大小 支持断点续传  直接修改代理
		/// </summary>
		/// <param name="downLoadUrl">下载地址（必传）</param>
		/// <param name="timeOutWait">连接超时时间（毫秒，默认5秒）</param>
		/// <param name="readWriteTimeOut">读写超时时间</param>
		public long GetFileSize(ProxyConfigInfo proxyConfig ,string downLoadUrl, int timeOutWait = 5000, int readWriteTimeOut = 2000)
        {
            // Sends a GET only to read Content-Length from the response headers, then aborts
            // before the body is transferred. It returns -1 when the server sends no length and 0
            // on any exception, so 0 also means failure.
            HttpWebRequest request = null;
            try
            {
                //创建请求
                request = (HttpWebRequest)WebRequest.Create(downLoadUrl);
                ////通知服务器端不进行压缩
                request.Headers.Add("Accept-Encoding", "identity");
                ////超时时间
                request.Timeout = timeOutWait;
                //代理服务器配置
                this.SetProxyConfig(request,proxyConfig);
                //获取大小
                var response = request.GetResponse();
                // GetResponse has already received the headers, so ContentLength is still read
                // after Abort drops the connection.
                request.Abort();
                return response.ContentLength;
            }
            catch (Exception ex)
            {
                if (request != null)
                    request.Abort();
                return 0;
            }
        }


        /// <summary>
        /// 获取远程文件大小 支持断点续传
        /// </summary>
        /// <param name="downLoadUrl">下载地址（必传）</param>
        /// <param name="timeOutWait">连接超时时间（毫秒，默认5秒）</param>
        /// <param name="readWriteTimeOut">读写超时时间</param>
        public long GetFileSize(string downLoadUrl, int timeOutWait = 5000, int readWriteTimeOut = 2000)
        {
            // Same lookup without any proxy; the DownLoadFile overload without proxyConfig uses
            // it.
            HttpWebRequest request = null;
            try
            {
                //创建请求
                request = (HttpWebRequest)WebRequest.Create(downLoadUrl);
                ////通知服务器端不进行压缩
                request.Headers.Add("Accept-Encoding", "identity");
                ////超时时间
                request.Timeout = timeOutWait;
                //获取大小
                var response = request.GetResponse();
                request.Abort();
                return response.ContentLength;
            }
            catch (Exception ex)
            {
                if (request != null)
                    request.Abort();
                return 0;
            }
        }


        /// <summary>
        /// /下载文件
        /// </summary>
        /// <param name="downLoadUrl">下载地址（必传）</param>
        /// <param name="savePath">保存路径（必传）</param>
        /// <param name="timeOutWait">连接超时时间（毫秒，默认5秒）</param>
        /// <param name="readWriteTimeOut">读写超时时间（毫秒，默认2秒）</param>
        public bool DownLoadFile(string downLoadUrl, string savePath, string token = "", int timeOutWait = 5000, int readWriteTimeOut = 2000)
        {
            // Resumes from an existing partial file: the local length is the start offset, the
            // remote size comes from GetFileSize, and the result is true only when the bytes on
            // disk equal that size. The token header is sent on the download request only, not on
            // the size lookup.
            FileStream openFile = null;
            WebResponse openResponse = null;
            try
            {
                long allSize = 0;

                //默认1M一截
                int pageSize = 1024 * 1024;
                //已下载总大小
                long downSize = 0;
                //已下载大小
                long alreadyDown = 0;

                FileStream fileStream;
                if (File.Exists(savePath))
                {
                    //文件存在就续传
                    fileStream = File.OpenWrite(savePath);
                    // File.OpenWrite starts at position 0, so seeking by the current length from
                    // Current moves to the end; a 3 MB partial file resumes at byte 3145728.
                    alreadyDown = fileStream.Length;
                    fileStream.Seek(alreadyDown, SeekOrigin.Current);
                    downSize = alreadyDown;
                }
                else
                {
                    // Missing parent directories are created before the new file.
                    string dir = Path.GetDirectoryName(savePath);
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    //文件不存在就是新下载
                    fileStream = new FileStream(savePath, FileMode.Create);
                }

                openFile = fileStream;
                // allSize is always 0 at this point, so the size lookup always runs.
                if (allSize == 0)
                {
                    allSize = GetFileSize(downLoadUrl, timeOutWait, readWriteTimeOut);
                }
                //判断是否下载完成
                if (allSize == fileStream.Length)
                {
                    // Equal sizes mean nothing is left to fetch. A failed lookup returns 0, so an
                    // empty local file then reports false. A remote length of -1 never matches, so
                    // the download goes ahead.
                    fileStream.Close();
                    if (allSize == 0)
                        return false;
                    return true;
                }

                // A fresh request. When alreadyDown is above zero it carries a Range header
                // starting at that offset, e.g. bytes=3145728-, so the server sends only the rest.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(downLoadUrl);
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.Add("token", token);
                }

                // The connection closes with this request. Timeout limits GetResponse, while
                // ReadWriteTimeout limits each stream read.
                request.KeepAlive = false;
                //连接超时时间
                request.Timeout = timeOutWait;
                //读写超时时间
                request.ReadWriteTimeout = readWriteTimeOut;
                //断点续传开始的值
                if (alreadyDown > 0)
                    request.AddRange(alreadyDown);

                //请求文件
                WebResponse response = request.GetResponse();
                openResponse = response;
                Stream r_stream = response.GetResponseStream();
                // A 1 MB buffer. Read returns between 1 and 1048576 bytes per call and 0 only at
                // the end of the stream, which ends the loop.
                byte[] buffer = new byte[pageSize];
                //真实大小
                int realsize = r_stream.Read(buffer, 0, pageSize);

                while (realsize > 0)
                {
                    //写入要下载的文件
                    fileStream.Write(buffer, 0, realsize);
                    //设置已下载文件大小
                    downSize += realsize;
                    //流写入
                    realsize = r_stream.Read(buffer, 0, pageSize);
                }

                //释放资源
                fileStream.Close();
                r_stream.Close();
                response.Close();

                // When the server gave no length (-1), any received data is taken as the full
                // file.
                if (allSize == -1 && downSize > 0)
                {
                    allSize = downSize;
                }
                // downSize started at the resume offset, so this compares the total bytes on disk
                // with the remote size, e.g. 4 MB kept plus 6 MB received equals 10 MB reported.
                if (allSize == downSize)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // The partial file is closed but kept, so a later call resumes from its length.
                if (openResponse != null)
                    openResponse.Close();
                if (openFile != null)
                    openFile.Close();
                return false;
            }
        }


        /// <summary>
		/// /下载文件 直接修改代理信息
		/// </summary>
		/// <param name="proxyConfig">代理配置</param>
		/// <param name="downLoadUrl">下载地址（必传）</param>
		/// <param name="savePath">保存路径（必传）</param>
		/// <param name="timeOutWait">连接超时时间（毫秒，默认5秒）</param>
		/// <param name="readWriteTimeOut">读写超时时间（毫秒，默认2秒）</param>
		public bool DownLoadFile(ProxyConfigInfo proxyConfig, string downLoadUrl, string savePath, string token = "", int timeOutWait = 5000, int readWriteTimeOut = 2000)
        {
            // Same resume logic as the overload above, with proxyConfig applied to both the size
            // lookup and the download request.
            FileStream openFile = null;
            WebResponse openResponse = null;
            try
            {
                long allSize = 0;

                //默认1M一截
                int pageSize = 1024 * 1024;
                //已下载总大小
                long downSize = 0;
                //已下载大小
                long alreadyDown = 0;

                FileStream fileStream;
                if (File.Exists(savePath))
                {
                    //文件存在就续传
                    fileStream = File.OpenWrite(savePath);
                    alreadyDown = fileStream.Length;
                    fileStream.Seek(alreadyDown, SeekOrigin.Current);
                    downSize = alreadyDown;
                }
                else
                {
                    string dir = Path.GetDirectoryName(savePath);
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    //文件不存在就是新下载
                    fileStream = new FileStream(savePath, FileMode.Create);
                }

                openFile = fileStream;
                if (allSize == 0)
                {
                    allSize = GetFileSize(proxyConfig,downLoadUrl, timeOutWait, readWriteTimeOut);
                }
                //判断是否下载完成
                if (allSize == fileStream.Length)
                {
                    fileStream.Close();
                    if (allSize == 0)
                        return false;
                    return true;
                }

                // SetProxyConfig below can throw ArgumentException for a bad proxy address; like
                // any other exception, it ends in the catch and returns false.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(downLoadUrl);
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.Add("token", token);
                }

                request.KeepAlive = false;
                //连接超时时间
                request.Timeout = timeOutWait;
                //读写超时时间
                request.ReadWriteTimeout = readWriteTimeOut;
                //代理服务器配置
                this.SetProxyConfig(request, proxyConfig);
                //断点续传开始的值
                if (alreadyDown > 0)
                    request.AddRange(alreadyDown);

                //请求文件
                WebResponse response = request.GetResponse();
                openResponse = response;
                Stream r_stream = response.GetResponseStream();
                byte[] buffer = new byte[pageSize];
                //真实大小
                int realsize = r_stream.Read(buffer, 0, pageSize);

                while (realsize > 0)
                {
                    //写入要下载的文件
                    fileStream.Write(buffer, 0, realsize);
                    //设置已下载文件大小
                    downSize += realsize;
                    //流写入
                    realsize = r_stream.Read(buffer, 0, pageSize);
                }

                //释放资源
                fileStream.Close();
                r_stream.Close();
                response.Close();

                // -1 from the size lookup means no length was sent, so whatever was received is
                // taken as complete.
                if (allSize == -1 && downSize > 0)
                {
                    allSize = downSize;
                }
                if (allSize == downSize)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Closing without deleting keeps the partial file for a later resume.
                if (openResponse != null)
                    openResponse.Close();
                if (openFile != null)
                    openFile.Close();
                return false;
            }
        }

        /// <summary>
        /// 把类的属性转化成Form格式的数据
        /// 如A=1&B=2
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string ObjectToFormData<T>(T obj)
        {
            // Combines the two helpers below, e.g. an object with A=1 and B="x y" gives A=1&B=x+y.
            var myDic = ObjectToDic(obj);
            return DicToStringXXX(myDic);
        }
        public Dictionary<string, object> ObjectToDic<T>(T obj)
        {
            var dic = new Dictionary<string, object>();
            // Properties come from the static type T, not the runtime type, so properties declared
            // only on a derived object passed as its base type are skipped.
            Type t = typeof(T);
            PropertyInfo[] p = t.GetProperties();
            foreach (var pi in p)
            {
                var v = pi.GetValue(obj);
                // Null properties are left out rather than sent as empty values.
                if (v != null)
                {
                    dic.Add(pi.Name, v);
                }
            }
            return dic;
        }

        public string DicToStringXXX(Dictionary<string, object> dic)
        {
            // Only values are URL-encoded, with spaces becoming +; keys are used as given. Values
            // become text through ToString, which formats numbers and dates with the current
            // culture.
            var str = string.Join("&", dic.Select(o => $"{o.Key}={WebUtility.UrlEncode(o.Value.ToString())}"));
            // An empty dictionary gives an empty string.
            return str ?? "";
        }
    }
}
