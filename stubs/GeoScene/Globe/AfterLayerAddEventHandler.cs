// Stand-in for GeoScene.Globe.AfterLayerAddEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Globe
{
    public delegate void AfterLayerAddEventHandler(object sender, AfterLayerAddEventArgs e);
}
