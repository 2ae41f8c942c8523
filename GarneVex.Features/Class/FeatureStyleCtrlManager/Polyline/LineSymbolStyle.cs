/*
 * Converts between a LineSymbol and a flat set of editable line settings. The constructor that
 * takes a LineSymbol copies its width, visibility and breathing settings, and the color of its
 * material. It also records the material kind as one of three LineTypeName strings. GetLineSymbol
 * goes the other way: it builds a new LineSymbol whose material type is chosen from that string
 * and then copies the breathing settings onto it. The parameterless constructor describes a solid
 * line one unit wide in a fixed color.
 */
using System.Drawing;
using DalnoLin.Data;

namespace GarneVex.Features.Class.FeatureStyleCtrlManager.Polyline
{
    public class LineSymbolStyle
    {
        public float LineWidth { get; set; }
        public Color LineColor { get; set; }
        public bool UsingLine { get; set; } = false;
        public bool Visible { get; set; } = true;
        public bool isBreath { get; set; } = false;
        public float BreathRate { get; set; } = 100;
        public Color OutlineColor { get; set; }
        public float OutlineWidth { get; set; }
        public string LineTypeName { get; set; }
        public LineSymbolStyle(LineSymbol lineSymbol)
        {
            // A null symbol is replaced by a solid line one unit wide in a fixed color, so the
            // reads below have a symbol with a material.
            if (lineSymbol == null)
            {
                lineSymbol = new LineSymbol()
                {
                    Material = new ColorMaterial() { Color = Color.FromArgb(255, 127, 255, 127) },
                    Width = 1
                };
            }

            LineWidth = lineSymbol.Width;
            Visible = lineSymbol.Enabled;
            isBreath = lineSymbol.Material.EnableBreathing;
            BreathRate = lineSymbol.Material.BreathingRate;
            // Only three material types are recognized. Any other material leaves LineColor at its
            // default and LineTypeName null. OutlineColor and OutlineWidth are filled only for
            // LineOutlineMaterial.
            switch (lineSymbol.Material)
            {
                case ColorMaterial colorMaterial:
                    LineColor = colorMaterial.Color;
                    LineTypeName = "实线";
                    break;
                case LineDashMaterial lineDashMaterial:
                    LineColor = lineDashMaterial.Color;
                    LineTypeName = "虚线";
                    break;
                case LineOutlineMaterial lineOutlineMaterial:
                    LineColor = lineOutlineMaterial.Color;
                    LineTypeName = "描边线";
                    OutlineColor = lineOutlineMaterial.OutlineColor;
                    OutlineWidth = lineOutlineMaterial.OutlineWidth;
                    break;
            }
        }
        /// <summary>
        /// UsingLine, Visible, isBreath and BreathRate keep their initializers: false, true, false
        /// and 100.
        /// </summary>
        public LineSymbolStyle()
        {
            LineWidth = 1;
            LineColor = Color.FromArgb(255, 78, 89, 105);
            LineTypeName = "实线";
        }

        public LineSymbol GetLineSymbol()
        {
            // Width and visibility are copied first because they do not depend on the line type.
            var lineSymbol = new LineSymbol()
            {
                Width = LineWidth,
                Enabled = Visible,
            };


            // The name must match one of the three literals exactly. For example, a style read
            // from a LineDashMaterial carries 虚线 and yields a new LineDashMaterial with only its
            // color copied. Any other name, including null, leaves Material unset.
            switch (LineTypeName)
            {
                case "实线":
                    var colorMaterial = new ColorMaterial()
                    {
                        Color = LineColor
                    };
                    lineSymbol.Material = colorMaterial;
                    break;
                case "虚线":
                    var lineDashMaterial = new LineDashMaterial()
                    {
                        Color = LineColor
                    };
                    lineSymbol.Material = lineDashMaterial;
                    break;
                case "描边线":
                    var lineOutlineMaterial = new LineOutlineMaterial()
                    {
                        Color = LineColor,
                        OutlineColor = OutlineColor,
                        OutlineWidth = OutlineWidth,
                    };
                    lineSymbol.Material = lineOutlineMaterial;
                    break;
            }
            // Breathing settings are stored on the material. They are applied only when one of the
            // three cases above created a material; otherwise they are not carried into the
            // result.
            if (lineSymbol.Material != null)
            {
                lineSymbol.Material.BreathingRate = BreathRate;
                lineSymbol.Material.EnableBreathing = isBreath;
            }
            return lineSymbol;
        }
    }
}
