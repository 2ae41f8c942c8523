// Missing from program G's feature plug-in: the layers heights can be taken from (terrain and 3D tiles shown in the
// layer tree), written from OnDrawFeatureCtrlAction, OnBatchGiveElevationCtrlAction and FrmFeaturesExtractElevation.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Scene;
using DevExpress.XtraEditors;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.Features.Class
{
    /// <summary>
    /// The shown terrain and 3D-tiles layers of the layer tree (favourites first), gathered by
    /// <see cref="InitLayerDataSource"/>.
    /// </summary>
    public static class ExtractElevationLayers
    {
        /// <summary>The layers found by the last <see cref="InitLayerDataSource"/>.</summary>
        public static List<Layer> layerDataSource = new List<Layer>();

        /// <summary>
        /// Gathers the layers again; when there is none the user is told to load terrain or a model and false is
        /// returned.
        /// </summary>
        public static bool InitLayerDataSource()
        {
            var tree = VelviVio.Instance?.MainForm?.TreeView;
            var roots = new List<ITxNode>();
            if (tree?.Favorites != null) roots.Add(tree.Favorites);
            if (tree?.LayerGroup?.TxNodes != null) roots.AddRange(tree.LayerGroup.TxNodes);
            layerDataSource = Collect(roots).Distinct().ToList();
            if (layerDataSource.Count == 0)
            {
                XtraMessageBox.Show("当前没有可提取高程的倾斜模型或地形数据！\r\n\r\n请先加载包含该区域的倾斜模型或者地形数据。", "提示", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        /// <summary>The shown terrain and 3D-tiles layers under <paramref name="nodes"/>, depth first.</summary>
        public static IEnumerable<Layer> Collect(IEnumerable<ITxNode> nodes)
        {
            foreach (var node in nodes ?? Enumerable.Empty<ITxNode>())
            {
                if (node == null) continue;
                var layer = node.TxLayer;
                if (layer != null && layer.Show && (layer.Type == LayerType.Terrain || layer.Type == LayerType.Txe3DTiles))
                    yield return layer;
                if (node.TxNodes != null)
                {
                    foreach (var child in Collect(node.TxNodes))
                        yield return child;
                }
            }
        }
    }
}
