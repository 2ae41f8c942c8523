// Stand-in for GeoScene.Globe.FlyOverEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Globe
{
    public delegate void FlyOverEventHandler(object sender, FlyOverEventArgs e);
}
