// Stand-in for GeoScene.Globe.FlyOverEventArgs (GeoScene globe engine, not served): what the globe reports when a camera flight ended.
using System;

namespace GeoScene.Globe
{
    public class FlyOverEventArgs : EventArgs
    {
    }
}
