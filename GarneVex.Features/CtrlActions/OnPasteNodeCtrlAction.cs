/*
 * Pastes into a tree node: the target is the first argument or else the focused node, and
 * PasteNode is called only when CanPaste accepts that node. Enable asks CanPaste about the node in
 * ControlCall data, without the focused-node fallback.
 */
using DalnoLin;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;

using GarneVex.Features.Forms;

namespace GarneVex.Features.CtrlActions
{
    public class OnPasteNodeCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ITxNode node = null;
            if (data.Length > 0)
                node = data[0] as ITxNode;
            if (node is null)
                node = TreeView.FocuseNode;
            if (node != null)
            {
                // The CanPaste result, stored in removed, is the only gate before PasteNode.
                bool removed =TreeView.CanPaste(node);
                if (removed)
                {
                    TreeView.PasteNode(node);
                }
            }
        }
        public override bool Enable()
        {
            ITxNode node = ControlCall.data as ITxNode;
            return TreeView.CanPaste(node);
        }
      

    }
}
