// Stand-in for DevExpress.XtraBars.Navigation.ScrollBarMode (DevExpress is not served): how an accordion shows its scroll bar.
namespace DevExpress.XtraBars.Navigation
{
    public enum ScrollBarMode
    {
        Default,
        Hidden
    }
}
