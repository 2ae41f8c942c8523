namespace GarneVex.Core
{
    /// <summary>
    /// 表示大小模式的枚举，(GrowAndShrink) 增长收缩或（GrowOnly）只增长-无法收缩
    /// </summary>
    public enum BarSizeMode
    {
        GrowAndShrink,
        GrowOnly
    }

}
