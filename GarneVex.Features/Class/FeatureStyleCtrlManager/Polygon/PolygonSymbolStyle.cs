/*
 * Flat, editable view of a polygon symbol that converts in both directions. The symbol constructor
 * reads outline, fill and material into plain properties, building a default symbol when given
 * null. The parameterless constructor sets fixed defaults, and GetPolygonSymbol builds a new
 * PolygonSymbol from the current values. The outline kind travels as the literals "实线"/"虚线" and
 * the texture mode as "拉伸"/"填充"/"平铺", so reading and building must use the same strings.
 */
using System.Drawing;
using DalnoLin.Data;

namespace GarneVex.Features.Class.FeatureStyleCtrlManager.Polygon
{

    public class PolygonSymbolStyle
    {
        /// <summary>
        /// When false, GetPolygonSymbol leaves OutLineSymbol unset.
        /// </summary>
        public bool UsingOutline { get; set; } = false;

        public float OutlineWidth { get; set; }

        public Color OutlineColor { get; set; }

        /// <summary>
        /// "实线" maps to ColorMaterial and "虚线" to LineDashMaterial; any other value gives the built
        /// outline no material.
        /// </summary>
        public string OutlineTypeName { get; set; }

        public bool Fill { get; set; }

        /// <summary>
        /// Selects an image-based material over a plain ColorMaterial in GetPolygonSymbol.
        /// </summary>
        public bool UsingImg { get; set; }

        public Image ImgData { get; set; }

        /// <summary>
        /// Default of 1 matches the values the "拉伸" case writes.
        /// </summary>
        public float TextureXsize { get; set; } = 1f;

        public float TextureYsize { get; set; } = 1f;

        public string TextureTypeName { get; set; }

        /// <summary>
        /// TextureType and TextureSize are filled only when reading a symbol; GetPolygonSymbol
        /// rebuilds the tile size from the name and TextureXsize/TextureYsize instead.
        /// </summary>
        public ImageTileSizeUnit TextureType { get; set; }

        public SizeF TextureSize { get; set; }

        public Color FillColor { get; set; }

        /// <summary>
        /// Together with UsingImg, true selects PolygonDynamicMaterial and false selects
        /// ImageMaterial.
        /// </summary>
        public bool Moving { get; set; } = false;

        public float MovingRate { get; set; } = 100;

        public double MovingX { get; set; }

        public double MovingY { get; set; }

        public PolygonSymbolStyle(PolygonSymbol polygonSymbol)
        {
            // A null input is replaced by a default symbol with fill and outline enabled, so the
            // reading code below always has a symbol.
            if (polygonSymbol == null)
            {
                //默认浅绿白景
                ColorMaterial colorMaterial = new ColorMaterial();
                colorMaterial.Color = Color.FromArgb(204, 199, 237, 204);
                ColorMaterial lineMaterial = new ColorMaterial();
                lineMaterial.Color = Color.FromArgb(229, 127, 0, 127);

                LineSymbol lineSymbol = new LineSymbol();
                lineSymbol.Width = 1;
                lineSymbol.Material = lineMaterial;
                PolygonSymbol symbol = new PolygonSymbol
                {
                    Fill = true,
                    Material = colorMaterial,
                    OutLineSymbol = lineSymbol
                };
                symbol.Enabled = true;
                polygonSymbol = symbol;
            }
            // A missing or disabled outline both read as UsingOutline false, so GetPolygonSymbol
            // then omits the outline.
            if (polygonSymbol.OutLineSymbol != null && polygonSymbol.OutLineSymbol.Enabled)
            {
                UsingOutline = true;
                LineSymbol lineSymbol = polygonSymbol.OutLineSymbol;
                OutlineWidth = (float)lineSymbol.Width;

                // A material that is neither kind leaves OutlineColor at its default and
                // OutlineTypeName null.
                Material material = (Material)lineSymbol.Material;
                //颜色材质
                if (material is ColorMaterial)
                {
                    OutlineColor = (material as ColorMaterial).Color;
                    OutlineTypeName = "实线";
                }
                else if (material is LineDashMaterial)
                {
                    OutlineColor = (material as LineDashMaterial).Color;
                    OutlineTypeName = "虚线";
                }

            }
            else
            {
                UsingOutline = false;
            }
            this.Fill = polygonSymbol.Fill;
            Material mt = polygonSymbol.Material;
            // A material matching no case leaves UsingImg false and FillColor at its default.
            switch (mt)
            {
                //颜色材质
                case ColorMaterial tx:
                    this.UsingImg = false;
                    this.FillColor = tx.Color;
                    break;
                //动态材质
                case DalnoLin.Data.PolygonDynamicMaterial tx:
                    // Moving is copied from the material, so a dynamic material with Moving false
                    // comes back out of GetPolygonSymbol as an ImageMaterial.
                    Moving = tx.Moving;
                    MovingRate = tx.Rate;
                    MovingX = tx.MovementDirection.X;
                    MovingY = tx.MovementDirection.Y;
                    UsingImg = true;
                    ImgData = tx.Image;
                    // Tile size (1,1) in RepeatTimes counts as "拉伸"; other RepeatTimes sizes count
                    // as "填充", e.g. (3,2) gives X 3 and Y 2; Meter counts as "平铺". Any other unit
                    // leaves TextureTypeName null.
                    if (tx.TileSize == new SizeF(new PointF(1f, 1f)) && tx.TileSizeUnit == ImageTileSizeUnit.RepeatTimes)
                    {
                        TextureTypeName = "拉伸";
                        TextureYsize = 1f;
                        TextureXsize = 1f;
                    }
                    else if (tx.TileSizeUnit == ImageTileSizeUnit.RepeatTimes)
                    {
                        TextureTypeName = "填充";
                        // ToPointF maps Width to X and Height to Y, so this matches the
                        // Width/Height reads in the Meter case.
                        TextureXsize = (tx.TileSize.ToPointF()).X;
                        TextureYsize = (tx.TileSize.ToPointF()).Y;
                    }
                    else if (tx.TileSizeUnit == ImageTileSizeUnit.Meter)
                    {
                        TextureTypeName = "平铺";
                        TextureXsize = (tx.TileSize).Width;
                        TextureYsize = (tx.TileSize).Height;
                    }
                    TextureType = tx.TileSizeUnit;
                    TextureSize = tx.TileSize;
                    FillColor = tx.Color;
                    break;
                //图片材质
                case ImageMaterial tx:
                    UsingImg = true;
                    ImgData = tx.Image;
                    // Same classification as the dynamic branch above, without the motion fields.
                    if (tx.TileSize == new SizeF(new PointF(1f, 1f)) && tx.TileSizeUnit == ImageTileSizeUnit.RepeatTimes)
                    {
                        TextureTypeName = "拉伸";
                        TextureYsize = 1f;
                        TextureXsize = 1f;
                    }
                    else if (tx.TileSizeUnit == ImageTileSizeUnit.RepeatTimes)
                    {
                        TextureTypeName = "填充";
                        TextureXsize = (tx.TileSize.ToPointF()).X;
                        TextureYsize = (tx.TileSize.ToPointF()).Y;
                    }
                    else if (tx.TileSizeUnit == ImageTileSizeUnit.Meter)
                    {
                        TextureTypeName = "平铺";
                        TextureXsize = (tx.TileSize).Width;
                        TextureYsize = (tx.TileSize).Height;
                    }
                    TextureType = tx.TileSizeUnit;
                    TextureSize = tx.TileSize;
                    FillColor = tx.Color;

                    break;

            }

        }

        /// <summary>
        /// These defaults differ from those of the null-symbol path in the other constructor.
        /// </summary>
        public PolygonSymbolStyle()
        {
            UsingOutline = true;

            OutlineWidth = 1;

            OutlineColor = Color.FromArgb(255, 78, 89, 105);

            OutlineTypeName = "实线";

            Fill = true;

            UsingImg = false;

            // An empty name matches no texture case, so an image material built from these
            // defaults gets no tile settings.
            TextureTypeName = string.Empty;

            FillColor = Color.FromArgb(204, 229, 230, 235);
        }

        public DalnoLin.Data.PolygonSymbol GetPolygonSymbol()
        {
            // A new symbol is built on every call; the source symbol is never modified.
            PolygonSymbol pls = new PolygonSymbol();
            if (UsingOutline)
            {
                LineSymbol lineSymbol = new LineSymbol();
                lineSymbol.Width = OutlineWidth;
                switch (OutlineTypeName)
                {
                    case "实线":
                        ColorMaterial colorMaterial = new ColorMaterial
                        {
                            Color = OutlineColor
                        };
                        lineSymbol.Material = colorMaterial;
                        break;
                    case "虚线":
                        LineDashMaterial lineDashMaterial = new LineDashMaterial
                        {
                            Color = OutlineColor
                        };
                        lineSymbol.Material = lineDashMaterial;
                        break;
                }
                pls.OutLineSymbol = lineSymbol;
            }
            //是否填充
            pls.Fill = this.Fill;
            if (UsingImg)
            {
                // Without motion, a static ImageMaterial carries the image and tint.
                if (!Moving)
                {
                    ImageMaterial m = new ImageMaterial
                    {
                        Image = ImgData,

                        Color = FillColor
                    };
                    switch (TextureTypeName)
                    {
                        case "拉伸":
                            m.TileSizeUnit = ImageTileSizeUnit.RepeatTimes;
                            m.TileSize = new SizeF(new PointF(1.0f, 1.0f));
                            break;
                        case "填充":
                            m.TileSizeUnit = ImageTileSizeUnit.RepeatTimes;
                            // Here the sizes are repeat counts, e.g. 3 and 2 repeat the image
                            // three times across and twice down.
                            m.TileSize = new SizeF(new PointF(this.TextureXsize, this.TextureYsize));
                            break;
                        case "平铺":
                            m.TileSizeUnit = ImageTileSizeUnit.Meter;
                            // In Meter units the sizes are tile dimensions in meters rather than
                            // repeat counts.
                            m.TileSize = new SizeF(this.TextureXsize, this.TextureYsize);
                            break;
                    }
                    pls.Material = m;
                }
                else
                {
                    PolygonDynamicMaterial m = new PolygonDynamicMaterial
                    {

                        Color = FillColor,
                        Moving = Moving,
                        Rate = MovingRate,
                        MovementDirection = new Point2d(MovingX, MovingY)
                    };
                    // A null image leaves the material's own Image value in place.
                    if (ImgData!=null)
                    {
                        m.Image = ImgData;
                    }
                    switch (TextureTypeName)
                    {
                        case "拉伸":
                            m.TileSizeUnit = ImageTileSizeUnit.RepeatTimes;
                            m.TileSize = new SizeF(new PointF(1.0f, 1.0f));
                            break;
                        case "填充":
                            m.TileSizeUnit = ImageTileSizeUnit.RepeatTimes;
                            m.TileSize = new SizeF(new PointF(this.TextureXsize, this.TextureYsize));
                            break;
                        case "平铺":
                            m.TileSizeUnit = ImageTileSizeUnit.Meter;
                            m.TileSize = new SizeF(this.TextureXsize, this.TextureYsize);
                            break;
                    }
                    pls.Material = m;
                }
            }                
            else
            {
                // Without an image, only FillColor is used; texture and motion settings are
                // ignored.
                pls.Material = new ColorMaterial
                {
                    Color = FillColor
                };
            }
            return pls;
        }

    }
}
