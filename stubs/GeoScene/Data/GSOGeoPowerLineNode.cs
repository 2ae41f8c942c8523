// Stand-in for GeoScene.Data.GSOGeoPowerLineNode (GeoScene globe engine, not served): one tower of a power line.
namespace GeoScene.Data
{
    public class GSOGeoPowerLineNode
    {
        public string NodeTemplatePath { get; set; }

        public GSOPoint3d Position { get; set; }

        public double RotateZ { get; set; }

        public EnumAltitudeMode AltitudeMode { get; set; }
    }
}
