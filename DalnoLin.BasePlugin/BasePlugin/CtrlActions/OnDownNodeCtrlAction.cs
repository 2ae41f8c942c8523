/*
 * Moves a tree node one step down through its MoveDown, and reports any exception through
 * this.Main.Output instead of letting it escape.
 */
using System;
using System.Windows.Forms;
using GeoScene.Globe;
using GeoScene.Geometry;
using DalnoLin.Core;
using DalnoLin.Core.Scene;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("图层移动-下移")]
    public class OnDownNodeCtrlAction : _CtrlAction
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
                // Falls back to the focused node when no argument is given or the first one is not
                // an ITreeNode; with neither, nothing happens.
                if (node == null)
                {
                    node = this.TreeView.FocusNode;
                }
                if (node == null)
                {
                    return;
                }
                node.MoveDown();
            }
            catch (Exception ex)
            {
                this.Main.Output(ex);
            }
        }
    }
}
