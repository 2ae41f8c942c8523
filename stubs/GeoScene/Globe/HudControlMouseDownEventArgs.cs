// Stand-in for GeoScene.Globe.HudControlMouseDownEventArgs (GeoScene globe engine, not served): what the globe reports when a mouse button went down on a HUD control.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class HudControlMouseDownEventArgs : EventArgs
    {
        public HudControlMouseDownEventArgs(GSOHudControl hudControl)
        {
            HudControl = hudControl;
        }

        public GSOHudControl HudControl { get; }
    }
}
