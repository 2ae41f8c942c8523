// Stand-in for the GeoScene.Globe line-editing settings (GeoScene globe engine, not served).
namespace GeoScene.Globe
{
    public class GSOEditLineSetting
    {
        public EnumEditSeg EditSegLableVisible { get; set; }
    }
}
