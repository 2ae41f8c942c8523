namespace GarneVex.BasePlugin.Classes
{
    /// <summary>
    /// None is 0, so an unset value reads as no state.
    /// </summary>
    public enum OrginStatus
    {
        None,//无状态
        Error,//错误的
        Has//有
    }
}
