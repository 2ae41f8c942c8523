/*
 * Builds label symbols in several fixed looks. The static factory returns a separate plain
 * LabelSymbol, while the constructors configure the instance itself. The bool constructor picks
 * between a common look and an alternate one. The kind constructor always runs the alternate look
 * first and then, only for Measure, overwrites it, so any other kind keeps the alternate look
 * unchanged.
 */
using System.Drawing;
using DalnoLin.Data;


namespace GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle
{
    /// <summary>
    /// 标签样式
    /// </summary>
    public class TxLabelSymbolStyle : LabelSymbol
    {
        /// <summary>
        /// Returns a plain LabelSymbol rather than a TxLabelSymbolStyle, built new on each call, so
        /// callers can change the result without affecting other labels.
        /// </summary>
        public static LabelSymbol GetSingLabelStyle()
        {
            LabelSymbol style = new DalnoLin.Data.LabelSymbol
            {
                HorizontalOrigin = HorizontalOrigin.Center,
                VerticalOrigin = VerticalOrigin.Baseline,
                FontSize = 15,
                FontName = "黑体",
                FillColor = Color.White,
                ShowOutline = true,
                OutlineWidth = 4,
                ShowBackGround = false,
                PixelOffset = new System.Drawing.PointF(0, -50),
                ShowHintLine = true,
                HintLineMode = HintLineMode.GroundPosition,
                HintLineSymbol = new LineSymbol
                {
                    Material = new LineDashMaterial
                    {
                        Color = Color.WhiteSmoke
                    },
                    Width = 1
                },
                Avoidance = true
            };
            return style;
        }

        /// <summary>
        /// When bCommon is true (the default), the label gets an opaque dark blue background and a
        /// visible hint line. When it is false, the label uses a smaller font, a black outline, a
        /// fully transparent background and no hint line.
        /// </summary>
        public TxLabelSymbolStyle(bool bCommon = true)
        {
            if (bCommon)
            {
                Color mHintLColor = Color.FromArgb(255, 195, 231, 254);
                Color frontcolor = Color.FromArgb(229, 75, 172, 198);
                ColorMaterial color = new ColorMaterial
                {
                    Color =frontcolor 
                };
                LineSymbol mHintLineSymbol = new LineSymbol
                {
                    Width = 1,
                    Material = color
                };
                this.HorizontalOrigin = HorizontalOrigin.Center;
                this.VerticalOrigin = VerticalOrigin.Bottom;
                this.FontSize = 15;
                this.FontName = "黑体";
                this.FillColor = Color.White;
                // With the outline off, OutlineColor and OutlineWidth only take effect if
                // ShowOutline is switched on later.
                this.ShowOutline = false;
                this.OutlineColor = frontcolor;
                this.OutlineWidth = 3;
                this.ShowBackGround = true;
                this.BackgroundColor = Color.FromArgb(255, 5, 46, 111);
                this.PixelOffset = new PointF(0, -50);
                this.HintLineSymbol = mHintLineSymbol;
                this.ShowHintLine = true;
                this.Avoidance = true;
            }
            else
            {
                Color mHintLColor = Color.FromArgb(229, 75, 172, 198);
                ColorMaterial color = new ColorMaterial
                {
                    Color = mHintLColor
                };
                LineSymbol mHintLineSymbol = new LineSymbol
                {
                    Width = 1,
                    Material = color
                };

                this.HorizontalOrigin = HorizontalOrigin.Center;
                this.VerticalOrigin = VerticalOrigin.Bottom;
                this.FontSize = 12;
                this.FontName = "微软雅黑";
                this.FillColor = Color.FromArgb(255, 255, 255, 255);
                this.ShowOutline = false;
                this.OutlineColor = Color.FromArgb(255, 0, 0, 0);
                this.OutlineWidth = 4;
                // This later assignment is the one that holds, so the alternate look draws a black
                // outline 4 wide.
                this.ShowOutline = true;
                this.ShowBackGround = true;
                // Alpha 0 makes the background fully transparent even though ShowBackGround is
                // true.
                this.BackgroundColor = Color.FromArgb(0, 5, 46, 111);
                this.PixelOffset = new PointF(0, 0);
                this.HintLineSymbol = mHintLineSymbol;
                this.ShowHintLine = false;
                this.Avoidance = true;
            }
        }
        /// <summary>
        /// Because this chains to this(false), the Measure branch repeats most of the alternate
        /// settings. Only the yellow fill and the turned-off avoidance actually change, plus a new
        /// hint line symbol of the same color.
        /// </summary>
        public TxLabelSymbolStyle(TxLabelStyleKind kind) : this(false)
        {
            if (kind == TxLabelStyleKind.Measure)
            {
                Color mHintLColor = Color.FromArgb(229, 75, 172, 198);
                ColorMaterial color = new ColorMaterial
                {
                    Color = mHintLColor
                };
                LineSymbol mHintLineSymbol = new LineSymbol
                {
                    Width = 1,
                    Material = color
                };
                this.HorizontalOrigin = HorizontalOrigin.Center;
                this.VerticalOrigin = VerticalOrigin.Bottom;
                this.FontSize = 12;
                this.FontName = "微软雅黑";
                this.FillColor = Color.FromArgb(255, 255, 254, 0);
                this.ShowOutline = false;
                this.OutlineColor = Color.FromArgb(255, 0, 0, 0);
                this.OutlineWidth = 4;
                this.ShowOutline = true;
                this.ShowBackGround = true;
                this.BackgroundColor = Color.FromArgb(0, 5, 46, 111);
                this.PixelOffset = new PointF(0, 0);
                this.HintLineSymbol = mHintLineSymbol;
                this.ShowHintLine = false;
                // Turning avoidance off keeps measurement labels drawn even where they overlap
                // other labels.
                this.Avoidance = false;
            }
        }
    }
}
