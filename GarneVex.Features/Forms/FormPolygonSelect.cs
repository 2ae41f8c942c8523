/*
 * Lets the user pick, from the given layer nodes, the features that fall in or touch a selecting
 * polygon, then export the chosen ones to a .tpkg package without their attributes. On Load,
 * InitTreeNode first tests each layer's bounding rectangle against the polygon, then tests
 * features one by one and builds a two-level tree of TxNode rows kept in _txnodes. The
 * geometry-type and visibility boxes set each row's Visible flag, the select-all box and tree
 * ticks set CheckState, and a feature counts for the label and the export only when it is both
 * Visible and Checked. Export builds and saves the package on a worker task and reports back
 * through BeginInvoke.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarneVex.Controls;
using GarneVex.Controls.Entity.Control;
using GarneVex.Controls.Entity.Control.TreeView;
using GarneVex.Controls.FormBase;
using GarneVex.Controls.UserControl;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Data;
using DalnoLin.Scene;
using DalnoLin.Utility;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// Dialog that lists the features of the given layers lying in or touching the selecting
    /// polygon, one tree level per layer, and exports the visible, ticked ones without attributes
    /// to a .tpkg file.
    /// </summary>
    public class FormPolygonSelect : XtraFormBase
    {
        /// <summary>
        /// Source layer nodes passed to the constructor. Only InitTreeNode reads them, to find
        /// candidate layers.
        /// </summary>
        private List<ITxNode> _nodes = null;
        /// <summary>
        /// Tree control created in code rather than by the designer, and docked to fill
        /// panelControl3.
        /// </summary>
        private TxTreeList tree = null;
        /// <summary>
        /// Feature that holds the selecting polygon. Its geometry is cast to PolygonGeometry for
        /// every spatial test, and its Caption seeds the default export file name.
        /// </summary>
        private TxFeature _featureNode = null;
        /// <summary>
        /// Layer rows that survived filtering. This list is the tree's data source, and every
        /// handler, the counter and the export walk it.
        /// </summary>
        private List<ITxTreeNode> _txnodes = null;
        /// <summary>
        /// The nodes are the layer nodes to search, and featureNode holds the selecting polygon.
        /// The tree is filled on Load, not here.
        /// </summary>
        public FormPolygonSelect(List<ITxNode> nodes, TxFeature featureNode)
        {
            InitializeComponent();
            tree = new TxTreeList();
            tree.Dock = DockStyle.Fill;
            panelControl3.Controls.Add(tree);
            // Ticks made by the user in the tree go through Tree_AfterCheckNode, which keeps the
            // select-all box and the count label in step.
            tree.AfterCheckNode += Tree_AfterCheckNode;
            // Starts empty, and InitTreeNode appends to it during Load, so the handlers see an
            // empty list until the form has loaded.
            _txnodes = new List<ITxTreeNode>();
            _featureNode = featureNode;
            _nodes = nodes;
        }
        /// <summary>
        /// Runs after a tree node's tick changes. It recomputes the select-all box from the layer
        /// rows and refreshes the count of visible, ticked features.
        /// </summary>
        private void Tree_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // Detach the select-all handler while its box is set from the tree state; otherwise
            // setting Checked would run chkAllSelect_CheckedChanged and push that state back onto
            // every visible feature.
            chkAllSelect.CheckedChanged-= chkAllSelect_CheckedChanged;
            bool allChecked = true;
            // Only layer nodes are checked here, so the box is ticked only when every layer node
            // is Checked.
            foreach(TxNode item in _txnodes)
            {
                if(item.CheckState!= CheckState.Checked)
                {
                    allChecked = false;
                }
            }
            chkAllSelect.Checked = allChecked;
            // The count is taken after the tick has landed, so the label reflects the node just
            // changed.
            int nCount = StatisticVisibleNodeCount();
            lblCountText.Text = "合计：" + nCount.ToString() + "个";
            // Reattached last, so later user clicks on the select-all box work again.
            chkAllSelect.CheckedChanged+=chkAllSelect_CheckedChanged;
        }
        /// <summary>
        /// Walks the children of item and appends a row for each matching feature to newNode.Nodes.
        /// bDirectAdd chooses between taking every feature and running a per-feature 2D relation
        /// test against the selecting polygon.
        /// </summary>
        private void AddIntersectFeature(ITxNode item,TxNode newNode,bool bDirectAdd)
        {
            // Read once per call, including each recursive call, and reused for every feature
            // tested in this group.
            PolygonGeometry polygon = _featureNode.Fture.Geometry as PolygonGeometry;
            foreach (ITxNode node in item.TxNodes)
            {
                // The selecting polygon is skipped so it is never listed among its own results.
                if (node.TxNodeType == NodeType.Feature && node != _featureNode)
                {
                    TxNode child = new TxNode();
                    child.Name = node.NodeCaption;
                    // New feature rows start ticked and visible, matching the designer defaults of
                    // the select-all and filter boxes, which all start ticked.
                    child.CheckState = CheckState.Checked;
                    child.Visible = true;
                    child.ImageKey = node.ImageKey;
                    // Holds a reference to the scene's feature. The export clones it before
                    // stripping attributes.
                    child.feature = (node as TxFeature).Fture;
                    Feature feature = (node as TxFeature).Fture;
                    Geometry geometry = feature.Geometry;
                    // When the layer's bounds were reported as Contains, every feature is taken
                    // without a per-feature geometry test.
                    if (bDirectAdd)
                    {
                        // Nodes is created only when the first match is added. A layer with no
                        // match keeps Nodes null, which InitTreeNode relies on to drop it.
                        if (newNode.Nodes == null)
                        {
                            newNode.Nodes = new List<ITxTreeNode>();
                        }
                        newNode.Nodes.Add(child);
                    }
                    else
                    {
                        // Tests the feature's geometry against the polygon. Only the Intersect and
                        // Inside results add a row, and any other status leaves the feature out.
                        EnumGeometrySpatialStatus status = GeometryUtility.CheckSpatialRelation2D(geometry, polygon);
                        if (status == EnumGeometrySpatialStatus.Intersect || status == EnumGeometrySpatialStatus.Inside)
                        {
                            if (newNode.Nodes == null)
                            {
                                newNode.Nodes = new List<ITxTreeNode>();
                            }
                            newNode.Nodes.Add(child);
                        }
                    }
                }
                else if (node.TxNodeType == NodeType.FeatureGroup)
                {
                    // Nested groups are walked recursively, and their features go directly under
                    // the same layer node, so the tree is always two levels deep.
                    AddIntersectFeature(node, newNode, bDirectAdd);
                }
            }
        }
        /// <summary>
        /// Same steps as Tree_AfterCheckNode: it detaches the select-all handler, recomputes the
        /// box from the layer rows, refreshes the count, then reattaches the handler.
        /// </summary>
        private void Node_CheckSateChanged(object sender, EventArgs e)
        {
            chkAllSelect.CheckedChanged -= chkAllSelect_CheckedChanged;
            bool allChecked = true;
            foreach (TxNode item in _txnodes)
            {
                if (item.CheckState != CheckState.Checked)
                {
                    allChecked = false;
                }
            }
            chkAllSelect.Checked = allChecked;
            int nCount = StatisticVisibleNodeCount();
            lblCountText.Text = "合计：" + nCount.ToString() + "个";
            chkAllSelect.CheckedChanged += chkAllSelect_CheckedChanged;
        }
        /// <summary>
        /// Builds _txnodes from _nodes. It uses a cheap bounding-rectangle test per layer, a
        /// per-feature test only when needed, and keeps only layers with at least one matching
        /// feature.
        /// </summary>
        private void InitTreeNode()
        {
            // Reuse the main tree's image list so each ImageKey copied from a source node shows
            // the same icon.
            _TreeViewList treeList = VelviVio.Instance.MainForm.TreeView as _TreeViewList;
            ImageList imgList = treeList.StateImageList as ImageList;
            tree.SetImageList(imgList);
            PolygonGeometry polygon = _featureNode.Fture.Geometry as PolygonGeometry;
            foreach (ITxNode item in _nodes)
            {
                FeatureLayer layer = item.TxLayer as FeatureLayer;
                string layerName = layer.Url;
                // The whole layer is skipped when its rectangle neither intersects nor reports
                // Inside relative to the polygon, so none of its features are visited.
                EnumGeometrySpatialStatus status = CheckLayerIsIntersectWithPolygon(layer, polygon);
                if (status == EnumGeometrySpatialStatus.Intersect || status == EnumGeometrySpatialStatus.Inside)
                {
                    TxNode layerNode = new TxNode();
                    layerNode.Name = item.NodeCaption;
                    // Layer rows start ticked, which keeps Tree_AfterCheckNode's all-checked test
                    // true until the user unticks something.
                    layerNode.CheckState = CheckState.Checked;
                    layerNode.Visible = true;
                    layerNode.ImageKey = item.ImageKey;
                    layerNode.layer = (item.TxLayer as FeatureLayer);
                    // Contains lets AddIntersectFeature skip the per-feature test; Intersects
                    // makes it test each feature.
                    bool bDirect = status == EnumGeometrySpatialStatus.Inside ? true : false;
                    AddIntersectFeature(item, layerNode, bDirect);
                    // Layers whose bounds match but that have no matching feature are left out.
                    if(layerNode.Nodes != null && layerNode.Nodes.Count > 0)
                    {
                        _txnodes.Add(layerNode);
                    }
                }
            }
            // With no layer left, the dialog closes during Load and the message goes to the main
            // form's output.
            if(_txnodes.Count > 0)
            {
                // The tree is bound only when at least one layer row exists.
                tree.SetDataSource(_txnodes);
                tree.ExpandAll();
            }
            else
            {
                this.Close();
                VelviVio.Instance.MainForm.Output("未找到符合条件的要素", InfoType.Error);
            }
        }
        /// <summary>
        /// Runs once when the form loads. It builds the tree, then replaces the designer's
        /// placeholder count text with the real count.
        /// </summary>
        private void FormPolygonSelect_Load(object sender, EventArgs e)
        {
            InitTreeNode();
            int nCount = StatisticVisibleNodeCount();
            lblCountText.Text = "合计："+nCount.ToString()+"个";
        }
        /// <summary>
        /// Compares the layer's bounding rectangle, not its features, with the polygon. This gives
        /// a cheap test before any per-feature work.
        /// </summary>
        public EnumGeometrySpatialStatus CheckLayerIsIntersectWithPolygon(Layer layer, PolygonGeometry polygon)
        {            
            // Only the layer's rectangle is used. For example, West 100, East 101, North 31 and
            // South 30 give the ring (100,31), (101,31), (101,30), (100,30).
            BoundingRegion region = layer.BoundingRegion;
            GlobeRectangle rect = region.Rectangle;
            // Height is fixed at 0 because only the 2D relation is tested.
            GeoPoint p1 = new GeoPoint(rect.West, rect.North, 0);
            GeoPoint p2 = new GeoPoint(rect.East, rect.North, 0);
            GeoPoint p3 = new GeoPoint(rect.West, rect.South, 0);
            GeoPoint p4 = new GeoPoint(rect.East, rect.South, 0);
            PolygonGeometry polygon2D = new PolygonGeometry();
            PolygonHierarchy hierarchy = new PolygonHierarchy();
            // The corners are ordered NW, NE, SE, SW so the ring runs round the rectangle instead
            // of crossing itself.
            hierarchy.Positions = new GeoPoint[] { p1, p2, p4, p3 };
            polygon2D.Hierarchy = hierarchy;
            EnumGeometrySpatialStatus status = GeometryUtility.CheckSpatialRelation2D(polygon2D, polygon);
            return status;
        }
        /// <summary>
        /// Shows the layer node when any of its children is shown, for example 2 shown and 1 hidden,
        /// and hides it only when all its children are hidden.
        /// </summary>
        private void ModifyLayerNodeVisible(TxNode item)
        {
            // Counts shown and hidden children. The caller must pass a row whose Nodes is not
            // null, because the loop reads it directly.
            int nVisibleCount = 0;
            int nHiddenCount = 0;
            foreach (TxNode subItem in item.Nodes)
            {
                if(subItem.Visible)
                {
                    nVisibleCount++;
                }
                else
                {
                    nHiddenCount++;
                }
            }
            if (nVisibleCount > 0)
            {
                item.TreeListNode.Visible = item.Visible = true;
            }
            else if (nHiddenCount == item.Nodes.Count)
            {
                item.TreeListNode.Visible=item.Visible = false;
            }
        }
        /// <summary>
        /// Shared handler for all five filter boxes. Each call recomputes every feature row's
        /// visibility from the current box states, so the order of clicks does not matter.
        /// </summary>
        private void chkGeometryOrVisible_CheckedChanged(object sender, EventArgs e)
        {
            // Batch the visibility changes so the tree redraws once at EndUpdate.
            tree.BeginUpdate();
            foreach(TxNode node in _txnodes)
            {
                if(node.Nodes!= null)
                {
                    foreach(TxNode subNode in node.Nodes)
                    {
                        // A geometry outside the point, line and polygon families stays false, so
                        // it is hidden whatever boxes are ticked.
                        bool bGeoTypeCheck = false;
                        // Compares the geometry type and the GeometryType members as ints. The
                        // type picks which type box applies to this feature.
                        if((int)subNode.feature.Geometry.Type==(int)GeometryType.Point ||
                            (int)subNode.feature.Geometry.Type == (int)GeometryType.Point)
                        {
                            bGeoTypeCheck = chkPoint.Checked;
                        }else if ((int)subNode.feature.Geometry.Type == (int)GeometryType.Polyline ||
                            (int)subNode.feature.Geometry.Type == (int)GeometryType.Polyline)
                        {
                            bGeoTypeCheck = chkPolyline.Checked;
                        }else if ((int)subNode.feature.Geometry.Type == (int)GeometryType.Polygon ||
                            (int)subNode.feature.Geometry.Type == (int)GeometryType.Polygon)
                        {
                            bGeoTypeCheck = chkPolygon.Checked;
                        }

                        // The feature's own Show flag decides which visibility box applies. The
                        // data node and the tree row are both set so counting and export see the
                        // same state.
                        if (subNode.feature.Show)
                        {
                            subNode.TreeListNode.Visible = chkVisibleFeature.Checked && bGeoTypeCheck;
                            subNode.Visible = chkVisibleFeature.Checked && bGeoTypeCheck;
                        }
                        else
                        {
                            subNode.TreeListNode.Visible = chkHiddenFeature.Checked && bGeoTypeCheck;
                            subNode.Visible = chkHiddenFeature.Checked && bGeoTypeCheck;
                        }
                    }
                    //更新Node的可见性
                    ModifyLayerNodeVisible(node);
                    // Recomputed after each layer, so the label shows the final total once the
                    // last layer is done.
                    int nCount = StatisticVisibleNodeCount();
                    lblCountText.Text = "合计：" + nCount.ToString() + "个";
                }
            }
            tree.EndUpdate();
        }
        /// <summary>
        /// Runs when the select-all box changes, other than when the tree handlers set it, since
        /// they detach this handler first. It pushes the box's state onto the visible feature rows
        /// and onto every layer row.
        /// </summary>
        private void chkAllSelect_CheckedChanged(object sender, EventArgs e)
        {
            foreach(TxNode node in _txnodes)
            {
                if(node.Nodes != null)
                {
                    foreach(TxNode subNode in node.Nodes)
                    {
                        // Hidden features keep their check state, so select-all only affects what
                        // the filters currently show.
                        if (subNode.Visible)
                        {
                            // The data row and the tree row are both written, so the counter and
                            // the export read the new state.
                            subNode.TreeListNode.CheckState = subNode.CheckState = chkAllSelect.CheckState;
                        }
                    }
                    // The layer node takes the select-all state even when some of its children are
                    // hidden.
                    node.TreeListNode.CheckState=node.CheckState =chkAllSelect.CheckState;
                    int nCount = StatisticVisibleNodeCount();
                    lblCountText.Text = "合计：" + nCount.ToString() + "个";
                }
            }
        }

        /// <summary>
        /// Counts feature rows that are both Visible and Checked across all layers. For example,
        /// layers of 3 and 2 features with one hidden and one unticked give 3. Layer rows
        /// themselves are never counted.
        /// </summary>
        private int StatisticVisibleNodeCount()
        {
            int nCount = 0;
            foreach(TxNode node in _txnodes)
            {
                if(node.Nodes != null)
                {
                    foreach(TxNode subNode in node.Nodes)
                    {
                        // Visible and Checked together is the same rule the export uses, so the
                        // label matches what will be written.
                        if (subNode.Visible && subNode.CheckState == CheckState.Checked) 
                        {
                            nCount++;
                        }
                    }
                }
            }
            return nCount;
        }
        /// <summary>
        /// Export flow: it counts the selection, asks for a target path, removes any old file,
        /// hides the dialog, shows a progress form, then builds and saves the package on a worker
        /// task.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //埋点
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(5104);
            });
            // Uses the same Visible-and-Checked rule as the export loop, so a zero here means
            // nothing would be written.
            int nCount = StatisticVisibleNodeCount();
            // Nothing visible and ticked: prompt and leave the dialog open.
            if(nCount == 0)
            {
                XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, "请先勾选要导出的要素之后再导出", "提示", MessageBoxButtons.OK);
                return;
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "(*.tpkg)|*.tpkg";
            saveFileDialog.Title = "导出";
            saveFileDialog.AddExtension = true;
            // The default name is the polygon feature's caption followed by a fixed suffix and the
            // .tpkg extension.
            saveFileDialog.FileName = _featureNode.Caption + "_矢量要素.tpkg";
            // Cancelling the save dialog returns with the form still shown and nothing changed.
            if (saveFileDialog.ShowDialog()== DialogResult.OK)
            {
                string strFileName = saveFileDialog.FileName;
                // Remove any existing file so the package is written fresh. A failed delete is
                // ignored and the export continues.
                if (System.IO.File.Exists(strFileName))
                {
                    try
                    {
                        System.IO.File.Delete(strFileName);
                    }
                    catch(Exception)
                    {

                    }
                }
                // Hide rather than close: the form must keep its handle for the BeginInvoke calls
                // from the worker task.
                this.Hide();
                FormSimpleProgress formProgress = new FormSimpleProgress();
                // The progress form is placed over the main form. Each worker outcome closes it on
                // the UI thread.
                formProgress.FrmShow(VelviVio.Instance.MainForm as Form, EnumLocation.Center);
                // Building and saving run off the UI thread. Every UI update afterwards is
                // marshalled back with BeginInvoke.
                Task.Run(() =>
                {
                    try
                    {
                    // Creates the target layer at the chosen path. It is made editable and
                    // selectable before groups are added.
                    FeatureLayer featurelayer = new FeatureLayer(strFileName);
                    featurelayer.Editable = true;
                    featurelayer.Selectable = true;
                    // Layers and, below, their features are walked in reverse list order. Each
                    // kept layer becomes one FeatureGroup under the new layer's Root.
                    foreach (TxNode node in Enumerable.Reverse(_txnodes))
                    {
                        if (node.Nodes != null)
                        {
                            FeatureGroup group = new FeatureGroup();
                            string name = node.Name;
                            // Strips ".tpkg" from the layer caption case-insensitively, for
                            // example "Roads.TPKG" becomes the group name "Roads".
                            string strName = System.Text.RegularExpressions.Regex.Replace(name, ".tpkg", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            group.Name = strName;
                            foreach (TxNode subNode in Enumerable.Reverse(node.Nodes))
                            {
                                if (subNode.Visible && subNode.CheckState == CheckState.Checked)
                                {
                                    // Work on a clone so removing attributes leaves the source
                                    // feature in the scene unchanged.
                                    Feature feature = subNode.feature.Clone();
                                    // Attributes are removed from the clone using the source
                                    // feature's own layer.
                                    FeatureMethEx.RemoveAllAttribute(feature, subNode.feature.Layer as FeatureLayer);
                                    group.Add(feature);
                                }
                            }
                            // Layers with nothing visible and ticked add no empty group.
                            if (group.Length > 0)
                            {
                                featurelayer.Root.Add(group);
                            }
                        }
                    }
                    // Save reports failure by returning false. That case, and any exception thrown
                    // while building or saving, show the same failure message.
                    bool bSave = featurelayer.Save();
                    // The layer is disposed before the result is reported, so the file is no
                    // longer held when the folder is opened.
                    featurelayer.Dispose();
                    if (bSave)
                    {
                        // BeginInvoke on this hidden form runs the callback on the UI thread that
                        // owns the controls.
                        this.BeginInvoke((MethodInvoker)(() =>
                        {
                            formProgress.Close();
                            // The Yes button opens the folder and the Cancel button only
                            // acknowledges.
                            DevExpress.XtraEditors.XtraMessageBoxArgs args = MessageArgs.GetYesCancel(VelviVio.Instance.MainForm as Form, "提示",
                            "<p>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;导出成功！</p>",
                            MessageBoxIcon.None, " 打开文件夹 ", "确定");
                            DialogResult result = XtraMessageBox.Show(args);
                            if (result == DialogResult.Yes)
                            {
                                // Opens Explorer with the exported file selected. The path is
                                // quoted so spaces survive.
                                System.Diagnostics.Process.Start("explorer.exe", @"/select,""" + strFileName + "\"");
                            }
                            // DialogResult is set to OK only on a successful save.
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }));

                    }
                    else
                    {
                        this.BeginInvoke((MethodInvoker)(() =>
                        {
                            formProgress.Close();
                            XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, "导出失败！", "提示", MessageBoxButtons.OK);
                        }));
                    }
                    }
                    catch (Exception)
                    {
                        this.BeginInvoke((MethodInvoker)(() =>
                        {
                            formProgress.Close();
                            XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, "导出失败！", "提示", MessageBoxButtons.OK);
                        }));
                    }
                });
            }
        }
        /// <summary>
        /// Closes without setting DialogResult here. Only a successful export sets OK.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Row data for TxTreeList. Visible and CheckState are kept alongside TreeListNode, and the
        /// code writes both together. Layer nodes carry layer, and feature nodes carry feature.
        /// </summary>
        private class TxNode : ITxTreeNode
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public CheckState CheckState { get; set; }
            public bool Visible { get;set; }
            public List<ITxTreeNode> Nodes { get; set; }
            /// <summary>
            /// Row in the tree control bound to this node. The handlers write its Visible and
            /// CheckState along with the node's own properties.
            /// </summary>
            public DevExpress.XtraTreeList.Nodes.TreeListNode TreeListNode { get;set; }
            public string ImageKey { get; set; }
            /// <summary>
            /// Set only on feature rows. The filter handler reads its Geometry.Type and Show, and
            /// the export clones it.
            /// </summary>
            public Feature feature { get;set; }
            /// <summary>
            /// Set only on layer rows. It is not read after InitTreeNode.
            /// </summary>
            public FeatureLayer layer { get;set; }
            public FeatureGroup group { get; set; }
            public void DoubleClick()
            {
            }
        }
        /// <summary>
        /// 必要的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Frees only the designer's component container before the base form's cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblCountText = new DevExpress.XtraEditors.LabelControl();
            this.chkAllSelect = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkPolygon = new DevExpress.XtraEditors.CheckEdit();
            this.chkHiddenFeature = new DevExpress.XtraEditors.CheckEdit();
            this.chkVisibleFeature = new DevExpress.XtraEditors.CheckEdit();
            this.chkPolyline = new DevExpress.XtraEditors.CheckEdit();
            this.chkPoint = new DevExpress.XtraEditors.CheckEdit();
            this.lblVisibility = new DevExpress.XtraEditors.LabelControl();
            this.lblType = new DevExpress.XtraEditors.LabelControl();
            this.panelControlTree = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllSelect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPolygon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHiddenFeature.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVisibleFeature.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPolyline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTree)).BeginInit();
            this.panelControlTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(277, 393);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "导出";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(341, 393);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblCountText
            // 
            this.lblCountText.Appearance.Options.UseTextOptions = true;
            this.lblCountText.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblCountText.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblCountText.Location = new System.Drawing.Point(66, 4);
            this.lblCountText.Margin = new System.Windows.Forms.Padding(4);
            this.lblCountText.Name = "lblCountText";
            this.lblCountText.Size = new System.Drawing.Size(55, 14);
            this.lblCountText.TabIndex = 3;
            this.lblCountText.Text = "合计：1个";
            // 
            // chkAllSelect
            // 
            this.chkAllSelect.EditValue = true;
            this.chkAllSelect.Location = new System.Drawing.Point(7, 6);
            this.chkAllSelect.Margin = new System.Windows.Forms.Padding(4);
            this.chkAllSelect.Name = "chkAllSelect";
            this.chkAllSelect.Properties.Caption = "全选";
            this.chkAllSelect.Size = new System.Drawing.Size(56, 20);
            this.chkAllSelect.TabIndex = 4;
            this.chkAllSelect.CheckedChanged += new System.EventHandler(this.chkAllSelect_CheckedChanged);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.chkPolygon);
            this.panelControl1.Controls.Add(this.chkHiddenFeature);
            this.panelControl1.Controls.Add(this.chkVisibleFeature);
            this.panelControl1.Controls.Add(this.chkPolyline);
            this.panelControl1.Controls.Add(this.chkPoint);
            this.panelControl1.Controls.Add(this.lblVisibility);
            this.panelControl1.Controls.Add(this.lblType);
            this.panelControl1.Location = new System.Drawing.Point(7, 0);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(392, 70);
            this.panelControl1.TabIndex = 5;
            // 
            // chkPolygon
            // 
            this.chkPolygon.EditValue = true;
            this.chkPolygon.Location = new System.Drawing.Point(287, 9);
            this.chkPolygon.Margin = new System.Windows.Forms.Padding(4);
            this.chkPolygon.Name = "chkPolygon";
            this.chkPolygon.Properties.Caption = "面要素";
            this.chkPolygon.Size = new System.Drawing.Size(88, 20);
            this.chkPolygon.TabIndex = 1;
            this.chkPolygon.CheckedChanged += new System.EventHandler(this.chkGeometryOrVisible_CheckedChanged);
            // 
            // chkHiddenFeature
            // 
            this.chkHiddenFeature.EditValue = true;
            this.chkHiddenFeature.Location = new System.Drawing.Point(177, 37);
            this.chkHiddenFeature.Margin = new System.Windows.Forms.Padding(4);
            this.chkHiddenFeature.Name = "chkHiddenFeature";
            this.chkHiddenFeature.Properties.Caption = "隐藏的要素";
            this.chkHiddenFeature.Size = new System.Drawing.Size(88, 20);
            this.chkHiddenFeature.TabIndex = 1;
            this.chkHiddenFeature.CheckedChanged += new System.EventHandler(this.chkGeometryOrVisible_CheckedChanged);
            // 
            // chkVisibleFeature
            // 
            this.chkVisibleFeature.EditValue = true;
            this.chkVisibleFeature.Location = new System.Drawing.Point(67, 37);
            this.chkVisibleFeature.Margin = new System.Windows.Forms.Padding(4);
            this.chkVisibleFeature.Name = "chkVisibleFeature";
            this.chkVisibleFeature.Properties.Caption = "显示的要素";
            this.chkVisibleFeature.Size = new System.Drawing.Size(106, 20);
            this.chkVisibleFeature.TabIndex = 1;
            this.chkVisibleFeature.CheckedChanged += new System.EventHandler(this.chkGeometryOrVisible_CheckedChanged);
            // 
            // chkPolyline
            // 
            this.chkPolyline.EditValue = true;
            this.chkPolyline.Location = new System.Drawing.Point(177, 9);
            this.chkPolyline.Margin = new System.Windows.Forms.Padding(4);
            this.chkPolyline.Name = "chkPolyline";
            this.chkPolyline.Properties.Caption = "线要素";
            this.chkPolyline.Size = new System.Drawing.Size(88, 20);
            this.chkPolyline.TabIndex = 1;
            this.chkPolyline.CheckedChanged += new System.EventHandler(this.chkGeometryOrVisible_CheckedChanged);
            // 
            // chkPoint
            // 
            this.chkPoint.EditValue = true;
            this.chkPoint.Location = new System.Drawing.Point(67, 9);
            this.chkPoint.Margin = new System.Windows.Forms.Padding(4);
            this.chkPoint.Name = "chkPoint";
            this.chkPoint.Properties.Caption = "点要素";
            this.chkPoint.Size = new System.Drawing.Size(88, 20);
            this.chkPoint.TabIndex = 1;
            this.chkPoint.CheckedChanged += new System.EventHandler(this.chkGeometryOrVisible_CheckedChanged);
            // 
            // lblVisibility
            // 
            this.lblVisibility.Location = new System.Drawing.Point(9, 40);
            this.lblVisibility.Margin = new System.Windows.Forms.Padding(4);
            this.lblVisibility.Name = "lblVisibility";
            this.lblVisibility.Size = new System.Drawing.Size(36, 14);
            this.lblVisibility.TabIndex = 0;
            this.lblVisibility.Text = "显隐：";
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(9, 12);
            this.lblType.Margin = new System.Windows.Forms.Padding(4);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(36, 14);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "类型：";
            // 
            // panelControlTree
            // 
            this.panelControlTree.Controls.Add(this.panelControl3);
            this.panelControlTree.Controls.Add(this.panelControl2);
            this.panelControlTree.Location = new System.Drawing.Point(13, 67);
            this.panelControlTree.Name = "panelControlTree";
            this.panelControlTree.Size = new System.Drawing.Size(386, 319);
            this.panelControlTree.TabIndex = 6;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(2, 37);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(382, 280);
            this.panelControl3.TabIndex = 1;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.flowLayoutPanel1);
            this.panelControl2.Controls.Add(this.chkAllSelect);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(2, 2);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(382, 35);
            this.panelControl2.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lblCountText);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(254, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(125, 26);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // FormPolygonSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(415, 421);
            this.Controls.Add(this.panelControlTree);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormPolygonSelect";
            this.PointLocation = new System.Drawing.Point(15,15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "按面范围选择要素";
            this.Load += new System.EventHandler(this.FormPolygonSelect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkAllSelect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPolygon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHiddenFeature.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVisibleFeature.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPolyline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTree)).EndInit();
            this.panelControlTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        /// <summary>
        /// The designer text is a placeholder. Load overwrites it, and so does each change to a
        /// tick or filter.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblCountText;
        /// <summary>
        /// Starts ticked, matching the all-ticked rows InitTreeNode creates.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkAllSelect;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl lblVisibility;
        private DevExpress.XtraEditors.LabelControl lblType;
        /// <summary>
        /// The point, polyline, polygon and two visibility boxes all start ticked and share
        /// chkGeometryOrVisible_CheckedChanged.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkPolygon;
        private DevExpress.XtraEditors.CheckEdit chkHiddenFeature;
        private DevExpress.XtraEditors.CheckEdit chkVisibleFeature;
        private DevExpress.XtraEditors.CheckEdit chkPolyline;
        private DevExpress.XtraEditors.CheckEdit chkPoint;
        private DevExpress.XtraEditors.PanelControl panelControlTree;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        /// <summary>
        /// Host panel for the tree control that the constructor adds in code.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
