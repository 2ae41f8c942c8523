/*
 * Starts renaming a tree node, taken from the first argument or else from the focused node. A node
 * passed as an argument is made the focused node before Rename is called.
 */
using System;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("重命名-单个要素")]
    public class OnRenameNodeCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                ITreeNode node = null;
                if (data.Length > 0)
                {
                    node = data[0] as ITreeNode;
                }
                if (node == null)
                {
                    node = this.TreeView.FocusNode;
                }
                else
                {
                    this.TreeView.FocusNode = node;
                }
                node.Rename();
            }
            catch (Exception ex)
            {
                this.Main.Output(ex);
            }
        }

        public override bool Visible()
        {
            var control = this.ControlCall.data as IControl;
            if (control != null)
            {
                // Rename is hidden on the root layer node of both the main tree view and the
                // double tree view; every other control follows the base class rule.
                if (control.Equals(GarneVex.Instance.MainForm.TreeView.RootLayerNode)
                    || control.Equals((GarneVex.Instance.MainForm.DoubleTreeView?.RootLayerNode)))
                {
                    return false;
                }
            }
            return base.Visible();
        }
    }
}
