// Stand-in for GeoScene.Globe.GSO3DTileColorBlendMode (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Globe
{
    public enum GSO3DTileColorBlendMode
    {
        Highlight = 1
    }
}
