// Stand-in for GeoScene.Globe.BeforeTerrainRemoveEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Globe
{
    public delegate void BeforeTerrainRemoveEventHandler(object sender, BeforeTerrainRemoveEventArgs e);
}
