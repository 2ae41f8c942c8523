// Stand-in for GeoScene.Data.EnumFlyRepeatValueType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Data
{
    public enum EnumFlyRepeatValueType
    {
        Count = 1
    }
}
