/*
 * Style classes, each of which builds its symbol objects in its constructor and reports a
 * FeatureType through FtType. TxMarkStyle extends TxPointStyle: the base constructor creates the
 * billboard first, then the mark adds a label. The line and polygon styles set materials,
 * outlines, height reference and, for lines, a looping Path at speed 300. TxPolyLineStyle also
 * offers static helpers that use a polyline's spherical length to derive a path speed, a travel
 * time from a speed, or a speed from a time.
 */
using System.Drawing;
using DalnoLin.Data;

namespace GarneVex.Core.Scene.FeatureStyle
{
    /// <summary>
    /// A point billboard with a white 15-pt label and no hint line; FtType reports Mark instead of
    /// Point.
    /// </summary>
    public class TxMarkStyle : TxPointStyle, IFeatureStyle
    {
        public TxMarkStyle()
        {
            LabelSymbol labelSymbol = new LabelSymbol
            {
                HorizontalOrigin = HorizontalOrigin.Center,
                VerticalOrigin = VerticalOrigin.Baseline,
                FontSize = 15,
                FontName = "黑体",
                FillColor = Color.White,
                ShowOutline = true,
                OutlineWidth = 4,
                ShowBackGround = false,
                PixelOffset = new PointF(0, -50),
                ShowHintLine = false,
                Avoidance = true,
            };
            // Unlike TxPointStyle, a mark explicitly uses no height reference.
            HeightReference = HeightReference.None;
            LabelSymbol = labelSymbol;
        }

        /// <summary>
        /// The image is passed to the base constructor, so the billboard shows it before the label
        /// is added here.
        /// </summary>
        public TxMarkStyle(Bitmap image) : base(image)
        {
            LabelSymbol labelSymbol = new LabelSymbol
            {
                HorizontalOrigin = HorizontalOrigin.Center,
                VerticalOrigin = VerticalOrigin.Baseline,
                FontSize = 15,
                FontName = "黑体",
                FillColor = Color.White,
                ShowOutline = true,
                OutlineWidth = 4,
                ShowBackGround = false,
                PixelOffset = new PointF(0, -50),
                ShowHintLine = false,
                Avoidance = true,
            };
            HeightReference = HeightReference.None;
            LabelSymbol = labelSymbol;
        }

        public override FeatureType FtType=>FeatureType.Mark;
    }

    public class TxPointStyle : PointStyle, IFeatureStyle
    {
        /// <summary>
        /// The bitmap becomes the billboard image, anchored at bottom center.
        /// </summary>
        public TxPointStyle(Bitmap img)
        {
            BillboardSymbol billSymbol = new BillboardSymbol
            {
                VerticalOrigin = VerticalOrigin.Bottom,
                HorizontalOrigin = HorizontalOrigin.Center,
                Scale = 1.0f,
                Enabled = true,
                Image=img,
            };   
        
            BillboardSymbol = billSymbol;
        }

        /// <summary>
        /// No image is set, so a caller must supply one later for the billboard to show a picture.
        /// </summary>
        public TxPointStyle()
        {
            BillboardSymbol billSymbol = new BillboardSymbol
            {
                VerticalOrigin = VerticalOrigin.Bottom,
                HorizontalOrigin = HorizontalOrigin.Center,
                Scale = 1.0f,
                Enabled = true
            };
         
            BillboardSymbol = billSymbol;
        }

        /// <summary>
        /// Virtual, so TxMarkStyle can report Mark through the same property.
        /// </summary>
        public virtual FeatureType FtType=> FeatureType.Point;
    }


    /// <summary>
    /// 动态线
    /// </summary>
    public class TxDynamicPolyLineStyle : PolylineStyle,IFeatureStyle
    {
        public TxDynamicPolyLineStyle(string imgUrl)
        {
            LineDashMaterial lineMat = new LineDashMaterial();
            lineMat.Color = Color.FromArgb(204, 230, 244, 243);

            LineSymbol lineSymbol = new LineSymbol();
            lineSymbol.Width = 1;
            lineSymbol.Material = lineMat;
            lineSymbol.Material.BreathingRate = 100;

            base.HeightReference = HeightReference.ClampToGround;
            base.LineSymbol = lineSymbol;


            LineDynamicMaterial material = new LineDynamicMaterial
            {
                Color = Color.FromArgb(255, 0, 255, 255),
                Image = CommonTools.ImgHelper.FromFileStream(imgUrl),
                Rate = 150,
                TileLength = 100
            };
            base.OverlayLineSymbol = new LineSymbol
            {
                Width = 24,
                Material = material
            };
            Path path = new Path
            {
                Speed = 300,
                Loop = true
            };
            // The path is attached to the base line symbol, not to the overlay.
            base.LineSymbol.Path = path;
        }

        public virtual FeatureType FtType=>FeatureType.DyLine;
    }

    /// <summary>
    /// 拉伸面样式
    /// </summary>
    public class TxStrechPolygonStyle : PolygonStyle,IFeatureStyle
    {
        /// <summary>
        /// The same polySymbol instance is used for the flat polygon and for the extrusion body and
        /// tail, so changing its material changes all three. The extrusion is 1.5 high, measured
        /// from the foot.
        /// </summary>
        public TxStrechPolygonStyle()
        {
            ColorMaterial fillMate = new ColorMaterial();
            fillMate.Color = Color.FromArgb(204, 229, 230, 235);

            ColorMaterial outlineMat = new ColorMaterial();
            outlineMat.Color = Color.FromArgb(255, 78, 89, 105);

            LineSymbol lineSymbol = new LineSymbol();
            lineSymbol.Width = 1;
            lineSymbol.Material = outlineMat;
            lineSymbol.Material.BreathingRate = 100;

            PolygonSymbol polySymbol = new PolygonSymbol
            {
                Fill = true,
                Material = fillMate,
                OutLineSymbol = lineSymbol,
                Enabled = true
            };
            // polySymbol.Material is fillMate, so this sets the fill's breathing rate.
            polySymbol.Material.BreathingRate = 100;

            base.HeightReference = HeightReference.None;
            base.PolygonSymbol = polySymbol;
            base.ExtrusionSymbol = new ExtrusionSymbol();
            base.ExtrusionSymbol.BodySymbol = polySymbol;
            base.ExtrusionSymbol.TailSymbol = polySymbol;
            base.ExtrusionSymbol.Height = 1.5;
            base.ExtrusionSymbol.HeightReference = ExtrusionHeightReference.Foot;
        }

        public virtual FeatureType FtType=> FeatureType.StrechPolygon;
    }


    /// <summary>
    /// 面样式
    /// </summary>
    public class TxPolygonStyle : PolygonStyle, IFeatureStyle
    {
        public TxPolygonStyle()
        {
            ColorMaterial fillMate = new ColorMaterial();
            fillMate.Color = Color.FromArgb(204, 199, 237, 204);

            ColorMaterial outlineMat = new ColorMaterial();
            outlineMat.Color = Color.FromArgb(229, 127, 0, 127);

            LineSymbol lineSymbol = new LineSymbol();
            lineSymbol.Width = 1;
            lineSymbol.Material = outlineMat;
            lineSymbol.Material.BreathingRate = 100;

            PolygonSymbol polySymbol = new PolygonSymbol
            {
                Fill = true,
                Material = fillMate,
                OutLineSymbol = lineSymbol,
                Enabled = true
            };
            polySymbol.Material.BreathingRate = 100;

            base.HeightReference = HeightReference.ClampToGround;
            base.PolygonSymbol = polySymbol;
        }

        /// <summary>
        /// Recolors the materials that the default constructor created. The as casts succeed only
        /// while those materials are still ColorMaterial instances.
        /// </summary>
        public TxPolygonStyle(Color fillColor,Color outlineColor):this()
        {
            var fillMate = base.PolygonSymbol.Material as ColorMaterial;
            fillMate.Color = fillColor;
            var outlineMat= base.PolygonSymbol.OutLineSymbol.Material as ColorMaterial;
            outlineMat.Color = outlineColor;
        }

        public virtual FeatureType FtType => FeatureType.Polygon;
    }


    /// <summary>
    /// 动态线拉伸
    /// </summary>
    public class TxStrechPolyLineStyle : PolylineStyle, IFeatureStyle
    {
        public virtual FeatureType FtType => FeatureType.StrechLine;
        /// <summary>
        /// The extrusion body uses a moving image material, tiled in meters at 3 by 1.5 and moving
        /// along (1, 0) at rate 168. The base line and the extrusion tail share one 2-wide yellow
        /// dashed line symbol.
        /// </summary>
        public TxStrechPolyLineStyle(System.Drawing.Image imgData)
        {
            PolygonDynamicMaterial material = new PolygonDynamicMaterial
            {
                Image = imgData,
                Color = Color.FromArgb(255, 255, 255, 0),
                TileSizeUnit = ImageTileSizeUnit.Meter,
                TileSize = new SizeF(3, 1.5f),
                Moving = true,
                Rate = 168,
                MovementDirection = new DalnoLin.Data.Point2d(1, 0)
            };

            LineDashMaterial intactMaterail = new LineDashMaterial
            {
                Color = Color.FromArgb(255, 255, 255, 0)
            };


            LineSymbol lineSymbol = new LineSymbol();
            lineSymbol.Width = 2;
            lineSymbol.Material = intactMaterail;
            lineSymbol.Material.BreathingRate = 100;
            PolygonSymbol polySymbol = new PolygonSymbol
            {
                Fill = true,
                Material = material,
                OutLineSymbol = lineSymbol,
                Enabled = true
            };

            base.HeightReference = HeightReference.None;
            base.LineSymbol = lineSymbol;
            base.ExtrusionSymbol = new ExtrusionSymbol();
            base.ExtrusionSymbol.BodySymbol = polySymbol;
            base.ExtrusionSymbol.TailSymbol = lineSymbol;
            base.ExtrusionSymbol.Height = 1.5;
            base.ExtrusionSymbol.HeightReference = ExtrusionHeightReference.Foot;
            Path path = new Path
            {
                Speed = 300,
                Loop = true
            };
            // Because LineSymbol and the tail are the same object, this path is also on the tail's
            // symbol.
            base.LineSymbol.Path = path;
        }


    

        /// <summary>
        /// Same layout as the image constructor, but the body has a solid opaque yellow fill and a
        /// 1-wide outline, which also serves as the base line and the tail.
        /// </summary>
        public TxStrechPolyLineStyle()
        {
            ColorMaterial fillMate = new ColorMaterial();
            fillMate.Color = Color.FromArgb(255, 255, 255, 0);

            ColorMaterial outlineMat = new ColorMaterial();
            outlineMat.Color = Color.FromArgb(255, 78, 89, 105);

            LineSymbol lineSymbol = new LineSymbol();
            lineSymbol.Width = 1;
            lineSymbol.Material = outlineMat;
            lineSymbol.Material.BreathingRate = 100;

            PolygonSymbol polySymbol = new PolygonSymbol
            {
                Fill = true,
                Material = fillMate,
                OutLineSymbol = lineSymbol,
                Enabled = true
            };

            base.HeightReference = HeightReference.None;
            base.LineSymbol = lineSymbol;
            base.ExtrusionSymbol = new ExtrusionSymbol();
            base.ExtrusionSymbol.BodySymbol = polySymbol;
            base.ExtrusionSymbol.TailSymbol = lineSymbol;
            base.ExtrusionSymbol.Height = 1.5;
            base.ExtrusionSymbol.HeightReference = ExtrusionHeightReference.Foot;
            Path path = new Path
            {
                Speed = 300,
                Loop = true
            };
            base.LineSymbol.Path = path;
        }
    }


    /// <summary>
    /// 线样式
    /// </summary>
    public class TxPolyLineStyle : PolylineStyle, IFeatureStyle
    {
        /// <summary>
        /// Default line: green, 1 wide, clamped to the ground, with a looping path at speed 300.
        /// The other constructors chain here and then adjust it.
        /// </summary>
        public TxPolyLineStyle()
        {
            ColorMaterial fillMate = new ColorMaterial();
            fillMate.Color = Color.FromArgb(255, 127, 255, 127);

            LineSymbol lineSymbol = new LineSymbol();
            lineSymbol.Width = 1;
            lineSymbol.Material = fillMate;
            lineSymbol.Material.BreathingRate = 100;

            base.HeightReference = HeightReference.ClampToGround;
            base.LineSymbol = lineSymbol;
            Path path = new Path
            {
                Speed = 300,
                Loop = true
            };
            base.LineSymbol.Path = path;
        }

        /// <summary>
        /// Widens the line to 2 and recolors the ColorMaterial that the default constructor
        /// created.
        /// </summary>
        public TxPolyLineStyle(Color outlineColor):this()
        {
            base.LineSymbol.Width = 2;
            ColorMaterial fillMate = base.LineSymbol.Material as ColorMaterial;
            fillMate.Color = outlineColor;
        }

        /// <summary>
        /// Besides setting the width, this stops clamping to the ground.
        /// </summary>
        public TxPolyLineStyle(float width):this()
        {
            base.LineSymbol.Width = width;
            base.HeightReference = HeightReference.None;
        }

        public virtual FeatureType FtType=> FeatureType.Line;


        /// <summary>
        /// Sets path speed to length × 3600 / 10000, truncated to int. For example, a length of
        /// 5000 gives 5000 × 0.36 = 1800. Non-polyline styles are left untouched. The style's
        /// LineSymbol must have a Path.
        /// </summary>
        public static void SetLinePathSpeed(Feature feature)
        {
            PolylineStyle style = feature.Style as PolylineStyle;
            if (style != null)
            {
                Path path = style.LineSymbol.Path;
                var itex = new DalnoLin.Analysis.DistanceMeasure();
                var dis = itex.CalculatePolylineLength(feature.Geometry as PolylineGeometry, DalnoLin.Analysis.MeasureMode.Sphere);
                path.Speed = (int)(dis * 3600 / 10000);
                // Assigning the path back makes the new speed take effect whether Path is a value
                // type or a reference type.
                style.LineSymbol.Path = path;
            }
        }


        /// <summary>
        /// Treats the length as meters and the speed as km/h. It converts the speed to m/s (× 1000
        /// / 3600) and truncates length ÷ that to whole seconds. For example, 9000 m at 36 km/h
        /// gives 10 m/s and 900. It returns 0 when the style is not a PolylineStyle. The speed must
        /// be non-zero.
        /// </summary>
        public static int GetTimeBySpeed(Feature feature, float speed)
        {
            int timespan = 0;
            PolylineStyle style = feature.Style as PolylineStyle;
            if (style != null)
            {
                Path path = style.LineSymbol.Path;
                var itex = new DalnoLin.Analysis.DistanceMeasure();
                var dis = itex.CalculatePolylineLength(feature.Geometry as PolylineGeometry, DalnoLin.Analysis.MeasureMode.Sphere);
             
                 timespan=(int) (dis / (speed*1000 / 3600));
            }

            return timespan;
        }

        /// <summary>
        /// The inverse of GetTimeBySpeed: length in km divided by time in seconds, times 3600,
        /// gives km/h. For example, 9000 m over 900 s gives 9 / 900 × 3600 = 36. It returns 0 for
        /// non-polyline styles. The time must be non-zero.
        /// </summary>
        public static float GetSpeedByTime(Feature feature, int time)
        {
            float speed = 0;
            PolylineStyle style = feature.Style as PolylineStyle;
            if (style != null)
            {
                Path path = style.LineSymbol.Path;
                var itex = new DalnoLin.Analysis.DistanceMeasure();
                var dis = itex.CalculatePolylineLength(feature.Geometry as PolylineGeometry, DalnoLin.Analysis.MeasureMode.Sphere);

                speed = (float)(dis / 1000 / time * 3600);
            }

            return speed;
        }
    }


    /// <summary>
    /// 描边线样式
    /// </summary>
    public class TxStrokePolyLineStyle:PolylineStyle, IFeatureStyle
    {
        public TxStrokePolyLineStyle()
        {
            LineOutlineMaterial material = new LineOutlineMaterial()
            {
                Color = Color.FromArgb(255, 243, 255, 65),
                OutlineWidth = 4,
                OutlineColor = Color.FromArgb(255, 255, 78, 31),
            };

            LineSymbol lineSymbol = new LineSymbol();
            lineSymbol.Width = 6;
            lineSymbol.Material = material;
            lineSymbol.Material.BreathingRate = 100;

            base.HeightReference = HeightReference.ClampToGround;
            base.LineSymbol = lineSymbol;
            Path path = new Path
            {
                Speed = 300,
                Loop = true
            };
            base.LineSymbol.Path = path;
        }

        /// <summary>
        /// Reports Line like TxPolyLineStyle, so FtType alone does not tell a stroked line from a
        /// plain one.
        /// </summary>
        public virtual FeatureType FtType => FeatureType.Line;
    }

    /// <summary>
    /// 水样式
    /// </summary>
    public class TxWaterPolygonStyle : PolygonStyle, IFeatureStyle
    {
        /// <summary>
        /// Water polygon: a flowing water material at azimuth 90, speed 500 and wave size 200, with
        /// no height reference. FtType reports Polygon, the same as TxPolygonStyle.
        /// </summary>
        public TxWaterPolygonStyle()
        {
            WaterMaterial material = new WaterMaterial
            {
                Color = Color.FromArgb(204, 0, 106, 180),
                FlowAzimuth = 90,
                FlowSpeed = 500,
                WaveSize = 200
            };
            material.BreathingRate = 100;

            PolygonSymbol polySymbol = new PolygonSymbol()
            {
                Material = material
            };


            ColorMaterial outlineMat = new ColorMaterial
            {
                Color = Color.FromArgb(229, 127, 0, 127)
            };

            // The outline symbol is attached but disabled, so the water surface draws without an
            // outline.
            LineSymbol lineSymbol = new LineSymbol
            {
                Width = 1,
                Material = outlineMat,
                Enabled = false
            };

            polySymbol.OutLineSymbol = lineSymbol;

            base.PolygonSymbol = polySymbol;
            base.HeightReference = HeightReference.None;
        }

        public virtual FeatureType FtType => FeatureType.Polygon;
    }
}
