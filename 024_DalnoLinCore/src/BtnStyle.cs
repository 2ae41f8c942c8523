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
        CheckButton,
        // Name the files of program D's frame (023) use.
        BarBtn,
        // Name program D's presentation plug-in (025) uses for its header toggle buttons.
        Checked = CheckButton,
    }
}
