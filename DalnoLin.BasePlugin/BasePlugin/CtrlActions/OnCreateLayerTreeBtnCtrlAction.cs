/*
 * When constructed, puts a create-layer push button into the layer tree dock panel's header. On
 * click, it runs an OnCreateLayerCtrlAction against the layer group that holds the focused tree
 * node. The inner action is created on first use and reused for later clicks.
 */
using GeoScene.Globe;
using System;
using System.Drawing;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    public class OnCreateLayerTreeBtnCtrlAction : _CtrlAction
    {
        OnCreateLayerCtrlAction layerCreateObj;
        public OnCreateLayerTreeBtnCtrlAction()
        {
            System.Drawing.Bitmap image = LayerImageManager.GetBitmap("创建图层");
            var btn = new HeaderButton
            {
                UseCaption = false,
                Style = BtnStyle.PushButton,
                ToolTip = "创建标注标绘图层",
                Image = image
            };
            btn.Click+=Btn_Click;
            GarneVex.Instance.MainForm.TreeDockPanel.AddHeaderButton(btn);
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            Run();
        }

        public override void Run(params object[] data)
        {
            if (layerCreateObj == null)
            {
                layerCreateObj = new OnCreateLayerCtrlAction();
            }
            ITreeNode node = GetLayerGroup(TreeView.FocusNode);
            if (node == null)
            {
                node = TreeView.RootLayerNode;
            }
            // The inner action only runs when the chosen node is backed by a LayerGroupHandle, and
            // it gets that node as its argument.
            if(node != null && node.LayerHandle is LayerGroupHandle) layerCreateObj.Run(node);
        }

        /// <summary>
        /// Walks up ParentTreeNode until it finds a node with a LayerGroupHandle; running past the
        /// top, or a null start, returns the root layer node.
        /// </summary>
        ITreeNode GetLayerGroup(ITreeNode parentNode)
        {
            if (parentNode != null)
            {
                if (parentNode.LayerHandle is LayerGroupHandle)
                    return parentNode;
                else
                    return GetLayerGroup(parentNode.ParentTreeNode);
            }
            else
            {
                return TreeView.RootLayerNode;
            }
        }
    }

}
