using System.Collections.Generic;

namespace DalnoLin.Core.Entity
{
    /// <summary>
    /// 更新包
    /// </summary>
    public class UpdatePackage
    {
        /// <summary>
        /// 当前版本
        /// </summary>
        public string NowVersion { get; set; }
        /// <summary>
        /// 更新包路径，远程下载
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// 更新包名字
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 是否可以跨版本更新,跨版本更新会下载软件
        /// </summary>
        public bool CanJump { get; set; }
        /// <summary>
        /// 最低版本，小于此版本需要跨版本更新
        /// </summary>
        public string MinVersion { get; set; }
        /// <summary>
        /// 最新版本
        /// </summary>
        public string LatestVersion { get; set; }
        /// <summary>
        /// 信息页面地址
        /// </summary>
        public string LogUrl { get; set; }
        /// <summary>
        /// 更新的内容信息
        /// </summary>
        public List<UpdateInfo> Describe { get; set; }
    }

    /// <summary>
    /// Entries keep the order they have in UpdatePackage.Describe. No is stored as given, and
    /// nothing in these classes sorts it or checks it for duplicates.
    /// </summary>
    public class UpdateInfo
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int No { get; set; }
        /// <summary>
        /// 是否为标题
        /// </summary>
        public bool IsTitle { get; set; }
        /// <summary>
        /// 信息
        /// </summary>
        public string Info { get; set; }
    }
}
