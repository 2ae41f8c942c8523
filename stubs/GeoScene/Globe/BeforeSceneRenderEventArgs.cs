// Stand-in for GeoScene.Globe.BeforeSceneRenderEventArgs (GeoScene globe engine, not served): what the globe reports when a frame is about to be drawn.
using System;

namespace GeoScene.Globe
{
    public class BeforeSceneRenderEventArgs : EventArgs
    {
    }
}
