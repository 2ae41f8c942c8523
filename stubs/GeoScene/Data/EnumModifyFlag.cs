// Stand-in for GeoScene.Data.EnumModifyFlag (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Data
{
    public enum EnumModifyFlag
    {
        Attribute = 1,
        AttributePart = 2,
        Name = 3,
        Style = 4
    }
}
