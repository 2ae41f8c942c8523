// Stand-in for the globe engine's styles and symbols (DalnoLin.Data.*Style, *Symbol): managed objects
// that keep the drawing settings they are given; nothing is drawn.
using System;
using System.Drawing;
using NativeLayout;

namespace DalnoLin.Data
{
    public abstract partial class Style
    {
        protected unsafe Style(StyleType type)
        {
            // The native style is a holder whose first field points at the style object; the
            // wrapper's HeightReference and Type accessors read through it.
            _implStyle = (Block16BS*)EngineHeap.AllocHolder();
            EngineState.Set(*(long*)_implStyle, "Style.Type", (byte)type);
        }

        public LabelSymbol LabelSymbol
        {
            get => _labelSymbol;
            set => _labelSymbol = value;
        }

        public Style Clone()
        {
            Style copy = CreateEmpty();
            copy.HeightReference = HeightReference;
            copy._labelSymbol = (LabelSymbol)_labelSymbol?.Clone();
            CopyTo(copy);
            return copy;
        }

        internal abstract Style CreateEmpty();

        internal abstract void CopyTo(Style target);

        private void instance_finalize()
        {
            // The native style block is left to the process; nothing else is held.
        }
    }

    public partial class PointStyle : Style
    {
        public PointStyle() : base(StyleType.Point)
        {
        }

        public BillboardSymbol BillboardSymbol
        {
            get => _billboardSymbol;
            set => _billboardSymbol = value;
        }

        public ModelSymbol ModelSymbol { get; set; }

        public ParticleSystemSymbol ParticleSystemSymbol { get; set; }

        internal override Style CreateEmpty() => new PointStyle();

        internal override void CopyTo(Style target)
        {
            var t = (PointStyle)target;
            t._billboardSymbol = (BillboardSymbol)_billboardSymbol?.Clone();
            t.ModelSymbol = (ModelSymbol)ModelSymbol?.Clone();
            t.ParticleSystemSymbol = (ParticleSystemSymbol)ParticleSystemSymbol?.Clone();
        }
    }

    public partial class PolylineStyle : Style
    {
        public PolylineStyle() : base(StyleType.Polyline)
        {
        }

        public LineSymbol LineSymbol { get; set; }

        public LineSymbol OverlayLineSymbol { get; set; }

        public ExtrusionSymbol ExtrusionSymbol { get; set; }

        internal override Style CreateEmpty() => new PolylineStyle();

        internal override void CopyTo(Style target)
        {
            var t = (PolylineStyle)target;
            t.LineSymbol = (LineSymbol)LineSymbol?.Clone();
            t.OverlayLineSymbol = (LineSymbol)OverlayLineSymbol?.Clone();
            t.ExtrusionSymbol = (ExtrusionSymbol)ExtrusionSymbol?.Clone();
        }
    }

    public partial class PolygonStyle : Style
    {
        public PolygonStyle() : base(StyleType.Polygon)
        {
        }

        public PolygonSymbol PolygonSymbol { get; set; }

        public ExtrusionSymbol ExtrusionSymbol { get; set; }

        internal override Style CreateEmpty() => new PolygonStyle();

        internal override void CopyTo(Style target)
        {
            var t = (PolygonStyle)target;
            t.PolygonSymbol = (PolygonSymbol)PolygonSymbol?.Clone();
            t.ExtrusionSymbol = (ExtrusionSymbol)ExtrusionSymbol?.Clone();
        }
    }

    public partial class CircleStyle : Style
    {
        public CircleStyle() : base(StyleType.Circle)
        {
        }

        public CircleSymbol CircleSymbol { get; set; }

        internal override Style CreateEmpty() => new CircleStyle();

        internal override void CopyTo(Style target)
        {
            ((CircleStyle)target).CircleSymbol = (CircleSymbol)CircleSymbol?.Clone();
        }
    }

    /// <summary>Style of generated contour lines.</summary>
    public partial class ContourStyle : Style
    {
        public ContourStyle() : base(StyleType.Polyline)
        {
            bVisibility = true;
        }

        public bool bVisibility { get; set; }

        /// <summary>Which contour lines the style is for (base, major, minor).</summary>
        public DalnoLin.DataConvertor.ContourType type { get; set; }

        public Color lineColor { get; set; }

        public float lineWidth { get; set; }

        internal override Style CreateEmpty() => new ContourStyle();

        internal override void CopyTo(Style target)
        {
            ((ContourStyle)target).bVisibility = bVisibility;
            ((ContourStyle)target).type = type;
            ((ContourStyle)target).lineColor = lineColor;
            ((ContourStyle)target).lineWidth = lineWidth;
        }
    }

    public abstract partial class Symbol
    {
        protected Symbol()
        {
            Enabled = true;
        }

        public bool Enabled { get; set; }

        /// <summary>A copy of this symbol with the same settings (materials and inner symbols copied too).</summary>
        public virtual Symbol Clone()
        {
            return (Symbol)MemberwiseClone();
        }

        private void iyv()
        {
            // No native symbol is held by the stand-in.
        }
    }

    public partial class LabelSymbol
    {
        public LabelSymbol()
        {
            FontName = "Arial";
            FontSize = 12f;
            Scale = 1f;
            FillColor = Color.White;
            OutlineColor = Color.Black;
            OutlineWidth = 1f;
        }

        public string FontName { get; set; }

        public float FontSize { get; set; }

        public float Scale { get; set; }

        public Color FillColor { get; set; }

        public Color OutlineColor { get; set; }

        public float OutlineWidth { get; set; }

        public bool ShowOutline { get; set; }

        public bool ShowBackGround { get; set; }

        public Color BackgroundColor { get; set; }

        public Image BackgroundImage
        {
            get => _image;
            set => _image = value;
        }

        public float BackgroundPaddingLeft { get; set; }

        public float BackgroundPaddingRight { get; set; }

        public float BackgroundPaddingTop { get; set; }

        public float BackgroundPaddingBottom { get; set; }

        public HorizontalOrigin HorizontalOrigin { get; set; }

        public VerticalOrigin VerticalOrigin { get; set; }

        public PointF PixelOffset { get; set; }

        public bool Avoidance { get; set; }

        public bool ShowHintLine { get; set; }

        public HintLineMode HintLineMode { get; set; }

        public LineSymbol HintLineSymbol { get; set; }

        public float MinDisplayDistance { get; set; }

        public float MaxDisplayDistance { get; set; }

        public override Symbol Clone()
        {
            var copy = (LabelSymbol)base.Clone();
            copy.HintLineSymbol = (LineSymbol)HintLineSymbol?.Clone();
            return copy;
        }
    }

    public partial class BillboardSymbol
    {
        public BillboardSymbol()
        {
            Scale = 1f;
        }

        public Image Image
        {
            get => _image;
            set => _image = value;
        }

        /// <summary>Tint of the image; null leaves the image's own colours.</summary>
        public Color? Color { get; set; }

        public float Scale { get; set; }

        public PointF PixelOffset { get; set; }

        public HorizontalOrigin HorizontalOrigin { get; set; }

        public VerticalOrigin VerticalOrigin { get; set; }
    }

    public partial class LineSymbol : Symbol
    {
        public LineSymbol()
        {
            Width = 1f;
            Material = new ColorMaterial();
        }

        public float Width { get; set; }

        public Material Material { get; set; }

        public Path Path { get; set; }

        public override Symbol Clone()
        {
            var copy = (LineSymbol)base.Clone();
            copy.Material = Material?.Clone();
            return copy;
        }
    }

    public partial class PolygonSymbol : Symbol
    {
        public PolygonSymbol()
        {
            Fill = true;
            Material = new ColorMaterial();
        }

        public bool Fill { get; set; }

        public Material Material { get; set; }

        public LineSymbol OutLineSymbol { get; set; }

        public override Symbol Clone()
        {
            var copy = (PolygonSymbol)base.Clone();
            copy.Material = Material?.Clone();
            copy.OutLineSymbol = (LineSymbol)OutLineSymbol?.Clone();
            return copy;
        }
    }

    public partial class ExtrusionSymbol : Symbol
    {
        public double Height { get; set; }

        public ExtrusionHeightReference HeightReference { get; set; }

        /// <summary>Symbol of the extruded body (a polygon symbol for walls and faces).</summary>
        public Symbol BodySymbol { get; set; }

        /// <summary>Symbol of the top edge or face (a line or polygon symbol).</summary>
        public Symbol TailSymbol { get; set; }

        public override Symbol Clone()
        {
            var copy = (ExtrusionSymbol)base.Clone();
            copy.BodySymbol = BodySymbol?.Clone();
            copy.TailSymbol = TailSymbol?.Clone();
            return copy;
        }
    }

    public partial class ModelSymbol : Symbol
    {
        private bool _allowPicking = true;

        public ModelSymbol()
        {
            Color = Color.White;
            Scale = new Point3d(1, 1, 1);
        }

        /// <summary>Path of the model file.</summary>
        public string Model { get; set; }

        public Color Color { get; set; }

        public Point3d Scale { get; set; }

        public Point3d Rotation { get; set; }

        public bool AllowPicking => _allowPicking;

        public void SetAllowPicking(bool allow)
        {
            _allowPicking = allow;
        }
    }

    public partial class CircleSymbol : Symbol
    {
        public double Radius { get; set; }

        public Material Material { get; set; }

        public override Symbol Clone()
        {
            var copy = (CircleSymbol)base.Clone();
            copy.Material = Material?.Clone();
            return copy;
        }
    }

    public partial class ParticleSystemSymbol : Symbol
    {
        public ParticleSystemSymbol()
        {
            StartColor = Color.White;
            EndColor = Color.White;
            StartScale = 1f;
            EndScale = 1f;
            Loop = true;
        }

        public ParticleEmitter Emitter { get; set; }

        public Image Image { get; set; }

        public Color StartColor { get; set; }

        public Color EndColor { get; set; }

        public float StartScale { get; set; }

        public float EndScale { get; set; }

        public float EmissionRate { get; set; }

        public float Gravity { get; set; }

        public double Heading { get; set; }

        public double Pitch { get; set; }

        public float Lifetime { get; set; }

        public bool Loop { get; set; }

        public bool SizeInMeters { get; set; }

        public SizeF MinimumImageSize { get; set; }

        public SizeF MaximumImageSize { get; set; }

        public float MinimumParticleLife { get; set; }

        public float MaximumParticleLife { get; set; }

        public float MinimumSpeed { get; set; }

        public float MaximumSpeed { get; set; }

        public new ParticleSystemSymbol Clone()
        {
            return (ParticleSystemSymbol)base.Clone();
        }
    }

    public abstract partial class ParticleEmitter
    {
        public EmitterType Type
        {
            get
            {
                switch (this)
                {
                    case BoxEmitter _: return EmitterType.BOX;
                    case CircleEmitter _: return EmitterType.CIRCLE;
                    case ConeEmitter _: return EmitterType.CONE;
                    case SphereEmitter _: return EmitterType.SPHERE;
                    default: return EmitterType.Undefined;
                }
            }
        }

        private void jfu()
        {
            // No native emitter is held by the stand-in.
        }
    }

    public partial class BoxEmitter
    {
        public Point3d Dimensions { get; set; }
    }

    public partial class CircleEmitter
    {
        public double Radius { get; set; }
    }

    public partial class ConeEmitter
    {
        public double Angle { get; set; }
    }

    public partial class SphereEmitter
    {
        public double Radius { get; set; }
    }
}
