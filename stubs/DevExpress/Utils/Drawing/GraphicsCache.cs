// Stand-in for DevExpress.Utils.Drawing.GraphicsCache (DevExpress is not served): the Graphics handed to custom-draw handlers.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }
    }
}
