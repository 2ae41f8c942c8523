// Stand-in for GeoScene.Engine.EnumDataSourceType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Engine
{
    public enum EnumDataSourceType
    {
        GSO7Comm = 1
    }
}
