// Stand-in for GeoScene.Data.EnumLabelBackEffect (GeoScene globe engine, not served): the enum values the callers name; names the callers use for the same setting share a value.
namespace GeoScene.Data
{
    public enum EnumLabelBackEffect
    {
        ELBE_None = 1,
        NONE = 1,
        GRADIENT_COLOR = 2,
        Solid = 3,
        Unit = 4
    }
}
