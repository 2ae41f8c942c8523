// Stand-in for the GeoScene.Globe HUD-control base (GeoScene globe engine, not served): an element laid over the globe view; keeps its name, size, alignment and offset.
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class GSOHudControl
    {
        public string Name { get; set; }

        public bool Visible { get; set; } = true;

        public float Width { get; set; }

        public float Height { get; set; }

        public bool WidthFixed { get; set; }

        public bool HeightFixed { get; set; }

        public EnumAlign Align { get; set; }

        public bool NaviMouseEnable { get; set; }

        public GSOPoint2d Offset { get; set; }

        public void SetOffset(double x, double y) => Offset = new GSOPoint2d(x, y);

        public void Dispose()
        {
        }
    }
}
