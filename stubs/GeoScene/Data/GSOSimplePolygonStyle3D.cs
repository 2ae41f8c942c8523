// Stand-in for GeoScene.Data.GSOSimplePolygonStyle3D (GeoScene globe engine, not served): a polygon style's fill, outline and texture settings.
using System.Drawing;

namespace GeoScene.Data
{
    public class GSOSimplePolygonStyle3D : GSOPolygonStyle3D
    {
        public bool Fill { get; set; }

        public Color FillColor { get; set; }

        public bool OutLineVisible { get; set; }

        public GSOTextureParam TextureParam { get; set; }

        public bool UsingSingleColor { get; set; }

        public bool UsingTexture { get; set; }
    }
}
