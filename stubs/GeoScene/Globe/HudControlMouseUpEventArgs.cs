// Stand-in for GeoScene.Globe.HudControlMouseUpEventArgs (GeoScene globe engine, not served): what the globe reports when a mouse button went up on a HUD control.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class HudControlMouseUpEventArgs : EventArgs
    {
        public HudControlMouseUpEventArgs(GSOHudControl hudControl)
        {
            HudControl = hudControl;
        }

        public GSOHudControl HudControl { get; }
    }
}
