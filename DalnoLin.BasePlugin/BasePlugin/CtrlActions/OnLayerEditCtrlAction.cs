/*
 * Makes the node passed as the first argument the tree's DestLayerNode, but only when its handle's
 * data is a GSOFeatureLayer; any other node is ignored.
 */
using System;
using GeoScene.Globe;
using DalnoLin.Core;
using DalnoLin.Core.Scene;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("图层编辑","将图层设置为球的destlayer")]
    public class OnLayerEditCtrlAction : _FeatureLayerCtrlAction
    {
        public override void Run(params object[] data)
        {
            ITreeNode node = null;
            if (data.Length > 0)
            {
                node = data[0] as ITreeNode;
            }
            if (node != null&&node.LayerHandle!=null)
            {
                object obj = node.LayerHandle.Data;
                if (obj is GSOFeatureLayer)
                    this.TreeView.DestLayerNode = node;
            }
        }

        public override bool Visible()
        {
            IControl control = this.ControlCall.data as IControl;
            if (control != null)
            {
                // The item is hidden for the double tree view's root layer node and for that
                // node's direct children; every other control follows the base class rule.
                if (control.Equals(GarneVex.Instance.MainForm.DoubleTreeView?.RootLayerNode)
                    || ((control.parentControl).Equals((GarneVex.Instance.MainForm.DoubleTreeView?.RootLayerNode) as IControl)))
                {
                    return false;
                }
            }
            return base.Visible();
        }
    }
}
