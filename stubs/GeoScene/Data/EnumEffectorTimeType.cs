// Stand-in for GeoScene.Data.EnumEffectorTimeType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Data
{
    public enum EnumEffectorTimeType
    {
        Ratio = 1
    }
}
