/*
 * Calls MoveUp on a layer tree node, taken from the first data argument or else from the focused
 * node. Exceptions are reported through Main.Output instead of propagating.
 */
using System;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 上移编辑图层
    /// </summary>
    [ActionAttr("上移节点", "图层移动-上移")]
    public class OnUpNodeCtrlAction : _CtrlAction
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

                // An empty data array and a first argument that is not an ITreeNode both fall back
                // to the focused node.
                if (node == null)
                {
                    node = this.TreeView.FocusNode;
                }

                // With no node to move, it returns without producing any output.
                if (node == null)
                {
                    return;
                }

                node.MoveUp();
            }
            catch (Exception ex)
            {
                this.Main.Output(ex);
            }
        }
    }
}
