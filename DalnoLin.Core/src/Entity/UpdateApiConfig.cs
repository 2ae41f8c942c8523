namespace DalnoLin.Core.Entity
{
    /// <summary>
    /// 更新api配置
    /// </summary>
    public class UpdateApiConfig
    {
        /// <summary>
        /// 软件版本号（如果需要服务器判断，需要传递此参数）
        /// </summary>
        public string ProductVersion { get; set; }
        /// <summary>
        /// 版本信息路径（如果不采用指定的TXT文件，可以设置URL，返回json格式的字符串）
        /// </summary>
        public string OnlineUpdatePackageInfoUrl { get; set; } = "http://update.example/UpdatePackage/UpdatePage.txt";
        /// <summary>
        /// 下载或更新文件夹保存相对路径
        /// </summary>
        public string LocalDownLoadDir { get; set; } = @"TxUserData\UpdatePackage";
        /// <summary>
        /// 版本更新文件名称
        /// </summary>
        public string LocalDownLoadUpdateInfoTXTName { get; set; } = "UpdatePage.txt";
        /// <summary>
        /// 检查到升级后，是否自动立即进行升级？
        /// </summary>
        public bool AutoUpdate { get; set; } = false;
    }
}
