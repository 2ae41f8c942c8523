// Stand-in for GeoScene.Globe.AfterLayerAddEventArgs (GeoScene globe engine, not served): what the globe reports when a layer was added to the globe.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class AfterLayerAddEventArgs : EventArgs
    {
        public AfterLayerAddEventArgs(GSOLayer layer)
        {
            Layer = layer;
        }

        public GSOLayer Layer { get; }
    }
}
