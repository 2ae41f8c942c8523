/*
 * Walks a tree of scene nodes and collects the layers that qualify as data sources. It recurses
 * into layer groups, so nested layers end up in one flat list in tree order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Scene;
using DalnoLin.Utility;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;

namespace GarneVex.Core.Classes
{
    /// <summary>
    /// 场景相关工具类
    /// </summary>

    public class SceneTool
    {
        /// <summary>
        /// 获取图层集合
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        public static List<Layer> GetLayerDatasource(List<ITxNode> nodes,bool bIncludeOnlineTerrain)
        {
            List<Layer> layers = new List<Layer>();
            foreach (var node in nodes)
            {
                if (node == null)
                    continue;

                // Terrain URLs are lowercased and matched by suffix. lrp terrain is always taken,
                // while lra and lrc terrain are taken only when bIncludeOnlineTerrain is true.
                if (node.TxNodeType == NodeType.LayerGroup)
                {
                    layers.AddRange(GetLayerDatasource(node.TxNodes.ToList(), bIncludeOnlineTerrain));
                }
                else if (node.TxNodeType == NodeType.TerrainLayer && node.TxLayer.Url.ToLower().EndsWith("lrp"))
                {
                    layers.Add(node.TxLayer);
                }
                else if (node.TxNodeType == NodeType.TerrainLayer
                    && (node.TxLayer.Url.ToLower().EndsWith("lra") ||node.TxLayer.Url.ToLower().EndsWith("lrc")))
                {
                    if (bIncludeOnlineTerrain)
                    {
                        layers.Add(node.TxLayer);
                    }
                }
                else if (node.TxNodeType == NodeType.Txe3DTilesLayer && !((node.TxLayer as Txe3DTilesLayer).BasePath).StartsWith("http"))
                {
                    // Only 3D tiles layers whose BasePath does not start with http reach this
                    // point. Osgb and Tiles types are always taken, and DataProvider is taken only
                    // when Toolkit.Get3DTilesIsDJITerra accepts the URL. Other types are skipped.
                    if ((node as GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer).TxTilesType == TxTilesType.Osgb
                        || (node as GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer).TxTilesType == TxTilesType.Tiles)
                    {
                        layers.Add(node.TxLayer);
                    }
                    else if((node as GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer).TxTilesType == TxTilesType.DataProvider &&
                        Toolkit.Get3DTilesIsDJITerra(node.TxLayer.Url))
                    {
                        layers.Add(node.TxLayer);
                    }
                }
            }
            // Null nodes and any other node type contribute nothing, and an empty input gives an
            // empty list.
            return layers;
        }
    }

}
