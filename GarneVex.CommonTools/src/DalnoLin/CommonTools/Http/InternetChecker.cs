/*
 * Decides whether the machine is online. It first checks that some network interface is up, then
 * sends one HTTP GET to a fixed resource, going through an HTTP proxy when one is configured. Only
 * a success status code counts as online; any exception, including a timeout or a proxy failure,
 * yields false.
 */
using System;
using System.Net.Http;
using System.Net.NetworkInformation;
using GarneVex.CommonTools;

namespace DalnoLin.CommonTools.Http
{
    /// <summary>
    /// 网络测试
    /// </summary>
    public static class InternetChecker
    {
        /// <summary>
        /// 是否联网
        /// </summary>
        /// <returns></returns>
        public static bool HasInternet(ProxyConfigInfo proxyConfig)
        {
            if (!NetworkInterface.GetIsNetworkAvailable()) return false;
            try
            {
                var handler = new HttpClientHandler();
                // The proxy is applied only when all four conditions hold; otherwise the handler
                // keeps its default proxy behaviour.
                if (proxyConfig != null && proxyConfig.UseProxy && !string.IsNullOrEmpty(proxyConfig.Ip) && proxyConfig.Port > 0)
                {
                    // 设置代理
                    var proxyAddress = new Uri($"http://{proxyConfig.Ip}:{proxyConfig.Port}");

                    var proxy = new System.Net.WebProxy(proxyAddress);

                    if (!string.IsNullOrEmpty(proxyConfig.UserName))
                    {
                        proxy.Credentials = new System.Net.NetworkCredential(proxyConfig.UserName, proxyConfig.Password);
                        handler.UseDefaultCredentials = false;
                    }

                    handler.UseProxy = true;
                    handler.Proxy = proxy;
                }


                using (var client = new HttpClient(handler))
                {
                    client.Timeout = TimeSpan.FromSeconds(8);
                    // Result blocks the caller until the response arrives, or until the 8-second
                    // timeout makes the call throw.
                    var response = client.GetAsync("https://resources.example/LSV5/FloatMapResource/floatMapResource.json").Result;
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }


    }
}
