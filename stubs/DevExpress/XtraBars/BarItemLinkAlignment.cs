// Stand-in for DevExpress.XtraBars.BarItemLinkAlignment (DevExpress is not served): the side of a bar a link sits on.
namespace DevExpress.XtraBars
{
    public enum BarItemLinkAlignment
    {
        Default,
        Left,
        Right
    }
}
