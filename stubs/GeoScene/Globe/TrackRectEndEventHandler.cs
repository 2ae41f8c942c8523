// Stand-in for GeoScene.Globe.TrackRectEndEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Globe
{
    public delegate void TrackRectEndEventHandler(object sender, TrackRectEndEventArgs e);
}
