// Stand-in for GeoScene.Globe.AfterSceneRenderEventArgs (GeoScene globe engine, not served): what the globe reports when a frame was drawn.
using System;

namespace GeoScene.Globe
{
    public class AfterSceneRenderEventArgs : EventArgs
    {
    }
}
