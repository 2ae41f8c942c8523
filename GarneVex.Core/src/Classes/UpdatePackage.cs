using System.Collections.Generic;

namespace GarneVex.Core.Classes
{
#pragma warning disable 1591 // XML 文档

    /// <summary>
    /// 更新包
    /// </summary>
    public class UpdatePackage
    {
        /// <summary>
        /// 当前版本号
        /// </summary>
        public string NowVersion { set; get; }
        /// <summary>
        /// 当前版本路径
        /// </summary>
        public string Path { set; get; }
        /// <summary>
        /// 当前版本文件名
        /// </summary>
        public string FileName { set; get; }
        /// <summary>
        /// 是否可升级
        /// </summary>
        public bool CanJump { set; get; }
        /// <summary>
        /// 最小版本
        /// </summary>
        public string MinVersion { set; get; }
        /// <summary>
        /// 最新版本
        /// </summary>
        public string LatestVersion { set; get; }
        /// <summary>
        /// 更新日志
        /// </summary>
        public string LogUrl { set; get; }
        /// <summary>
        /// 更新信息
        /// </summary>
        public List<UpdateInfo> Describe { set; get; }
    }

    /// <summary>
    /// 更新包信息
    /// </summary>
    public class UpdateInfo
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int No { set; get; }
        /// <summary>
        /// 是否是标题
        /// </summary>
        public bool IsTitle { set; get; }
        /// <summary>
        /// 提示信息
        /// </summary>
        public string Info { set; get; }

    }

#pragma warning restore 1591 // 还原警告
}
