// Stand-in for GeoScene.Globe.AfterNetLayerAddEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Globe
{
    public delegate void AfterNetLayerAddEventHandler(object sender, AfterNetLayerAddEventArgs e);
}
