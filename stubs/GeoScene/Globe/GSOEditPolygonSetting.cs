// Stand-in for the GeoScene.Globe polygon-editing settings (GeoScene globe engine, not served).
namespace GeoScene.Globe
{
    public class GSOEditPolygonSetting
    {
        public EnumEditSeg EditSegLableVisible { get; set; }
    }
}
