// Stand-in for GeoScene.Globe.EnumDistanceUnitMode (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Globe
{
    public enum EnumDistanceUnitMode
    {
    }
}
