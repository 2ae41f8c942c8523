/*
 * Gives every new TxCircleStyle a circle symbol whose colour material has breathing turned off,
 * and sets no height reference.
 */
using DalnoLin.Data;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle
{
    public class TxCircleStyle : CircleStyle
    {
        public TxCircleStyle()
        {
            CircleSymbol = new CircleSymbol() { Material = new ColorMaterial() { Color = System.Drawing.Color.FromArgb(204, 199, 237, 204), BreathingRate = 100, EnableBreathing = false } };
            HeightReference = HeightReference.None;
        }
    }
}
