// Stand-in for GeoScene.Globe.EnumEditSeg (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Globe
{
    public enum EnumEditSeg
    {
        ARROW_Normal = 1,
        ARROW_Twoway = 2,
        NORMAL = 3,
        OnlyNode = 4,
        OnlySeg = 5,
        Show = 6
    }
}
