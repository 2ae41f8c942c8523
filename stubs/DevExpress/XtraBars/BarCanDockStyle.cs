// Stand-in for DevExpress.XtraBars.BarCanDockStyle (DevExpress is not served): the edges a bar may be docked to (kept; the stand-in's bars are not dragged).
namespace DevExpress.XtraBars
{
    public enum BarCanDockStyle
    {
        All,
        Bottom
    }
}
