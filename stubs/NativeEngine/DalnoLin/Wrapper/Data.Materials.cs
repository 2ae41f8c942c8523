// Stand-in for the globe engine's materials (DalnoLin.Data.*Material): managed objects that keep
// the colours, images and animation settings they are given; nothing is drawn.
using System.Drawing;

namespace DalnoLin.Data
{
    public abstract partial class Material
    {
        protected Material()
        {
            Color = Color.White;
        }

        public Color Color { get; set; }

        public bool EnableBreathing { get; set; }

        public float BreathingRate { get; set; }

        public Material Clone()
        {
            return (Material)MemberwiseClone();
        }

        private void izn()
        {
            // No native material is held by the stand-in.
        }
    }

    public partial class ColorMaterial : Material
    {
        public ColorMaterial()
        {
        }

        public ColorMaterial(Color color)
        {
            Color = color;
        }
    }

    public partial class ImageMaterial
    {
        public Image Image
        {
            get => _image;
            set => _image = value;
        }

        public SizeF TileSize { get; set; }

        public ImageTileSizeUnit TileSizeUnit { get; set; }
    }

    public partial class LineDynamicMaterial
    {
        public Image Image
        {
            get => _image;
            set => _image = value;
        }

        public float TileLength { get; set; }

        public float Rate { get; set; }
    }

    public partial class PolygonDynamicMaterial
    {
        public Image Image
        {
            get => _image;
            set => _image = value;
        }

        public SizeF TileSize { get; set; }

        public ImageTileSizeUnit TileSizeUnit { get; set; }

        public bool Moving { get; set; }

        public float Rate { get; set; }

        public Point2d MovementDirection { get; set; }
    }

    public partial class LineDashMaterial : Material
    {
        public float DashLength { get; set; }

        public ushort DashPattern { get; set; }
    }

    public partial class LineOutlineMaterial : Material
    {
        public LineOutlineMaterial()
        {
            OutlineColor = Color.Black;
        }

        public Color OutlineColor { get; set; }

        public float OutlineWidth { get; set; }
    }

    public partial class LineGlowMaterial : Material
    {
        public float GlowPower { get; set; }

        public float TaperPower { get; set; }
    }

    public partial class WaterMaterial : Material
    {
        public float FlowAzimuth { get; set; }

        public float FlowSpeed { get; set; }

        public float WaveSize { get; set; }
    }

    public partial class CircleWaveMaterial : Material
    {
        public uint Count { get; set; }

        public float Duration { get; set; }

        public float Speed { get; set; }
    }

    public partial class ElevationContourMaterial : Material
    {
    }
}
