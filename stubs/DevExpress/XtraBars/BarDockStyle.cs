// Stand-in for DevExpress.XtraBars.BarDockStyle (DevExpress is not served): the form edge a bar is docked to.
namespace DevExpress.XtraBars
{
    public enum BarDockStyle
    {
        None,
        Top,
        Bottom
    }
}
