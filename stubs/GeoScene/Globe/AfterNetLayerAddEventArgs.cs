// Stand-in for GeoScene.Globe.AfterNetLayerAddEventArgs (GeoScene globe engine, not served): what the globe reports when a network layer was added.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class AfterNetLayerAddEventArgs : EventArgs
    {
        public AfterNetLayerAddEventArgs(GSOLayer layer)
        {
            Layer = layer;
        }

        public GSOLayer Layer { get; }
    }
}
