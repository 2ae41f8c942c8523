/*
 * Maps an engine Layer back to its node in the layer tree, and compares two layers by name.
 * GetNode searches from the main form's LayerGroup down through nested groups, matching on
 * Layer.Name, which AddToGlobe sets to a fresh Guid when a layer is added, so each added layer
 * carries its own name.
 */
using DalnoLin.Scene;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.Core.Scene.TxLayer
{
    public static class LayerMethEx
    {
        public static ITxNode GetNode(this Layer layer)
        {
            var node = VelviVio.Instance.MainForm.TreeView.LayerGroup;
            var txNode = GetNodeEqu(node.TxNodes, layer);
            return txNode;
        }

        public static bool IsSame(this Layer layer, Layer targetLayer)
        {
            return VelviVio.Instance.MainForm.GlobeControl.isSameName(layer.Name, targetLayer.Name);
        }

        /// <summary>
        /// Depth-first search: a node matches when its TxLayer's Name equals the layer's,
        /// LayerGroup children are searched recursively, and the first hit ends the loop at every
        /// level. The Favorites node is checked first, again at each level of the recursion, and
        /// null is returned when nothing matches.
        /// </summary>
        static ITxNode GetNodeEqu(System.ComponentModel.BindingList<ITxNode> txNodes, Layer layer)
        {
             if(VelviVio.Instance.MainForm.TreeView.Favorites.TxLayer.Name == layer.Name)
               {
                   return VelviVio.Instance.MainForm.TreeView.Favorites;
               }
               
			ITxNode tnode =null;
			if (txNodes.Count > 0)
            {
                foreach (ITxNode t in txNodes)
                {
                    if (t.TxLayer != null)
                    {
                        if (layer.Name == t.TxLayer.Name)
                        {
                            tnode = t;
                            break;
                        }
                    }

                    //group图层组
                    if (t.TxNodeType == NodeType.LayerGroup)
                    {
                        tnode = GetNodeEqu(t.TxNodes, layer);
                    }
                    if (tnode != null)
                    {
                        break;
                    }
                }
            }
            return tnode;
        }

    }
}
