// Stand-in for GeoScene.Data.EnumExtrudeType (GeoScene globe engine, not served): the enum values the callers name; names the callers use for the same setting share a value.
namespace GeoScene.Data
{
    public enum EnumExtrudeType
    {
        extrudeToGround = 1,
        ToGround = 1,
        FixedHeight = 2,
        FIXHEIGHT = 2,
        Absolute = 3,
        AbsoluteHeight = 4,
        ExtrudeToGlobeSurface = 5,
        ExtrudeToHeight = 6,
        ExtrudeToValue = 7,
        ExtruTerrain = 8,
        Ground = 9,
        HeightValue = 10,
        LengthHeight = 11,
        NONE = 12,
        Surface = 13
    }
}
