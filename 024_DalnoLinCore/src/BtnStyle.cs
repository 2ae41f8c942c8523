namespace DalnoLin.Core
{
    /// <summary>
    /// 按钮类型
    /// </summary>
    public enum BtnStyle
    {
        /// <summary>
        /// 按钮
        /// </summary>
        PushButton,
        /// <summary>
        /// 按钮复选
        /// </summary>
        CheckButton

    }
}
