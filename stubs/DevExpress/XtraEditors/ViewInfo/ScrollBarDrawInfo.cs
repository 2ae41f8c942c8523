// Stand-in for the DevExpress scroll bar draw information (DevExpress is not served): the state of the scroll bar being drawn.
namespace DevExpress.XtraEditors.ViewInfo
{
    public class ScrollBarDrawInfo
    {
        public ScrollBarDrawInfo(ScrollBarState state)
        {
            ScrollBarState = state;
        }

        public ScrollBarState ScrollBarState { get; private set; }
    }
}
