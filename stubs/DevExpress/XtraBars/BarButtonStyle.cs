// Stand-in for DevExpress.XtraBars.BarButtonStyle (DevExpress is not served): plain, check or drop-down button.
namespace DevExpress.XtraBars
{
    public enum BarButtonStyle
    {
        Default,
        Check,
        DropDown
    }
}
