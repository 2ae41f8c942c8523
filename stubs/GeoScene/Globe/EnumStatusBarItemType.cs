// Stand-in for GeoScene.Globe.EnumStatusBarItemType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Globe
{
    public enum EnumStatusBarItemType
    {
        sbitDataMgr = 1,
        sbitDownload = 2,
        sbitEyeHeight = 3,
        sbitFPS = 4,
        sbitLat = 5,
        sbitLon = 6,
        sbitRender = 7,
        sbitScale = 8
    }
}
