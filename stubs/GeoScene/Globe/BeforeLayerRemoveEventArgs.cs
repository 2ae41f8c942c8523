// Stand-in for GeoScene.Globe.BeforeLayerRemoveEventArgs (GeoScene globe engine, not served): what the globe reports when a layer is about to be removed.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class BeforeLayerRemoveEventArgs : EventArgs
    {
        public BeforeLayerRemoveEventArgs(GSOLayer layer)
        {
            Layer = layer;
        }

        public GSOLayer Layer { get; }
    }
}
