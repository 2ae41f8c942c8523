/*
 * Copies a tree node through the tree view, using the first argument when it is an ITxNode and
 * otherwise the focused node; nothing happens when neither exists.
 */
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.Features.CtrlActions
{
    public class OnCopyNodeCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ITxNode node = null;
            if (data.Length != 0)
            {
                node = data[0] as ITxNode;
            }
            if (node == null)
                node = TreeView.FocuseNode;

            if (node != null)
            {
                TreeView.CopyNode(node);
            }
        }
    }
}
