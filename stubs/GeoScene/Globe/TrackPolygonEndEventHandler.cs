// Stand-in for GeoScene.Globe.TrackPolygonEndEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Globe
{
    public delegate void TrackPolygonEndEventHandler(object sender, TrackPolygonEndEventArgs e);
}
