using System.Collections.Generic;
using System.Linq;
using GarneVex.Authentication.Api;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Http;
using GarneVex.Core;
using GarneVex.Frame;

namespace GarneVex.Authentication.Class.Api
{
    /// <summary>
    /// 会员套餐服务: the membership package of the signed-in user (PackagesUrl) and the product's combos (SkuIDUrl),
    /// read by CustomAuthority (InitOnlineLicenses, ReceiveTrial) and Tx5CustomAuthority (OpenBrowserBuySimpleVip).
    /// </summary>
    public class AuthorityApi : BaseApi
    {
        static object obj = new object();
        private static AuthorityApi instance;
        private ILog logger;
        public static AuthorityApi Instance
        {
            get
            {
                lock (obj)
                {
                    if (instance == null)
                    {
                        instance = new AuthorityApi();
                    }
                    return instance;
                }
            }
        }

        public AuthorityApi()
        {
            logger = VelviVio.Instance.LogManager.CreateLog(this.GetType());
        }

        /// <summary>
        /// 用户已购套餐: GET PackagesUrl with the token header; data holds the plain package (productId, comboName, expire, free)
        /// and its cipher text for the engine's network permission. A user who bought nothing gets data with no productId.
        /// </summary>
        public ApiFetchResult<PackData> GetPackageInfoEx(string token)
        {
            Dictionary<string, string> headers = GetHeader();
            headers.Add("token", token);
            ProxyConfigInfo proxyConfig = VelviVio.Instance.MainForm.ProxyInfo;
            HttpFetchResult httpResult = httpHelp.HttpGetEx(proxyConfig, ApiConfigInfo.PackagesUrl, headers, ApiConfigInfo.ContentType, 5, "");
            ApiFetchResult<PackData> result = ToApiFetchResult<PackData>(httpResult, proxyConfig);
            if (!result.Success)
            {
                logger.Error($"GetPackageInfo: {result.Fail?.Kind}, {result.Fail?.ApiMessage}");
            }
            return result;
        }

        /// <summary>
        /// 产品的会员套餐列表 (入门版, 基础版, 专业版 …); empty when the product cannot be read.
        /// </summary>
        public List<TxCmsProductComposeListItem> TxCmsProductComposeList(string productId)
        {
            return LoadProduct(productId)?.data?.txCmsProductComposeList ?? new List<TxCmsProductComposeListItem>();
        }

        /// <summary>
        /// SKU of the product's first combo (lowest upgradeNumber), the one a trial is taken on; null when the product cannot be read.
        /// </summary>
        public string GetSkuID()
        {
            string productId = (VelviVio.Instance.MainForm.ConfigHandle.AnalysisConfig() as FrameElement)?.ProductInfo?.ProductId;
            var combos = TxCmsProductComposeList(productId);
            return combos.OrderBy(o => o.upgradeNumber).FirstOrDefault()?.skuNo;
        }

        private ProductInfo LoadProduct(string productId)
        {
            if (string.IsNullOrEmpty(productId))
            {
                return null;
            }
            string result = httpHelp.HttpGet(VelviVio.Instance.MainForm.ProxyInfo, ApiConfigInfo.SkuIDUrl, GetHeader(), ApiConfigInfo.ContentType, 5, "id=" + System.Uri.EscapeDataString(productId));
            ProductInfo product = string.IsNullOrEmpty(result) ? null : JsonHelp.JsonToObject<ProductInfo>(result);
            if (product == null || product.code != 0)
            {
                logger.Error($"LoadProduct {productId}: {product?.message ?? "no answer"}");
                return null;
            }
            return product;
        }
    }
}
