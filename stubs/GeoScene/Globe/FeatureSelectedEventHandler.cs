// Stand-in for GeoScene.Globe.FeatureSelectedEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Globe
{
    public delegate void FeatureSelectedEventHandler(object sender, FeatureSelectedEventArgs e);
}
