namespace DalnoLin.Core
{
    /// <summary>
    /// How a dock bar sizes itself. The value is passed to IDockbar.SetSizeMode.
    /// </summary>
    public enum BarSizeMode
    {
        /// <summary>
        /// 双自适应
        /// </summary>
        GrowAndShrink,

        /// <summary>
        /// 大小适应
        /// </summary>
        GrowOnly,
        // Names the files of program D's frame (DalnoLin.Controls) use.
        SizeAuto = GrowAndShrink,
        SizeFixed = GrowOnly,
    }
}
