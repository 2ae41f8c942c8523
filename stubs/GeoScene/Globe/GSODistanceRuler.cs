// Stand-in for the GeoScene.Globe distance measuring tool (GeoScene globe engine, not served): its unit and label settings.
namespace GeoScene.Globe
{
    public class GSODistanceRuler
    {
        public EnumDistanceUnitMode UnitMode { get; set; }

        public GSOEditLineSetting EditLineSetting { get; } = new GSOEditLineSetting();

        public bool AngleVisible { get; set; }
    }
}
