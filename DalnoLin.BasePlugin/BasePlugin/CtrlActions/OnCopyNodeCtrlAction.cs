// Program D's copy of a tree node, missing from the tree (OnPasteNodeCtrlAction pastes what a copy or a cut marked, and
// only the tree's Ctrl+C/Ctrl+X marked it): written after program G's OnCopyNodeCtrlAction, on ITreeNode.CopyNode.
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// Copies the given node, or the focused one when none is passed.
    /// </summary>
    [ActionAttr("复制-单个要素")]
    public class OnCopyNodeCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ITreeNode node = data.Length > 0 ? data[0] as ITreeNode : null;
            (node ?? TreeView.FocusNode)?.CopyNode();
        }
    }
}
