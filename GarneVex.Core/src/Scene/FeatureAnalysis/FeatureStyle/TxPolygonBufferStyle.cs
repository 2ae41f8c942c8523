/*
 * Polygon style for buffer areas, clamped to the ground, with a half-transparent yellow fill
 * (alpha 128) and an opaque red outline 1 wide. Breathing rate 100 is set on both the fill and the
 * outline materials.
 */
using System.Drawing;
using DalnoLin.Data;

namespace GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle
{
    /// <summary>
    /// 缓冲区面样式
    /// </summary>
    public class TxPolygonBufferStyle : PolygonStyle
    {
        public TxPolygonBufferStyle() : base()
        {
            ColorMaterial fillMate = new ColorMaterial
            {
                Color = Color.FromArgb(128, 255, 255, 0)
            };

            ColorMaterial outlineMat = new ColorMaterial
            {
                Color = Color.FromArgb(255, 255, 0, 0)
            };

            LineSymbol lineSymbol = new LineSymbol();
            lineSymbol.Width = 1;
            lineSymbol.Material = outlineMat;
            // lineSymbol.Material is the outlineMat just assigned, so this sets the outline
            // material's breathing rate.
            lineSymbol.Material.BreathingRate = 100;

            var polySymbol = new PolygonSymbol
            {
                Fill = true,
                Material = fillMate,
                OutLineSymbol = lineSymbol,
                Enabled = true,
            };
            // polySymbol.Material is fillMate, so this sets the fill's breathing rate.
            polySymbol.Material.BreathingRate = 100;

            base.HeightReference = HeightReference.ClampToGround;
            base.PolygonSymbol = polySymbol;
        }
    }
}
