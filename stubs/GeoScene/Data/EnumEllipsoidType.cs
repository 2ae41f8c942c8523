// Stand-in for GeoScene.Data.EnumEllipsoidType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Data
{
    public enum EnumEllipsoidType
    {
        EllipsoidTypeWGS84 = 1
    }
}
