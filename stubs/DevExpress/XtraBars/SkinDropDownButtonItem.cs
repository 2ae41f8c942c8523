// Stand-in for DevExpress.XtraBars.SkinDropDownButtonItem (DevExpress is not served): the skin chooser button (the stand-in has no skins to list, so it is a plain item).
namespace DevExpress.XtraBars
{
    public class SkinDropDownButtonItem : BarItem
    {
    }
}
