/*
 * One license record: id, license type, VIP level, trial flag and an untyped UserData object.
 */
namespace GarneVex.Core.Interface.Authority
{
    public interface ILicenseInfo
    {
        string Id { get; set; }
        //授权类型
        LicenseType LicenseType { get; }
        //Vip类型
        EnumVipType VipType { get; set; }
        //是否是试用授权
        bool Trial { get; set; }
        //其他授权信息
        object UserData { get; }
    }
}
