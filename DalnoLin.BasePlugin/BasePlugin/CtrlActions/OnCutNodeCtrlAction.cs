// Program D's cut of a tree node, missing from the tree (OnPasteNodeCtrlAction pastes what a copy or a cut marked, and
// only the tree's Ctrl+C/Ctrl+X marked it): written after program G's OnCutNodeCtrlAction, on ITreeNode.CutNode.
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// Cuts the given node, or the focused one when none is passed.
    /// </summary>
    [ActionAttr("剪切-单个要素")]
    public class OnCutNodeCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ITreeNode node = data.Length > 0 ? data[0] as ITreeNode : null;
            (node ?? TreeView.FocusNode)?.CutNode();
        }
    }
}
