// Stand-in for GeoScene.Data.EnumArrowShape (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Data
{
    public enum EnumArrowShape
    {
        SIMPLE = 1
    }
}
