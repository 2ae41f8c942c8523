/*
 * Converts between LineMaterialType values and the Chinese display names used for line types, in
 * both directions. The same five names appear in both switches, so converting a listed type to its
 * name and back returns the original type.
 */
namespace GarneVex.Features.Class.FeatureStyle.Polyline
{
    public static class LineMaterialTypeToString
    {
        public static string ToMaterialNameString(this LineMaterialType type)
        {
            // Types outside the five cases fall through and return the initial value of
            // materialType.
            string materialType = "";
            switch (type)
            {
                case LineMaterialType.LineSolidMaterial:
                    materialType = "实线";
                    break;
                case LineMaterialType.LineDashMaterial:
                    materialType = "虚线";
                    break;
                case LineMaterialType.LineOutlineMaterial:
                    materialType = "描边线";
                    break;
                case LineMaterialType.LineDynamicMaterial:
                    materialType = "纹理";
                    break;
                case LineMaterialType.LineGlowMaterial:
                    materialType = "发光线";
                    break;
            }
            return materialType;
        }

        public static object ToLineTypeComboEditValue(this LineMaterialType type)
        {
            // The glow type returns null instead of its name; every other type returns the same
            // string as ToMaterialNameString.
            return type == LineMaterialType.LineGlowMaterial ? null : type.ToMaterialNameString();
        }

        public static LineMaterialType ToMaterialType(this string typeName)
        {
            // Unknown names fall back to the solid type. A null string matches no case in a C#
            // switch, so null also yields solid.
            var type = LineMaterialType.LineSolidMaterial;
            switch (typeName)
            {
                case "实线":
                    type = LineMaterialType.LineSolidMaterial;
                    break;
                case "虚线":
                    type = LineMaterialType.LineDashMaterial;
                    break;
                case "描边线":
                    type = LineMaterialType.LineOutlineMaterial;
                    break;
                case "纹理":
                    type = LineMaterialType.LineDynamicMaterial;
                    break;
                case "发光线":
                    type = LineMaterialType.LineGlowMaterial;
                    break;
            }
            return type;
        }
    }
}
