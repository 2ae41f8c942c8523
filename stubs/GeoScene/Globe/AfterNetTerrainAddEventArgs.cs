// Stand-in for GeoScene.Globe.AfterNetTerrainAddEventArgs (GeoScene globe engine, not served): what the globe reports when a network terrain was added.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class AfterNetTerrainAddEventArgs : EventArgs
    {
        public AfterNetTerrainAddEventArgs(GSOTerrain terrain)
        {
            Terrain = terrain;
        }

        public GSOTerrain Terrain { get; }
    }
}
