// Stand-in for DevExpress.XtraBars.Docking.DockingStyle (DevExpress is not served): where a dock panel is docked (a form edge, the remaining area, or floating).
namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle
    {
        Float,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }
}
