// Stand-in for DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo (DevExpress is not served): where an editor draws its parts.
using System.Drawing;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(Rectangle bounds, Rectangle contentRect)
        {
            Bounds = bounds;
            ContentRect = contentRect;
        }

        public Rectangle Bounds { get; }

        public Rectangle ContentRect { get; }
    }
}
