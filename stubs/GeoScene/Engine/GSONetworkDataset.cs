// Stand-in for GeoScene.Engine.GSONetworkDataset (GeoScene globe engine, not served): a network (pipe or road) dataset.
namespace GeoScene.Engine
{
    public class GSONetworkDataset : GSOFeatureDataset
    {
    }
}
