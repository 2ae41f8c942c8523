/*
 * Has a single kind, Measure, which is also its zero default.
 */
#region Using directives


#endregion

namespace GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle
{
    public enum TxLabelStyleKind
    {
        Measure
    }
}
