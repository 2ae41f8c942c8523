// Program D's layer and terrain handles of the second globe (double-globe view), missing from DalnoLin.BasePlugin: the double-globe
// action registers them with HandleManager under their own names, so the second tree's workspace XML can name them;
// they handle their layers as the main tree's LayerHandle and TerrainHandle do.
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;

namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// A layer of the second globe's tree.
    /// </summary>
    public class DoubleLayerHandle : LayerHandle
    {
        public DoubleLayerHandle(GlobeLayer globeLayer, SceneControl globe, ITree parentNode) : base(globeLayer, globe, parentNode)
        {
        }
    }

    /// <summary>
    /// A terrain of the second globe's tree.
    /// </summary>
    public class DoubleTerrainHandle : TerrainHandle
    {
        public DoubleTerrainHandle(GlobeLayer globeLayer, SceneControl globe, ITree parentNode) : base(globeLayer, globe, parentNode)
        {
        }
    }
}
