// Stand-in for GeoScene.Globe.BeforeTerrainRemoveEventArgs (GeoScene globe engine, not served): what the globe reports when a terrain is about to be removed.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class BeforeTerrainRemoveEventArgs : EventArgs
    {
        public BeforeTerrainRemoveEventArgs(GSOTerrain terrain)
        {
            Terrain = terrain;
        }

        public GSOTerrain Terrain { get; }
    }
}
