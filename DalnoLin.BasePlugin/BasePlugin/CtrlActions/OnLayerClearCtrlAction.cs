/*
 * Removes every feature under the focused node after a yes/no confirmation, and handles two kinds
 * of node data. For a GSOFeatureLayer it clears the layer, drops all child tree items, marks the
 * node as no longer a parent, refreshes the globe and saves the layer under its own name. For a
 * GSOFeatureFolder it removes each child tree node, refreshes the globe, and saves the owning
 * layer when the handle is a FeatureFolderHandle. Visible offers the item for ltCanvas layers and
 * for feature folders.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.Controls;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("清除所有","删除图层内所有要素对象")]
    public class OnLayerClearCtrlAction : _FeatureLayerCtrlAction
    {
        public override void Run(params object[] data)
        {
            object obj = this.TreeView.FocusNode?.LayerHandle.Data;
            if (obj != null)
            {
                if (obj is GSOFeatureLayer)
                {
                    GSOFeatureLayer fdlayer = obj as GSOFeatureLayer;

                    var xtermBoxArgs = MessageArgs.GetYesNo(GarneVex.Instance.MainForm as Form, "提示", "是否要清除所有要素？", MessageBoxIcon.Question, "是（Y）", "否（N）");
                    DialogResult dResult = DevExpress.XtraEditors.XtraMessageBox.Show(xtermBoxArgs);
                    // Both No and Cancel end the action before anything is changed.
                    if (dResult == DialogResult.No || dResult == DialogResult.Cancel)
                    {
                        return;
                    }

                    // Features are removed from the layer first and then their tree items.
                    // SetAsParentNode(false) follows because the node has no children left.
                    fdlayer.RemoveAllFeature();
                    (this.TreeView.FocusNode as IControl).removeChildItemAll();
                    this.TreeView.FocusNode.SetAsParentNode(false);
                    this.Globe.Refresh();
                    fdlayer?.SaveAs(fdlayer.Name);
                }
                if (obj is GSOFeatureFolder)
                {
                    var gsoff = obj as GSOFeatureFolder;
                    var xtermBoxArgs = MessageArgs.GetYesNo(GarneVex.Instance.MainForm as Form, "提示", "是否要清除所有要素？", MessageBoxIcon.Question, "是（Y）", "否（N）");
                    DialogResult dResult = DevExpress.XtraEditors.XtraMessageBox.Show(xtermBoxArgs);
                    if (dResult == DialogResult.No || dResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    // Folder contents are cleared by calling Remove on each child tree node rather
                    // than by a call on the folder object itself.
                    foreach (var item in this.TreeView.FocusNode.ChildNodes)
                    {
                        item.Remove();
                    }
                    var ffh = this.TreeView?.FocusNode?.LayerHandle as FeatureFolderHandle;
                    Globe.Refresh();
                    //保存文件夹矢量图层，以便刷新
                    if (ffh != null)
                    {
                        var layer = ffh?.Layer;
                        layer.SaveAs(layer.Name);
                    }
                }
            }
        }

        public override bool Visible()
        {
            // Visibility reads the node from ControlCall.data, not from the focused node that Run
            // uses.
            object obj = (this.ControlCall?.data as ITreeNode)?.LayerHandle?.Data;
            if (obj != null)
            {
                if (obj is GSOLayer)
                {
                    GSOLayer layer = obj as GSOLayer;
                    return layer.Type == EnumLayerType.ltCanvas;
                }
                else if (obj is GSOFeatureFolder)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
