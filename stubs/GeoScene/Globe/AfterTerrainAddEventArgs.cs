// Stand-in for GeoScene.Globe.AfterTerrainAddEventArgs (GeoScene globe engine, not served): what the globe reports when a terrain was added.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class AfterTerrainAddEventArgs : EventArgs
    {
        public AfterTerrainAddEventArgs(GSOTerrain terrain)
        {
            Terrain = terrain;
        }

        public GSOTerrain Terrain { get; }
    }
}
