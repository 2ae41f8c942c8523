// Stand-in for GeoScene.Data.EnumTracktionLineType (GeoScene globe engine, not served): the enum values the callers name; names the callers use for the same setting share a value.
namespace GeoScene.Data
{
    public enum EnumTracktionLineType
    {
        Line = 1,
        solid = 1,
        StraightLine = 1,
        dash = 2,
        DashLine = 2,
        dot = 3,
        DottedLine = 3,
        CURVE = 4,
        dashdot = 5,
        dashdotdot = 6
    }
}
