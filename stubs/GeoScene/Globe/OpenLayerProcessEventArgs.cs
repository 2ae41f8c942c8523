// Stand-in for GeoScene.Globe.OpenLayerProcessEventArgs (GeoScene globe engine, not served): what the globe reports when opening a layer advanced.
using System;

namespace GeoScene.Globe
{
    public class OpenLayerProcessEventArgs : EventArgs
    {
    }
}
