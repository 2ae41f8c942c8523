// Stand-in for GeoScene.Data.EnumAltitudeMode (GeoScene globe engine, not served): the enum values the callers name; names the callers use for the same setting share a value.
namespace GeoScene.Data
{
    public enum EnumAltitudeMode
    {
        Absolute = 1,
        ABSOLUTE = 1,
        AbsoluteAltitudeMode = 1,
        AbsoluteGound = 1,
        almabsolute = 1,
        almrelativetoSeaFloor = 2,
        AltitudeModeRelativeToGround = 2,
        AT_RELATIVE_TOGROUND = 2,
        Relative = 2,
        RelativeToGround = 2,
        AbsolutelyOnTerrain = 3,
        amClampToGround = 3,
        CLAMP_TO_GROUND = 3,
        clampToGround = 3,
        ClampToGround = 3,
        ClampToTerrain = 3,
        RelativeToTerrain = 3,
        Terrain = 3,
        almclampToSeaFloor = 4,
        CLAMP_TO_SEA_FLOOR = 4,
        almClampToModel = 5,
        Attached = 5,
        Invalid = 6,
        MapDistance = 7,
        Projection = 8,
        Undefined = 9
    }
}
