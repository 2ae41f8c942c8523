namespace GarneVex.Controls.UserControl
{
    /// <summary>
    /// 经纬度输入框方式
    /// </summary>
    public enum LonTextBoxType
    {
        /// <summary>
        /// NONE
        /// </summary>
        None = 0,

        /// <summary>
        /// 经纬度小数方式输入
        /// </summary>
        SmallNumber = 1,

        /// <summary>
        /// 经纬度度帆输入
        /// </summary>
        DuFen = 2,

        /// <summary>
        /// 经纬度度帆秒输入
        /// </summary>
        DuFenMiao = 3,

        /// <summary>
        /// 平面坐标输入
        /// </summary>
        Plane = 4
    }
}
