/*
 * Builds a label style for point features in its constructor: bottom-centred black text on a
 * translucent light background, shown with a hint line and with avoidance turned on. The label is
 * shifted upward and the inherited billboard is centred vertically, and the style reports itself
 * as a Label feature type.
 */
using System.Drawing;
using DalnoLin.Data;

namespace GarneVex.Core.Scene.FeatureStyle
{
    public class TxLabelStyle : TxPointStyle, IFeatureStyle
    {
        public TxLabelStyle(Image image) 
        {
            // Opacity scales only the background's alpha: (int)(255 * 0.8) = 204, and the RGB of
            // backColor is kept.
            double opacity = 0.8;
            Color backColor = System.Drawing.Color.FromArgb(255, 195, 231, 254);

            // This colour feeds the hint line's material and the outline colour, though the
            // outline itself is turned off below.
            Color lineColor = Color.FromArgb(229, 75, 172, 198);
            ColorMaterial material = new ColorMaterial();
            material.Color = lineColor;
            LineSymbol hintlineSymbol = new LineSymbol()
            {
                Width = 1f,
                Material = material
            };

            // The label is anchored at bottom-centre and moved by (0, -50) pixels. The hint line
            // and avoidance are enabled, and the background is drawn with the 204-alpha colour.
            LabelSymbol labelSymbol = new LabelSymbol()
            {
                HorizontalOrigin = HorizontalOrigin.Center,
                VerticalOrigin = VerticalOrigin.Bottom,
                FontSize = 15f,
                FontName = "黑体",
                FillColor = Color.Black,
                ShowOutline = false,
                OutlineColor = lineColor,
                OutlineWidth = 3f,
                ShowBackGround = true,
                BackgroundColor = Color.FromArgb((int)(backColor.A * opacity), backColor),
                PixelOffset = new PointF(0, -50f),
                HintLineSymbol = hintlineSymbol,
                ShowHintLine = true,
                Avoidance = true
            };
            HeightReference = HeightReference.None;
            LabelSymbol = labelSymbol;
            // BillboardSymbol comes from TxPointStyle, and its VerticalOrigin is changed after
            // LabelSymbol is assigned.
            BillboardSymbol.VerticalOrigin = VerticalOrigin.Center;
        }

        /// <summary>
        /// Reports Label, so the style is treated as a label rather than a plain point.
        /// </summary>
        public override FeatureType FtType => FeatureType.Label;
    }
}
