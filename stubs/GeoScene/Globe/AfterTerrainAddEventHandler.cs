// Stand-in for GeoScene.Globe.AfterTerrainAddEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Globe
{
    public delegate void AfterTerrainAddEventHandler(object sender, AfterTerrainAddEventArgs e);
}
