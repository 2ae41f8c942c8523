// Stand-in for the GeoScene.Globe scene elements that are only shown or hidden (sun, grid, panels, underground floor) (GeoScene globe engine, not served).
namespace GeoScene.Globe
{
    public class GSOSceneElement
    {
        public bool Visible { get; set; }

        public bool ShaderUsing { get; set; }

        public bool IsVisibleAboveGroud { get; set; }
    }
}
