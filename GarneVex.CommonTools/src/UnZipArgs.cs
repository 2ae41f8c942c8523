using System;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// 解压缩完成事件参数类
    /// </summary>
    public class UnZipFinishArgs : EventArgs
    {
        /// <summary>
        /// 总完成时间
        /// </summary>
        public long ElapsedMilliseconds { get; set; }

        /// <summary>
        /// 解压到文件夹
        /// </summary>
        public string ToPath { get; set; }

        /// <summary>
        /// 完成的总文件大小
        /// </summary>
        public long FinishLength { get; set; }
    }

    /// <summary>
    /// 解压缩中事件参数类
    /// </summary>
    public class UnZipProcessArgs : EventArgs
    {
        /// <summary>
        /// 已经完成的文件的总大小
        /// </summary>
        public long FinishLength { get; internal set; }

        /// <summary>
        /// 正在处理的文件名
        /// </summary>
        public string FileName { get; internal set; }
    }

    /// <summary>
    /// 解压缩开始事件参数类
    /// </summary>
    public class UnZipStartArgs
    {
        /// <summary>
        /// 文件总个数
        /// </summary>
        public long TotalCount { get; set; }
    }
}
