namespace GarneVex.Features.UserControl
{
    /// <summary>
    /// 当背景图URL为空时，决定背景的填充方式。
    /// </summary>
    public enum EnumLabelBackgroundFillMode
    {
        /// <summary>
        /// 无背景填充。
        /// </summary>
        None = 1,

        /// <summary>
        /// 纯色填充。
        /// </summary>
        SolidColor = 0,

        /// <summary>
        /// 渐变填充。
        /// </summary>
        GradientColor = 2,

        /// <summary>
        /// 使用本地图片填充。
        /// </summary>
        UseImg = 3
    }

}
