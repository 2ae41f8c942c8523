// Stand-in for GeoScene.Globe.HudControlMouseIntoEventArgs (GeoScene globe engine, not served): what the globe reports when the mouse entered a HUD control.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class HudControlMouseIntoEventArgs : EventArgs
    {
        public HudControlMouseIntoEventArgs(GSOHudControl hudControl)
        {
            HudControl = hudControl;
        }

        public GSOHudControl HudControl { get; }
    }
}
