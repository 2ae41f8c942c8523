/*
 * Settings object for the account service. Each property initializer supplies a default service
 * endpoint or web page address that holds until the property is set, alongside the content type
 * and local file names the clients use. UserApi reads ContentType and the service URLs from here
 * through BaseApi.ApiConfigInfo.
 */
namespace GarneVex.Authentication.Class
{
    public class ApiConfig
    {
        #region 请求头
        /// <summary>
        /// Form-urlencoded by default; UserApi passes it on every GET and form post except the
        /// dictionary post in AccountLogin.
        /// </summary>
        public string ContentType { get; set; } = "application/x-www-form-urlencoded";

        /// <summary>
        /// No default, so it is null until set.
        /// </summary>
        public string ViewMembership { get; set; }

        #endregion

        #region  基础数据
        /// <summary>
        /// The default already ends in /login/secure, so ResolveSecureLoginUrl leaves it as is; a
        /// configured value ending in /login is extended.
        /// </summary>
        public string LoginUrl { get; set; } = "http://service.vendor.example/authcenter/api/login/v1.0.0/login/secure";

        public string UserInfoUrl { get; set; } = "http://service.vendor.example/usercenter/api/userinfo/v1.0.0/getLoginUserInfo";

        public string CodeUrl { get; set; } = "http://service.vendor.example/usercenter/api/common/v1.0.0/getPhoneValidCode";

        public string MobileUseableUrl { get; set; } = "http://service.vendor.example/usercenter/api/userinfo/v1.0.0/checkMobileUseable";

        public string PhoneRegisterUrl { get; set; } = "http://service.vendor.example/usercenter/api/register/v1.0.0/registerByVerificationCode";

        public string PhoneLoginUrl { get; set; } = "http://service.vendor.example/authcenter/api/login/v1.0.0/loginByVerificationCode";

        public string LoginOutUrl { get; set; } = "http://service.vendor.example/authcenter/api/login/v1.0.0/loginOut";

        public string PackagesUrl { get; set; } = "http://service.vendor.example/market/api/txEditor/v1.0.0/getModelBuyInfo";

        public string ReceiveTrialUrl { get; set; } = "http://service.vendor.example/market/api/txUserService/setFreeService";

        public string CheckTrialReceiveUrl { get; set; } = "http://service.vendor.example/market/api/txUserService/getFreeService";

        public string SkuIDUrl { get; set; } = "http://service.vendor.example/market/api/txCmsProduct/loadProductById";

        public string ProgramStartUpUrl { get; set; } = "http://service.vendor.example/usercenter/api/userinfo/v1.0.0/setProductActivate";

        public string RegisterUrl { get; set; } = "http://usercenter.portal.example/usercenter/grregister.html?inlink=8";

        public string ResetPasswordUrl { get; set; } = @"http://usercenter.portal.example/usercenter/forgetPwd.html";

        public string LicenseUrl { get; set; } = "http://www.vendor.example/pricing.html";

        public string BuyingUrl { get; set; } = "http://www.vendor.example/pricing.html";

        public string ProIntroUrl { get; set; } = "http://www.vendor.example/txsvip.html";

        public string AdLinkUrl { get; set; } = "http://images.media.example/txsadvhtml/txslbadv.html";

        public string MyOrderUrl { get; set; } = "http://www.vendor.example/servicemanage/ordermanage.html";

        public string RegistrationAgreement { get; set; } = "http://www.vendor.example/document/protocol/user-agreement.html";

        public string RVTDGNPluginUrl { get; set; } = "http://www.vendor.example/showqa/%E5%9C%BA%E6%99%AF%E6%90%AD%E5%BB%BA/BIM%E6%95%B0%E6%8D%AE/BIMConvert.html"; 

        public string TrialAuthorizationUri { get; set; } = "https://forms.example/trial";

        /// <summary>
        /// This and UserConfigName are public fields rather than properties; the image path is
        /// relative.
        /// </summary>
        public string RegisterSuccessContactUsImagePath = "../Resources/Icon/SystemIcon/图新说工程版-联系我们.png";

        public string UserConfigName = "UserConfig.json";

        #endregion     
    }
}
