// Stand-in for GeoScene.Globe.BeforeLayerRemoveEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Globe
{
    public delegate void BeforeLayerRemoveEventHandler(object sender, BeforeLayerRemoveEventArgs e);
}
