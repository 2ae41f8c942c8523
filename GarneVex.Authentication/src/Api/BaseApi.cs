/*
 * Base for the online API clients. It reaches the current CustomAuthority for user and API
 * settings, builds the common request headers, and turns an HttpFetchResult into an
 * ApiFetchResult. ToApiFetchResult checks transport, empty body, JSON parse and the service code
 * in that order, and stops at the first failure. MapHttpFail sorts transport failures into
 * user-facing kinds, using the proxy settings and the OS network state when the HTTP layer reports
 * only Other.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using GarneVex.Authentication.Class;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Http;
using GarneVex.Core;
using GarneVex.Frame;

namespace GarneVex.Authentication.Api
{
    public class BaseApi
    {
        /// <summary>
        /// Cast with as: if the main form's Authority is not a CustomAuthority this is null, and
        /// UserConfigInfo and ApiConfigInfo then throw NullReferenceException.
        /// </summary>
        public CustomAuthority customLogin
        {
            get
            {
                return VelviVio.Instance.MainForm.Authority as CustomAuthority;
            }
        }

        public UserConfig UserConfigInfo
        {
            get
            {
                return customLogin.UserConfigInfo;
            }
        }


        public ApiConfig ApiConfigInfo
        {
            get
            {
                return customLogin.ApiConfigInfo;
            }
        }

        public HttpHelp httpHelp { get; private set; }

        public BaseApi()
        {
            httpHelp = new HttpHelp();
        }

        /// <summary>
        /// Builds a new dictionary on every call, so GetUserInfoEx and LoginOut can Add a token
        /// header without affecting other requests; it throws if the analysed config is not a
        /// FrameElement.
        /// </summary>
        public Dictionary<string, string> GetHeader()
        {
            FrameElement analysis = VelviVio.Instance.MainForm.ConfigHandle.AnalysisConfig() as FrameElement;
            Dictionary<string, string> header = new Dictionary<string, string>()
            {
                {"Accept", "application/json"},
                { "User-Agent", analysis.ProductInfo.UserAgent }
            };

            return header;
        }

        // 把HttpHelp.HttpGetEx返回值还原为业务层可消费的结构体
        protected ApiFetchResult<T> ToApiFetchResult<T>(HttpFetchResult httpResult, ProxyConfigInfo proxyConfig) where T : class
        {
            ApiFetchResult<T> result = new ApiFetchResult<T>();
            // No HttpStatus is set here, so it stays 0 when there is no result at all.
            if (httpResult == null)
            {
                result.Fail = new OnlineFetchFailInfo { Kind = OnlineFetchFailKind.Timeout, ApiMessage = "httpResult is null" };
                return result;
            }

            // HTTP 未成功（网络/超时/服务器/其他）
            if (!httpResult.Ok || httpResult.FailKind != HttpFailKind.None)
            {
                result.Fail = MapHttpFail(httpResult, proxyConfig);
                return result;
            }

            // HTTP 成功但 body 为空
            if (string.IsNullOrEmpty(httpResult.Body))
            {
                result.Fail = new OnlineFetchFailInfo { Kind = OnlineFetchFailKind.BusinessError, HttpStatus = httpResult.StatusCode, ApiMessage = "empty response body" };
                return result;
            }

            // HTTP 成功，解析 body
            ResponseBody<T> responseBody = JsonHelp.JsonToObject<ResponseBody<T>>(httpResult.Body);
            if (responseBody == null)
            {
                result.Fail = new OnlineFetchFailInfo { Kind = OnlineFetchFailKind.BusinessError, HttpStatus = httpResult.StatusCode, ApiMessage = "json parse failed" };
                return result;
            }

            // Body is stored before the service check so callers can still read code and message
            // on a business failure; GetUserInfo returns this body even then.
            result.Body = responseBody;

            // 业务层失败（如 service 返回 code != "0" 或 data 为 null）
            if (!responseBody.Success || responseBody.data == null)
            {
                result.Fail = new OnlineFetchFailInfo { Kind = OnlineFetchFailKind.BusinessError, HttpStatus = httpResult.StatusCode, ApiMessage = responseBody.message };
                return result;
            }

            // Reached only when HTTP succeeded, the body was non-empty and parsed, code is "0" and
            // data is non-null.
            result.Success = true;
            return result;
        }

        //  把HTTP失败现场映射到4种用户面向的失败类型
        private OnlineFetchFailInfo MapHttpFail(HttpFetchResult httpResult, ProxyConfigInfo proxyConfig)
        {
            OnlineFetchFailInfo fail = new OnlineFetchFailInfo
            {
                HttpStatus = httpResult.StatusCode,
                ApiMessage = httpResult.ErrorDetail
            };

            switch (httpResult.FailKind)
            {
                case HttpFailKind.NoNetwork:
                    fail.Kind = OnlineFetchFailKind.NoNetwork;
                    break;
                case HttpFailKind.ProxyError:
                    fail.Kind = OnlineFetchFailKind.Proxy;
                    break;
                case HttpFailKind.Timeout:
                    fail.Kind = OnlineFetchFailKind.Timeout;
                    break;
                case HttpFailKind.ServerError:
                    fail.Kind = OnlineFetchFailKind.ServerError;
                    break;
                // Other is resolved from the environment: a usable proxy setting gives Proxy,
                // otherwise an OS report of no network gives NoNetwork, otherwise Timeout; for
                // example UseProxy true with an Ip and Port 8080 gives Proxy even when the network
                // is down.
                case HttpFailKind.Other:
                    if (IsProxyEnabled(proxyConfig))
                        fail.Kind = OnlineFetchFailKind.Proxy;
                    else if (!NetworkInterface.GetIsNetworkAvailable())
                        fail.Kind = OnlineFetchFailKind.NoNetwork;
                    else
                        fail.Kind = OnlineFetchFailKind.Timeout;
                    break;
                default:
                    fail.Kind = OnlineFetchFailKind.Timeout;
                    break;
            }

            return fail;
        }

        /// <summary>
        /// All four must hold: config not null, UseProxy set, Ip non-empty and Port above zero;
        /// Port 0 counts as no proxy.
        /// </summary>
        private bool IsProxyEnabled(ProxyConfigInfo proxyConfig)
        {
            return proxyConfig != null && proxyConfig.UseProxy
                && !string.IsNullOrEmpty(proxyConfig.Ip) && proxyConfig.Port > 0;
        }
    }
}
