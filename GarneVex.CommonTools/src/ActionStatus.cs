namespace GarneVex.CommonTools
{
    /// <summary>
    /// 执行状态
    /// </summary>
    public enum ActionStatus
    {
        /// <summary>
        /// 未执行
        /// </summary>
        None,
        /// <summary>
        /// 执行中
        /// </summary>
        Run,
        /// <summary>
        /// 执行完成
        /// </summary>
        Completed
    }
}
