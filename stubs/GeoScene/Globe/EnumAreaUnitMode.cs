// Stand-in for GeoScene.Globe.EnumAreaUnitMode (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Globe
{
    public enum EnumAreaUnitMode
    {
    }
}
