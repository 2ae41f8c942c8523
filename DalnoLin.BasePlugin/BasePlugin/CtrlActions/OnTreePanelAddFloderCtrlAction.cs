/*
 * Adds a new folder group to the layer tree and starts renaming it. The constructor also places a
 * push button in the tree dock panel header, and that button runs the same action with no
 * arguments, so creating an instance changes the UI. Run picks the target from the argument, then
 * the focused node, then the root. It expands the target, adds the group at index 0, focuses it,
 * begins the rename and saves. Visible decides which tree nodes offer the command.
 */
using System;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Controls.Entity;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 新增文件夹节点
    /// </summary>
    [ActionAttr("新增树文件夹节点", "新增树文件夹节点")]
    public class OnTreePanelAddFloderCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Each construction adds one more header button to the tree dock panel, reached through
        /// GarneVex.Instance.MainForm.
        /// </summary>
        public OnTreePanelAddFloderCtrlAction()
        {
            var btn = new HeaderButton
            {
                UseCaption = false,
                Style = BtnStyle.PushButton,
                ToolTip = "新建文件夹",
                Image = Controls.Entity.ImageIcon.LayerImageManager.GetBitmap("文件夹打开"),

            };
            btn.Click += this.Btn_Click;
            GarneVex.Instance.MainForm.TreeDockPanel.AddHeaderButton(btn);
        }

        /// <summary>
        /// The button passes no data, so Run targets the focused node, or the root when nothing has
        /// focus.
        /// </summary>
        private void Btn_Click(object sender, EventArgs e)
        {
            this.Run();
        }

        public override void Run(params object[] data)
        {
            try
            {
                ITreeNode directory = null;
                if (data.Length > 0)
                {
                    directory = data[0] as ITreeNode;
                }

                if (directory == null)
                {
                    directory = this.TreeView.FocusNode;
                }

                // The root is the last fallback, so a folder is created even when nothing is
                // selected.
                if (directory == null)
                {
                    directory = this.TreeView.RootNode;
                }

                // Expend is reached only when the node also implements ITree; other collapsed
                // nodes stay collapsed.
                if (directory.IsExpended == false)
                {
                    (directory as ITree)?.Expend();
                }

                ILayerHandle layer = directory?.LayerHandle.AddGroup("文件夹", true);
                if (layer != null)
                {
                    // Index 0 places the new folder first among its siblings.
                    layer.TreeListNode.SetNodeIndex(0);
                    var node = layer?.TreeListNode;
                    if (node != null)
                    {
                        this.TreeView.FocusNode = node;
                        node?.Rename();
                    }
                    // The group is saved even when its tree node is null and could not be focused
                    // or renamed.
                    layer.SaveLayer();
                }
            }
            catch (Exception ex)
            {
                this.Main.Output(ex);
            }
        }

        public override bool Visible()
        {
            // Hidden for the double tree view's root layer node and for nodes whose parent control
            // is that root.
            if (this.ControlCall.data is IControl iCT)
            {
                if (iCT.Equals(GarneVex.Instance.MainForm.DoubleTreeView?.RootLayerNode) ||
                    iCT.parentControl.Equals(GarneVex.Instance.MainForm.DoubleTreeView?.RootLayerNode as IControl))
                { return false; }
            }
            var data = (this.ControlCall.data as ITreeNode)?.LayerHandle?.Data;
            if (data != null)
            {
                //激光点云不允许
                if (data is GeoScene.Globe.GSOPageLODFeatureLayer)
                {
                    return false;
                }

                // A feature layer qualifies unless its type is Geoscene_Globe_Feature_Mem; an
                // in-memory layer falls through to the group test and then returns false.
                if (data is GeoScene.Globe.GSOFeatureLayer)
                {
                    GeoScene.Globe.GSOFeatureLayer featureLayer = data as GeoScene.Globe.GSOFeatureLayer;
                    if (featureLayer.Type != GeoScene.Globe.EnumLayerType.Geoscene_Globe_Feature_Mem)
                    {
                        return true;
                    }
                }

                // Layer groups and feature folders also show the command, while any other data
                // type, and a node without data, gets false.
                if (data is GeoScene.Globe.GSOLayerGroup || data is GeoScene.Data.GSOFeatureFolder)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
