// Stand-in for GeoScene.Data.GSOIconPointStyle3D (GeoScene globe engine, not served): an icon point style (a marker style).
namespace GeoScene.Data
{
    public class GSOIconPointStyle3D : GSOMarkerStyle3D
    {
    }
}
