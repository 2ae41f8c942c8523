using System;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// 压缩完成事件参数类
    /// </summary>
    public class ZipFinishArgs : EventArgs
    {
        /// <summary>
        /// 完成的文件数量
        /// </summary>
        public int FinishCount { get; set; }

        /// <summary>
        /// 完成的总时间
        /// </summary>
        public long ElapsedMilliseconds { get; set; }

        /// <summary>
        /// 目标路径
        /// </summary>
        public string ToPath { get; set; }
    }
}
