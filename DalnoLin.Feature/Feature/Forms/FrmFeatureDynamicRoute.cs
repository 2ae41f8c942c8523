/*
 * Edits a feature whose geometry is a dynamic route: a model that moves along a path of 3D points.
 * On load it copies the route into a helper polyline, puts it in the globe's memory layer and
 * opens three tab pages. Edits to that polyline come back through LinePointChanged, and a line
 * picked on the globe comes in through DrawMotionLine; each rebuilds the route. The delete button
 * turns the feature into a plain model at the route's first point. Save runs every page's Save and
 * records undo on the UI thread, then saves the layer on a worker. Closing drops the mouse actions
 * and the helper line, then reports the result to the caller.
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Geometry;
using GeoScene.Globe;
using DalnoLin.Core;
using DalnoLin.Core.Scene.FeatureAnalysis;
using DalnoLin.Controls.FormBase;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.UserControl.Point;
using DalnoLin.Feature.UserControls;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using static DalnoLin.Core.MouseActionType;
using System.Reflection;
using System.Xml.Linq;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// 编辑运动轨该线要素对象属性（例如：线的名称、描述，线的样式等)
    /// </summary>
    public partial class FrmFeatureDynamicRoute :XtraFormBase
    {
        /// <summary>
        /// Helper polyline in the memory layer that mirrors the route's vertices. AddLine replaces
        /// it, and closing, deleting or replacing the route removes it from the memory layer by its
        /// ID.
        /// </summary>
        private GSOFeature featureLine;
        /// <summary>
        /// Kept in a field so DrawMotionLine can point this page at the new helper line after the
        /// route is replaced.
        /// </summary>
        private CtrlSimpleLineSpaceInfo tabSpaceInfoPolyline;
        public SceneControl SceneGlobe => GarneVex.Instance.MainForm.GlobeControl;
        /// <summary>
        /// Snapshot cloned in the constructor before any edit, with the modify flags copied. Save
        /// passes it to the edit history as the state before the update.
        /// </summary>
        GSOFeature m_OldFeture = null;
        GSOFeature m_Feature = null;
        /// <summary>
        /// Optional callback that FormClosed invokes with the form's DialogResult and the edited
        /// feature, whichever way the form was closed.
        /// </summary>
        Action<DialogResult, GSOFeature> m_formClosed = null;
        /// <summary>
        /// Layer saved at the end of Save. It comes from the caller and is not derived from
        /// m_Feature.Layer.
        /// </summary>
        GSOLayer m_layer;
        /// <summary>
        /// When true, Save adds no undo entry. The flag is also passed to the marker page.
        /// </summary>
        bool m_isCreate = false;

        /// <summary>
        /// Builds the controls only; every feature field keeps its default value.
        /// </summary>
        public FrmFeatureDynamicRoute()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 用于获取编辑完的要素属性对象(要素的样式对象在地图中被编辑了，无需再次获取)
        /// </summary>
        /// <returns></returns>
        public GSOFeature GetFeature()
        {
            return m_Feature;
        }
        /// <summary>
        /// The clone is taken before any page can touch the feature, so undo gets the original. The
        /// feature itself is held by reference, so edits land on the caller's object.
        /// </summary>
        public FrmFeatureDynamicRoute(GSOFeature feature, GSOLayer layer, bool isCreate = false, Action<DialogResult, GSOFeature> formClosed = null)
        {
            InitializeComponent();
            m_formClosed = formClosed;
            m_OldFeture = feature.Clone();
            m_OldFeture.CopyModifyFlag(feature);
            m_Feature = feature;
            m_layer = layer;
            m_isCreate = isCreate;
        }

        private void FrmFeatureDynamicRoute_Load(object sender, EventArgs e)
        {
            LoadPage();
        }

        private void LoadPage()
        {
            tabControlMain.Pages.Clear();
            // Only GEOMETRYDYNAMICLINE builds pages; any other geometry type leaves the tab
            // control empty.
            switch (m_Feature.Geometry.Type)
            {
                case EnumGeometryType.GEOMETRYDYNAMICLINE:
                    // Must run before the space-info page is created, because that page is built
                    // around featureLine.
                    AddLine();
                    AddNewCtrlPage(new CtrlMarkePage(m_Feature, false, m_isCreate, "运动轨迹设置"), "tabStyleDynamicRoute", "设置", "");
                    tabSpaceInfoPolyline = new CtrlSimpleLineSpaceInfo(featureLine, SceneGlobe, null, LinePointChanged);
                    tabSpaceInfoPolyline.SetAltHide();
                    AddNewCtrlPage(tabSpaceInfoPolyline, "tabSpaceInfoPolyline", "空间信息", "");
                    AddNewCtrlPage(new CtrlPoint3DPositioning(m_Feature, SceneGlobe), "CtrlPoint3DPositioning", "定位统计", "");
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Called by the space-info page when the helper polyline changes. It rebuilds the route
        /// from the polyline's first part; for example, a part with 4 vertices gives a 4-point
        /// route. A new GSORoute starts with default settings, so speed, rotate speed, altitude
        /// mode and the circle flag are copied from the old route before it is replaced.
        /// </summary>
        private void LinePointChanged(GSOFeature feature)
        {
            var route = m_Feature.Geometry as GSOGeoDynamicRoute;
            GSORoute gSORoute = new GSORoute();
            var polyline = feature.Geometry as GSOGeoPolyline3D;
            var pts = polyline[0];
            for (int i = 0; i < pts.Count; i++)
            {
                var item = pts[i];
                var vertex = new GSOPoint3d(item.X, item.Y, item.Z);
                gSORoute.Add(vertex);
            }
            gSORoute.Speed = route.Route.Speed;
            gSORoute.RotateSpeed = route.Route.RotateSpeed;
            gSORoute.AltitudeMode = route.Route.AltitudeMode;
            gSORoute.CircleRoute = route.Route.CircleRoute;
            route.Route = gSORoute;
        }
        /// <summary>
        /// Rebuilds the helper polyline from the current route. Any earlier helper is deleted
        /// first, so only one exists at a time. The new helper is also stored in m_Feature.Tag,
        /// which later code reads back.
        /// </summary>
        private void AddLine()
        {
            featureLine?.Delete();
            featureLine = new GSOFeature();
            var vertexs = new GSOPoint3ds();
            var ptsroute = (m_Feature.Geometry as GSOGeoDynamicRoute).Route;
            for (int i = 0; i < ptsroute.Count; i++)
            {
                vertexs.Add(new GSOPoint3d(ptsroute[i].X, ptsroute[i].Y, ptsroute[i].Z));
            }
            var line = new GSOGeoPolyline3D(vertexs);
            // The helper is always relative to ground, whatever altitude mode the route uses.
            line.AltitudeMode = EnumAltitudeMode.RelativeToGround;
            featureLine.Geometry = line;

            Action<MouseActionEventArgs> drawMotionLine = DrawMotionLine;
            // Registers DrawMotionLine for the SelectObject mouse action. FormClosed clears it
            // through ClearKeyAndAction.
            var key = MouseActionType.ActionType.AddAction(EnumMouseAction.SelectObject, drawMotionLine);

            // The memory layer is made editable and selectable so the helper line can be selected
            // on the globe, as the next two calls do.
            SceneGlobe.Globe.MemoryLayer.Editable = true;
            SceneGlobe.Globe.MemoryLayer.Selectable = true;
            SceneGlobe.Globe.MemoryLayer.AddFeature(featureLine);
            SceneGlobe.Globe.AddFeatureToSelection(featureLine, true);
            m_Feature.Tag = featureLine;
        }

        /// <summary>
        /// The page leaving view gets AfterUnSelected and the page entering view gets Build.
        /// Highlight and selection are cleared in between, so nothing from the old page stays
        /// marked.
        /// </summary>
        private void tabControlMain_SelectedPageChanged(object sender, SelectedPageChangedEventArgs e)
        {
            if (e.OldPage != null)
            {
                var usercontrol = (e.OldPage as TabNavigationPage)?.Controls[0] as UCBase;
                if (usercontrol != null) usercontrol.AfterUnSelected();
            }
            if (m_Feature != null)
            {
                m_Feature.HighLight = false;
                SceneGlobe.Globe.ClearSelection();
                SceneGlobe?.Refresh();
            }

            if (e.Page != null)
            {
                // There is no null-conditional on this cast: it relies on every page being the
                // TabNavigationPage made by InitPage, with the user control as its first child.
                var usercontrol = (e.Page as TabNavigationPage).Controls[0] as UCBase;
                if (usercontrol == null) return;
                usercontrol.Build();
            }

        }

        #region 左边布局
        /// <summary>
        /// 新增新的控件窗口（目的：可以方便修改控制显示顺序,单独作为一个TabPage）
        /// </summary>
        /// <param name="newCtrlPage"></param>
        /// <param name="key"></param>
        /// <param name="text"></param>
        /// <param name="toolTipStr"></param>
        private void AddNewCtrlPage(Control newCtrlPage, string key, string text, string toolTipStr = "")
        {
            var page = InitPage(newCtrlPage, text);
            page.Name = key;
            if (!string.IsNullOrEmpty(toolTipStr))
            {
                page.ToolTip = toolTipStr;
            }
            tabControlMain.Pages.Add(page);
            newCtrlPage.Dock = DockStyle.Fill;
        }
        /// <summary>
        /// The name set here is the caption. AddNewCtrlPage then overwrites it with the key.
        /// </summary>
        private DevExpress.XtraBars.Navigation.TabNavigationPage InitPage(Control control, string text)
        {
            DevExpress.XtraBars.Navigation.TabNavigationPage tabPage = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            tabPage.Name = text;
            tabPage.Caption = text;

            tabPage.Controls.Add(control);
            return tabPage;
        }
        #endregion
        /// <summary>
        /// Runs on every close, including OK, Cancel and the close after a route delete.
        /// </summary>
        private void FrmFeatureSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the mouse actions registered by AddLine and btnSelectLine_Click.
            DalnoLin.Core.MouseActionType.ActionType.ClearKeyAndAction();
            if (featureLine != null) SceneGlobe.Globe.MemoryLayer.RemoveFeatureByID(featureLine.ID);
            m_formClosed?.Invoke(this.DialogResult, m_Feature);

        }

        /// <summary>
        /// Registers DrawMotionLine again so the next selection on the globe can replace the route.
        /// </summary>
        private void btnSelectLine_Click(object sender, EventArgs e)
        {
            Action<MouseActionEventArgs> act = DrawMotionLine;
            var key = DalnoLin.Core.MouseActionType.ActionType.AddAction(EnumMouseAction.SelectObject, act);

        }
        /// <summary>
        /// 选择线要素生成运动轨迹
        /// </summary>
        /// <param name="args"></param>
        private void DrawMotionLine(MouseActionEventArgs args)
        {
            SceneGlobe.Globe.ClearSelection();
            // Only polylines are accepted; any other selected geometry gives a warning and leaves
            // the route unchanged.
            var polyline = args.Feature.Geometry as GSOGeoPolyline3D;
            if (polyline == null)
            {
                GarneVex.Instance.MainForm.Output("请选择线要素生成运动轨迹，ESC取消选择", InfoType.Warning);
                SceneGlobe.Globe.ClearSelection();
                SceneGlobe.Focus();
                return;
            }
            if (XtraMessageBox.Show("已选中新轨迹，是否替换现有轨迹", "地图助手", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            // The old helper is removed here, and AddLine below builds the new one from the new
            // route.
            if (featureLine != null) SceneGlobe.Globe.MemoryLayer.RemoveFeatureByID(featureLine.ID);
            // This clone is selected below, but AddLine then overwrites Tag with the new helper
            // line.
            m_Feature.Tag = args.Feature.Clone();
            var actorGeometry = m_Feature.Geometry as GSOGeoDynamicRoute;
            GSORoute gsoRoute = new GSORoute();
            // Only the first part of the picked polyline is used. The circle flag, speed and
            // rotate speed carry over, while altitude mode is forced to RelativeToGround.
            for (int i = 0; i < polyline[0].Count; i++)
            {
                gsoRoute.Add(polyline[0][i]);
            }
            gsoRoute.CircleRoute = actorGeometry.Route.CircleRoute;
            gsoRoute.Speed = actorGeometry.Route.Speed;
            gsoRoute.RotateSpeed = actorGeometry.Route.RotateSpeed;
            gsoRoute.AltitudeMode = EnumAltitudeMode.RelativeToGround;
            actorGeometry.Route = gsoRoute;

            SceneGlobe.Globe.AddFeatureToSelection(m_Feature.Tag as GSOFeature, true);
            m_Feature.Refresh();
            AddLine();
            // By this point Tag holds the helper line that AddLine just built, so the page now
            // edits the new helper.
            tabSpaceInfoPolyline?.UpdateFeature(m_Feature.Tag as GSOFeature);
        }

        /// <summary>
        /// Replaces the dynamic route with a static model built from the route's actor model. It
        /// keeps the actor's file path, scale and rotations and places the model at the route's
        /// first point. It expects the route to have at least one point and the actor geometry to
        /// be a GSOGeoModel.
        /// </summary>
        private void btnDeleteLine_Click(object sender, EventArgs e)
        {
            if (m_Feature.Geometry.Type == EnumGeometryType.GEOMETRYDYNAMICLINE)
            {
                if (XtraMessageBox.Show("是否删除当前模型的运动轨迹？", "地图助手", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    progressPanel.Visible = true;
                    this.Enabled = false;
                    // 要素用input类型
                    var dynamicPipeGeometry = m_Feature.Geometry as GSOGeoDynamicRoute;
                    GSOPoint3d pos = new GSOPoint3d(dynamicPipeGeometry.Route[0].X, dynamicPipeGeometry.Route[0].Y, dynamicPipeGeometry.Route[0].Z);
                    var actorgometry = dynamicPipeGeometry.ActorGeometry as GSOGeoModel;
                    GSOGeoModel input = new GSOGeoModel();
                    input.FilePath = actorgometry.FilePath;
                    input.ScaleXYZ = actorgometry.ScaleXYZ;
                    input.RotateX = actorgometry.RotateX;
                    input.RotateY = actorgometry.RotateY;
                    input.RotateZ = actorgometry.RotateZ;
                    input.Position = pos;
                    var layer = m_Feature.Layer;
                    var treeNode = FeatureMethEx.GetNode(m_Feature);
                    m_Feature.Geometry = input;
                    (layer as GSOFeatureLayer)?.RebuildRenderers();
                    if (featureLine != null) SceneGlobe.Globe.MemoryLayer.RemoveFeatureByID(featureLine.ID);
                    m_Feature.Geometry.AltitudeMode = EnumAltitudeMode.RelativeToGround;
                    // The tree node's handle holds its own feature reference, which is pointed
                    // back at m_Feature after the geometry swap.
                    if (treeNode?.LayerHandle is FeatureHandle featureHandle) featureHandle._feature = m_Feature;
                    treeNode?.LayerHandle.RefreshFocusToolMenu();
                    treeNode?.RefreshInfo();
                    GarneVex.Instance.MainForm.TreeView.RefreshNode();
                    SceneGlobe?.Refresh();
                    DialogResult = DialogResult.OK;
                    try
                    {
                        layer.Dataset?.Save();
                    // The close is queued, so it runs after this handler and its finally block
                    // have finished.
                    BeginInvoke(new MethodInvoker(() => { this.Close(); }));
                    }
                    catch(Exception ex)
                    {
                        GarneVex.Instance.LogManager.Logger.Error(ex);
                    }
                    finally
                    {
                        BeginInvoke(new MethodInvoker(() => {
                            progressPanel.Visible = false;
                            this.Enabled = true;
                        }));
                    }

                }
            }
        }

        /// <summary>
        /// Closes with OK only after a successful save; if the save fails, the form stays open.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            Save(() =>
            {
                DialogResult = DialogResult.OK;
                this.Close();
            });
        }
        /// <summary>
        /// Runs the save on a worker thread. The dialog and the globe are disabled until the
        /// finally block re-enables them on the UI thread. The catch only logs, and the
        /// callback runs only after a successful save.
        /// </summary>
        public void Save(Action callback=null)
        {
            progressPanel.Visible = true;
            this.Enabled = false;
            GarneVex.Instance.MainForm.GlobeControl.Enabled = false;
            Task.Run(() =>
            {
                bool saved = false;
                try
                {
                    // Page saves, undo and refresh touch controls and the globe, so they are
                    // marshalled to the UI thread. Invoke blocks the worker until they finish, so
                    // the file work below runs after them.
                    this.Invoke(new MethodInvoker(() => {
                    this.tabControlMain.Pages.ForEach(p => {
                        var usercontrol = (p as TabNavigationPage).Controls[0] as UCBase;
                        if (usercontrol == null) return;
                        usercontrol.Save();
                    });
                    if (!m_isCreate)
                    {
                        #region 加入撤销
                        // Pairs the current feature with the constructor snapshot as an UPDATE in
                        // the edit history.
                        this.SceneGlobe?.Globe.AddToEditHistroy(this.SceneGlobe.Globe.SelectedObjectLayer, m_Feature, m_OldFeture, EnumEditType.UPDATE);
                        #endregion
                    }
                    // For CAD datasets, the layer is found by the dataset's name and refreshed in
                    // full.
                    if (m_Feature.Dataset != null && m_Feature.Dataset.Type == EnumDatasetType.CAD)
                    {
                        GSOLayer updateLayer = Utility.getLayerByName(SceneGlobe, m_Feature.Dataset.Name);
                        updateLayer?.Refresh(true);
                    }
                    FeatureMethEx.GetNode(m_Feature)?.RefreshInfo();
                    SceneGlobe?.Refresh();
                    }));
                    // For layers that are not .kmz, the code makes sure a sibling folder named
                    // after the layer plus "_Resc" exists. For example, a layer named
                    // D:\maps\city.kml gives the folder D:\maps\city_Resc.
                    if (m_Feature.Layer != null && !Path.GetExtension(m_Feature.Layer.Name).ToLower().Equals(".kmz"))
                    {
                        var filePathFolderName = Path.Combine(Path.GetDirectoryName(this.m_Feature.Layer?.Name), Path.GetFileNameWithoutExtension(this.m_Feature.Layer?.Name) + "_Resc");
                        if (!Directory.Exists(filePathFolderName))
                        {
                            Directory.CreateDirectory(filePathFolderName);
                        }
                    }
                    m_layer?.Save();
                    saved = true;
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                }
                finally {
                    this.BeginInvoke(new MethodInvoker(() => {
                        GarneVex.Instance.MainForm.GlobeControl.Enabled = true;
                        progressPanel.Visible = false;
                        this.Enabled = true;
                    }));
                }
                // Queued after the re-enable in finally, so controls are enabled again before the
                // callback closes the form. On failure the callback never runs.
                if (saved) this.BeginInvoke(new MethodInvoker(() => { callback?.Invoke(); }));
            });
           
        }
        /// <summary>
        /// Sets Cancel so the closing callback receives DialogResult.Cancel.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FrmFeatureDynamicRoute_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }
    }
}
