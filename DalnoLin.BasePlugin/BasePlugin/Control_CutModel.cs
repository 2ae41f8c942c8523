/*
 * Lists the globe's page-LOD model layers in a tree and, under each, the 3D clip polygons applied
 * to it, and keeps those polygons in a companion feature dataset next to the layer file (same
 * folder, base name plus "Cut.lgd"). RefreshTreeNode rebuilds the whole tree by clearing each
 * layer's clip polygons and re-adding them from that dataset, so the dataset is what survives a
 * refresh. New polygons arrive by drawing (GlobeOnTrackPolygon), by picking an existing polygon on
 * the globe (Globe_MouseUp) or by importing a KML file (CutModelFromPolygons); each path writes to
 * both the layer and the dataset before refreshing. A left click in the tree sets the shared
 * pageLayer and lgdDataset fields that these toolbar actions rely on, and enables or disables the
 * buttons. Init must run before use, since it creates the root node and subscribes to layer-add
 * events.
 */
using CefSharp;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DalnoLin;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Core;
using DalnoLin.Frame;

namespace DalnoLin.BasePlugin
{
    public partial class Control_CutModel : XtraUserControl
    {
        /// <summary>
        /// Read through the singleton on every access, so it always returns the main form's current
        /// globe control.
        /// </summary>
        private SceneControl globe { get { return DalnoLin.Core.GarneVex.Instance.MainForm.GlobeControl; } }

        private IFormMain Main { get { return DalnoLin.Core.GarneVex.Instance.MainForm; } }

        /// <summary>
        /// The single top-level node; its data stays null, which is how treeView1_AfterCheckNode
        /// recognises it.
        /// </summary>
        private _TreeNode RootNode = null;

        Point curLocation;

        /// <summary>
        /// Layer chosen by the latest left click or edit command; draw, select and import show a
        /// prompt and stop while it is null.
        /// </summary>
        private GSOPageLODFeatureLayer pageLayer = null;

        private GSOLayer tempLODLayer = null;

        GSOFeature curFeature = null;

        /// <summary>
        /// Clip dataset belonging to pageLayer; it is reopened whenever pageLayer changes, and
        /// GlobeOnTrackPolygon opens it if it is still null.
        /// </summary>
        GSOFeatureDataset lgdDataset = null;

        public Control_CutModel()
        {
            InitializeComponent();
        }
        private void Control_CutModel_Load(object sender, EventArgs e)
        {
            // Double-click is handled by TreeView1_MouseDoubleClick to fly to the node, so the
            // built-in expand/collapse on double-click is switched off.
            treeView1.OptionsBehavior.AllowExpandOnDblClick = false;
            btn_selectPolygon.Enabled = false;
        }
        //初始化
        public void Init()
        {
            //创建ImageList对象
            ImageList il = new ImageList();
            // The three icons take indices 0, 1 and 2 in the order they are added.
            il.ColorDepth = ColorDepth.Depth24Bit;
            il.ImageSize = new Size(16, 16);
            il.Images.Add(DalnoLin.BasePlugin.Properties.Resources.设备列表);
            il.Images.Add(DalnoLin.BasePlugin.Properties.Resources.osgb);
            il.Images.Add(DalnoLin.BasePlugin.Properties.Resources.polygon);
            treeView1.StateImageList = il;
            // Clearing the nodes first means a repeated Init starts from an empty tree rather than
            // adding a second root.
            treeView1.Nodes.Clear();
            this.RootNode = new _TreeNode();
            this.RootNode.itemCaption = "模型裁剪面列表";
            this.RootNode.ImageKey = "设备列表";
            this.treeView1.addChildItem(this.RootNode);
            this.treeView1.GlobeControl = DalnoLin.Core.GarneVex.Instance.MainForm.GlobeControl;
            //节点刷新
            RefreshTreeNode(this.RootNode);
            // Subscribed after the first refresh, so later page-LOD layers added to the globe
            // rebuild the tree through AfterLayerAddRefNode.
            this.globe.AfterLayerAddEvent += AfterLayerAddRefNode;
        }

        /// <summary>
        /// 节点刷新
        /// </summary>
        private void RefreshTreeNode(_TreeNode RootNode)
        {
            // All children are removed and rebuilt: for each layer returned by getLayers with the
            // ".lfp" argument, a model node is added and createClipPolygonNode re-applies that
            // layer's polygons from its dataset. Any exception is only logged, so the tree can be
            // left partly built.
            try
            {
                RootNode.removeChildItemAll();
                //获取图层
                var layers = DalnoLin.BasePlugin.Classes.Utility.getLayers(globe, ".lfp");
                foreach (var layer in layers)
                {
                    var modelNode = new _TreeNode();
                    modelNode.ImageKey = "osgb";
                    modelNode.itemCaption = layer.Caption;
                    RootNode.addChildItem(modelNode);
                    modelNode.data = layer;
                    // The handle is looked up in the main form's layer tree by the layer's Name,
                    // which is also the file path used for the Cut dataset.
                    modelNode.LayerHandle = DalnoLin.Core.GarneVex.Instance.MainForm.TreeView.GetLayerHandleByDataPath(layer.Name);
                    // Model nodes always start checked, whatever the enable state of their clip
                    // polygons.
                    modelNode.itemChecked = CheckState.Checked;
                    createClipPolygonNode(layer, modelNode);
                    modelNode.Expend();
                }
                // After a refresh the root is focused; the button states set by the last click are
                // left as they were.
                treeView1.FocusNode = RootNode;
                if (tempLODLayer != null)
                {
                    tempLODLayer.RemoveAllFeature();
                }
            }
            catch(Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }
        /// <summary>
        /// 读取图层对应的裁剪面数据集，创建裁剪节点
        /// </summary>
        /// <param name="layer"></param>
        private void createClipPolygonNode(GSOLayer layer, _TreeNode RootNode)
        {
            try
            {
                // Example: a layer named "data\city.lfp" gives the dataset path
                // "data\cityCut.lgd"; the same expression is repeated wherever the Cut dataset is
                // opened.
                string dataset_lgd = Path.Combine(Path.GetDirectoryName(layer.Name), Path.GetFileNameWithoutExtension(layer.Name) + "Cut.lgd"); //图层要素存储的地方
                // The cast uses "as", so a file that is not a feature dataset yields null and the
                // GetAllFeatures call below throws, which the catch logs.
                var layerDataset = globe.Globe.DataManager.AddFileDataset(dataset_lgd) as GSOFeatureDataset;
                var lodLayer = layer as GSOPageLODFeatureLayer;
                // A layer that is not a page LOD layer gets a model node with no polygon children.
                // The dataset is still opened.
                if (lodLayer == null) return;
                // Clearing first stops every refresh from adding the same polygons to the layer
                // again.
                lodLayer.ClearClipPolygon3Ds();
                CreateCutPolygons(layerDataset, layerDataset.GetAllFeatures(), lodLayer, RootNode);
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }

        }

        private void endTrackPolygon()
        {
            // Clears the active mouse action so the globe goes back to normal interaction, then
            // redraws.
            DalnoLin.Core.MouseActionType.ActionType.ClearKeyAndAction();
            globe.Refresh();
        }
        /// <summary>
        /// Callback registered by btn_drawPolygon_Click; it runs when the user finishes a drawn
        /// shape, and only polygon geometry is acted on.
        /// </summary>
        public void GlobeOnTrackPolygon(MouseActionEventArgs e)
        {

            if (e.Feature == null)
                return;
            if (e.Feature.Geometry is GSOGeoPolygon3D)
            {
                try
                {
                    if (pageLayer == null)
                    {
                        XtraMessageBox.Show("请先选中要裁剪倾斜模型图层节点！", "提示");
                        return;
                    }
                    GSOGeoPolygon3D polygon = (GSOGeoPolygon3D)e.Feature.Geometry;
                    // The name uses the current count plus one: with two clip polygons on the
                    // layer the new one becomes "裁剪面_3". No collision check happens here;
                    // CreateCutPolygons resolves duplicates on the next refresh.
                    int count = pageLayer.ClipPolygon3DCount;
                    polygon.Name = "裁剪面_" + (++count).ToString();
                    pageLayer.AddClipPolygon3D(polygon, polygon.Name);

                    if (lgdDataset == null)
                    {
                        string dataset_lgd = Path.Combine(Path.GetDirectoryName(pageLayer.Name), Path.GetFileNameWithoutExtension(pageLayer.Name) + "Cut.lgd"); //图层要素存储的地方
                        lgdDataset = globe.Globe.DataManager.AddFileDataset(dataset_lgd) as GSOFeatureDataset;
                    }
                    GSOFeature clone = new GSOFeature();
                    // The geometry is cloned into a fresh feature because the drawn temporary
                    // feature is deleted a few lines later.
                    clone.Geometry = e.Feature.Geometry.Clone();
                    clone.Name = polygon.Name;
                    lgdDataset.AddFeature(clone);
                    // Saving right away writes the polygon to the Cut dataset, which the refresh
                    // below reads back.
                    lgdDataset.Save();
                    e.Feature?.Delete();

                    // The refresh clears the layer's clip polygons and re-adds them from the
                    // dataset, so the polygon added above is replaced by the stored copy.
                    RefreshTreeNode(RootNode);
                }
                catch (Exception ex)
                {
                    DalnoLin.Core.GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
                }
                finally
                {
                    // Runs on success, on error and also after the early return for a missing
                    // layer, so the draw action is always cleared once a polygon arrives.
                    endTrackPolygon();
                }
            }
        }
        /// <summary>
        /// After the edit form closes, the tree is rebuilt from the dataset so the form's saved
        /// changes appear.
        /// </summary>
        private void Yapinginfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            RefreshTreeNode(this.RootNode);
        }
        /// <summary>
        /// Acts on the focused node: a model node removes all of its clip polygons after
        /// confirmation, a polygon node removes just that one; the root or an unfocused tree does
        /// nothing beyond the prompt.
        /// </summary>
        private void btn_delete_ItemClick(object sender, EventArgs e)
        {
            try
            {
                _TreeNode node = this.treeView1.FocusNode as _TreeNode;
                if (node == null)
                {
                    XtraMessageBox.Show("请先选中要删除的裁剪面节点或者裁剪面所在倾斜模型图层节点！", "提示");
                    return;
                }
                if (node.data is GSOPageLODFeatureLayer)
                {
                    var message = "是否要删除此图层下的所有裁剪面？";
                    if (XtraMessageBox.Show(message, "删除全部裁剪面", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        var curlayer = node.data as GSOPageLODFeatureLayer;

                        string dataset_lgd = Path.Combine(Path.GetDirectoryName(curlayer.Name), Path.GetFileNameWithoutExtension(curlayer.Name) + "Cut.lgd"); //图层要素存储的地方
                        var dataset = globe.Globe.DataManager.AddFileDataset(dataset_lgd) as GSOFeatureDataset;
                        int featureCount = dataset.FeatureCount;
                        // Removing from the last index down keeps the lower indices valid while
                        // the collection shrinks.
                        for (int i = featureCount - 1; i >= 0; i--)
                        {
                            dataset.RemoveFeatureAt(i);
                        }
                        dataset.Save();
                        // Both the dataset and the layer's own clip list are emptied; the result
                        // of the layer Save is stored in rt but not checked.
                        curlayer.ClearClipPolygon3Ds();
                        bool rt = curlayer.Save();
                        node.removeChildItemAll();
                        globe.Globe.Refresh();
                    }
                }
                else if (node.data is GSOGeoPolygon3D)
                {
                    // A polygon node's parent is its model node, whose data holds the layer.
                    var curlayer = (node.ParentTreeNode as _TreeNode).data as GSOPageLODFeatureLayer;//图层要素存储的地方
                    string dataset_lgd = Path.Combine(Path.GetDirectoryName(curlayer.Name), Path.GetFileNameWithoutExtension(curlayer.Name) + "Cut.lgd");
                    var dataset = globe.Globe.DataManager.AddFileDataset(dataset_lgd) as GSOFeatureDataset;
                    if (curlayer == null) return;
                    string name = node.itemCaption;
                    // The polygon is found by its caption, which CreateCutPolygons set equal to
                    // the engine tag.
                    int index = curlayer.IndexOfClipPolygon3D(name);
                    bool flag = curlayer.RemoveClipPolygon3D(index);

                    int featureCount = dataset.FeatureCount;
                    // Only the first feature with a matching name is removed, and the loop stops
                    // at once so the shifted indices are never used.
                    for (int i = 0; i < featureCount; i++)
                    {
                        if (dataset.GetAllFeatures()[i].Name==name)
                        {
                            dataset.RemoveFeatureAt(i);
                            break;
                        }
                    }
                    dataset.Save();

                    // The dataset change is saved either way, but the tree node is removed only if
                    // the layer reported a successful removal.
                    if (flag)
                    {
                        node.Remove();
                        globe.Globe.Refresh();
                    }
                }

            }
            catch (Exception ex)
            {
                DalnoLin.Core.GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// When the alert's tag is a string, Explorer is opened with the "/select," argument so
        /// that file is highlighted.
        /// </summary>
        private void AlertMessgae_AlertClick(object sender, AlertClickEventArgs e)
        {
            try
            {
                if (e.Info.Tag is string)
                {
                    string filePath = e.Info.Tag as string;
                    Process.Start("explorer.exe", "/select," + filePath);
                }
            }
            catch (Exception ex)
            {
                DalnoLin.Core.GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// The Cut dataset is opened before the file dialog, so cancelling leaves it open but
        /// unchanged. Imported polygons are added to the layer and dataset, the layer is saved and
        /// the tree rebuilt.
        /// </summary>
        private void btn_import_ItemClick(object sender, EventArgs e)
        {
            try
            {
                //判断当前是否有图层选中 
                if (pageLayer==null)
                {
                    XtraMessageBox.Show("请先选中要裁剪的倾斜模型图层节点！", "提示");
                    return;
                }
                string dataset_lgd = Path.Combine(Path.GetDirectoryName(pageLayer.Name), Path.GetFileNameWithoutExtension(pageLayer.Name) + "Cut.lgd"); //图层要素存储的地方
                var cutDataset = globe.Globe.DataManager.AddFileDataset(dataset_lgd) as GSOFeatureDataset;
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.CheckFileExists = true;
                openFileDialog.Multiselect = false;
                openFileDialog.Filter = "KML图层(*.kml)|*.kml";
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The KML file is loaded through the data manager like any other feature dataset;
                // folders inside it are walked by CutModelFromPolygons.
                var dataset = globe.Globe.DataManager.AddFileDataset(openFileDialog.FileName) as GSOFeatureDataset;
                CutModelFromPolygons(dataset.GetAllFeatures(), cutDataset);
                pageLayer.Save();
                RefreshTreeNode(this.RootNode);
                DalnoLin.Core.GarneVex.Instance.LogManager.Logger.Info("导入成功");
            }
            catch (Exception ex)
            {
                DalnoLin.Core.GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        private void CheckNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            try
            {
                if (!(node.Tag is GSOPageLODFeatureLayer curlayer)) return;

                if (curlayer.ClipPolygon3DCount > 0) return;
            }
            catch (Exception ex)
            {
                DalnoLin.Core.GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Manual refresh: rebuilds the tree from the globe's layers and their Cut datasets.
        /// </summary>
        private void btn_ref_ItemClick(object sender, EventArgs e)
        {
            RefreshTreeNode(this.RootNode);
        }

        /// <summary>
        /// Only page-LOD layers trigger a rebuild; other layer types added to the globe leave the
        /// tree as it is.
        /// </summary>
        public void AfterLayerAddRefNode(object sender, AfterLayerAddEventArgs e)
        {
            if (e.Layer.Type == EnumLayerType.PageLODFeatureLayerType)
            {
                //节点刷新
                RefreshTreeNode(this.RootNode);
            }
        }

        /// <summary>
        /// Three cases: a model node selects its layer and enables all four buttons; a polygon node
        /// selects its parent's layer and enables only delete; anything else disables all four but
        /// keeps the previous pageLayer.
        /// </summary>
        private void listiew1_MouseClick(object sender, MouseEventArgs e)
        {
            //左击事件
            if (e.Button == MouseButtons.Left)
            {
                _TreeNode node = this.treeView1.FocusNode as _TreeNode;
                if (node == null) return;
                if (node.data is GSOPageLODFeatureLayer)
                {
                    var curlayer = node.data as GSOPageLODFeatureLayer;
                    pageLayer = curlayer;

                    string dataset_lgd = Path.Combine(Path.GetDirectoryName(pageLayer.Name), Path.GetFileNameWithoutExtension(pageLayer.Name) + "Cut.lgd"); //图层要素存储的地方
                    lgdDataset = globe.Globe.DataManager.AddFileDataset(dataset_lgd) as GSOFeatureDataset;

                    btn_drawPolygon.Enabled = true;
                    btn_import.Enabled = true;
                    btn_selectPolygon.Enabled = true;
                    btn_delete.Enabled = true;
                }
                else if (node.data is GSOGeoPolygon3D)
                {
                    // parentControl is the model node that owns this polygon node.
                    pageLayer = (node.parentControl.data as GSOPageLODFeatureLayer);

                    string dataset_lgd = Path.Combine(Path.GetDirectoryName(pageLayer.Name), Path.GetFileNameWithoutExtension(pageLayer.Name) + "Cut.lgd"); //图层要素存储的地方
                    lgdDataset = globe.Globe.DataManager.AddFileDataset(dataset_lgd) as GSOFeatureDataset;

                    btn_drawPolygon.Enabled = false;
                    btn_import.Enabled = false;
                    btn_selectPolygon.Enabled = false;
                    btn_delete.Enabled = true;
                }
                else
                {
                    btn_selectPolygon.Enabled = false;
                    btn_import.Enabled = false;
                    btn_drawPolygon.Enabled = false;
                    btn_delete.Enabled = false;
                }

                this.globe.Refresh();
            }
        }

        /// <summary>
        /// 树型控件双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A model node flies to the layer's extent, but only if the globe still contains a
            // layer with that name; a polygon node flies to its centre with the fixed arguments 0,
            // 0 and 100.
            try
            {
                if (e.Button != MouseButtons.Left)
                    return;

                _TreeNode node = this.treeView1.FocusNode as _TreeNode;
                if (node == null)
                    return;
                if (node.data is GSOLayer)
                {
                    GSOLayer layer = node.data as GSOLayer;
                    if (globe.IsLayerExist(layer.Name))
                    {
                        globe.Globe.FlyToLayerBox(layer);
                    }
                }
                else if (node.data is GSOGeoPolygon3D)
                {
                    GSOGeoPolygon3D curfeature = node.data as GSOGeoPolygon3D;
                    globe.Globe.FlyToPosition(curfeature.GeoCenterPoint, EnumAltitudeMode.AbsoluteAltitudeMode, 0, 0, 100);
                }

            }
            catch (Exception ex)
            {
                DalnoLin.Core.GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// 节点选中改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private void treeView1_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // The tree has three levels: root (null data), model layers and clip polygons. Each
            // affected polygon is found on its layer by caption, skipped when IndexOfClipPolygon3D
            // returns -1, and enabled or disabled to match the clicked node's check state.
            DevExpress.XtraTreeList.Nodes.TreeListNode node = e.Node;
            if (node != null)
            {
                // Each tree-list node carries its _TreeNode wrapper in Tag.
                _TreeNode CurrentNode = node.Tag as _TreeNode;
                if (CurrentNode.data is GSOPageLODFeatureLayer)
                {
                    var curlayer = CurrentNode.data as GSOPageLODFeatureLayer;
                    if (curlayer == null) return;
                    for (int j = 0; j < node.Nodes.Count; j++)
                    {
                        // Child check boxes are copied from the model node before the matching
                        // polygons are switched.
                        node.Nodes[j].Checked = node.Checked;
                        int index = curlayer.IndexOfClipPolygon3D((node.Nodes[j].Tag as _TreeNode).itemCaption);
                        if (index > -1)
                        {
                            // The state always comes from the clicked wrapper's own list node, so
                            // every child polygon follows the clicked model node.
                            var selectNode = CurrentNode.CurrentNode as DevExpress.XtraTreeList.Nodes.TreeListNode;
                            curlayer.SetClipPolygon3DEnable(index, selectNode.Checked);
                        }
                    }
                }
                else if (CurrentNode.data is GSOGeoPolygon3D)//第二层节点
                {
                    var curlayer = (CurrentNode.parentControl.data as GSOPageLODFeatureLayer);
                    if (curlayer == null) return;

                    int index = curlayer.IndexOfClipPolygon3D(CurrentNode.itemCaption);
                    if (index > -1)
                    {
                        var selectNode = CurrentNode.CurrentNode as DevExpress.XtraTreeList.Nodes.TreeListNode;
                        curlayer.SetClipPolygon3DEnable(index, selectNode.Checked);
                    }

                }
                else if (CurrentNode.data == null)//第一层节点
                {
                    // Every model node takes the root's check state; the return below ends the
                    // whole handler, skipping the refresh, at the first child that is not a
                    // page-LOD layer.
                    for (int i = 0; i < CurrentNode.childControls.Count; i++)//第二层节点
                    {
                        _TreeNode item = CurrentNode.childControls[i] as _TreeNode;
                        item.itemChecked = CurrentNode.itemChecked;
                        var curlayer = item.data as GSOPageLODFeatureLayer;
                        if (curlayer == null) return;
                        for (int j = 0; j < item.childControls.Count; j++)//第三层节点
                        {
                            int index = curlayer.IndexOfClipPolygon3D((item.childControls[j] as _TreeNode).itemCaption);
                            if (index > -1)
                            {
                                var selectNode = CurrentNode.CurrentNode as DevExpress.XtraTreeList.Nodes.TreeListNode;
                                curlayer.SetClipPolygon3DEnable(index, selectNode.Checked);
                            }
                        }
                    }
                }
                // Redraws the globe so the changed clip states show.
                this.globe.Refresh();
            }
        }

        private void TvLayersOnCustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
        }

        /// <summary>
        /// Works only on a polygon node: its parent supplies the layer, the polygon's Name is
        /// synced from the displayed text of column 0, and the modeless edit form triggers a
        /// refresh when it closes.
        /// </summary>
        private void barButtonItemEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var focusedNode = this.treeView1.FocusedNode;
            if ((focusedNode?.Tag as _TreeNode)?.data is GSOGeoPolygon3D)
            {

                pageLayer = (focusedNode.ParentNode.Tag as _TreeNode)?.data as GSOPageLODFeatureLayer;
                string dataset_lgd = Path.Combine(Path.GetDirectoryName(pageLayer.Name), Path.GetFileNameWithoutExtension(pageLayer.Name) + "Cut.lgd"); //图层要素存储的地方
                lgdDataset = globe.Globe.DataManager.AddFileDataset(dataset_lgd) as GSOFeatureDataset;

                GSOGeoPolygon3D polygon = (focusedNode.Tag as _TreeNode).data as GSOGeoPolygon3D;
                polygon.Name = focusedNode.GetDisplayText(0);
                var bf = new FrmYaPingInfoEdit(globe, pageLayer, polygon);
                bf.FormClosed += Yapinginfo_FormClosed;
                bf.Show();
            }

        }

        /// <summary>
        /// Switches the globe into object selection with Globe_MouseUp as the callback; a layer
        /// must be selected first.
        /// </summary>
        private void btn_selectPolygon_Click(object sender, EventArgs e)
        {
            try
            {
                if (pageLayer == null)
                {
                    XtraMessageBox.Show("请先选中要裁剪的倾斜模型图层节点！", "提示");
                    return;
                }
                DalnoLin.Core.MouseActionType.ActionType.AddAction(EnumMouseAction.SelectObject, Globe_MouseUp, null, "");
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// The geometry of the globe's selected object is hidden and then used directly, without
        /// cloning, both for the stored feature and for the clip polygon. The selection action is
        /// cleared only after a polygon is picked, so clicks on other objects keep selection mode
        /// active.
        /// </summary>
        private void Globe_MouseUp(MouseActionEventArgs e)
        {
            if (e.Feature?.Geometry is GSOGeoPolygon3D)
            {
                GSOGeoPolygon3D polygon = globe.Globe.SelectedObject.Geometry as GSOGeoPolygon3D;
                globe.Globe.SelectedObject.Visible = false;

                // Same naming as for drawn polygons: current count plus one.
                string polygonName = "裁剪面_" + (pageLayer.ClipPolygon3DCount + 1).ToString();
                string dataset_lgd = Path.Combine(Path.GetDirectoryName(pageLayer.Name), Path.GetFileNameWithoutExtension(pageLayer.Name) + "Cut.lgd"); //图层要素存储的地方
                lgdDataset = globe.Globe.DataManager.AddFileDataset(dataset_lgd) as GSOFeatureDataset;
                GSOFeature clone = new GSOFeature();
                clone.Name = polygonName;
                clone.Geometry = polygon;
                lgdDataset.AddFeature(clone);
                lgdDataset.Save();

                pageLayer.AddClipPolygon3D(polygon, polygonName);
                RefreshTreeNode(this.RootNode);

                DalnoLin.Core.MouseActionType.ActionType.ClearKeyAndAction();
            }
        }

        /// <summary>
        /// Every clip polygon currently enabled on the layer is switched off before drawing mode
        /// starts with GlobeOnTrackPolygon as the callback.
        /// </summary>
        private void btn_drawPolygon_Click(object sender, EventArgs e)
        {
            try
            {
                if (pageLayer == null)
                {
                    XtraMessageBox.Show("请先选中要裁剪的倾斜模型图层节点！", "提示");
                    return;
                }
                for (int i = 0; i < pageLayer.ClipPolygon3DCount; i++)
                {
                    string name = pageLayer.GetClipPolygon3DTag(i);
                    if (pageLayer.IsClipPolygon3DEnable(i))
                    {
                        pageLayer.SetClipPolygon3DEnable(i, false);
                    }
                }
                DalnoLin.Core.MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolygon, GlobeOnTrackPolygon, null, "");
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }

        }

        #region 模型裁剪面要素处理方法
       
        /// <summary>
        /// 将要素中的面添加为当前倾斜模型的裁剪面，并保存到裁剪面数据集
        /// </summary>
        /// <param name="features"></param>
        /// <param name="layer"></param>
        private void CutModelFromPolygons(GSOFeatures features, GSOFeatureDataset layer = null)
        {
            // Folders are walked recursively. The tag is computed after each add, so tags run in
            // sequence: with three polygons on the layer, two imported polygons become "裁剪面_4" and
            // "裁剪面_5". When a dataset is passed, each feature is renamed, added as is (not cloned)
            // and saved one by one.
            for (int i = 0; i < features.Length; i++)
            {
                if (features[i] is GSOFeatureFolder)
                {
                    CutModelFromPolygons((features[i] as GSOFeatureFolder).Features, layer);
                }
                else if (features[i].Geometry is GSOGeoPolygon3D)
                {
                    string enginetag = "裁剪面_" + (pageLayer.ClipPolygon3DCount + 1).ToString();
                    pageLayer.AddClipPolygon3D(features[i].Geometry as GSOGeoPolygon3D, enginetag);
                    if (layer != null)
                    {
                        features[i].Name = enginetag;
                        layer.AddFeature(features[i]);
                        layer.Save();
                    }
                }
            }
        }

        private void CreateCutPolygons(GSOFeatureDataset dataset, GSOFeatures features, GSOPageLODFeatureLayer layer, _TreeNode rootNode)
        {
            // Maps the zero-based position each polygon takes on the layer to its tag; each
            // recursive call for a folder starts its own dictionary, so name checks only cover
            // polygons at the same folder level.
            Dictionary<int, string> dic = new Dictionary<int, string>();
            for (int i = 0; i < features.Length; i++)
            {
                if (features[i] is GSOFeatureFolder)
                {
                    CreateCutPolygons(dataset, (features[i] as GSOFeatureFolder).Features, layer, rootNode);
                }
                else if (features[i].Geometry is GSOGeoPolygon3D)
                {
                    string enginetag = "裁剪面_" + (layer.ClipPolygon3DCount + 1).ToString();
                    // A stored name containing the marker text is kept as the tag instead of the
                    // numbered default.
                    if (features[i].Name.Contains("裁剪面"))
                    {
                        enginetag = features[i].Name;
                    }
                    // Example: with "裁剪面_1" and "裁剪面_2" already used and two polygons on the
                    // layer, a feature also named "裁剪面_2" gets count 3, is found in the dictionary
                    // and is renamed to "裁剪面_4".
                    CheckNameUnique(dic, ref enginetag, layer.ClipPolygon3DCount + 1);//检查重名
                    // The feature is renamed only in memory; nothing here saves the dataset.
                    features[i].Name = enginetag;
                    // The key is the layer count before the add, which equals the index the
                    // polygon is about to take.
                    dic.Add(layer.ClipPolygon3DCount, enginetag);
                    layer.AddClipPolygon3D(features[i].Geometry as GSOGeoPolygon3D, enginetag);
                    _TreeNode clipNode = new _TreeNode();
                    clipNode.ImageKey = "面";
                    GSOGeoPolygon3D fea = features[i].Geometry as GSOGeoPolygon3D;
                    clipNode.itemCaption = enginetag;
                    clipNode.controlKey = enginetag;
                    rootNode.addChildItem(clipNode);
                    clipNode.data = fea;
                    // The check box mirrors the enable state queried with the loop index i.
                    clipNode.itemChecked = layer.IsClipPolygon3DEnable(i) ? CheckState.Checked : CheckState.Unchecked;
                }
            }


        }
        /// <summary>
        /// Recurses with a rising number until the name is not among the dictionary's values;
        /// because the dictionary is finite, this always ends.
        /// </summary>
        private void CheckNameUnique(Dictionary<int, string> dic, ref string name, int count)
        {
            if (dic.ContainsValue(name))
            {
                name = "裁剪面_" + (count + 1).ToString();
                CheckNameUnique(dic, ref name, count + 1);
            }
        }
        #endregion
    }

}
