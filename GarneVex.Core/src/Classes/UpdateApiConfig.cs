/*
 * Holds the online update settings: where the update package info is fetched from, the relative
 * local download folder, the local info file name, the product version and whether updating runs
 * automatically. ProductVersion has no default.
 */
namespace GarneVex.Core.Classes
{
    public class UpdateApiConfig
    {
        //在线更新包信息的json文件
        public string OnlineUpdatePackageInfoUrl { get; set; } = "http://update.vendor.example/product/UpdatePackage/UpdatePage.txt";

        //本地下载保存路径
        public string LocalDownLoadDir { set; get; } = "TxUserData\\UpdatePackage";

        //本地下载的微距更新包信息json文件的名称（不要修改，与OnlineUpdatePackageInfoUrl中后缀名保持一致）
        public string LocalDownLoadUpdateInfoTXTName { get; set; } = "UpdatePage.txt";

        //版本号
        public string ProductVersion { get; set; }

        //自动更新
        public bool AutoUpdate { get; set; } = false;
    }
}
