/*
 * Two tree-view commands move a layer node in the layer tree: one moves it to the bottom and one
 * moves it down a step. Each takes the node from the first argument when that is an ITxNode,
 * otherwise the tree's focused node, and does nothing when neither exists.
 */
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr("图层移动-置底", "")]
    public class OnBottomNodeCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                ITxNode txNode = null;
                if (data.Length > 0)
                {
                    txNode = data[0] as ITxNode;
                }
                // If the first argument is something other than a node, such as a string, the
                // command also falls back to the focused node.
                if (txNode == null)
                    txNode = TreeView.FocuseNode;
                if (txNode == null)
                    return;
                txNode.MoveBottom();
            }
            catch (System.Exception ex)
            {
                // Failures are logged under the command caption and are not shown to the user.
                VelviVio.Instance.LogManager.Logger.Error("图层移动-置底", ex);
            }
        }
    }

    [ActionAttr("图层移动-下移", "")]
    public class OnDownNodeCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                ITxNode txNode = null;
                if (data.Length > 0)
                {
                    txNode = data[0] as ITxNode;
                }
                if (txNode == null)
                    txNode = TreeView.FocuseNode;
                if (txNode == null)
                    return;
                txNode.MoveDown();
            }
            catch (System.Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error("图层移动-下移", ex);
            }
        }
    }
}
