// Stand-in for DevExpress.XtraBars.SkinPaletteDropDownButtonItem (DevExpress is not served): the skin palette chooser button (the stand-in has no palettes to list, so it is a plain item).
namespace DevExpress.XtraBars
{
    public class SkinPaletteDropDownButtonItem : BarItem
    {
    }
}
