/*
 * Circle style whose constructor fills the circle with a fixed, about 80% opaque color material
 * with breathing turned off and uses no height reference, so every new instance starts with the
 * same look.
 */
using DalnoLin.Data;

namespace GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle
{
    /// <summary>
    /// 圆样式
    /// </summary>
    public class TxCircleStyle:CircleStyle
    {
        public TxCircleStyle():base()
        {
            ColorMaterial fillMate = new ColorMaterial
            {
                Color = System.Drawing.Color.FromArgb(204, 199, 237, 204),
                BreathingRate = 100,
                EnableBreathing = false
            };

            CircleSymbol circleSymbol = new CircleSymbol
            {
                Material = fillMate
            };

            base.CircleSymbol = circleSymbol;
            base.HeightReference = HeightReference.None;
        }
    }
}
