// Stand-in for GeoScene.Builder.BIDGetSubProgressInfoEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Builder
{
    public delegate void BIDGetSubProgressInfoEventHandler(object sender, BIDGetSubProgressInfoEventArgs e);
}
