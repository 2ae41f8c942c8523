namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// Tells no data apart from data that exists but is faulty.
    /// </summary>
    public enum OrginStatus
    {
        /// <summary>
        /// 没有数据
        /// </summary>
        None,
        /// <summary>
        /// 数据错误
        /// </summary>
        Error,
        /// <summary>
        /// 数据存在
        /// </summary>
        Has
    };
}
