// Stand-in for GeoScene.Globe.HudControlMouseOutEventArgs (GeoScene globe engine, not served): what the globe reports when the mouse left a HUD control.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class HudControlMouseOutEventArgs : EventArgs
    {
        public HudControlMouseOutEventArgs(GSOHudControl hudControl)
        {
            HudControl = hudControl;
        }

        public GSOHudControl HudControl { get; }
    }
}
