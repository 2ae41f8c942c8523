/*
 * The two media kinds for a promotional item: image or video.
 */
namespace GarneVex.BasePlugin.Classes.Project
{
    /// <summary>
    /// 宣传片类型
    /// </summary>
    public enum EnumPromotionType
    {
        image,
        video
    }
}
