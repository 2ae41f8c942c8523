// Stand-in for GeoScene.Globe.AfterLayerRemoveEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Globe
{
    public delegate void AfterLayerRemoveEventHandler(object sender, AfterLayerRemoveEventArgs e);
}
