// Stand-in for GeoScene.Data.EnumAltitudeMode (GeoScene globe engine, not served): the enum values the callers name; names the callers use for the same setting share a value.
// Numbered as program D's code reads them (FrmBatchUpdateStyleAltitudeMode lists 依附地表, 相对地表, 绝对高度, 依附模型 as 0-3;
// PaintTexturePolygon gives 0 for 紧贴地表 and 2 for 海拔高度, and the layer attribute window's 紧贴地表 is almclampToSeaFloor).
namespace GeoScene.Data
{
    public enum EnumAltitudeMode
    {
        Absolute = 2,
        ABSOLUTE = 2,
        AbsoluteAltitudeMode = 2,
        AbsoluteGound = 2,
        almabsolute = 2,
        almrelativetoSeaFloor = 1,
        AltitudeModeRelativeToGround = 1,
        AT_RELATIVE_TOGROUND = 1,
        Relative = 1,
        RelativeToGround = 1,
        AbsolutelyOnTerrain = 0,
        amClampToGround = 0,
        CLAMP_TO_GROUND = 0,
        clampToGround = 0,
        ClampToGround = 0,
        ClampToTerrain = 0,
        RelativeToTerrain = 0,
        Terrain = 0,
        almclampToSeaFloor = 0,
        CLAMP_TO_SEA_FLOOR = 0,
        almClampToModel = 3,
        Attached = 3,
        Invalid = 6,
        MapDistance = 7,
        Projection = 8,
        Undefined = 9
    }
}
