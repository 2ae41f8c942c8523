/*
 * Lets any style report its FeatureType, which callers can read but not set.
 */
#region Using directives


#endregion

namespace GarneVex.Core.Scene.FeatureStyle
{
    public interface  IFeatureStyle
    {
        FeatureType FtType { get; }
    }
}
