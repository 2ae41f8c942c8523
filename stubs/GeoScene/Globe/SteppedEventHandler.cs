// Stand-in for GeoScene.Globe.SteppedEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Globe
{
    public delegate void SteppedEventHandler(object sender, SteppedEventArgs e);
}
