// Stand-in for GeoScene.Globe.AfterLayerRemoveEventArgs (GeoScene globe engine, not served): what the globe reports when a layer was removed from the globe.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class AfterLayerRemoveEventArgs : EventArgs
    {
        public AfterLayerRemoveEventArgs(GSOLayer layer)
        {
            Layer = layer;
        }

        public GSOLayer Layer { get; }
    }
}
