namespace DalnoLin.Core
{
    /// <summary>
    /// 广告枚举类型
    /// </summary>
    public enum EnumPromotionType
    {
        /// <summary>
        /// 图片
        /// </summary>
        image,
        /// <summary>
        /// 视频
        /// </summary>
        video

    }
}
