namespace GarneVex.Core.Interface.Authority
{
    /// <summary>
    /// None is 0, the default for an unset field. The other values are fixed at 1–4.
    /// </summary>
    public enum LicenseType
    {
        ////////////////////////////////以下为验证类型////////////////////////////////////
        None,

        //文件
        File = 1,
        //绑定硬件授权
        Hard = 2,
        //网络;证书模式;网络模式;网络授权
        Net = 3,
        //网上授权
        Online = 4,
        // Names the callers of program G use for this enum.
        Platform,
        Develop,
        Run,
        // Names the authentication library (GarneVex.Authentication) uses for the offline licence kinds.
        Local = File,
        Dog = Hard,
        Server = Net,
    }
}
