/*
 * Polyline material kinds: none, solid, dash, outline, dynamic and glow.
 */
namespace GarneVex.Features.Class.FeatureStyle.Polyline
{
    public enum LineMaterialType
    {
        None,
        LineSolidMaterial,
        LineDashMaterial,
        LineOutlineMaterial,
        LineDynamicMaterial,
        LineGlowMaterial
    }
}
