// Stand-in for the GeoScene.Globe status bar (GeoScene globe engine, not served): its items and look.
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class GSOStatusBar
    {
        public bool Visible { get; set; }

        public int LonLatShowMode { get; set; }

        public GSOTextStyle TextStyle { get; set; } = new GSOTextStyle();

        public GSOStatusBarItem[] StatusBarItems { get; set; } = new GSOStatusBarItem[0];
    }
}
