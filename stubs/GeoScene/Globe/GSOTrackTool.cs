// Stand-in for GeoScene.Globe.GSOTrackTool (GeoScene globe engine, not served): a tool that traces shapes on the globe; traced shapes are drawn by the engine, so there is none to clear.
namespace GeoScene.Globe
{
    public class GSOTrackTool
    {
        public void ClearLastOne()
        {
        }
    }
}
