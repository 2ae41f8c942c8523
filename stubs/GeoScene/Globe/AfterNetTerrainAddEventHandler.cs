// Stand-in for GeoScene.Globe.AfterNetTerrainAddEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Globe
{
    public delegate void AfterNetTerrainAddEventHandler(object sender, AfterNetTerrainAddEventArgs e);
}
