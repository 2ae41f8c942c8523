using System;

namespace DalnoLin.Core.Entity
{
    /// <summary>
    /// 软件版本信息
    /// </summary>
    public class ApplicationVersion
    {
        /// <summary>
        /// 版本号
        /// 格式：主版本号.子版本号.迭代版本号
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// 更新包下载地址(增量包)
        /// </summary>
        public string UpdatePackageUrl { get; set; }
        /// <summary>
        /// 完整安装程序下载地址
        /// </summary>
        public string SoftWareDownloadedUrl { get; set; }

    }
}
