// Stand-in for the GeoScene.Globe area measuring tool (GeoScene globe engine, not served): its unit and label settings.
namespace GeoScene.Globe
{
    public class GSOAreaRuler
    {
        public EnumAreaUnitMode UnitMode { get; set; }

        public GSOEditPolygonSetting EditPolygonSetting { get; } = new GSOEditPolygonSetting();

        public bool AngleVisible { get; set; }

        public bool LengthVisible { get; set; }
    }
}
