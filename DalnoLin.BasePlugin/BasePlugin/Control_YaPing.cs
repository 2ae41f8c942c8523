/*
 * Shows the globe's tilted-model (.lfp) page-LOD layers in a tree, with one child node per flatten
 * polygon, and lets the user add, edit, delete, import, export, enable and fly to those polygons.
 * Init builds the root node, fills it through RefreshTreeNode, and subscribes to globe layer
 * add/remove and tree mouse/check events; most of these handlers rebuild the whole tree. A click
 * on a node sets the shared lfpLayer field, which the add, import, export, double-click and edit
 * paths then act on. Polygons are found again by their node caption through
 * IndexOfFlattenPolygon3D. Each change to a layer's polygons is followed by Save and a globe
 * refresh, and tempLODLayer serves as a scratch layer for the click highlight and for KML export.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.BasePlugin.Classes;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.Core;
using DevExpress.Utils.Menu;
using DalnoLin.BasePlugin.Forms;
using DevExpress.XtraBars.Alerter;

namespace DalnoLin.BasePlugin
{
    public class Control_YaPing : DevExpress.XtraEditors.XtraUserControl
    {
        #region 变量属性

        /// <summary>
        /// 三维球控件
        /// </summary>
        private SceneControl globe
        {
            // Read from the main form on every access and never cached, so it always returns the
            // globe control the main form exposes at that moment.
            get { return GarneVex.Instance.MainForm.GlobeControl; }
        }

        /// <summary>
        /// 主窗体
        /// </summary>
        private IFormMain Main
        {
            // Also resolved on every access, for the same reason as the globe accessor above.
            get { return GarneVex.Instance.MainForm; }
        }

        /// <summary>
        /// The single top node of the tree. Its data is never assigned in this class, and
        /// treeView1_AfterCheckNode treats a node whose data is null as the root.
        /// </summary>
        public Frame._TreeNode RootNode = null;
        /// <summary>
        /// 统一用于比例尺的倾斜压平管理(历史遗留问题，可优化)
        /// </summary>
        private GSOPageLODFeatureLayer lfpLayer = null;
        /// <summary>
        /// 专门用于查看压平面的倾斜模型
        /// </summary>
        private GSOLayer tempLODLayer = null;
        /// <summary>
        /// The highlight feature that the last click on a polygon node added to tempLODLayer. It is
        /// handed to the edit form and renamed by UpdateNodeInfo, and it stays null until a polygon
        /// node has been clicked.
        /// </summary>
        private GSOFeature Feature;

        /// <summary>
        /// 树形控件
        /// </summary>
        private Frame._TreeViewList treeView1 = new Frame._TreeViewList();

        #endregion

        #region 构造函数

        public Control_YaPing()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tree is created in its field initializer, but it only becomes visible here, when it
        /// is added to the panel. The add button stays disabled until treeView1_MouseClick sees a
        /// layer node.
        /// </summary>
        private void Control_YaPing_Load(object sender, EventArgs e)
        {
            //初始化树控件
            treeView1.OptionsView.ShowCheckBoxes = false;
            treeView1.OptionsBehavior.AllowExpandOnDblClick = false;
            btn_add.Enabled = false;
            treeView1.Dock = DockStyle.Fill;
            treeView1.Location = new System.Drawing.Point(0, 40);
            treeView1.Size = new Size(285, 580);
            this.panelControl1.Controls.Add(treeView1);
        }

        #endregion

        #region 基本成员方法

        /// <summary>
        /// 初始化对话框
        /// </summary>
        public void Init(GSOLayer tempLayer)
        {
            //初始化图标控件
            ImageList imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth24Bit;
            imageList.ImageSize = new System.Drawing.Size(16, 16);
            // These keys must match the ImageKey values that RefreshTreeNode and
            // createFlattenPolygonNode assign: the root, layer nodes and polygon nodes
            // respectively.
            imageList.Images.Add("设备列表", Properties.Resources.设备列表);
            imageList.Images.Add("osgb", Properties.Resources.osgb);
            imageList.Images.Add("面", Properties.Resources.polygon);
            treeView1.StateImageList = imageList;
            //----------
            treeView1.Nodes.Clear();
            // The tree is cleared and a new root is built, so calling Init again replaces the
            // whole tree rather than adding a second root.
            RootNode = new Frame._TreeNode();
            RootNode.itemCaption = "模型压平面列表";
            RootNode.ImageKey = "设备列表";
            treeView1.addChildItem(RootNode);

            // The caller's layer becomes the scratch layer for highlights and exports. It is made
            // non-editable and non-selectable so the user cannot pick or change the features shown
            // on it.
            tempLODLayer = tempLayer;
            tempLODLayer.Editable = false;
            tempLODLayer.Selectable = false;

            // The scratch layer is already assigned at this point, so the refresh can clear it.
            RefreshTreeNode(RootNode);

            //取消事件监听
            globe.AfterLayerAddEvent -= new AfterLayerAddEventHandler(AfterLayerAddRefNode);
            globe.AfterLayerRemoveEvent -= new AfterLayerRemoveEventHandler(Globe_AfterLayerRemoveEvent);
            treeView1.MouseClick -= new MouseEventHandler(treeView1_MouseClick);
            treeView1.MouseDoubleClick -= new MouseEventHandler(TreeView1_MouseDoubleClick);
            treeView1.AfterCheckNode -= new DevExpress.XtraTreeList.NodeEventHandler(treeView1_AfterCheckNode);
            //监听事件
            globe.AfterLayerAddEvent += new AfterLayerAddEventHandler(AfterLayerAddRefNode);
            globe.AfterLayerRemoveEvent += new AfterLayerRemoveEventHandler(Globe_AfterLayerRemoveEvent);
            treeView1.MouseClick += new MouseEventHandler(treeView1_MouseClick);
            treeView1.MouseDoubleClick += new MouseEventHandler(TreeView1_MouseDoubleClick);
            treeView1.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(treeView1_AfterCheckNode);

            // Lets the tree ask whether a node may be deleted; TreeView1_NodeDeleting allows the
            // request only for polygon nodes.
            treeView1.NodeDeleting += new EventHandler<CancelEventArgs>(TreeView1_NodeDeleting);
            
            // Expansion runs after the event wiring, so every layer node shows its polygons at
            // once.
            treeView1.ExpandAll();
            //-------------------
        }

        /// <summary>
        /// 刷新树节点
        /// </summary>
        /// <param name="RootNode"></param>
        public void RefreshTreeNode(Frame._TreeNode RootNode)
        {
            // All children are dropped and rebuilt from the globe's current layers, so expansion
            // and focus from before the call are lost.
            try
            {
                RootNode.removeChildItemAll();
                // Only layers matched by the ".lfp" filter are listed. Layers that are not
                // page-LOD layers get a node but no polygon children, because
                // createFlattenPolygonNode returns early for them.
                List<GSOLayer> layers = Utility.getLayers(globe, ".lfp");
                foreach (GSOLayer layer in layers)
                {
                    Frame._TreeNode nodeLayer = new Frame._TreeNode();
                    nodeLayer.ImageKey = "osgb";
                    nodeLayer.itemCaption = layer.Caption;
                    RootNode.addChildItem(nodeLayer);
                    // Layer nodes carry the GSOLayer in data. The click, check and delete handlers
                    // test this with "is GSOPageLODFeatureLayer" to tell layer nodes from polygon
                    // nodes.
                    nodeLayer.data = layer;
                    // The layer node always starts checked, whatever the enable state of its
                    // polygons; each polygon node's own check box shows its real state.
                    nodeLayer.itemChecked = CheckState.Checked;
                    createFlattenPolygonNode(layer, nodeLayer);
                    nodeLayer.Expend();
                }
                // Focus moves to the root, so the delete and click handlers see the root until the
                // user picks another node.
                treeView1.FocusNode = RootNode;
                if (tempLODLayer != null)
                {
                    // The highlight is cleared because the polygon it showed may no longer be in
                    // the rebuilt tree.
                    tempLODLayer.RemoveAllFeature();
                }
            }
            catch (Exception ex)
            {
                // A failure is logged at Info level, and the tree keeps whatever nodes were built
                // before the exception.
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }


        private void createFlattenPolygonNode(GSOLayer layer, Frame._TreeNode RootNode)
        {
            try
            {
                // Only page-LOD layers hold flatten polygons; for any other layer the node gets no
                // children.
                GSOPageLODFeatureLayer gSOPageLOD = layer as GSOPageLODFeatureLayer;
                if (gSOPageLOD == null) return;

                double dX = 0;
                double dY = 0;
                double dZ = 0;
                if (gSOPageLOD != null)
                {
                    GSOPoint3d pos = gSOPageLOD.Position;
                    GSOPoint2d latlon = Utility.Latlon_2_XYZ(pos);
                    latlon.X = latlon.X + gSOPageLOD.OffsetMeters.X;
                    latlon.Y = latlon.Y + gSOPageLOD.OffsetMeters.Y;
                    GSOPoint2d po1 = Utility.XYZ_2_Latlon(latlon);
                    dX = Math.Round(po1.X - pos.X, 9);
                    dY = Math.Round(po1.Y - pos.Y, 9);
                    dZ = gSOPageLOD.OffsetMeters.Z;
                }
                // One child per flatten polygon index. The caption is the polygon's name, which
                // every later lookup through IndexOfFlattenPolygon3D uses as the key, and
                // controlKey holds the tag.
                for (int i = 0; i < gSOPageLOD.FlattenPolygon3DCount; i++)
                {
                    string tag = gSOPageLOD.GetFlattenPolygon3DTag(i);
                    GSOGeoPolygon3D polygonpPyd = gSOPageLOD.GetFlattenPolygon3D(i);
                    GSOGeoPolygon3D polygon = polygonpPyd.Clone() as GSOGeoPolygon3D;
                    polygon.MoveXY(dX, dY);
                    Frame._TreeNode tempNode = new Frame._TreeNode();
                    tempNode.ImageKey = "面";
                    tempNode.itemCaption = polygonpPyd.Name;
                    tempNode.controlKey = tag;
                    RootNode.addChildItem(tempNode);
                    // data holds the polygon as returned by GetFlattenPolygon3D, and the handlers
                    // test for GSOGeoPolygon3D to recognize polygon nodes.
                    tempNode.data = polygonpPyd;
                    // The check box mirrors the layer's stored enable flag for this index, so a
                    // rebuild always shows the saved state.
                    tempNode.itemChecked = gSOPageLOD.IsFlattenPolygon3DEnable(i) ? CheckState.Checked : CheckState.Unchecked;
                    // Each polygon node gets this handler, so a removal started from the node's
                    // own UI runs TempNode_RemoveCtrAction.
                    tempNode.RemoveCtrAction += new EventHandler<TreeNodeArgs>(TempNode_RemoveCtrAction);
                }

            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// 删除压平面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TempNode_RemoveCtrAction(object sender, TreeNodeArgs e)
        {
            // The owning layer comes from the parent node, because polygon nodes are always added
            // under their layer node.
            Frame._TreeNode tempNode = e.Node as Frame._TreeNode;
            GSOPageLODFeatureLayer gSOPageLOD = tempNode.parentControl.data as GSOPageLODFeatureLayer;
            if (gSOPageLOD == null) return;
            string flattenPolygonName = tempNode.itemCaption;//压平面名称
            int index = gSOPageLOD.IndexOfFlattenPolygon3D(flattenPolygonName);
            // The name is looked up first because the layer removes by index. If removal fails,
            // nothing is saved and AfterAction is not called.
            bool result = gSOPageLOD.RemoveFlattenPolygon3D(index);
            if (result)
            {
                bool r = gSOPageLOD.Save();
                // The scratch highlight may show the removed polygon, so it is cleared before the
                // globe redraws.
                tempLODLayer.RemoveAllFeature();
                globe.Globe.Refresh();
                // AfterAction is invoked only after the change has been saved.
                e.AfterAction?.Invoke();           
            }
        }

        #endregion

        #region 功能函数

        /// <summary>
        /// 新增压平面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Add_ItemClick(object sender, EventArgs e)
        {
            try
            {
                // lfpLayer is set only by clicking a layer or polygon node in treeView1_MouseClick
                // or by the edit menu.
                if (lfpLayer == null)
                {
                    XtraMessageBox.Show("请先选中要压平的倾斜模型图层节点！", "提示");
                    return;
                }
                //真实海拔，且无缩放、旋转时 才可压平
                var xmlLfp = global::GarneVex.CommonTools.Xml.XmlHelper.ReadXml<DalnoLin.DataProcessingBuilder.XmlLfp>(lfpLayer.Name);
                if (xmlLfp.AltitudeMode != (int)EnumAltitudeMode.Absolute)
                {
                    string tip = "倾斜图层[" + lfpLayer.Caption + "]的高度模式不正确！请设置为'海拔高度'后，再重新压平！";
                    XtraMessageBox.Show(tip, "不能压平", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }
                else if (xmlLfp.Scale != "1,1,1" || xmlLfp.Rotation != "0,0,0")
                {
                    string tip = "倾斜图层[" + lfpLayer.Caption + "]已被旋转缩放，无法压平！";
                    XtraMessageBox.Show(tip, "不能压平", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //绘制吸附模型的面
                globe.Globe.EditSnapObject = true;
                // Registers the draw-polygon mouse action. GlobeOnTrackPolygonEnd receives the
                // finished polygon.
                MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolygon, GlobeOnTrackPolygonEnd, null, "");
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// 绘制结束
        /// </summary>
        /// <param name="e"></param>
        public void GlobeOnTrackPolygonEnd(MouseActionEventArgs e)
        {
            // A drawing that produced no feature or a non-polygon geometry is ignored.
            if (e.Feature == null) return;
            if (!(e.Feature.Geometry is GSOGeoPolygon3D)) return;
            try
            {
                // lfpLayer is checked again because the user may click another node between
                // starting and finishing the drawing.
                if (lfpLayer == null)
                {
                    XtraMessageBox.Show("请先选中要压平的倾斜模型图层节点！", "提示");
                    return;
                }
                //获取绘制结果，新建图斑
                GSOGeoPolygon3D gSOG = e.Feature.Geometry as GSOGeoPolygon3D;
                // Every vertex is set to the height of the bounding-box center. For example,
                // vertices at heights 10 and 30 all become 20, so the flatten plane is level.
                SetPointZ(gSOG, gSOG.GeoBBox.Center.Z);
               
                // The form receives the geometry before the drawn feature is deleted, so only the
                // temporary drawing leaves the globe.
                FrmYaPingInfo yapinginfo = new FrmYaPingInfo( globe, lfpLayer,gSOG);                
                e.Feature?.Delete();
                // The tree is rebuilt whenever the info form closes, whether or not a polygon was
                // added.
                yapinginfo.FormClosed += Yapinginfo_FormClosed;
                yapinginfo.FrmShow(GarneVex.Instance.MainForm.GlobeControl);
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
            finally
            {
                //清除快捷键
                DalnoLin.Core.MouseActionType.ActionType.ClearKeyAndAction();
            }
        }

        /// <summary>
        /// 修改压平面为新面
        /// </summary>
        /// <param name="polygon"></param>
        /// <param name="pointZ"></param>
        private void SetPointZ(GSOGeoPolygon3D polygon, double pointZ)
        {
            // Only part 0, the outer ring, is levelled; other parts keep their heights. A polygon
            // with no parts is left unchanged.
            if (polygon.PartCount > 0)
            {
                GSOPoint3ds pnts = polygon[0];
                for (int i = 0; i < pnts.Count; ++i)
                {
                    GSOPoint3d p = new GSOPoint3d(pnts[i].X, pnts[i].Y, pointZ);
                    // Each point is replaced with a new point that keeps X and Y and takes the
                    // given Z.
                    pnts[i] = p;
                }

                // The ring is written back through the indexer so the polygon holds the edited
                // points.
                polygon[0] = pnts;
            }
        }

        private void Yapinginfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Rebuilds the tree after the add form closes, so a newly saved polygon appears under
            // its layer.
            RefreshTreeNode(RootNode);
        }

        /// <summary>
        /// 删除压平面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_delete_ItemClick(object sender, EventArgs e)
        {
            try
            {
                // Delete acts on the focused node, not on lfpLayer, so it works on whichever node
                // the tree has focused.
                Frame._TreeNode treeNode = treeView1.FocusNode as Frame._TreeNode;
                if (treeNode == null)
                {
                    XtraMessageBox.Show("请先选中要删除的压平面节点或者压平面所在倾斜模型图层节点！", "提示");
                    return;
                }
                else if (treeNode.data is GSOPageLODFeatureLayer)
                {
                    // A layer node means all of its polygons. The user must confirm with OK, and
                    // Cancel leaves the layer unchanged.
                    string msg = "是否要删除此图层下的所有压平面？";
                    DialogResult dialogResult = XtraMessageBox.Show(msg, "删除全部压平面", MessageBoxButtons.OKCancel);
                    if (dialogResult == DialogResult.OK)
                    {
                        GSOPageLODFeatureLayer gSOPageLOD = treeNode.data as GSOPageLODFeatureLayer;
                        // All polygons are cleared and saved, and then only the child nodes are
                        // removed; the layer node stays in the tree.
                        gSOPageLOD.ClearFlattenPolygon3Ds();
                        bool r = gSOPageLOD.Save();
                        treeNode.removeChildItemAll();
                        globe.Globe.Refresh();
                    }
                }
                else if (treeNode.data is GSOGeoPolygon3D)
                {
                    // A polygon node takes the same path as TempNode_RemoveCtrAction: look up the
                    // index by caption, remove, save, then drop the node and the highlight.
                    GSOPageLODFeatureLayer gSOPageLOD = treeNode.parentControl.data as GSOPageLODFeatureLayer;
                    if (gSOPageLOD == null) return;
                    string flattenPolygonName = treeNode.itemCaption;//压平面名称
                    int index = gSOPageLOD.IndexOfFlattenPolygon3D(flattenPolygonName);
                    bool result = gSOPageLOD.RemoveFlattenPolygon3D(index);
                    if (result)
                    {
                        bool r = gSOPageLOD.Save();
                        treeNode.Remove();
                        tempLODLayer.RemoveAllFeature();
                        globe.Globe.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// 导出压平面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_export_ItemClick(object sender, EventArgs e)
        {
            try
            {
                if (lfpLayer == null)
                {
                    XtraMessageBox.Show("请先选中要导出压平面的倾斜模型图层节点！", "提示");
                    return;
                }
                // The toolbar export button is created hidden, but this handler still runs for any
                // caller of its Click.
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.OverwritePrompt = true;//文件已存在是否提示
                saveFileDialog.AddExtension = true;
                saveFileDialog.Filter = "KML文件(*.kml)|*.kml";
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The scratch layer is emptied and reused as the export container, so any
                // highlight is lost.
                tempLODLayer.RemoveAllFeature();
                for (int i = 0; i < lfpLayer.FlattenPolygon3DCount; i++)
                {
                    string tag = lfpLayer.GetFlattenPolygon3DTag(i);
                    GSOGeoPolygon3D polygon = lfpLayer.GetFlattenPolygon3D(i);
                    GSOFeature gSOFeature = new GSOFeature();
                    // Exported features are named by the polygon's tag, not by its name.
                    gSOFeature.Name = tag;
                    gSOFeature.Geometry = polygon.Clone();
                    tempLODLayer.AddFeature(gSOFeature);
                }
                // Writes every current flatten polygon of lfpLayer, enabled or not, to the chosen
                // KML file.
                tempLODLayer.SaveAs(saveFileDialog.FileName);
                AlertInfo aInfo = new AlertInfo("导出成功", "点击打开导出文件夹");
                aInfo.Tag = saveFileDialog.FileName;
                GarneVex.Instance.LogManager.Logger.Info("导出成功");
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        private void AlertMessgae_AlertClick(object sender, AlertClickEventArgs e)
        {
            try
            {
                if (e.Info.Tag is string)
                {
                    string dir = e.Info.Tag as string;
                    System.Diagnostics.Process.Start("explorer.exe", "/select," + dir);
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// 导入压平面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_import_ItemClick(object sender, EventArgs e)
        {
            try
            {
                if (lfpLayer == null)
                {
                    XtraMessageBox.Show("请先选中要导入压平面的倾斜模型图层节点！", "提示");
                    return;
                }
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.CheckFileExists = true;
                openFileDialog.Multiselect = false;
                openFileDialog.Filter = "KML图层(*.kml)|*.kml";
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The KML file is loaded as a temporary globe layer only to read its features.
                // Adding it raises the layer-add event, and removing it raises the layer-remove
                // event, which rebuilds the tree.
                GSOLayer layer = globe.Globe.Layers.Add(openFileDialog.FileName);
                int resultnum = 0;
                int allnum = 0;
                // allnum counts every non-folder feature in the file and resultnum the ones
                // skipped. For example, a folder holding three polygons, one with a name the layer
                // already has, plus one line feature gives allnum 4 and resultnum 2.
                allnum += GetPolygonFormFeautres(layer.GetAllFeatures(), lfpLayer, ref resultnum);
                globe.Globe.Layers.Remove(layer);
                // The polygons added during the walk are saved in one call after the temporary
                // layer is gone.
                lfpLayer.Save();
                string tipmsg = "导入成功！";
                if (resultnum > 0)
                {
                    tipmsg = string.Format("一共导入{0}个面，其中{1}个面导入失败！", allnum, resultnum);
                }
                // Rebuilds the tree so the imported polygons appear under their layer.
                RefreshTreeNode(RootNode);
                GarneVex.Instance.LogManager.Logger.Info("导入成功");
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Walks features depth-first, descending into folders. It returns the number of leaf
        /// features visited and adds the skipped ones to fcount, which is passed by ref so the
        /// counts accumulate across recursion levels.
        /// </summary>
        private int GetPolygonFormFeautres(GSOFeatures features, GSOPageLODFeatureLayer LODlayer, ref int fcount)
        {
            int count = 0;
            // A null or empty collection adds nothing to either count.
            if (features == null || features.Length == 0) return count;
            try
            {
                for (int i = 0; i < features.Length; i++)
                {
                    GSOFeature feature = features[i];
                    if (feature.Type == EnumFeatureType.Folder)
                    {
                        count += GetPolygonFormFeautres((feature as GSOFeatureFolder).Features, LODlayer, ref fcount);
                    }
                    else
                    {
                        count++;
                        if (feature.Geometry != null && feature.Geometry.Type == EnumGeometryType.GeoPolygon3D
                            && LODlayer.IndexOfFlattenPolygon3D(feature.Name) < 0)
                        {
                            // Imported polygons are added under the feature name; a name already
                            // in the layer counts as failed, as AddFlattenPolygon also rejects it.
                            LODlayer.AddFlattenPolygon3D(feature.Geometry as GSOGeoPolygon3D, feature.Name);
                        }
                        else
                        {
                            fcount += 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the walk at this level. Polygons already added stay in the
                // layer, and the count reached so far is returned.
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
            return count;
        }

        #endregion

        #region 事件成员方法
        /// <summary>
        /// 首节点压平管理点击
        /// </summary>
        /// <param name="node"></param>
        private void CheckNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            try
            {
                GSOPageLODFeatureLayer gSOPageLOD = node.Tag as GSOPageLODFeatureLayer;
                if (gSOPageLOD == null) return;
                if (gSOPageLOD.FlattenPolygon3DCount > 0) return;
                if (gSOPageLOD.Name.StartsWith("fttp:")) return;
                int pos = 0;
                int lastpos = 0;
                string lfptext = "";
                string layername = gSOPageLOD.Name;
                using (System.IO.StreamReader sr = new System.IO.StreamReader(layername, System.Text.Encoding.UTF8))
                {
                    lfptext = sr.ReadToEnd();
                }
                if (lfptext.Contains("<FlattenPolygon3Ds>"))
                {
                    pos = lfptext.IndexOf("<FlattenPolygon3Ds>");
                    lastpos = lfptext.IndexOf("</FlattenPolygon3Ds>");
                    string lgdfiletemp = lfptext.Substring(pos + 19, lastpos - pos - 19);
                    lgdfiletemp = global::GarneVex.CommonTools.PathWrap.GetFullPathName(System.IO.Path.GetDirectoryName(layername), lgdfiletemp);
                    if (lgdfiletemp != null)
                    {
                        if (System.IO.File.Exists(lgdfiletemp))
                        {
                            System.IO.File.Delete(lgdfiletemp);
                        }
                        else if (System.IO.File.Exists(lgdfiletemp.Replace(".lgd", ".ldl")))
                        {
                            System.IO.File.Delete(lgdfiletemp.Replace(".lgd", ".ldl"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ref_ItemClick(object sender, EventArgs e)
        {
            // The root is set to checked before the rebuild. The toolbar refresh button is created
            // hidden.
            RootNode.itemChecked = CheckState.Checked;
            RefreshTreeNode(RootNode);
        }

        /// <summary>
        /// 添加图层后，刷新节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AfterLayerAddRefNode(object sender, AfterLayerAddEventArgs e)
        {
            // Only page-LOD layer additions rebuild the tree; other layer types cannot hold
            // flatten polygons.
            if (e.Layer.Type == EnumLayerType.PageLODFeatureLayer)
            {
                RefreshTreeNode(RootNode);
            }
        }

        /// <summary>
        /// 图层删除后，刷新节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Globe_AfterLayerRemoveEvent(object sender, AfterLayerRemoveEventArgs e)
        {
            // Any removal rebuilds the tree, including the removal of the temporary KML layer
            // during import.
            RefreshTreeNode(RootNode);
        }

        /// <summary>
        /// 双击打开相应位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // The node is found by hit-testing the mouse position rather than by focus, so
                    // a double-click on empty space does nothing.
                    DevExpress.XtraTreeList.Nodes.TreeListNode tn = treeView1.CalcHitInfo(e.Location).Node;
                    if (tn == null) return;
                    // The tree node's Tag is the node object itself, read here through the
                    // IControl interface to reach data and itemCaption.
                    IControl control = tn.Tag as IControl;
                    if (control.data is GSOLayer)
                    {
                        GSOLayer layer = control.data as GSOLayer;
                        // The fly-to runs only when the layer is still loaded under the same name.
                        if (globe.IsLayerExist(layer.Name))
                        {
                            globe.Globe.FlyToLayerBox(layer);
                        }
                    }
                    else if (control.data is GSOGeoPolygon3D)
                    {
                        string flattenPolygonName = control.itemCaption;//压平面名称
                        // The polygon path uses lfpLayer. The MouseClick that precedes a
                        // double-click has already set it to this node's parent layer.
                        int index = lfpLayer.IndexOfFlattenPolygon3D(flattenPolygonName);
                        GSOGeoPolygon3D polygon = lfpLayer.GetFlattenPolygon3D(index);
                        globe.Globe.FlyToGeometry(polygon);
                    }
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// 节点选中状态发送改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode node = e.Node;
            if (node != null)
            {
                // Three cases are told apart by data: a page-LOD layer node, a polygon node, or
                // the root, whose data is null.
                Frame._TreeNode current = node.Tag as Frame._TreeNode;
                //如果点击图层节点
                if (current.data is GSOPageLODFeatureLayer)
                {
                    GSOPageLODFeatureLayer gSOPageLOD = current.data as GSOPageLODFeatureLayer;
                    if (gSOPageLOD == null) return;
                    if (current.childControls != null)
                    {
                        for (int i = 0; i < current.childControls.Count; i++)
                        {
                            // Children take the layer node's check state, and each matching
                            // polygon's enable flag follows that node's Checked value.
                            current.childControls[i].itemChecked = current.itemChecked;
                            int index = gSOPageLOD.IndexOfFlattenPolygon3D(current.childControls[i].itemCaption);
                            if (index > -1)
                            {
                                DevExpress.XtraTreeList.Nodes.TreeListNode cnode = current.CurrentNode as DevExpress.XtraTreeList.Nodes.TreeListNode;
                                gSOPageLOD.SetFlattenPolygon3DEnable(index, cnode.Checked);
                            }
                        }
                    }
                    // Saved once per layer, after all of its polygons are updated.
                    gSOPageLOD.Save();
                }
                #region 不检测子节点
                else if (current.data is GSOGeoPolygon3D)
                {
                    // A single polygon updates only its own flag, looked up through its parent
                    // layer and its caption; a name not found leaves the layer unchanged but still
                    // saves.
                    GSOPageLODFeatureLayer gSOPageLOD = current.parentControl.data as GSOPageLODFeatureLayer;
                    if (gSOPageLOD == null) return;
                    int index = gSOPageLOD.IndexOfFlattenPolygon3D(current.itemCaption);
                    if (index > -1)
                    {
                        DevExpress.XtraTreeList.Nodes.TreeListNode cnode = current.CurrentNode as DevExpress.XtraTreeList.Nodes.TreeListNode;
                        gSOPageLOD.SetFlattenPolygon3DEnable(index, cnode.Checked);
                    }
                    gSOPageLOD.Save();
                }
                #endregion
                #region 检测根节点
                else if (current.data == null)
                {
                    // The root cascades to each layer node and its polygons, and every layer is
                    // saved after its polygons are set.
                    if (current.childControls != null)
                    {
                        for (int i = 0; i < current.childControls.Count; i++)
                        {
                            Frame._TreeNode subNode = current.childControls[i] as Frame._TreeNode;
                            subNode.itemChecked = current.itemChecked;
                            GSOPageLODFeatureLayer gSOPageLOD = subNode.data as GSOPageLODFeatureLayer;
                            if (gSOPageLOD == null) return;

                            if (subNode.childControls != null)
                            {
                                for (int j = 0; j < subNode.childControls.Count; j++)
                                {
                                    int index = gSOPageLOD.IndexOfFlattenPolygon3D(subNode.childControls[j].itemCaption);
                                    if (index > -1)
                                    {
                                        DevExpress.XtraTreeList.Nodes.TreeListNode cnode = current.CurrentNode as DevExpress.XtraTreeList.Nodes.TreeListNode;
                                        gSOPageLOD.SetFlattenPolygon3DEnable(index, cnode.Checked);
                                    }
                                }
                            }
                            gSOPageLOD.Save();
                        }
                    }
                }
                #endregion
                // One globe refresh after any of the three cases redraws the new flatten state.
                globe.Refresh();
            }
        }
        #endregion

        #region 鼠标监听

        private void treeView1_MouseClick(object sender, MouseEventArgs e)
        {
            // Every click first clears the old highlight, so at most one highlight feature is
            // shown at a time.
            tempLODLayer.RemoveAllFeature();
            Frame._TreeNode treeNode = treeView1.FocusNode as Frame._TreeNode;
            if (treeNode == null) return;
            // A layer node becomes the current lfpLayer and enables all toolbar actions.
            if (treeNode.data is GSOPageLODFeatureLayer)
            {
                lfpLayer = treeNode.data as GSOPageLODFeatureLayer;
                btn_add.Enabled = true;
                btn_import.Enabled = true;
                btn_export.Enabled = true;
                btn_delete.Enabled = true;
            }
            else if (treeNode.data is GSOGeoPolygon3D)
            {
                lfpLayer = treeNode.parentControl.data as GSOPageLODFeatureLayer;
                btn_add.Enabled = false;
                btn_import.Enabled = false;
                btn_export.Enabled = false;
                btn_delete.Enabled = true;

                string flattenPolygonName = treeNode.itemCaption;//压平面名称
                int index = lfpLayer.IndexOfFlattenPolygon3D(flattenPolygonName);
                GSOGeoPolygon3D polygon = lfpLayer.GetFlattenPolygon3D(index);
                // The fill is green at alpha 100 of 255 and is set on the polygon before cloning,
                // so the highlight clone carries it.
                GSOSimplePolygonStyle3D sps = new GSOSimplePolygonStyle3D();
                sps.Fill = true;
                sps.FillColor = Color.FromArgb(100, Color.Green);
                polygon.Style = sps;
                GSOFeature gSOFeature = new GSOFeature();
                gSOFeature.Geometry = polygon.Clone();
                gSOFeature.Name = treeNode.itemCaption;
                // Absolute altitude draws the highlight at the polygon's stored heights rather
                // than clamped to the terrain.
                gSOFeature.Geometry.AltitudeMode = EnumAltitudeMode.Absolute;

                GSOLabel lab = new GSOLabel();
                lab.Text = gSOFeature.Name;

                GSOLabelStyle gSOLabelStyle = new GSOLabelStyle();
                // The name label is shown only within 1000 distance units of the camera.
                gSOLabelStyle.MaxVisibleDistance = 1000;
                lab.Style = gSOLabelStyle;

                gSOFeature.Label = lab;
                // The feature stored in the scratch layer is kept so the edit form and
                // UpdateNodeInfo can rename it later.
                Feature = tempLODLayer.AddFeature(gSOFeature);
            }
            else
            {
                // The root or any node that is neither a layer nor a polygon clears the selection
                // and disables the toolbar actions.
                lfpLayer = null;
                btn_add.Enabled = false;
                btn_import.Enabled = false;
                btn_export.Enabled = false;
                btn_delete.Enabled = false;
            }
            globe.Refresh();
            // The context menu (delete and edit) opens only on a right-click over a polygon node;
            // it acts on the focused node.
            if (e.Button == MouseButtons.Right)
            {
                if (treeNode.data is GSOGeoPolygon3D)
                {
                    popupMenu1.ShowPopup(MousePosition);
                }
            }

        }
        #endregion

        private void barButtonItemEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Frame._TreeNode treeNode = treeView1.FocusNode as Frame._TreeNode;
            if (treeNode?.data is GSOGeoPolygon3D)
            {
                // lfpLayer is taken again from the parent node so the edit form works on the layer
                // that owns this polygon.
                lfpLayer = treeNode.parentControl.data as GSOPageLODFeatureLayer;
                
                string flattenPolygonName = treeNode.itemCaption;//压平面名称
                int index = lfpLayer.IndexOfFlattenPolygon3D(flattenPolygonName);
                GSOGeoPolygon3D polygon = lfpLayer.GetFlattenPolygon3D(index);
                //将名称添加到polygon中
                polygon.Name = treeNode.itemCaption;
                // The form receives this control, the highlight feature and the node, so it can
                // call UpdateNodeInfo and change the node while open.
                FrmYaPingEdit yapinginfo = new FrmYaPingEdit(this, globe, lfpLayer, polygon, Feature,treeNode);
                // Unlike the add form, the tree is rebuilt only when the edit form closes with OK.
                yapinginfo.FormClosed += Yapinginfo_FormClosed1;
                yapinginfo.FrmShow(globe);
            }
        }

        private void Yapinginfo_FormClosed1(object sender, FormClosedEventArgs e)
        {
            FrmYaPingEdit frmYaPingEdit = sender as FrmYaPingEdit;
            if(frmYaPingEdit!=null)
            {
                if(frmYaPingEdit.DialogResult==DialogResult.OK)
                {
                    RefreshTreeNode(RootNode);
                }
            }
        }

        private void barButtonItemDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            
            Frame._TreeNode treeNode = treeView1.FocusNode as Frame._TreeNode;
            if (treeNode?.data is GSOGeoPolygon3D)
            {
                // Asks with a localized Yes/No dialog, and only Yes removes the node; No or
                // closing the dialog leaves it in place.
                XtraMessageBoxArgs args = DalnoLin.Controls.MessageArgs.GetYesNo(GarneVex.Instance.MainForm as Form, "提示", $"是否要删除 {treeNode?.itemCaption} ？",
                    System.Windows.Forms.MessageBoxIcon.Question, "是", "否");
                DialogResult result = XtraMessageBox.Show(args);
                if (result == DialogResult.Yes) treeNode.Remove();
            }
        }

        /// <summary>
        /// 删除子节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView1_NodeDeleting(object sender, CancelEventArgs e)
        {
            // The sender is the node being deleted. Polygon nodes may be deleted; layer and root
            // nodes are always cancelled.
            Frame._TreeNode node = sender as Frame._TreeNode;
            if (node?.data is GSOGeoPolygon3D)
            {
                e.Cancel = false;
            }
            else
                e.Cancel = true;
        }
        #region 供外部调用子窗体更改压平面信息

        /// <summary>
        /// Renames the highlight feature and its label after an edit. It does nothing until a
        /// polygon node has been clicked and Feature is set.
        /// </summary>
        public void UpdateNodeInfo(string polygonName)
        {
            if (Feature != null)
            {
                Feature.Label.Text = polygonName;
                Feature.Name = polygonName;
                globe.Refresh();
            }
        }

        private void DeleteFlattenPolygon(string flattenPolygonName)
        {
            if(!string.IsNullOrWhiteSpace(flattenPolygonName))
            {
                int index = lfpLayer.IndexOfFlattenPolygon3D(flattenPolygonName);
                if (index > -1)
                    lfpLayer.RemoveFlattenPolygon3D(index);
                lfpLayer.Save();
            }
            
        }
        private bool AddFlattenPolygon(GSOGeoPolygon3D polygon3D)
        {

            int index = lfpLayer.IndexOfFlattenPolygon3D(polygon3D.Name);
            if (index > -1)
            {
                XtraMessageBox.Show(globe, "压平面名称已存在，请重新命名！", "提示");
                return false;
            }
            else
            {
                lfpLayer.AddFlattenPolygon3D(polygon3D, polygon3D.Name);
                lfpLayer.Save();

                return true;
            }
        }

        #endregion

        #region 释放对象，消除业务相互影响
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Detaches the globe and tree handlers that Init attached, so later layer additions or
            // removals no longer rebuild this tree.
            globe.AfterLayerAddEvent -= new AfterLayerAddEventHandler(AfterLayerAddRefNode);
            globe.AfterLayerRemoveEvent -= new AfterLayerRemoveEventHandler(Globe_AfterLayerRemoveEvent);
            treeView1.MouseClick -= new MouseEventHandler(treeView1_MouseClick);
            treeView1.MouseDoubleClick -= new MouseEventHandler(TreeView1_MouseDoubleClick);
            treeView1.AfterCheckNode -= new DevExpress.XtraTreeList.NodeEventHandler(treeView1_AfterCheckNode);
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Holds the popup menu and the bar manager, which Dispose(bool) releases together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btn_add;
        private System.Windows.Forms.ToolStripButton btn_ref;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btn_delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btn_export;
        private System.Windows.Forms.ToolStripButton btn_import;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDelete;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEdit;
        private DevExpress.XtraEditors.PanelControl panelControl1;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Container components are disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The toolbar shows only the add button; the refresh, delete, export and
        /// import buttons are created hidden, and three of them also disabled. The popup menu links
        /// the delete and edit items through barManager1, and panelControl1 fills the rest of the
        /// control and receives the tree in the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Control_YaPing));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btn_add = new System.Windows.Forms.ToolStripButton();
            this.btn_ref = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_export = new System.Windows.Forms.ToolStripButton();
            this.btn_import = new System.Windows.Forms.ToolStripButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_add,
            this.btn_ref,
            this.toolStripSeparator1,
            this.btn_delete,
            this.toolStripSeparator2,
            this.btn_export,
            this.btn_import});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(340, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btn_add
            // 
            this.btn_add.Image = ((System.Drawing.Image)(resources.GetObject("btn_add.Image")));
            this.btn_add.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(88, 22);
            this.btn_add.Text = "新增压平面";
            this.btn_add.ToolTipText = "选中模型后新增压平面";
            this.btn_add.Click += new System.EventHandler(this.btn_Add_ItemClick);
            // 
            // btn_ref
            // 
            this.btn_ref.AutoSize = false;
            this.btn_ref.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ref.Image = Properties.Resources._ref;
            this.btn_ref.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_ref.Name = "btn_ref";
            this.btn_ref.Size = new System.Drawing.Size(30, 30);
            this.btn_ref.Text = "刷新压平面";
            this.btn_ref.Visible = false;
            this.btn_ref.Click += new System.EventHandler(this.btn_ref_ItemClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 33);
            this.toolStripSeparator1.Visible = false;
            // 
            // btn_delete
            // 
            this.btn_delete.AutoSize = false;
            this.btn_delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_delete.Enabled = false;
            this.btn_delete.Image = Properties.Resources.delete;
            this.btn_delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(30, 30);
            this.btn_delete.Text = "删除\\清空";
            this.btn_delete.Visible = false;
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_ItemClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 33);
            this.toolStripSeparator2.Visible = false;
            // 
            // btn_export
            // 
            this.btn_export.AutoSize = false;
            this.btn_export.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_export.Enabled = false;
            this.btn_export.Image = Properties.Resources.导出;
            this.btn_export.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_export.Name = "btn_export";
            this.btn_export.Size = new System.Drawing.Size(30, 30);
            this.btn_export.Text = "导出压平面";
            this.btn_export.Visible = false;
            this.btn_export.Click += new System.EventHandler(this.btn_export_ItemClick);
            // 
            // btn_import
            // 
            this.btn_import.AutoSize = false;
            this.btn_import.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_import.Enabled = false;
            this.btn_import.Image = Properties.Resources.导入;
            this.btn_import.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(30, 30);
            this.btn_import.Text = "导入压平面";
            this.btn_import.Visible = false;
            this.btn_import.Click += new System.EventHandler(this.btn_import_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEdit)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barButtonItemDelete
            // 
            this.barButtonItemDelete.Caption = "删除";
            this.barButtonItemDelete.Id = 0;
            this.barButtonItemDelete.Name = "barButtonItemDelete";
            this.barButtonItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDelete_ItemClick);
            // 
            // barButtonItemEdit
            // 
            this.barButtonItemEdit.Caption = "编辑";
            this.barButtonItemEdit.Id = 1;
            this.barButtonItemEdit.Name = "barButtonItemEdit";
            this.barButtonItemEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEdit_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemDelete,
            this.barButtonItemEdit});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(340, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 614);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(340, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 614);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(340, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 614);
            // 
            // panelControl1
            // 
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 25);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(340, 589);
            this.panelControl1.TabIndex = 10;
            // 
            // Control_YaPing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "Control_YaPing";
            this.Size = new System.Drawing.Size(340, 614);
            this.Load += new System.EventHandler(this.Control_YaPing_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
