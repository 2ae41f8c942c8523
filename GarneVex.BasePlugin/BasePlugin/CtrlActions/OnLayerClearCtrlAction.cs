/*
 * Deletes every feature from a feature group or feature layer after the user confirms, then saves
 * the node.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Controls;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 清除所有
    /// </summary>
    [ActionAttr("清除所有", "删除图层内所有要素对象")]
    public class OnLayerClearCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {

            // Confirmation comes before the node is resolved. Only No or Cancel stops the command,
            // and any other result goes on to clear.
            XtraMessageBoxArgs args = MessageArgs.GetYesNo(Main as Form,
                "提示", "是否要清除所有要素？", MessageBoxIcon.Question, "是（Y）", "否（N）");
            DialogResult result = XtraMessageBox.Show(args);
            if (result == DialogResult.No || result == DialogResult.Cancel)
            {
                return;
            }
            ITxNode node = null;
            if (data.Length > 0)
            {
                node = data[0] as ITxNode;
            }
            if (node == null) node = TreeView.FocuseNode;
            if (node != null)
            {
                // Groups and layers are cleared through different types. A node of any other type
                // is not cleared, but it still gets SaveLayer below.
                if (node.TxNodeType == NodeType.FeatureGroup)
                {
                    (node as TxFeatureGroup).RemoveAll();
                }
                else if (node.TxNodeType == NodeType.FeatureLayer ||
                    node.TxNodeType == NodeType.BuiltInFeatureLayer
                    || node.TxNodeType == NodeType.Favorites)
                {
                    (node as TxFeatureLayer)?.RemoveAll();
                }
                node.SaveLayer();
            }
        }


        public override bool Visible()
        {
            ITxNode txnode = ControlCall.data as ITxNode;
            if (txnode != null)
            {
                // Shown for the three feature layer kinds and for groups, the same node types that
                // Run clears.
                return txnode.TxNodeType == NodeType.BuiltInFeatureLayer ||
                        txnode.TxNodeType == NodeType.FeatureLayer ||
                        txnode.TxNodeType == NodeType.FeatureGroup ||
                        txnode.TxNodeType == NodeType.Favorites;
            }

            return false;
        }
    }
}
