// Stand-in for GeoScene.Globe.DrawAddNodeEventArgs (GeoScene globe engine, not served): what the globe reports when a node was added while drawing.
using System;

namespace GeoScene.Globe
{
    public class DrawAddNodeEventArgs : EventArgs
    {
    }
}
