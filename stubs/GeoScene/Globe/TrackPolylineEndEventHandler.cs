// Stand-in for GeoScene.Globe.TrackPolylineEndEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Globe
{
    public delegate void TrackPolylineEndEventHandler(object sender, TrackPolylineEndEventArgs e);
}
