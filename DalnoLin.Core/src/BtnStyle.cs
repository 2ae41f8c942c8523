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
        // Name the files of program D's frame (DalnoLin.Controls) use.
        BarBtn,
        // Name program D's presentation plug-in (DalnoLin.Edit3DPPT) uses for its header toggle buttons.
        Checked = CheckButton,
    }
}
