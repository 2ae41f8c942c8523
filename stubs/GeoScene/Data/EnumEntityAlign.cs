// Stand-in for GeoScene.Data.EnumEntityAlign (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Data
{
    public enum EnumEntityAlign
    {
        AlignBottom = 1,
        SCE_ALIGN_LOWEST = 2
    }
}
