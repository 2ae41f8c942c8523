namespace DalnoLin.Core
{
    /// <summary>
    /// State of the open workspace. IWorkSpace raises WorKSpaceStatusChanged when this changes.
    /// </summary>
    public enum WorKSpaceStatus
    {
        /// <summary>
        /// 未定义
        /// </summary>
        Default,

        /// <summary>
        /// 编辑状态
        /// </summary>
        Edit,

        /// <summary>
        /// 不可编辑
        /// </summary>
        NoEdit,

        /// <summary>
        /// 缓存状态
        /// </summary>
        Cache,
        // Name program D's project-packing plug-in (DalnoLin.OutputWorkSpaceDB) uses for a workspace with unsaved changes.
        Changed = Edit,
    }
}
