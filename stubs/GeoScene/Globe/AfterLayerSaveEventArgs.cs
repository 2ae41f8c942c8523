// Stand-in for GeoScene.Globe.AfterLayerSaveEventArgs (GeoScene globe engine, not served): what the globe reports when a layer was saved.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class AfterLayerSaveEventArgs : EventArgs
    {
        public AfterLayerSaveEventArgs(GSOLayer layer)
        {
            Layer = layer;
        }

        public GSOLayer Layer { get; }
    }
}
