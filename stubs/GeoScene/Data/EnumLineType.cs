// Stand-in for GeoScene.Data.EnumLineType (GeoScene globe engine, not served): the enum values the callers name; names the callers use for the same setting share a value.
namespace GeoScene.Data
{
    public enum EnumLineType
    {
        Solid = 1,
        solid = 1,
        Dash = 2,
        dash = 2,
        dot = 3,
        Dot = 3,
        dashdot = 4,
        DashDot = 4,
        DashDotDot = 5,
        dashdotdot = 5,
        Custom = 6,
        Customize = 6,
        AboveTerrain = 7,
        DYNAMIC = 8
    }
}
