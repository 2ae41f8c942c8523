/*
 * Holds one editable copy of a label symbol's settings as nullable fields that stay null until a
 * setter or InitData fills them. Each setter stores the value and writes it to the label symbol
 * given to the constructor, if there is one. It also passes AddSymbolProty a delegate, keyed by
 * the property name, that writes the current value into a symbol it is given. InitData fills the
 * fields from a LabelSymbol and SetValueNull resets them, and neither runs the setters. The pixel
 * offset is edited as a length and an angle and rebuilt into a PointF. The hint line is handled by
 * a nested TxLineSymbol that follows the same SetSymbolStyle, InitData and SetValueNull calls.
 */
using System;
using System.Drawing;
using DalnoLin.Data;
using DalnoLin.CommonTools.Other;

namespace GarneVex.Features.Class.FeatureStyle
{
    public class TxLabelStyle : BaseSymbolStyle
    {
        /// <summary>
        /// Label symbol given to the constructor, which the setters change at once; when it is
        /// null, the setters only pass their delegates on.
        /// </summary>
        private LabelSymbol labelSymbol;
        #region MyRegion
        private float? _maxDisplayDistance;
        public float? MaxDisplayDistance
        {
            get { return _maxDisplayDistance; }
            set
            {
                _maxDisplayDistance = value;
                // value.Value requires a non-null value whenever a label symbol is held.
                if (labelSymbol != null) labelSymbol.MaxDisplayDistance = (float)value.Value;
                // The delegate reads MaxDisplayDistance when it runs, not when it is created, so
                // it writes whatever the property holds at that moment. It expects the symbol it
                // receives to be a LabelSymbol.
                AddSymbolProty("MaxDisplayDistance", (f) => (f as LabelSymbol).MaxDisplayDistance = (float)MaxDisplayDistance.Value);
            }
        }
        private float? _minDisplayDistance;
        public float? MinDisplayDistance
        {
            get { return _minDisplayDistance; }
            set
            {
                _minDisplayDistance = value;
                if (labelSymbol != null) labelSymbol.MinDisplayDistance = (float)value.Value;
                // Each plain property down to FontName follows this pattern; only the two pixel
                // offset properties differ.
                AddSymbolProty("MinDisplayDistance", (f) => (f as LabelSymbol).MinDisplayDistance = (float)MinDisplayDistance.Value);
            }
        }
        private bool? _avoidance;
        public bool? Avoidance
        {
            get { return _avoidance; }
            set
            {
                _avoidance = value;
                if (labelSymbol != null) labelSymbol.Avoidance = value.Value;
                AddSymbolProty("Avoidance", (f) => (f as LabelSymbol).Avoidance = Avoidance.Value);
            }
        }
        private VerticalOrigin? _verticalOrigin;
        public VerticalOrigin? VerticalOrigin
        {
            get { return _verticalOrigin; }
            set
            {
                _verticalOrigin = value;
                if (labelSymbol != null) labelSymbol.VerticalOrigin = value.Value;
                AddSymbolProty("VerticalOrigin", (f) => (f as LabelSymbol).VerticalOrigin = VerticalOrigin.Value);
            }
        }
        private HorizontalOrigin? _horizontalOrigin;
        public HorizontalOrigin? HorizontalOrigin
        {
            get { return _horizontalOrigin; }
            set
            {
                _horizontalOrigin = value;
                if (labelSymbol != null) labelSymbol.HorizontalOrigin = value.Value;
                AddSymbolProty("HorizontalOrigin", (f) => (f as LabelSymbol).HorizontalOrigin = HorizontalOrigin.Value);
            }
        }
        private HintLineMode? _hintLineMode;
        public HintLineMode? HintLineMode
        {
            get { return _hintLineMode; }
            set
            {
                _hintLineMode = value;
                if (labelSymbol != null) labelSymbol.HintLineMode = value.Value;
                AddSymbolProty("HintLineMode", (f) => (f as LabelSymbol).HintLineMode = HintLineMode.Value);
            }
        }
        private bool? _showHintLine;
        public bool? ShowHintLine
        {
            get { return _showHintLine; }
            set
            {
                _showHintLine = value;
                if (labelSymbol != null) labelSymbol.ShowHintLine = value.Value;

                AddSymbolProty("ShowHintLine", (f) => (f as LabelSymbol).ShowHintLine = ShowHintLine.Value);
            }
        }
        /// <summary>
        /// PixelOffsetHeight and PixelOffsetAngle describe PixelOffset as a length and an angle
        /// instead of X and Y, and each setter rebuilds the whole offset through SetPixeOffset.
        /// </summary>
        private float? _pixelOffsetHeight;
        public float? PixelOffsetHeight
        {
            get { return _pixelOffsetHeight; }
            set
            {
                // The field is set first because the SetPixeOffset call below reads
                // _pixelOffsetHeight.Value.
                _pixelOffsetHeight = value;
                // If the other offset field is null, it is taken from the sample symbol's current
                // offset.
                if (labelSymbol != null) SetPixeOffset(labelSymbol, _pixelOffsetHeight.Value, _pixelOffsetAngle ?? (float)TxMath.GetAngleByXY(labelSymbol.PixelOffset.X, -labelSymbol.PixelOffset.Y));
                // The delegate ignores _pixelOffsetAngle and recomputes the angle from each
                // symbol's own offset, so each symbol keeps its own direction and only its length
                // changes. The sample symbol instead uses the stored angle when there is one.
                AddSymbolProty("PixelOffsetHeight", (f) =>
                {
                    var s = f as LabelSymbol;
                    var p = s.PixelOffset;
                    // This negates Y, as InitData does when it derives the angle.
                    var a = TxMath.GetAngleByXY(p.X, -p.Y);
                    SetPixeOffset(s, _pixelOffsetHeight.Value, (float)a);
                });
            }
        }
        private float? _pixelOffsetAngle;
        public float? PixelOffsetAngle
        {
            get { return _pixelOffsetAngle; }
            set
            {
                _pixelOffsetAngle = value;
                // A missing length is taken from the current offset as the square root of X*X +
                // Y*Y, rounded to 3 decimals; an offset of (3, -4) gives 5.
                if (labelSymbol != null) SetPixeOffset(labelSymbol, _pixelOffsetHeight ?? (float)Math.Round(Math.Sqrt(labelSymbol.PixelOffset.X * labelSymbol.PixelOffset.X + labelSymbol.PixelOffset.Y * labelSymbol.PixelOffset.Y), 3), _pixelOffsetAngle.Value);
                // Mirror of the height case: each symbol keeps its own length, rounded to 3
                // decimals, and gets the new angle.
                AddSymbolProty("PixelOffsetAngle", (f) =>
                {
                    var s = f as LabelSymbol;
                    var p = s.PixelOffset;
                    var h =(float)Math.Round(Math.Sqrt(p.X * p.X + p.Y * p.Y), 3);
                    SetPixeOffset(s, h, PixelOffsetAngle.Value);
                });
            }
        }
        /// <summary>
        /// TxMath.GetXYByAngle turns the length and angle into X and Y. Y is negated before it is
        /// stored, which undoes the negation applied when the angle is read back from PixelOffset.
        /// </summary>
        private void SetPixeOffset(LabelSymbol f, float pixelOffsetHeight, float pixelOffsetAngle)
        {
            var (x, y) = TxMath.GetXYByAngle(pixelOffsetHeight, pixelOffsetAngle);
            f.PixelOffset = new PointF((float)x, -(float)y);
        }

        private float? _backgroundPaddingTop;
        public float? BackgroundPaddingTop
        {
            get { return _backgroundPaddingTop; }
            set
            {
                _backgroundPaddingTop = value;
                // Each padding delegate sets only its own side, so changing one padding leaves the
                // other three on every symbol as they were.
                if (labelSymbol != null) labelSymbol.BackgroundPaddingTop = (float)value.Value;
                AddSymbolProty("BackgroundPaddingTop", (f) => (f as LabelSymbol).BackgroundPaddingTop = (float)BackgroundPaddingTop.Value);
            }
        }
        private float? _backgroundPaddingRight;
        public float? BackgroundPaddingRight
        {
            get { return _backgroundPaddingRight; }
            set
            {
                _backgroundPaddingRight = value;
                if (labelSymbol != null) labelSymbol.BackgroundPaddingRight = (float)value.Value;
                AddSymbolProty("BackgroundPaddingRight", (f) => (f as LabelSymbol).BackgroundPaddingRight = (float)BackgroundPaddingRight.Value);
            }
        }
        private float? _backgroundPaddingBottom;
        public float? BackgroundPaddingBottom
        {
            get { return _backgroundPaddingBottom; }
            set
            {
                _backgroundPaddingBottom = value;
                if (labelSymbol != null) labelSymbol.BackgroundPaddingBottom = (float)value.Value;
                AddSymbolProty("BackgroundPaddingBottom", (f) => (f as LabelSymbol).BackgroundPaddingBottom = (float)BackgroundPaddingBottom.Value);
            }
        }
        private float? _backgroundPaddingLeft;
        public float? BackgroundPaddingLeft
        {
            get { return _backgroundPaddingLeft; }
            set
            {
                _backgroundPaddingLeft = value;
                if (labelSymbol != null) labelSymbol.BackgroundPaddingLeft = (float)value.Value;
                AddSymbolProty("BackgroundPaddingLeft", (f) => (f as LabelSymbol).BackgroundPaddingLeft = (float)BackgroundPaddingLeft.Value);
            }
        }
        /// <summary>
        /// A reference value, so there is no .Value and null passes straight through to the symbol;
        /// FontName behaves the same way.
        /// </summary>
        private Image _backgroundImage;
        public Image BackgroundImage
        {
            get { return _backgroundImage; }
            set
            {
                _backgroundImage = value;
                if (labelSymbol != null) labelSymbol.BackgroundImage = value;
                AddSymbolProty("BackgroundImage", (f) => (f as LabelSymbol).BackgroundImage = BackgroundImage);
            }
        }
        private Color? _backgroundColor;
        public Color? BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                _backgroundColor = value;
                if (labelSymbol != null) labelSymbol.BackgroundColor = value.Value;
                AddSymbolProty("BackgroundColor", (f) => (f as LabelSymbol).BackgroundColor = BackgroundColor.Value);
            }
        }
        private float? _outlineWidth;
        public float? OutlineWidth
        {
            get { return _outlineWidth; }
            set
            {
                _outlineWidth = value;
                if (labelSymbol != null) labelSymbol.OutlineWidth = (float)value.Value;
                AddSymbolProty("OutlineWidth", (f) => (f as LabelSymbol).OutlineWidth = (float)OutlineWidth.Value);
            }
        }
        private Color? _outlineColor;
        public Color? OutlineColor
        {
            get { return _outlineColor; }
            set
            {
                _outlineColor = value;
                if (labelSymbol != null) labelSymbol.OutlineColor = value.Value;
                AddSymbolProty("OutlineColor", (f) => (f as LabelSymbol).OutlineColor = OutlineColor.Value);
            }
        }
        private Color? _fillColor;
        public Color? FillColor
        {
            get { return _fillColor; }
            set
            {
                _fillColor = value;
                if (labelSymbol != null) labelSymbol.FillColor = value.Value;
                AddSymbolProty("FillColor", (f) => (f as LabelSymbol).FillColor = FillColor.Value);
            }
        }
        private bool? _showBackGround;
        public bool? ShowBackGround
        {
            get { return _showBackGround; }
            set
            {
                _showBackGround = value;
                if (labelSymbol != null) labelSymbol.ShowBackGround = value.Value;
                AddSymbolProty("ShowBackGround", (f) => (f as LabelSymbol).ShowBackGround = ShowBackGround.Value);
            }
        }
        private bool? _showOutline;
        public bool? ShowOutline
        {
            get { return _showOutline; }
            set
            {
                _showOutline = value;
                if (labelSymbol != null) labelSymbol.ShowOutline = value.Value;
                AddSymbolProty("ShowOutline", (f) => (f as LabelSymbol).ShowOutline = ShowOutline.Value);
            }
        }
        private float? _scale;
        public float? Scale
        {
            get { return _scale; }
            set
            {
                _scale = value;
                if (labelSymbol != null) labelSymbol.Scale = (float)value.Value;
                AddSymbolProty("Scale", (f) => (f as LabelSymbol).Scale = (float)Scale.Value);
            }
        }
        private float? _fontSize;
        public float? FontSize
        {
            get { return _fontSize; }
            set
            {
                _fontSize = value;
                if (labelSymbol != null) labelSymbol.FontSize = (float)value.Value;
                AddSymbolProty("FontSize", (f) => (f as LabelSymbol).FontSize = (float)FontSize.Value);
            }
        }
        private string _fontName;
        public string FontName
        {
            get { return _fontName; }
            set
            {
                _fontName = value;
                if (labelSymbol != null) labelSymbol.FontName = value;
                AddSymbolProty("FontName", (f) => (f as LabelSymbol).FontName = FontName);
            }
        }
        #endregion
        /// <summary>
        /// Wrapper for the label's hint line. The constructor builds it from ls?.HintLineSymbol, so
        /// it exists even when ls is null.
        /// </summary>
        public TxLineSymbol HintLineSymbol { get; set; }

        public TxLabelStyle(LabelSymbol ls) : base(ls)
        {
            labelSymbol = ls;
            this.HintLineSymbol = new TxLineSymbol(ls?.HintLineSymbol);
        }
        /// <summary>
        /// After the base writes its values, a disabled LineSymbol is created when the label has no
        /// hint line, so the nested wrapper always has a target; sb is expected to be a
        /// LabelSymbol.
        /// </summary>
        public override void SetSymbolStyle(Symbol sb)
        {
            base.SetSymbolStyle(sb);
            var f = sb as LabelSymbol;
            f.HintLineSymbol = f.HintLineSymbol ?? new LineSymbol() { Enabled = false };
            this.HintLineSymbol.SetSymbolStyle(f.HintLineSymbol);
        }
        /// <summary>
        /// Loads the values straight into the fields, so no setter runs: nothing is written back to
        /// the label symbol and AddSymbolProty is not called.
        /// </summary>
        public override void InitData(Symbol symbol)
        {
            base.InitData(symbol);
            var label = symbol as LabelSymbol;
            // The hint line wrapper is loaded before the label's own fields.
            this.HintLineSymbol.InitData(label.HintLineSymbol);
            if (label != null)
            {
                _maxDisplayDistance = label.MaxDisplayDistance;
                _minDisplayDistance = label.MinDisplayDistance;
                _avoidance = label.Avoidance;
                _verticalOrigin = label.VerticalOrigin;
                _horizontalOrigin = label.HorizontalOrigin;
                _hintLineMode = label.HintLineMode;
                _showHintLine = label.ShowHintLine;
                var ptf = label.PixelOffset;
                // The angle comes from X and the negated Y, and it is rounded to a
                // whole number. The length keeps 3 decimals.
                var _angle = TxMath.GetAngleByXY(ptf.X, -ptf.Y);
                // For example, an angle of 36.87 is stored as 37.
                _pixelOffsetAngle = (int)Math.Round(_angle, 0);
                // An offset of (1, 1) gives 1.414.
                var _height = (float)Math.Round(Math.Sqrt(ptf.X * ptf.X + ptf.Y * ptf.Y), 3);
                _pixelOffsetHeight = _height;


                _backgroundPaddingTop= label.BackgroundPaddingTop;
                _backgroundPaddingRight = label.BackgroundPaddingRight;
                _backgroundPaddingBottom = label.BackgroundPaddingBottom;
                _backgroundPaddingLeft = label.BackgroundPaddingLeft;

                _backgroundImage = label.BackgroundImage;
                _backgroundColor = label.BackgroundColor;
                _outlineWidth = label.OutlineWidth;
                _outlineColor = label.OutlineColor;
                _fillColor = label.FillColor;

                _showBackGround = label.ShowBackGround;
                _showOutline = label.ShowOutline;

                _scale = label.Scale;
                _fontSize = label.FontSize;
                _fontName = label.FontName;
            }
        }
        /// <summary>
        /// Clears the base values and the hint line wrapper, then every cached field down to
        /// _fontName. labelSymbol itself is kept, so later setters still write to it.
        /// </summary>
        public override void SetValueNull()
        {
            base.SetValueNull();
            this.HintLineSymbol.SetValueNull();
            _maxDisplayDistance = null;
            _minDisplayDistance = null;
            _avoidance = null;
            _verticalOrigin = null;
            _horizontalOrigin = null;
            _hintLineMode = null;
            _showHintLine = null;
            _pixelOffsetHeight = null;
            _pixelOffsetAngle = null;

            _backgroundPaddingTop = null;
            _backgroundPaddingRight = null;
            _backgroundPaddingBottom = null;
            _backgroundPaddingLeft = null;

            _backgroundImage = null;
            _backgroundColor = null;
            _outlineWidth = null;
            _outlineColor = null;
            _fillColor = null;

            _showBackGround = null;
            _showOutline = null;

            _scale = null;
            _fontSize = null;
            _fontName = null;

        }

    }
}
