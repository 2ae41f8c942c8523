/*
 * Gives a point model feature an along-route motion path and opens a route form to edit it. If the
 * point already uses an AlongRoutePositionProperty, Run opens the form at once. Otherwise it
 * starts polyline drawing, and a Ctrl key handler on the main form switches between drawing a new
 * line and selecting an existing one. Both modes pass their result to DrawMotionLine, which turns
 * the line's vertices into the point's route and opens the same form. A clone taken at the start
 * lets FrmFeatureInfo_FormClosing restore geometry and style when the form is not confirmed.
 */
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls.Entity.Control.TreeView;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.FeatureAnalysis;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Forms;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("模型沿线运动轨迹", "打开模型轨迹属性编辑窗口")]
    class OnModelAlongLineMotionCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 绘制Key
        /// </summary>
        private string drawLineKey = string.Empty;
        /// <summary>
        /// 选择Key
        /// </summary>
        private string selectLineKey = string.Empty;
        /// <summary>
        /// 当前要素
        /// </summary>
        Feature curFeature = null;
        /// <summary>
        /// 当前节点
        /// </summary>
        ITxNode node = null;
        /// <summary>
        /// 运行
        /// </summary>
        /// <param name="data"></param>
        public override void Run(params object[] data)
        {
            if (data == null || data.Length == 0) return;
            node = data[0] as ITxNode;
            if (node == null)
            {
                node = TreeView.FocuseNode;
            }
            if (node.TxNodeType != NodeType.Feature)
            {
                return;
            }

            curFeature = (node as TxFeature).Fture;
            if (curFeature == null) return;
            // This clone is the snapshot that restores geometry and style if the route form closes
            // without OK.
            oldModelFeature = curFeature.Clone();

            #region 模型沿线时注册
            if (curFeature.Geometry.Type == GeometryType.Point)
            {
                if ((curFeature.Geometry as PointGeometry).Position is AlongRoutePositionProperty)
                {
                    isTranslate = false;
                    FrmFeatureDynamicRoute frmFea = new FrmFeatureDynamicRoute(curFeature, curFeature.Layer as FeatureLayer, false, null);
                    frmFea.Text = "运动轨迹-" + curFeature.Name;
                    frmFea.FormClosing += FrmFeatureInfo_FormClosing;
                    frmFea.FrmShow(Globe, Controls.FormBase.EnumLocation.Center);
                }
                else
                {
                    isTranslate = true;
                    Form form = Main as Form;
                    // Removing the handler before adding it leaves one subscription even when Run
                    // is called again on the same instance.
                    form.KeyDown -= OnModelAlongLineMotionCtrlAction_KeyDown;
                    form.KeyDown += OnModelAlongLineMotionCtrlAction_KeyDown;
                    SetDrawLine();
                }
            }
            #endregion

        }

        private void OnModelAlongLineMotionCtrlAction_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key pressed with Ctrl held switches modes: from polyline drawing to line
            // selection, and from anything else back to drawing.
            if (e.Control)
            {
                if (Globe.CurrentAction?.MouseAction == EnumMouseAction.DrawPolyline)
                {
                    SetSelectLine();
                }
                else
                {
                    SetDrawLine();
                }
            }
        }

        private void SetDrawLine()
        {

            // Drawing mode drops the map click handler, which is attached only while selecting.
            Globe.MouseClick -= Globe_MouseClick;
            isSelect = false;
            // DrawMotionLine is the completion callback in both modes, so a drawn line and a
            // picked line go through the same handler.
            Globe.SetAction(EnumMouseAction.DrawPolyline, DrawMotionLine, "点击地图绘制，双击结束，Ctrl切换选择轨迹线", null, false);
            Globe.PolylineEditor.Style = new TxPolyLineStyle();
            Globe.PolylineEditor.Style.HeightReference = HeightReference.RelativeToTerrain;
        }

        private void SetSelectLine()
        {

            Globe.MouseClick -= Globe_MouseClick;
            // Removing the handler before adding it stops repeated Ctrl toggles from stacking
            // click subscriptions.
            Globe.MouseClick += Globe_MouseClick;

            isSelect = true;
            Globe.SetAction(EnumMouseAction.SelectObject, DrawMotionLine, "选择轨迹线，单击结束，Ctrl切换绘制轨迹线", null, false);
        }

        private void DrawMotionLine(MouseActionEventArgs args)
        {
            try
            {
                if (args.Feature == null)
                {
                    return;
                }
                Form form = Main as Form;
                // The Ctrl toggle is removed as soon as any feature comes back, so the mode can no
                // longer be switched even if the result is rejected below.
                form.KeyDown -= OnModelAlongLineMotionCtrlAction_KeyDown;

                // A result that is not a polyline ends the action. Only in selection mode is the
                // user told to pick a line feature, and focus then returns to the globe.
                if (args.Feature == null || args.Feature.Geometry.Type != GeometryType.Polyline)
                {
                    if (isSelect)
                    {
                        Main.Output("请选择线要素生成运动轨迹，ESC取消选择", Core.InfoType.NormalMessage);
                        Globe.Focus();
                    }
                    isSelect = false;
                    return;
                }
                // The route takes the line's vertices as they are, in order, and gets a fixed
                // speed of 10.
                GeoPoint[] points = (args.Feature.Geometry as PolylineGeometry).Positions;
                Globe.SetDefaultCur();
                AlongRoutePositionProperty position = new AlongRoutePositionProperty();
                position.Route = points;
                position.Speed = 10;
                (curFeature.Geometry as PointGeometry).Position = position;
                // The node image is refreshed right away because the point's position type has
                // just changed.
                TreeView.RefreshNodeImg(node);
                FrmFeatureDynamicRoute frmFea = new FrmFeatureDynamicRoute(curFeature, curFeature.Layer as FeatureLayer, false, null);
                frmFea.Text = "运动轨迹-" + curFeature.Name;
                frmFea.FormClosing += FrmFeatureInfo_FormClosing;
                frmFea.FrmShow(Globe, Controls.FormBase.EnumLocation.Center);
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the action simply ends.
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
        }

        private bool isTranslate = false;


        Feature oldModelFeature = null;

        private void FrmFeatureInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A Feature held in Tag is removed from its parent on every close, whatever the dialog
            // result.
            if (curFeature.Tag != null && curFeature.Tag is Feature)
            {
                (curFeature.Tag as Feature).Parent?.Remove(curFeature.Tag as Feature);
            }
            // Every result other than OK, including closing from the title bar, restores the
            // cloned geometry and style.
            if ((sender as Form).DialogResult != DialogResult.OK)//还原
            {
                curFeature.Geometry = oldModelFeature.Geometry;
                curFeature.Style = oldModelFeature.Style;
            }
            else
            {
                if (node != null)
                {
                    (node as TxFeature).FeatureType = Core.Scene.FeatureAnalysis.UserDefine.TxFeatureType.DyModel;
                }
            }
            isTranslate = false;
            // The node is found in the tree, focused again and its tool shown, so the tree
            // reflects the edited feature after the form closes.
            DevExpress.XtraTreeList.Nodes.TreeListNode nodePer = (this.TreeView as _TreeViewList).FindByTxNode(this.node);
            (this.TreeView as _TreeViewList).FocuseNode = node;
            (this.TreeView as _TreeViewList).ShowFocuseTool(this.node, nodePer);
            TreeView.RefreshNodeImg(node);
        }

        private DalnoLin.Data.Point3d point3d = new Point3d(0, 0, 0);
        bool isSelect = false;
        public override bool Visible()
        {
            // Visible returns true only for a point feature whose model symbol is enabled and
            // whose model path, lowercased, ends in tbm, glb, 3ds, obj or fbx, e.g. "Tank.FBX"
            // qualifies and "tank.gltf" does not.
            if (ControlCall.data == null) return false;
            ITxNode txNode = ControlCall.data as ITxNode;
            if (txNode == null)
            {
                txNode = TreeView.FocuseNode;
            }
            if (txNode.TxNodeType != NodeType.Feature)
            {
                return false;
            }
            Feature curFeature = (txNode as TxFeature).Fture;
            if (curFeature != null)
            {
                var ft = curFeature;

                #region 模型编辑注册
                if (ft.Geometry != null && ft.Geometry.Type == GeometryType.Point)
                {
                    var symbol = ft.Style as PointStyle;
                    var geomtry = ft.Geometry as PointGeometry;
                    if (symbol.ModelSymbol != null && symbol.ModelSymbol.Enabled)
                    {
                        string modelPath = "";
                        modelPath = symbol.ModelSymbol.Model.ToLower();
                        if (modelPath.EndsWith(".tbm") || modelPath.EndsWith(".glb") || modelPath.EndsWith(".3ds") || modelPath.EndsWith(".obj") || modelPath.EndsWith(".fbx"))
                        {
                            return true;
                        }
                    }
                }
                #endregion
            }
            return false;
        }

        private void Globe_MouseClick(object sender, MouseEventArgs e)
        {
            // PickPosition yields null when nothing is under the cursor. A picked height above
            // 10000 or below 0 becomes 0, e.g. 12000 gives 0.
            ValueType pos = Globe.Scene.PickPosition(e.X, e.Y, true);
            if (pos == null)
                return;
            var point = (GeoPoint)pos;
            point3d = new DalnoLin.Data.Point3d(point.Longitude, point.Latitude, point.Height);
            if(point3d.Z>10000 || point3d.Z<0)
                point3d.Z = 0;
        }
    }
}
