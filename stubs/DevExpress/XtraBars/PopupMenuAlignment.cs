// Stand-in for DevExpress.XtraBars.PopupMenuAlignment (DevExpress is not served): which side of the pointer a popup menu opens on.
namespace DevExpress.XtraBars
{
    public enum PopupMenuAlignment
    {
        Default,
        Left
    }
}
