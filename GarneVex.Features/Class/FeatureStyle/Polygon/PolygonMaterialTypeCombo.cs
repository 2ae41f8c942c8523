/*
 * Lists the polygon material kinds and maps a kind to a texture-type combo value. Image and
 * dynamic both give the map label, water gives its label only when includeWater is true, and every
 * other kind gives null.
 */
namespace GarneVex.Features.Class.FeatureStyle.Polygon
{
    public enum PolygonMaterialType
    {
        None,
        Colormaterial,
        DynamicMaterial,
        ImageMaterial,
        WaterMaterial,
        CircleWaveMaterial
    }

    public static class PolygonMaterialTypeToCombo
    {
        public static object ToTextureTypeComboEditValue(this PolygonMaterialType type, bool includeWater)
        {
            switch (type)
            {
                case PolygonMaterialType.ImageMaterial:
                case PolygonMaterialType.DynamicMaterial:
                    return "贴图";
                case PolygonMaterialType.WaterMaterial:
                    return includeWater ? "水面" : null;
                default:
                    return null;
            }
        }
    }
}
