// Stand-in for GeoScene.Globe.GSOStatusBarItem (GeoScene globe engine, not served): one item of the globe's status bar.
namespace GeoScene.Globe
{
    public class GSOStatusBarItem
    {
        public GSOStatusBarItem(EnumStatusBarItemType type)
        {
            Type = type;
        }

        internal EnumStatusBarItemType Type { get; }

        public EnumStatusBarItemAlignType AlignType { get; set; }

        public bool Visible { get; set; } = true;
    }
}
