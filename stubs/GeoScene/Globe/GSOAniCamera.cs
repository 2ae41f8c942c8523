// Stand-in for GeoScene.Globe.GSOAniCamera (GeoScene globe engine, not served): the camera as an animated object.
namespace GeoScene.Globe
{
    public class GSOAniCamera
    {
    }
}
