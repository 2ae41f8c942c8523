// Stand-in for GeoScene.Globe.EnumStatusBarItemAlignType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Globe
{
    public enum EnumStatusBarItemAlignType
    {
        sbiatLeft = 1,
        sbiatRight = 2
    }
}
