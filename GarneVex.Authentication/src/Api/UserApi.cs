/*
 * Client for the account service: sending SMS codes, password login, code login, registration,
 * logout, mobile availability check and user info. Each call builds headers through GetHeader,
 * takes the proxy from the main form and its URL from ApiConfigInfo, and most of them time the
 * request and log the duration with the URL's last segment. SendCode and GetUserInfoEx use
 * HttpGetEx and inspect transport failure, while the others parse the string reply into a
 * ResponseBody and return it directly. Password login encrypts account and password with AES-CFB
 * before posting.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Http;
using GarneVex.CommonTools.StopWatch;
using GarneVex.Core;
using GarneVex.Frame;

namespace GarneVex.Authentication.Api
{
    // 登录服务
    public class UserApi : BaseApi
    {
        static object obj = new object();
        private static UserApi instance;
        private ILog logger;
        /// <summary>
        /// Created lazily under a lock so concurrent first calls share one instance; every read
        /// takes the lock.
        /// </summary>
        public static UserApi Instance
        {
            get
            {
                lock (obj)
                {
                    if (instance == null)
                    {
                        instance = new UserApi();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Needs VelviVio's LogManager to exist already, since the logger is created here.
        /// </summary>
        public UserApi()
        {
            logger = VelviVio.Instance.LogManager.CreateLog(this.GetType());
        }


        public bool SendRegisterCode(string phone, ref string message)
        {
            // ProductType falls back to 13 when the config is not a FrameElement or has no product
            // info; sendType 1 here versus 3 in SendLoginCode is the only difference between the
            // two requests.
            int product = (VelviVio.Instance.MainForm.ConfigHandle.AnalysisConfig() as FrameElement)?.ProductInfo?.ProductType ?? 13;
            return SendCode($"mobile={phone}&productType={product}&sendType=1", ref message);
        }

        public bool SendLoginCode(string phone, ref string message)
        {
            int product = (VelviVio.Instance.MainForm.ConfigHandle.AnalysisConfig() as FrameElement)?.ProductInfo?.ProductType ?? 13;
            return SendCode($"mobile={phone}&productType={product}&sendType=3", ref message);
        }

        /// <summary>
        /// Returns true only when the reply parses and its code is "0"; message takes the server's
        /// message whenever one is present, even on success, and gets the fixed retry text on
        /// transport or empty-body failure.
        /// </summary>
        private bool SendCode(string request, ref string message)
        {
            Dictionary<string, string> headers = GetHeader();
            ProxyConfigInfo proxyConfig = VelviVio.Instance.MainForm.ProxyInfo;
            HttpFetchResult httpResult = httpHelp.HttpGetEx(proxyConfig, ApiConfigInfo.CodeUrl, headers, ApiConfigInfo.ContentType, 5, request);
            // Every transport failure and an empty body show the user the same timeout text;
            // FailKind, status and detail go only to the log.
            if (httpResult == null || !httpResult.Ok || httpResult.FailKind != HttpFailKind.None)
            {
                message = "请求超时，请检查网络后重试。";
                string failInfo = httpResult == null
                    ? "httpResult is null"
                    : $"FailKind={httpResult.FailKind}, Status={httpResult.StatusCode}, Detail={httpResult.ErrorDetail}";
                logger.Error($"验证码发送失败: {failInfo}");
                return false;
            }

            if (string.IsNullOrEmpty(httpResult.Body))
            {
                message = "请求超时，请检查网络后重试。";
                logger.Error($"验证码发送失败: empty response body");
                return false;
            }

            // Parsed as dynamic so only code and message are read; if parsing yields null, the
            // null-conditional reads give null and the method returns false.
            var result = JsonHelp.JsonToObject<dynamic>(httpResult.Body);
            if (result?.message != null)
            {
                message = result?.message;
            }
            return result?.code == "0";

        }

        public ResponseBody<AccountLogin> AccountLogin(string phone, string password)
        {
            // A null argument encrypts to null and is then sent as an empty string; the version
            // value is fixed.
            Dictionary<string, string> datas = new Dictionary<string, string>
            {
                {"account",EncryptLoginParam(phone) ?? string.Empty},
                {"password",EncryptLoginParam(password) ?? string.Empty},
                { "version", "lantu_client" }
            };
            Dictionary<string, string> headers = GetHeader();
            StopWatchTime sw = TimeFactory.StartNew();
            // The configured URL is switched to the secure endpoint before posting.
            string requestUrl = ResolveSecureLoginUrl(ApiConfigInfo.LoginUrl);
            string result = httpHelp.HttpPost(VelviVio.Instance.MainForm.ProxyInfo, requestUrl, datas, headers);
            logger.Debug($"AccountLogin:{System.IO.Path.GetFileName(requestUrl)}，{sw.GetMillisecondStop()}");
            return JsonHelp.JsonToObject<ResponseBody<AccountLogin>>(result);
        }

        // 兼容配置里仍是 /login 的情况，统一切换到安全登录接口
        private string ResolveSecureLoginUrl(string loginUrl)
        {
            // A URL ending in /login gains /secure; one already ending in /login/secure
            // (case-insensitive), one ending in anything else, and null or empty input come back
            // unchanged.
            if (string.IsNullOrEmpty(loginUrl)) return loginUrl;
            if (loginUrl.EndsWith("/login/secure", System.StringComparison.OrdinalIgnoreCase)) return loginUrl;
            if (loginUrl.EndsWith("/login", System.StringComparison.OrdinalIgnoreCase)) return loginUrl + "/secure";
            return loginUrl;
        }

        /// <summary>
        /// Returns Base64 of AES-128-CFB ciphertext that has the same byte length as the UTF-8
        /// plaintext; null stays null and empty stays empty without any encryption.
        /// </summary>
        private string EncryptLoginParam(string plaintext)
        {
            if (plaintext == null) return null;
            if (plaintext.Length == 0) return string.Empty;

            // Key and IV are the UTF-8 bytes of constant text; AES-128 needs both to be exactly 16
            // bytes, so any replacement text must keep that byte length.
            byte[] key = Encoding.UTF8.GetBytes("YOUR_AES_KEY_16B");
            byte[] iv = Encoding.UTF8.GetBytes("YOUR_AES_KEY_16B");
            byte[] plainBytes = Encoding.UTF8.GetBytes(plaintext);

            using (RijndaelManaged aes = new RijndaelManaged())
            {
                aes.Mode = CipherMode.CFB;
                aes.Padding = PaddingMode.None;
                // FeedbackSize 128 makes CFB work on whole 16-byte segments, and with
                // PaddingMode.None the input must then be a block multiple, hence the filler
                // below.
                aes.FeedbackSize = 128;
                aes.KeySize = 128;
                aes.BlockSize = 128;
                aes.Key = key;
                aes.IV = iv;

                // Rounds the byte count up to a multiple of 16 and zero-fills the rest: 5 bytes
                // give ((5+15)/16)*16 = 16, 16 give 16, 17 give 32; byte count, not character
                // count, so non-ASCII text grows.
                int paddedLength = ((plainBytes.Length + 16 - 1) / 16) * 16;
                byte[] paddedPlain = new byte[paddedLength];
                System.Buffer.BlockCopy(plainBytes, 0, paddedPlain, 0, plainBytes.Length);

                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] cipherBytes = encryptor.TransformFinalBlock(paddedPlain, 0, paddedPlain.Length);
                    // In CFB each ciphertext byte is the plaintext byte XORed with keystream from
                    // earlier blocks, so keeping the first plainBytes.Length bytes drops the
                    // filler and leaves ciphertext for the real input only.
                    byte[] cipherText = new byte[plainBytes.Length];
                    System.Buffer.BlockCopy(cipherBytes, 0, cipherText, 0, plainBytes.Length);
                    return System.Convert.ToBase64String(cipherText);
                }
            }
        }

        /// <summary>
        /// Posts mobile and validCode as form data built by ObjectToFormData.
        /// </summary>
        public ResponseBody<PhoneLogin> LoginUser(string phone, string code)
        {
            var data = new
            {
                mobile = phone,
                validCode = code,
            };
            string formData = httpHelp.ObjectToFormData(data);
            Dictionary<string, string> headers = GetHeader();
            StopWatchTime sw = TimeFactory.StartNew();
            string result = httpHelp.HttpPost(VelviVio.Instance.MainForm.ProxyInfo, ApiConfigInfo.PhoneLoginUrl, formData, headers, ApiConfigInfo.ContentType, -1);
            logger.Debug($"LoginUser:{System.IO.Path.GetFileName(ApiConfigInfo.PhoneLoginUrl)}，{sw.GetMillisecondStop()}");
            ResponseBody<PhoneLogin> responseBody = JsonHelp.JsonToObject<ResponseBody<PhoneLogin>>(result);
            return responseBody;
        }

        /// <summary>
        /// Unlike the send-code methods, ProductType is read without a fallback, so a config that
        /// is not a FrameElement or lacks product info throws here.
        /// </summary>
        public ResponseBody<Register> RegisterUser(string phone, string code, string company)
        {
            FrameElement analysis = VelviVio.Instance.MainForm.ConfigHandle.AnalysisConfig() as FrameElement;
            int productType = analysis.ProductInfo.ProductType;
            var data = new
            {
                mobile = phone,
                company = company,
                validCode = code,
                productType = productType.ToString()
            };
            string formData = httpHelp.ObjectToFormData(data);
            Dictionary<string, string> headers = GetHeader();
            string result = httpHelp.HttpPost(VelviVio.Instance.MainForm.ProxyInfo, ApiConfigInfo.PhoneRegisterUrl, formData, headers, ApiConfigInfo.ContentType, -1);
            ResponseBody<Register> responseBody = JsonHelp.JsonToObject<ResponseBody<Register>>(result);
            return responseBody;
        }

        /// <summary>
        /// Sends the stored UserConfig token as a header; the method returns nothing, so callers
        /// get no outcome.
        /// </summary>
        public void LoginOut()
        {
            Dictionary<string, string> headers = GetHeader();
            headers.Add("token", UserConfigInfo.Token);
            StopWatchTime sw = TimeFactory.StartNew();
            string result = httpHelp.HttpPost(VelviVio.Instance.MainForm.ProxyInfo, ApiConfigInfo.LoginOutUrl, (string)null, headers, ApiConfigInfo.ContentType, -1);
            logger.Debug($"LoginOut:{System.IO.Path.GetFileName(ApiConfigInfo.LoginOutUrl)}，{sw.GetMillisecondStop()}");
        }

        public ResponseBody<MobileUseable> CheckMobileUseable(string phone)
        {
            Dictionary<string, string> headers = GetHeader();
            StopWatchTime sw = TimeFactory.StartNew();
            // The phone goes in the query as mobile=<phone>.
            string result = httpHelp.HttpGet(VelviVio.Instance.MainForm.ProxyInfo, ApiConfigInfo.MobileUseableUrl, headers, ApiConfigInfo.ContentType, 5, "mobile=" + phone);
            logger.Debug($"CheckMobileUseable:{System.IO.Path.GetFileName(ApiConfigInfo.MobileUseableUrl)}，{sw.GetMillisecondStop()}");
            ResponseBody<MobileUseable> responseBody = JsonHelp.JsonToObject<ResponseBody<MobileUseable>>(result);
            return responseBody;
        }

        /// <summary>
        /// Returns the body whenever the reply parsed, even for a business failure with code other
        /// than "0"; transport, empty-body and parse failures give null.
        /// </summary>
        public ResponseBody<UserInfo> GetUserInfo(string token)
        {
            return GetUserInfoEx(token)?.Body;
        }

        /// <summary>
        /// Sends the token as a header with an empty query, then hands the raw result and the same
        /// proxy settings to ToApiFetchResult, whose Other-kind mapping checks them.
        /// </summary>
        public ApiFetchResult<UserInfo> GetUserInfoEx(string token)
        {
            Dictionary<string, string> headers = GetHeader();
            headers.Add("token", token);
            ProxyConfigInfo proxyConfig = VelviVio.Instance.MainForm.ProxyInfo;
            StopWatchTime sw = TimeFactory.StartNew();
            HttpFetchResult httpResult = httpHelp.HttpGetEx(proxyConfig,
                     ApiConfigInfo.UserInfoUrl, headers, ApiConfigInfo.ContentType, 5, "");
            logger.Debug($"GetUserInfo:{System.IO.Path.GetFileName(ApiConfigInfo.UserInfoUrl)}，{sw.GetMillisecondStop()}");
            return ToApiFetchResult<UserInfo>(httpResult, proxyConfig);
        }
    }
}
