/*
 * Lists the model files under the model library folder, previews the selected one in an embedded
 * planar 3D view, and lets the user drag it onto the main globe to add it to a layer. The combo
 * holds the library's subfolders, and a recursive scan of the chosen one fills the list box and a
 * parallel path list that share indexes. A drag from the list hands a DragModel to the globe's
 * drag events. Entering the globe puts a temporary clone on its memory layer, moving places it on
 * the picked ground, leaving removes it, and dropping adds the feature to the target layer and
 * saves that layer. A context menu deletes a model file with any matching .mtl file and the
 * textures found for it.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Geometry;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.UserControl {
    /// <summary>
    /// 目标仪器
    /// </summary>
    public class Control_Instrument : XtraUserControl {
        /// <summary>
        /// Read anew from the main form on each access, so handlers attach to whichever globe
        /// control the main form holds at that moment.
        /// </summary>
        private GSOGlobeControl globe {
            get {
                return GarneVex.Instance.MainForm.GlobeControl;
            }
        }
        private GSOPlane3DControl planeControl;//预览控件

        /// <summary>
        /// 是否拖拽状态
        /// </summary>
        private bool isDraging = false;
        /// <summary>
        /// feature holds the feature last built for the preview or at drag start; DragFeature is
        /// the temporary clone on the globe's memory layer while a drag is over the globe, and null
        /// otherwise.
        /// </summary>
        private GSOFeature feature, DragFeature;
        /// <summary>
        /// Globe定位控件
        /// </summary>
        private static System.Drawing.Point prevLocationPoint;
        private GroupControl groupPanel2;
        private PanelControl GlobePanel;
        private GroupControl groupPanel1;
        private ListBoxControl listBoxSize;
        private GroupControl groupPanel4;
        private ComboBoxEdit comSelectModel;
        private LabelControl labelControl3;
        private LabelControl labelControl1;
        TreeNode nodeScene = null;
        TreeNode nodeMyPlace = null;
        TreeNode nodeLayers = null;
        TreeNode nodeCustome = null;
        /// <summary>
        /// 模型文件列表
        /// </summary>
        private List<string> modelPathList = new List<string>();

        /// <summary>
        /// 在控件中mousedown时选中的节点
        /// </summary>
        private System.Drawing.Point m_MouseDownPoint = new System.Drawing.Point();


        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem deleteItem;



        /// <summary>
        /// The preview control is created in code and docked into GlobePanel after the designer
        /// layout is built.
        /// </summary>
        public Control_Instrument() {
            InitializeComponent();
            planeControl = new GSOPlane3DControl();
            this.GlobePanel.Controls.Add(planeControl);
            this.planeControl.Dock = DockStyle.Fill;
        }


        private void Control_Instrument_Load(object sender, EventArgs e) {
            // Detaching first keeps a repeated Load from subscribing the handlers twice; removing
            // a handler that was never added does nothing.
            RemoveGlobeDragHandlers();
            this.globe.DragLeave += new EventHandler(Globe_DragLeave);
            this.globe.DragOver += new DragEventHandler(Globe_DragOver);
            this.globe.DragEnter += new DragEventHandler(Globe_DragEnter);
            this.globe.DragDrop += new DragEventHandler(Globe_DragDrop);


        }
        /// <summary>
        /// 浏览器不使用此方法，GDE_CEF需要初始化后触发
        /// </summary>
        public void Init() {
            // RefcomModel sets the combo's SelectedIndex, which can already reload the list
            // through comSelectModel_SelectedIndexChanged; this call then loads it again for the
            // selected folder.
            RefcomModel();
            if (comSelectModel.SelectedItem != null)
                RefModelList(comSelectModel.SelectedItem.ToString());

        }


        /// <summary>
        /// 加载模块列表
        /// </summary>
        /// <param name="dirName"></param>
        private void RefModelList(string dirName) {
            // Both collections are cleared together because modelPathList[i] must stay the full
            // path of list item i; the preview, drag and delete handlers look paths up by that
            // index.
            listBoxSize.Items.Clear();
            modelPathList.Clear();

            // The folder scanned is the library root joined with the chosen category name.
            DirectoryInfo root = new DirectoryInfo(Path.Combine(ConfigPathCommon.GCMModelLibrary, dirName));

            if (root.Exists) {
                // Only the file name is shown, so two files with the same name in different
                // subfolders appear as identical entries but keep distinct paths.
                GetModelFormFolder(root, ref modelPathList);

                foreach (var item in modelPathList) {
                    listBoxSize.Items.Add(Path.GetFileName(item));
                }
            } else {
                XtraMessageBox.Show("文件夹【" + ConfigPathCommon.GCMModelLibrary + "】不存在！", "提示");
            }
        }

        /// <summary>
        /// 搜索指定文件类型的文件
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="resFiles"></param>
        private void GetModelFormFolder(DirectoryInfo dir, ref List<string> resFiles) {
            // Depth-first: this folder's files first, then each subfolder in turn. The extension
            // is lowercased before the lookup, so 'Tree.OBJ' is checked as '.obj'. An exception is
            // caught in the call where it occurs, so it stops only that folder and its remaining
            // subfolders; sibling folders and paths already gathered are kept.
            try {
                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo f in files) {
                    // Contains skips a path already gathered, so nothing is added twice to the
                    // same list.
                    if (!resFiles.Contains(f.FullName) && HandleManager.supportModelExt.Contains(f.Extension.ToLower())) {
                        resFiles.Add(f.FullName);
                    }
                }

                DirectoryInfo[] dirs = dir.GetDirectories();
                foreach (DirectoryInfo d in dirs) {
                    GetModelFormFolder(d, ref resFiles);
                }

            } catch (Exception ex) {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }
        /// <summary>
        /// 绘制模型文件下拉框
        /// </summary>
        private void RefcomModel() {

            try {
                // Keeps the previous choice across the rebuild; with nothing selected (-1) the
                // first folder is chosen.
                int index = comSelectModel.SelectedIndex == -1 ? 0 : comSelectModel.SelectedIndex;
                comSelectModel.Properties.Items.Clear();

                DirectoryInfo root = new DirectoryInfo(ConfigPathCommon.GCMModelLibrary);
                // If the library is missing, the combo is left empty. Init then skips loading
                // the model list.
                if (!root.Exists) {
                    return;
                }
                DirectoryInfo[] dirs = root.GetDirectories();
                foreach (DirectoryInfo dir in dirs) {
                    // Only the immediate subfolders of the library become choices; RefModelList
                    // joins the chosen name back onto the library path.
                    comSelectModel.Properties.Items.Add(dir.Name);
                }
                // Restores by position, not by name, so after folders are added or removed the
                // same index may name a different folder.
                comSelectModel.SelectedIndex = index;
            } catch (Exception ex) {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// 模型文件预览
        /// </summary>
        private void listBoxSize_SelectedIndexChanged(object sender, EventArgs e) {
            // -1 arrives when the list is cleared or nothing is selected.
            if (listBoxSize.SelectedIndex == -1)
                return;

            string path = modelPathList[listBoxSize.SelectedIndex];

            if (File.Exists(path)) {


                // The model sits at the origin in plain non-geographic coordinates because the
                // preview is a planar scene; the camera is reset and the scene emptied so only
                // this model is shown.
                GSOGeoModel model = new GSOGeoModel();
                model.FilePath = path;

                model.SetPosition(0, 0, 0);
                feature = new GSOFeature();

                feature.Geometry = model;
                feature.Geometry.LatLonCoord = false;
                feature.HighLight = false;
                Unity.SetPlaneControlCameraSet(planeControl);
                planeControl.Plane3DScene.RemoveAllFeature();
                planeControl.Plane3DScene.AddFeature(feature);

            }
        }

        private void listBoxSize_MouseMove(object sender, MouseEventArgs e) {
            // A drag starts only with the left button held, a press recorded on an item, and
            // movement beyond the system drag size on both axes at once: with a 4×4 drag size,
            // moving 10 px right and 2 px down does not start it.
            if ((e.Button & MouseButtons.Left) != 0
                && m_MouseDownPoint != System.Drawing.Point.Empty
                && Math.Abs(e.X - m_MouseDownPoint.X) > SystemInformation.DragSize.Width
                && Math.Abs(e.Y - m_MouseDownPoint.Y) > SystemInformation.DragSize.Height) {

                #region 拖放

                // Uses the current selection; the path and the feature name come from the same
                // index.
                string filepath = modelPathList[listBoxSize.SelectedIndex];
                DragModel dfeature = new DragModel();
                // The destination layer node's handle is the default target; it is null when that
                // handle is not a LayerHandle, and then DragModel adds nothing on drop.
                LayerHandle editLayerHandle = GarneVex.Instance.MainForm.TreeView.DestLayerNode.LayerHandle as LayerHandle;


                GSOGeoModel model = new GSOGeoModel();
                model.FilePath = filepath;

                feature = new GSOFeature();
                feature.Name = listBoxSize.SelectedItem.ToString();
                feature.Geometry = model;
                feature.Geometry.AltitudeMode = EnumAltitudeMode.RelativeToGround;
                if (editLayerHandle != null) {
                    // Walks up from the focused node to see whether it lies beneath the
                    // destination layer; each branch here sets the layer itself as the target, and
                    // DragModel chooses the folder again at drop time.
                    FeatureFolderHandle fffolder = GarneVex.Instance.MainForm.TreeView.FocusNode?.LayerHandle as FeatureFolderHandle;
                    if (fffolder != null) {
                        bool isUnderDestLayer = false;
                        var thisnode = GarneVex.Instance.MainForm.TreeView;
                        ITreeNode ToolNode = thisnode.FocusNode;
                        while (ToolNode.ParentTreeNode != null) {
                            if (ToolNode.ParentTreeNode.Equals(thisnode.DestLayerNode)) {
                                isUnderDestLayer = true;
                                break;
                            } else {
                                ToolNode = ToolNode.ParentTreeNode;
                            }
                        }
                        if (isUnderDestLayer == true) {
                            dfeature.EditLayerHandle = editLayerHandle;
                        } else {
                            dfeature.EditLayerHandle = editLayerHandle;
                        }

                    } else {
                        dfeature.EditLayerHandle = editLayerHandle;
                    }

                }

                dfeature.ModelFeature = feature;
                // DoDragDrop returns only when the drop completes or is cancelled; the DragModel
                // travels as the data object and the globe's drag handlers read it back.
                listBoxSize.DoDragDrop(dfeature, DragDropEffects.Link);

                #endregion
            }
        }

        private void listBoxSize_MouseDown(object sender, MouseEventArgs e) {
            // A press outside any item clears the recorded point to Empty, which
            // listBoxSize_MouseMove treats as no drag.
            int index = this.listBoxSize.IndexFromPoint(e.Location);
            this.m_MouseDownPoint = new System.Drawing.Point(e.X, e.Y);

            if (index == -1) {
                this.m_MouseDownPoint = System.Drawing.Point.Empty;
            }
        }
        /// <summary>
        /// 处理拖动模型到球上的效果
        /// </summary>
        /// <param name="dragObject"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private string[] DragModel(object dragObject, DragEventArgs e) {
            // Commits a drop: picks the feature to add, resolves the target layer or folder, then
            // adds the feature and saves the layer.
            string[] objarray = null;
            try {
                GSOFeature tempaddFeature = null;//需要添加到layer的要素
                if (dragObject is DragModel) {
                    DragModel dgmodel = dragObject as DragModel;
                    //设置了图层
                    if (dgmodel.EditLayerHandle != null) {
                        #region 处理要素深克隆一个层地址
                        // When a temporary feature exists on the globe, a clone of it is added so
                        // the position set during DragOver is kept; otherwise the list's feature
                        // is added with no position set here.
                        if (DragFeature == null) {
                            tempaddFeature = dgmodel.ModelFeature;
                        } else {
                            tempaddFeature = DragFeature.Clone();
                        }
                        // The destination is read again at drop time because tree focus may have
                        // changed during the drag; when it is not a LayerHandle, the target set at
                        // drag start stays.
                        LayerHandle editLayerHandle = GarneVex.Instance.MainForm.TreeView.DestLayerNode.LayerHandle as LayerHandle;

                        if (editLayerHandle != null) {
                            dgmodel.EditLayerHandle = editLayerHandle;
                            FeatureFolderHandle fffolder = GarneVex.Instance.MainForm.TreeView.FocusNode?.LayerHandle as FeatureFolderHandle;
                            // If the focused node is a feature folder beneath the destination
                            // layer, the feature goes into that folder; a folder elsewhere in the
                            // tree is ignored and the layer is used.
                            if (fffolder != null) {
                                bool Flag2 = false;
                                var thisnode = GarneVex.Instance.MainForm.TreeView;
                                ITreeNode ToolNode = thisnode.FocusNode;
                                // Climbs one parent per pass until the root; finding the
                                // destination layer as an ancestor sets the flag. A folder nested
                                // inside another folder of that layer is found on the second pass.
                                while (ToolNode.ParentTreeNode != null) {
                                    if (ToolNode.ParentTreeNode.Equals(thisnode.DestLayerNode)) {
                                        Flag2 = true;
                                        break;
                                    } else {
                                        ToolNode = ToolNode.ParentTreeNode;
                                    }
                                }
                                if (Flag2 == true) {
                                    dgmodel.EditLayerHandle = fffolder;
                                }

                            }
                        }

                        #endregion

                        #region   拖动到FeatureLayer图层才添加
                        if (dgmodel.EditLayerHandle != null) {
                            // The layer is saved right after the add, so each successful drop is
                            // written at once.
                            dgmodel.EditLayerHandle.AddFeature(tempaddFeature);
                            dgmodel.EditLayerHandle.SaveLayer();
                        }
                        #endregion
                    }


                }
                this.globe.Refresh();
            } catch (Exception ex) {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
            this.globe.Refresh();

            return objarray;
        }


        /// <summary>
        /// 鼠标离开地图 删除生成的模型
        /// </summary>
        private void Globe_DragLeave(object sender, EventArgs e) {
            // Leaving the globe discards the temporary feature, so nothing stays on the globe when
            // the drag ends elsewhere.
            if (DragFeature != null) {
                DragFeature.Delete();
                DragFeature = null;
            }

            isDraging = false;

        }

        /// <summary>
        /// 鼠标在管线控件内移动，模型顺着地形走
        /// </summary>
        private void Globe_DragOver(object sender, DragEventArgs e) {
            // Acts only between DragEnter and DragLeave or DragDrop, while a temporary feature
            // exists.
            if (isDraging && DragFeature != null) {

                System.Drawing.Point p = new System.Drawing.Point(e.X, e.Y);

                System.Drawing.Point prevPoint = Control_Instrument.prevLocationPoint;

                // prevLocationPoint is static, so the last point is shared by every instance of
                // this control; an unchanged screen point skips the pick and the redraw.
                bool isSameLocation = prevPoint.Equals(p);
                if (isSameLocation == true)        //防止定位频繁
                    return;
                Control_Instrument.prevLocationPoint = p;

                //绘制模型
                System.Drawing.Point globeControlPoint = globe.PointToClient(p);

                // The event gives screen coordinates, which are converted to globe client
                // coordinates for picking; the temporary feature is hidden during the pick and
                // shown again once it is moved.
                DragFeature.Visible = false;

                GSOLayer layer;
                GSOPoint3d place;

                GSOFeature tempPin;
                // HitTest returns the picked feature and fills layer and place; a zero place means
                // nothing was picked, and ScreenToGround then projects the point onto the ground.
                tempPin = globe.Globe.HitTest(globeControlPoint.X, globeControlPoint.Y, out layer, out place, false, true, 0);
                //如果没有拾取到坐标点，设置投影模式后重新拾取
                if (place.IsZero()) {
                    DragFeature.Geometry.AltitudeMode = EnumAltitudeMode.RelativeToGround;
                    place = globe.Globe.ScreenToGround(globeControlPoint.X, globeControlPoint.Y);
                } else {
                    DragFeature.Geometry.AltitudeMode = EnumAltitudeMode.RelativeToGround;
                }
                if (DragFeature.Geometry.Type == GSGeometryType.gsGeoModel) {

                    GSOGeoModel model = DragFeature.Geometry as GSOGeoModel;
                    // If the pick lands on this same model (same ID), its current height is kept,
                    // so its height is not taken from a point on its own surface.
                    if (tempPin != null && tempPin.Geometry.Type == GSGeometryType.gsGeoModel) {
                        var tempModel = tempPin.Geometry as GSOGeoModel;
                        if (tempModel.ID == model.ID) {
                            place.Z = tempModel.Position.Z;
                        }

                    }
                    // Only model geometry is moved; other geometry types keep their place.
                    model.SetPosition(place.X, place.Y, place.Z);  //设置模型经纬度
                }
                DragFeature.Visible = true;
                // Redraws at once so the model follows the pointer during the drag.
                globe.ImmediatelyRefresh();

            }
        }

        /// <summary>
        /// 鼠标一进入地图，开始绘制管线模型
        /// </summary>
        private void Globe_DragEnter(object sender, DragEventArgs e) {
            // The payload is read with the first format the data object offers; data that is not a
            // DragModel sets nothing here, so DragOver ignores it.
            DragModel dragObject = e.Data.GetData(e.Data.GetFormats()[0]) as DragModel;

            if (dragObject != null) {
                GarneVex.Instance.LogManager.Logger.Info("检测到拖拽模型：" + dragObject.ModelFeature.Name + " \r\n是否允许拖拽：True");

                // A leftover temporary feature from an earlier drag is deleted first, so only one
                // exists at a time.
                if (DragFeature != null)
                    DragFeature.Delete();
                //绘制模型
                DragFeature = globe.Globe.MemoryLayer.AddFeature(dragObject.ModelFeature.Clone());
                // The memory layer holds a clone, so moving it leaves the DragModel's feature
                // unchanged; AddFeature's result is the feature DragOver moves.
                DragFeature.Geometry.AltitudeMode = EnumAltitudeMode.RelativeToGround;

                // Link matches the only effect offered by DoDragDrop in listBoxSize_MouseMove; an
                // effect outside the allowed set would not be accepted.
                e.Effect = DragDropEffects.Link;
                isDraging = true;

            }
        }
        /// <summary>
        /// 鼠标放开，要素绘制完毕
        /// </summary>
        private void Globe_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
            // The commit runs before the temporary feature is deleted because DragModel clones
            // that feature to keep its position.
            try {
                DragModel dragObject = e.Data.GetData(e.Data.GetFormats()[0]) as DragModel;
                if (dragObject != null) {
                    DragModel(dragObject, e);

                }

                if (DragFeature != null) {
                    DragFeature.Delete();
                    DragFeature = null;
                }

                isDraging = false;
            } catch (Exception ex) {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Gives the list focus whenever the pointer enters the panel.
        /// </summary>
        private void Control_Instrument_MouseEnter(object sender, EventArgs e) {
            this.listBoxSize.Focus();
        }

        #region 删除系统模型库中的模型及绑定文件
        private void listBoxSize_MouseClick(object sender, MouseEventArgs e) {

            // Right-click stores the full path of the selected item in the menu's Tag, and
            // deleteItem_Click reads it from there.
            if ((e.Button & MouseButtons.Right) != 0) {
                if (listBoxSize.SelectedIndex > -1) {
                    contextMenuStrip1.Tag = modelPathList[listBoxSize.SelectedIndex];
                    contextMenuStrip1.Show(MousePosition);
                }
            }
        }

        private void deleteItem_Click(object sender, EventArgs e) {

            try {
                #region 删除右键菜单操作的图元数据
                if (contextMenuStrip1.Tag != null) {
                    string path = contextMenuStrip1.Tag.ToString();
                    // A file already gone only triggers a list refresh.
                    if (!File.Exists(path)) {
                        RefModelList(comSelectModel.SelectedItem.ToString());
                        return;
                    }
                    GSOGeoModel model = new GSOGeoModel();
                    model.FilePath = path;
                    // CheckModelTexture supplies the texture files linked to the model, which are
                    // deleted with it.
                    string[] modelPath = Utility.CheckModelTexture(model, out string[] tempModelPath);

                    List<string> deleteList = new List<string>();

                    deleteList.Add(path);
                    // A material file with the same base name, e.g. tree.obj giving tree.mtl, is
                    // included only if present.
                    var mtlPath = Path.ChangeExtension(path, ".mtl");
                    if (File.Exists(mtlPath)) {
                        deleteList.Add(mtlPath);
                    }
                    // The model is disposed before any file is deleted.
                    model?.Dispose();
                    deleteList.AddRange(modelPath);

                    string message = string.Empty;
                    // The confirmation lists only files that exist now; the delete loop skips
                    // missing ones as well.
                    deleteList.ForEach(s => { if (File.Exists(s)) message += s + "\r\n"; });
                    if (XtraMessageBox.Show(this, "是否确认删除 " + Path.GetFileName(path) + " 模型，删除的文件包含：\r\n" + message + "是否删除？", "删除 " + Path.GetFileName(path), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {


                        foreach (var item in deleteList) {


                            if (File.Exists(item)) {
                                //如果是删除库中的模型及绑定文档
                                File.Delete(item);
                                GarneVex.Instance.LogManager.Logger.Info("删除数据 " + item);
                                // After each delete, the folder is removed only when it has no
                                // files or folders and its path equals the library path with
                                // '用户模型库' appended by plain concatenation; the match needs
                                // GCMModelLibrary to end in a separator, since
                                // Path.GetDirectoryName returns none.
                                if (Directory.GetDirectories(Path.GetDirectoryName(item)).Length == 0 && Directory.GetFiles(Path.GetDirectoryName(item)).Length == 0 && Path.GetDirectoryName(item) == ConfigPathCommon.GCMModelLibrary + "用户模型库") {
                                    //如果模型文件夹为空且目录为用户模型库就删除模型文件夹
                                    Directory.Delete(Path.GetDirectoryName(item));
                                    GarneVex.Instance.LogManager.Logger.Info("删除文件夹 " + Path.GetDirectoryName(item));
                                }
                            }
                        }

                        // Reloads the list so its indexes match modelPathList again.
                        RefModelList(comSelectModel.SelectedItem.ToString());

                    }
                }

                #endregion
            } catch (Exception ex) {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            } finally {
                ;
            }
        }
        #endregion

        private void comSelectModel_SelectedIndexChanged(object sender, EventArgs e) {
            // Reloads the model list for the chosen category folder.
            RefModelList(comSelectModel.SelectedItem.ToString());
        }
        /// <summary>
        /// A new delegate for the same method on the same instance compares equal to the one added,
        /// so -= removes it.
        /// </summary>
        private void RemoveGlobeDragHandlers() {
            this.globe.DragDrop -= new DragEventHandler(Globe_DragDrop);
            this.globe.DragEnter -= new DragEventHandler(Globe_DragEnter);
            this.globe.DragOver -= new DragEventHandler(Globe_DragOver);
            this.globe.DragLeave -= new EventHandler(Globe_DragLeave);
        }
        private IContainer components = null;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // A closed panel is disposed, and its handlers leave the globe with it, so only the
            // panel opened again places a dropped model.
            if (disposing)
                RemoveGlobeDragHandlers();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: the list group fills the space between the top selector group and the
        /// bottom preview group, and the mouse handlers that drive preview, drag and delete are
        /// wired here.
        /// </summary>
        private void InitializeComponent() {
            this.groupPanel2 = new DevExpress.XtraEditors.GroupControl();
            this.GlobePanel = new DevExpress.XtraEditors.PanelControl();
            this.groupPanel1 = new DevExpress.XtraEditors.GroupControl();
            this.listBoxSize = new DevExpress.XtraEditors.ListBoxControl();
            this.groupPanel4 = new DevExpress.XtraEditors.GroupControl();
            this.comSelectModel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip();
            this.deleteItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.groupPanel2)).BeginInit();
            this.groupPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GlobePanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPanel1)).BeginInit();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPanel4)).BeginInit();
            this.groupPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comSelectModel.Properties)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPanel2
            // 
            this.groupPanel2.Controls.Add(this.GlobePanel);
            this.groupPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupPanel2.Location = new System.Drawing.Point(0, 533);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(407, 261);
            this.groupPanel2.TabIndex = 12;
            this.groupPanel2.Text = "模型预览";
            // 
            // GlobePanel
            // 
            this.GlobePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GlobePanel.Location = new System.Drawing.Point(2, 21);
            this.GlobePanel.Name = "GlobePanel";
            this.GlobePanel.Size = new System.Drawing.Size(403, 238);
            this.GlobePanel.TabIndex = 0;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.listBoxSize);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel1.Location = new System.Drawing.Point(0, 67);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(407, 466);
            this.groupPanel1.TabIndex = 13;
            this.groupPanel1.Text = "目标模型库";
            // 
            // listBoxSize
            // 
            this.listBoxSize.AllowDrop = true;
            this.listBoxSize.Cursor = System.Windows.Forms.Cursors.Default;
            this.listBoxSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxSize.ItemHeight = 22;
            this.listBoxSize.Location = new System.Drawing.Point(2, 21);
            this.listBoxSize.Name = "listBoxSize";
            this.listBoxSize.Size = new System.Drawing.Size(403, 443);
            this.listBoxSize.TabIndex = 8;
            this.listBoxSize.SelectedIndexChanged += new System.EventHandler(this.listBoxSize_SelectedIndexChanged);
            this.listBoxSize.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listBoxSize_MouseClick);
            this.listBoxSize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBoxSize_MouseMove);
            this.listBoxSize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxSize_MouseDown);
            // 
            // groupPanel4
            // 
            this.groupPanel4.Controls.Add(this.comSelectModel);
            this.groupPanel4.Controls.Add(this.labelControl3);
            this.groupPanel4.Controls.Add(this.labelControl1);
            this.groupPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupPanel4.Location = new System.Drawing.Point(0, 0);
            this.groupPanel4.Name = "groupPanel4";
            this.groupPanel4.Size = new System.Drawing.Size(407, 67);
            this.groupPanel4.TabIndex = 20;
            this.groupPanel4.Text = "模型位置";
            // 
            // comSelectModel
            // 
            this.comSelectModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comSelectModel.Location = new System.Drawing.Point(69, 22);
            this.comSelectModel.Name = "comSelectModel";
            this.comSelectModel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comSelectModel.Properties.Items.AddRange(new object[] {
            "平台模型库gcm"});
            this.comSelectModel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comSelectModel.Size = new System.Drawing.Size(324, 20);
            this.comSelectModel.TabIndex = 2;
            this.comSelectModel.SelectedIndexChanged += new System.EventHandler(this.comSelectModel_SelectedIndexChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl3.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.labelControl3.Appearance.Options.UseBackColor = true;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(10, 26);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 12);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = "模型类型";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl1.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl1.Appearance.Options.UseBackColor = true;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(10, 49);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(228, 12);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "鼠标拖动列表中的模型到地图上，即可加载";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 26);
            // 
            // deleteItem
            // 
            this.deleteItem.Name = "deleteItem";
            this.deleteItem.Size = new System.Drawing.Size(124, 22);
            this.deleteItem.Text = "删除模型";
            this.deleteItem.Click += new System.EventHandler(this.deleteItem_Click);
            // 
            // Control_Instrument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.groupPanel4);
            this.Controls.Add(this.groupPanel2);
            this.Name = "Control_Instrument";
            this.Size = new System.Drawing.Size(407, 794);
            this.Load += new System.EventHandler(this.Control_Instrument_Load);
            this.MouseEnter += new System.EventHandler(this.Control_Instrument_MouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.groupPanel2)).EndInit();
            this.groupPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GlobePanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPanel1)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPanel4)).EndInit();
            this.groupPanel4.ResumeLayout(false);
            this.groupPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comSelectModel.Properties)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
