// Stand-in for GeoScene.Data.GSOSimplePolygonStyle3D (GeoScene globe engine, not served): a polygon style's fill, outline and texture settings (fill and outline are shown unless switched off).
using System.Drawing;

namespace GeoScene.Data
{
    public class GSOSimplePolygonStyle3D : GSOPolygonStyle3D
    {
        public bool Fill { get; set; } = true;

        public Color FillColor { get; set; }

        public bool OutLineVisible { get; set; } = true;

        public GSOTextureParam TextureParam { get; set; }

        public bool UsingSingleColor { get; set; }

        public bool UsingTexture { get; set; }

        internal override void CopyParts()
        {
            base.CopyParts();
            TextureParam = TextureParam?.Copy();
        }
    }
}
