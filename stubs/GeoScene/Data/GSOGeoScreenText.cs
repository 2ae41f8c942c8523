// Stand-in for GeoScene.Data.GSOGeoScreenText (GeoScene globe engine, not served): text fixed on the screen; keeps its text, style and offset.
namespace GeoScene.Data
{
    public class GSOGeoScreenText : GSOGeometry
    {
        public GSOGeoScreenText() : base(EnumGeometryType.TextType)
        {
        }

        public string Text { get; set; }

        public GSOTextStyle TextStyle { get; set; }

        public EnumAlign Align { get; set; }

        private GSOPoint2d _offset;

        public void SetOffset(double x, double y) => _offset = new GSOPoint2d(x, y);
    }
}
