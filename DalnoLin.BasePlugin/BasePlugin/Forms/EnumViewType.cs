namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 视域类型
    /// </summary>
    public enum EnumViewType
    {
        /// <summary>
        /// 视域体
        /// </summary>
        ViewEnvelope,
        /// <summary>
        /// 视域
        /// </summary>
        Viewshed,

        /// <summary>
        /// Visibility follows the two viewshed kinds in order.
        /// </summary>
        Visibility,
    }
}
