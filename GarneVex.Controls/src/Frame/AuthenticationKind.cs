// Program G's authentication kinds, missing from GarneVex.Controls: ProductInfo.ProductClassification of the menu config picks the class FormMain loads from GarneVex.Authentication.dll.
namespace GarneVex.Frame
{
    /// <summary>
    /// 认证类型
    /// </summary>
    public enum AuthenticationKind
    {
        /// <summary>GarneVex.Authentication.Authority</summary>
        Authority = 0,

        /// <summary>GarneVex.Authentication.CustomAuthority</summary>
        CustomAuthority = 1,

        /// <summary>GarneVex.Authentication.Tx5CustomAuthority</summary>
        Tx5CustomAuthority = 2
    }
}
