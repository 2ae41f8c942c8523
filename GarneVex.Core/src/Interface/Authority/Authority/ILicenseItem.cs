namespace GarneVex.Core.Interface.Authority.Authority
{
    /// <summary>
    /// 授权项
    /// </summary>
    public interface ILicenseItem
    {
        //授权名称
        string LicenseName { get; set; }
        //授权键
        string LicenseKey { get; set; }
        //授权信息
        ILicenseInfo License { get; set; }
        //是否存在
        bool IsExist { get; }
    }
}
