namespace DalnoLin.Core
{
    /// <summary>
    /// 文本图标位置
    /// </summary>
    public enum HorImageLocation
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default,

        /// <summary>
        /// 文本靠右，图片靠左
        /// </summary>
        BeforeText,

        /// <summary>
        /// 文本靠左，图片靠右
        /// </summary>
        AfterText,
        // Names the files of program D's frame (DalnoLin.Controls) use.
        Center = Default,
        Left = BeforeText,
        Right = AfterText,
    }
}
