// Stand-in for the GeoScene.Globe area measuring tool (GeoScene globe engine, not served): its unit.
namespace GeoScene.Globe
{
    public class GSOAreaRuler
    {
        public EnumAreaUnitMode UnitMode { get; set; }
    }
}
