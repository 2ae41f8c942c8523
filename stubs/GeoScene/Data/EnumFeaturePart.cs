// Stand-in for GeoScene.Data.EnumFeaturePart (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Data
{
    public enum EnumFeaturePart
    {
        ALL = 1
    }
}
