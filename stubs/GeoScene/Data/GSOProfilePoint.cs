// Stand-in for GeoScene.Data.GSOProfilePoint (GeoScene globe engine, not served): one sample of a terrain profile.
namespace GeoScene.Data
{
    public class GSOProfilePoint
    {
        public GSOPoint3d Point { get; set; }
    }
}
