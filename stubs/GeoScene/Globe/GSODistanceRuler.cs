// Stand-in for the GeoScene.Globe distance measuring tool (GeoScene globe engine, not served): its unit.
namespace GeoScene.Globe
{
    public class GSODistanceRuler
    {
        public EnumDistanceUnitMode UnitMode { get; set; }
    }
}
