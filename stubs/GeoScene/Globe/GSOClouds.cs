// Stand-in for the GeoScene.Globe cloud layer settings (GeoScene globe engine, not served).
namespace GeoScene.Globe
{
    public class GSOClouds
    {
        public bool Visible { get; set; }

        public double CirrusCloudsAlt { get; set; }

        public double CumulusCongestusCloudsAlt { get; set; }
    }
}
