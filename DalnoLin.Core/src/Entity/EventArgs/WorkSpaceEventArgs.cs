using System;

namespace DalnoLin.Core.Entity.EventArgs
{
    /// <summary>
    /// 工作空间参数
    /// </summary>
    public class WorkSpaceEventArgs
    {
        /// <summary>
        /// 无参构造
        /// </summary>
        public WorkSpaceEventArgs() { }

        /// <summary>
        /// 重载构造函数
        /// </summary>
        public WorkSpaceEventArgs(string workSpaceOld, string workSpace)
        {
            // The old workspace comes first and the new one second. IsSaveAs stays false unless it
            // is set after construction.
            WorkSpace = workSpace;
            WorkSpaceOld = workSpaceOld;
        }

        /// <summary>
        /// 是否为空间另存为
        /// </summary>
        public bool IsSaveAs { get; set; } = false;

        /// <summary>
        /// 工作空间
        /// </summary>
        public string WorkSpace { get; set; }

        /// <summary>
        /// 旧工作空间
        /// </summary>
        public string WorkSpaceOld { get; set; }
    }
}
