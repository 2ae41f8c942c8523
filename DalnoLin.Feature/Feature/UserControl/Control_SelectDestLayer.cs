/*
 * Provides a drop-down picker for choosing a destination layer: a popup edit whose drop-down holds
 * a tree with a favorites node and a data-layer node. Load builds both root nodes and preselects
 * the favorites handle. Each time the drop-down is about to open, the data-layer branch is cleared
 * and rebuilt from the main layer tree, keeping groups, feature layers other than page-LOD layers,
 * and the feature folders beneath those layers. Double-clicking a layer or feature-folder node
 * writes its caption and handle into the edit and closes the drop-down, and Tag hands that handle
 * to callers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Frame;
using DevExpress.XtraTreeList.Nodes;
using GeoScene.Globe;
using GeoScene.Data;
using DevExpress.XtraEditors;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.UserControl
{
    public class Control_SelectDestLayer : DevExpress.XtraEditors.XtraUserControl
    {
        #region 成员变量
        private _TreeNode nodeScene = null;
        private _TreeNode nodeMyPlace = null;
        private _TreeNode nodeLayers = null;
        #endregion

        public Control_SelectDestLayer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 返回选项框的Tag值
        /// </summary>
        public object Tag
        {
            get
            {
                return this.comSelectLayer.Tag;
            }
        }

        /// <summary>
        /// Looked up from the application singleton on every access rather than cached in a field.
        /// </summary>
        private IFormMain Main
        {
            get
            {
                return GarneVex.Instance.MainForm;
            }
        }

        /// <summary>
        /// 加载后初始化图层选择器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Control_SelectDestLayer_Load(object sender, EventArgs e)
        {
            // The tree is built before the default selection is written, and the default uses the
            // same caption and handle as the favorites node, so the edit starts out showing that
            // node.
            InitTreeView();
            comSelectLayer.Text = Main.WorkSpaceMgr.FavoritesCaption;
            comSelectLayer.Tag = Main.TreeView.FavoriteNode.LayerHandle;
        }

        /// <summary>
        /// 初始化图层选择器
        /// </summary>
        private void InitTreeView()
        {
            try
            {
                string globeCaption = ((GSOGlobeControl)Main.GlobeControl).Globe.Caption;
                string myPlaceCaption = Main.WorkSpaceMgr.FavoritesCaption;
                this.treeView1.OptionsView.ShowCheckBoxes = false;
                // Shares the main layer tree's state image list, so this tree draws its icons from
                // the same set.
                this.treeView1.StateImageList = (Main.TreeView as _TreeViewList).StateImageList;
                //初始化收藏夹
                this.nodeMyPlace = new _TreeNode();
                this.nodeMyPlace.itemCaption = myPlaceCaption;
                this.nodeMyPlace.LayerHandle = Main.TreeView.FavoriteNode.LayerHandle;
                this.nodeMyPlace.ImageKey = "收藏夹";
                this.nodeMyPlace.DoubleClickCtrAction += treeView1_NodeMouseDoubleClick;
                this.treeView1.addChildItem(this.nodeMyPlace);
                //初始化图层文件夹
                this.nodeLayers = new _TreeNode();
                this.nodeLayers.itemCaption = "数据图层";
                this.nodeLayers.ImageKey = "图层文件夹";
                // Only the handle is taken from the main tree's root here; its children are copied
                // in by RefreshTreeView, so this branch stays empty until the drop-down first
                // opens.
                this.nodeLayers.LayerHandle = Main.TreeView.RootLayerNode.LayerHandle;
                this.nodeLayers.DoubleClickCtrAction += treeView1_NodeMouseDoubleClick;

                this.treeView1.addChildItem(this.nodeLayers);
                this.treeView1.itemChecked = CheckState.Unchecked;
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }


        private void RefreshTreeView()
        {

            //先清楚节点
            this.nodeLayers?.ChildNodes?.Clear();
            try
            {
                // An exception from any node ends the loop; it is logged, and the nodes added
                // before it stay in the tree.
                foreach (ITreeNode node in Main.TreeView.RootLayerNode.ChildNodes)
                {
                    AddNode(node, nodeLayers);
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }
        /// <summary>
        /// 添加节点(特别的，跳过GeoScene.Globe.GSOPageLODFeatureLayer)
        /// </summary>
        /// <param name="dataNode">数据节点（图层系统）</param>
        /// <param name="parentNode">父节点（当前TreeView的节点）</param>
        private void AddNode(ITreeNode dataNode, ITreeNode parentNode)
        {

            object obj = dataNode.LayerHandle.Data;
            // Groups are copied whatever they contain, so a group holding only page-LOD layers
            // still shows as an empty folder. This code attaches no double-click handler to group
            // nodes. Nodes that are neither groups nor qualifying feature layers are dropped
            // together with their children.
            if (dataNode.LayerHandle is LayerGroupHandle)//文件夹
            {
                ITreeNode groupNode = (parentNode as _TreeNode).AppendNode((dataNode as _TreeNode).itemCaption, dataNode.ImageKey,
                    dataNode.LayerHandle);

                foreach (ITreeNode childNode in dataNode.ChildNodes)
                {
                    AddNode(childNode, groupNode);
                }
            }
            else if (obj is GSOFeatureLayer && !(obj is GSOPageLODFeatureLayer))
            {
                AddLayerNode(parentNode, dataNode);
            }
        }

        /// <summary>
        /// 添加图层节点
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="layer"></param>
        private void AddLayerNode(ITreeNode parentNode, ITreeNode layer)
        {
            // When this is reached from RefreshTreeView, the exception ends the rebuild there and
            // is logged by that method's catch.
            if (parentNode == null || layer == null)
            {
                throw new NullReferenceException("传入值不能为空");
            }
            // Layer nodes take their caption from the layer handle, while group and folder nodes
            // use the main-tree node's itemCaption.
            ITreeNode newNode = ((parentNode as _TreeNode).AppendNode(layer.LayerHandle.Caption, layer.ImageKey, layer.LayerHandle)) as _TreeNode;
            (newNode as _TreeNode).DoubleClickCtrAction += treeView1_NodeMouseDoubleClick;
            foreach (ITreeNode childNode in layer.ChildNodes)
            {
                // Only feature-folder children are copied; any other child of a layer is left out.
                if (childNode.LayerHandle is FeatureFolderHandle)
                {
                    AddFeatureFolderNode(newNode, childNode);
                    continue;
                }
            }
        }
        /// <summary>
        /// 添加要素文件夹节点
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="folder"></param>
        private void AddFeatureFolderNode(ITreeNode parentNode, ITreeNode folder)
        {
            if (parentNode == null || folder == null)
            {
                throw new NullReferenceException("传入值不能为空");
            }
            ITreeNode newNode = ((parentNode as _TreeNode).AppendNode((folder as _TreeNode).itemCaption, folder.ImageKey, (folder as ITreeNode).LayerHandle)) as _TreeNode;
            (newNode as _TreeNode).DoubleClickCtrAction += treeView1_NodeMouseDoubleClick;
            // Folders nest to any depth, and each level keeps only its feature-folder children.
            foreach (ITreeNode childNode in folder.ChildNodes)
            {
                if (childNode.LayerHandle is FeatureFolderHandle)
                {
                    AddFeatureFolderNode(newNode, childNode);
                    continue;
                }
            }
        }

        /// <summary>
        /// e.Cancel is never set, so the drop-down always opens and shows the freshly rebuilt tree.
        /// </summary>
        private void comSelectLayer_QueryPopUp(object sender, CancelEventArgs e)
        {
            try
            {
                RefreshTreeView();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }
        /// <summary>
        /// 图层选择器鼠标双击执行选中动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_NodeMouseDoubleClick(object sender, ControlClickArgs e)
        {
            try
            {
                _TreeNode node = e.Control as _TreeNode;
                // A node without a handle is ignored silently, and the drop-down stays open.
                if (node.LayerHandle != null)
                {
                    // Any other handle type leaves the current Text and Tag unchanged and shows a
                    // message instead.
                    if (node.LayerHandle is LayerHandle || node.LayerHandle is FeatureFolderHandle)
                    {
                        this.comSelectLayer.Text = node.itemCaption;
                        this.comSelectLayer.Tag = node.LayerHandle;
                        GarneVex.Instance.LogManager.Logger.Info("选择节点为：" +
                            node.itemCaption + ";");
                        // Text and Tag are set before the drop-down closes, so code that reacts to
                        // the close already sees the new handle.
                        this.comSelectLayer.ClosePopup();
                    }
                    else
                    {
                        XtraMessageBox.Show("请选择图层或者要素文件夹");
                    }
                }

            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;

        private PopupContainerEdit comSelectLayer;

        private PopupContainerControl popupContainerControl1;
        private _TreeViewList treeView1;
        /// <summary>
        /// Docks the popup edit to fill the control, hosts the tree inside popupContainerControl1,
        /// and makes that container the edit's drop-down. It also wires QueryPopUp and Load, so
        /// renaming those handlers must be matched here.
        /// </summary>
        private void InitializeComponent()
        {
            this.comSelectLayer = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.treeView1 = new DalnoLin.Frame._TreeViewList();
            ((System.ComponentModel.ISupportInitialize)(this.comSelectLayer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comSelectLayer
            // 
            this.comSelectLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comSelectLayer.Location = new System.Drawing.Point(0, 0);
            this.comSelectLayer.Name = "comSelectLayer";
            this.comSelectLayer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comSelectLayer.Properties.PopupControl = this.popupContainerControl1;
            this.comSelectLayer.Size = new System.Drawing.Size(204, 20);
            this.comSelectLayer.TabIndex = 0;
            this.comSelectLayer.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comSelectLayer_QueryPopUp);
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.Controls.Add(this.treeView1);
            this.popupContainerControl1.Location = new System.Drawing.Point(4, 36);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(200, 100);
            this.popupContainerControl1.TabIndex = 2;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(200, 100);
            this.treeView1.TabIndex = 1;
            // 
            // Control_SelectDestLayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupContainerControl1);
            this.Controls.Add(this.comSelectLayer);
            this.Name = "Control_SelectDestLayer";
            this.Size = new System.Drawing.Size(204, 22);
            this.Load += new System.EventHandler(this.Control_SelectDestLayer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.comSelectLayer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
