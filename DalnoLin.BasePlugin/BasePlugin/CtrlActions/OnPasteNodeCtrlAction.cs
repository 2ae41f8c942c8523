/*
 * Pastes the tree's pending cut or copied node onto a target node by calling the target's
 * PasteNode. The target is taken from the first argument or else from the focused node. Enable
 * reads the pending operation from TreeView.NodeOperation and asks the node whether a cut or a
 * copy can be pasted there. Visible accepts feature folders, features and feature layers, except
 * GSOPageLODFeatureLayer and ltScheme layers.
 */
using System;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("黏贴-单个要素")]
    public class OnPasteNodeCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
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
            node.PasteNode();
        }

        public override bool Enable()
        {
            var node = base.ControlCall.data as ITreeNode;
            if (node != null)
            {
                // With no pending operation, paste stays disabled. A Cut is judged by CanPasteCut
                // and a Copy by CanPasteCopy, and any other menu type leaves the item disabled.
                if (base.TreeView.NodeOperation!=null)
                {
                    if (base.TreeView.NodeOperation.MenuType == NodeMenuType.Cut && node.CanPasteCut())
                    {
                        return true;
                    }
                    if (base.TreeView.NodeOperation.MenuType == NodeMenuType.Copy && node.CanPasteCopy())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public override bool Visible()
        {
            var node = (base.ControlCall.data as ITreeNode);
            object obj = node?.LayerHandle?.Data;
            if (obj is GSOFeatureFolder || obj is GSOFeature)
            {
                return true;
            }
            else if (obj is GSOFeatureLayer)
            {
                var layer = obj as GSOFeatureLayer;
                if (obj is GSOPageLODFeatureLayer)
                {
                    return false;
                }
                else if (layer.Type == EnumLayerType.ltScheme)
                {
                    return false;
                }
                return true;
            }
            return false;
        }
    }
}
