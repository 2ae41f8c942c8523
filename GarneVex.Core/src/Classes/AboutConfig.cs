/*
 * Holds the about-dialog addresses (official website, service agreement, privacy policy and help
 * center), each starting as DefaultUrl, plus a helper that falls back to that default.
 */
using Newtonsoft.Json;
using System;

namespace GarneVex.Core.Classes
{
    /// <summary>
    /// 关于软件相关的参数配置   
    /// </summary>
    public class AboutConfig
    {
        public const string DefaultUrl = "http://www.vendor.example/";

        /// <summary>
        /// Returns DefaultUrl when url is null, empty or only whitespace; otherwise returns the
        /// input with its outer whitespace removed, so "  a/b " becomes "a/b".
        /// </summary>
        public string ResolveUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return DefaultUrl;
            return url.Trim();
        }

        /// <summary>
        /// 官方网址
        /// </summary>
        public string OfficialWebsiteUrl { get; set; } = "http://www.vendor.example/";

        /// <summary>
        /// 服务协议
        /// </summary>
        public string ServiceAgreementUrl { get; set; } = "http://www.vendor.example/";

        /// <summary>
        /// 隐私政策
        /// </summary>
        public string PrivacyPolicyUrl { get; set; } = "http://www.vendor.example/";

        /// <summary>
        /// 帮助中心
        /// </summary>
        public string HelpCenterUrl { get; set; } = "http://www.vendor.example/";
    }
}
