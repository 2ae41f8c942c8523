/*
 * Flies the view to a tree node, and enables the command only when that node is checked.
 */
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 定位图层
    /// </summary>
    [ActionAttr("定位飞行", "")]

    public class OnLocationCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ITxNode node = null;
            if (data.Length > 0)
            {
                node = data[0] as ITxNode;
            }
            if (node == null) node = TreeView.FocuseNode;
            // Uses the passed node, else the focused node.
            node.Location();
        }

        public override bool Enable()
        {
            ITxNode txnode = ControlCall.data as ITxNode;
            if (txnode != null)
            {
                // The item is enabled only when the node's check state is true. Data that is not a
                // node disables it.
                return txnode.GetCheckStat();
            }
            return false;
        }
    }
}
