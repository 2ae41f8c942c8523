// Stand-in for DevExpress.XtraBars.BarItemPaintStyle (DevExpress is not served): what a bar item's link shows (image, caption or both).
namespace DevExpress.XtraBars
{
    public enum BarItemPaintStyle
    {
        Standard,
        Caption,
        CaptionGlyph
    }
}
