// Stand-in for GeoScene.Globe.DrawEndEventArgs (GeoScene globe engine, not served): what the globe reports when drawing ended.
using System;

namespace GeoScene.Globe
{
    public class DrawEndEventArgs : EventArgs
    {
    }
}
