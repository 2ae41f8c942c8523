// Stand-in for GeoScene.Engine.EnumCheckJsonType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Engine
{
    public enum EnumCheckJsonType
    {
        JCMForced = 1
    }
}
