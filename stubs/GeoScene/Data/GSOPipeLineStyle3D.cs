// Stand-in for GeoScene.Data.GSOPipeLineStyle3D (GeoScene globe engine, not served): a pipe line style.
namespace GeoScene.Data
{
    public class GSOPipeLineStyle3D : GSOSimpleLineStyle3D
    {
    }
}
