// Stand-in for GeoScene.Data.EnumFieldType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Data
{
    public enum EnumFieldType
    {
        Int32 = 1,
        String = 2
    }
}
