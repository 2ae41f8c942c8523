// Stand-in for GeoScene.Globe.ObjectEditEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Globe
{
    public delegate void ObjectEditEventHandler(object sender, ObjectEditEventArgs e);
}
