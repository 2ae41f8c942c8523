/*
 * Turns a selected model feature into an animated route along a line, or reopens the route editor
 * for a feature that already moves. Run clones the feature for undo. A Translate geometry enters a
 * line-picking mode, in which Ctrl toggles between drawing a new line and selecting an existing
 * one; a DynamicRoute geometry opens the editor directly. Both picking modes pass the resulting
 * line to DrawMotionLine, which wraps the model geometry in a played GSOGeoDynamicRoute and opens
 * the editor. Closing the editor without OK restores the cloned geometry, and the fields carry
 * feature, node, mode keys and last clicked point between the event handlers.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 模型轨迹动画
    /// </summary>
    [ActionAttr("模型沿线轨迹", "打开模型轨迹属性编辑窗口")]
    class OnModelAlongLineMotionCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Keys returned by AddAction; comparing them with the current key is the only way the
        /// handlers tell draw mode from select mode.
        /// </summary>
        private string drawLineKey = string.Empty;
        private string selectLineKey = string.Empty;
        /// <summary>
        /// Feature being animated, set in Run and changed by DrawMotionLine and the closing
        /// handler.
        /// </summary>
        private GSOFeature curFeature = null;
        private ITreeNode node = null;
        private bool isTranslate = false;
        /// <summary>
        /// Clone taken in Run before any change, used to restore the geometry when the editor is
        /// closed without OK.
        /// </summary>
        private GSOFeature oldModelFeature = null;
        /// <summary>
        /// Surface point from the last globe click in select mode. Zero means no click was
        /// recorded, and it is reset to Zero after each selected line is processed.
        /// </summary>
        GSOPoint3d point3d = GSOPoint3d.Zero;
        public override void Run(params object[] data)
        {
            // The node comes from the control call data, falling back to the focused tree node.
            node = base.ControlCall.data as ITreeNode;
            if (node == null) node = base.TreeView.FocusNode;
            curFeature = node?.LayerHandle?.Data as GSOFeature;
            if (curFeature == null) return;

            oldModelFeature = curFeature.Clone();
            if (curFeature.Geometry.Type == EnumGeometryType.Translate)
            {
                isTranslate = true;
                Form form = Main as Form;
                // Removing before adding keeps this instance subscribed at most once across
                // repeated Run calls.
                form.KeyDown -= OnModelAlongLineMotionCtrlAction_KeyDown;
                form.KeyDown += OnModelAlongLineMotionCtrlAction_KeyDown;
                (Globe as GSOGlobeControl).DrawAddNodeEvent += Globe_DrawAddNodeEvent;
                // Drawing is the starting mode.
                SetDrawLine();
            }
            else if (curFeature.Geometry.Type == EnumGeometryType.DynamicRoute)
            {
                isTranslate = false;
                FrmFeatureDynamicRoute frm = new FrmFeatureDynamicRoute(curFeature, curFeature.Layer, false);
                frm.Text = "运动轨迹-" + curFeature.Name;
                frm.FormClosing += FrmFeatureInfo_FormClosing;
                frm.FrmShow(Globe, EnumLocation.None);
            }
        }

        private void OnModelAlongLineMotionCtrlAction_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key pressed with Ctrl held switches modes: from draw to select, and from
            // anything else back to draw.
            if (e.Control)
            {
                if (MouseActionType.ActionType.CurrentKey == drawLineKey)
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
            // Drawing does not use the clicked height, so the hit-test click handler is detached.
            Globe.MouseClick -= Globe_MouseClick;
            drawLineKey = MouseActionType.ActionType.AddAction(EnumMouseAction.DrawLine, (a) => DrawMotionLine(a));
            MouseActionType.ActionType.SetMouseText("点击地图绘制，双击结束，Ctrl切换选择轨迹线");
            Globe.RefreshMouse();
        }

        private void SetSelectLine()
        {
            Globe.MouseClick -= Globe_MouseClick;
            Globe.MouseClick += Globe_MouseClick;
            // Both modes send their result to DrawMotionLine; only the stored key distinguishes
            // them there.
            selectLineKey = MouseActionType.ActionType.AddAction(EnumMouseAction.SelectObject, (a) => DrawMotionLine(a));
            MouseActionType.ActionType.SetMouseText("选择轨迹线，单击结束，Ctrl切换绘制轨迹线");
            Globe.RefreshMouse();
        }

        private void Globe_DrawAddNodeEvent(object sender, DrawAddNodeEventArgs e)
        {
            // Once a node of a drawn line is placed, Ctrl switching is removed and the hint
            // cleared, so a drawing in progress cannot change mode.
            if (MouseActionType.ActionType.CurrentKey.Equals(drawLineKey))
            {
                Form form = Main as Form;
                form.KeyDown -= OnModelAlongLineMotionCtrlAction_KeyDown;
                MouseActionType.ActionType.SetMouseText("");
            }
        }

        private void DrawMotionLine(MouseActionEventArgs args)
        {
            try
            {
                Form form = Main as Form;
                // Ctrl switching stays off from here on for this operation.
                form.KeyDown -= OnModelAlongLineMotionCtrlAction_KeyDown;
                (Globe as GSOGlobeControl).Globe.MemoryLayer.RemoveAllFeature();

                GSOGeoPolyline3D geoPolyLine = args.Feature.Geometry as GSOGeoPolyline3D;
                // A non-polyline result returns without clearing the mouse action. In select mode
                // it first warns, clears the selection and refocuses the globe so another pick can
                // be made.
                if (geoPolyLine == null)
                {
                    if (MouseActionType.ActionType.CurrentKey.Equals(selectLineKey))
                    {
                        Main.Output("请选择线要素生成运动轨迹，ESC取消选择", InfoType.Warning);
                        (Globe as GSOGlobeControl).Globe.ClearSelection();
                        (Globe as GSOGlobeControl).Focus();
                    }
                    return;
                }

                if (MouseActionType.ActionType.CurrentKey.Equals(selectLineKey))
                {
                    // A selected line counts as ground-hugging only when every vertex of its first
                    // part has Z of 0; one non-zero Z leaves all heights unchanged.
                    bool isAdd = true;
                    //判断轨迹线是否贴地
                    for (int i = 0; i < geoPolyLine[0].Count; i++)
                    {
                        if (geoPolyLine[0][i].Z != 0)
                        {
                            isAdd = false;
                            break;
                        }
                    }
                    //贴地时设置z和点击位置的z相同
                    if (isAdd)
                    {
                        // Ground-hugging vertices are raised to the clicked height, e.g. a click
                        // at Z 35.2 gives every vertex Z 35.2. Each edited point and then the
                        // whole part are written back.
                        if (!point3d.IsZero())
                        {
                            var ps = geoPolyLine[0];
                            for (int i = 0; i < ps.Count; i++)
                            {
                                var p = ps[i];
                                p.Z = point3d.Z;
                                ps[i] = p;
                            }
                            geoPolyLine[0] = ps;
                        }
                    }
                    point3d = GSOPoint3d.Zero;
                }
                // The line feature is kept in curFeature.Tag so the closing handler can remove it
                // from the memory layer by ID.
                var feature = args.Feature.Clone();
                feature.Geometry = geoPolyLine as GSOGeometry;
                feature.Geometry.AltitudeMode = EnumAltitudeMode.RelativeToGround;
                curFeature.Tag = feature;
                if (MouseActionType.ActionType.CurrentKey.Equals(drawLineKey))
                {
                    // A drawn line is deleted from where the drawing tool placed it, while a
                    // selected line stays in its own layer.
                    args.Feature.Delete();
                }
                // Clearing the mouse action ends picking before the route is built.
                MouseActionType.ActionType.ClearKeyAndAction();

                var dynamicRoute = new GSOGeoDynamicRoute();
                // The actor is a clone of the current model geometry; oldModelFeature still holds
                // the pre-edit copy.
                dynamicRoute.ActorGeometry = curFeature.Geometry.Clone();

                var route = new GSORoute();
                GSOPoint3d lastP = GSOPoint3d.Zero;
                for (int i = 0; i < geoPolyLine[0].Count; i++)
                {
                    // First-part vertices are copied in order, and the last one is skipped only
                    // when it equals the one before it, e.g. A,B,C,C gives A,B,C.
                    if (i == geoPolyLine[0].Count - 1 && geoPolyLine[0][i] == lastP)
                    {
                        break;
                    }
                    route.Add(geoPolyLine[0][i]);
                    lastP = geoPolyLine[0][i];
                }
                route.CircleRoute = false;
                route.Speed = 11.1111;
                route.RotateSpeed = 200;
                route.AltitudeMode = EnumAltitudeMode.RelativeToGround;
                dynamicRoute.Route = route;
                dynamicRoute.TimerInterval = 20;
                dynamicRoute.RepeatCount = -1;
                dynamicRoute.Play();

                // Replacing the geometry with the route makes its type DynamicRoute, which meets
                // the editor check below.
                curFeature.Geometry = dynamicRoute;
                curFeature.Refresh();
                node?.RefreshInfo();
                if (curFeature.Geometry.Type == EnumGeometryType.DynamicRoute)
                {
                    FrmFeatureDynamicRoute frm = new FrmFeatureDynamicRoute(curFeature, curFeature.Layer, false);
                    frm.Text = "运动轨迹-" + curFeature.Name;
                    frm.FormClosing += FrmFeatureInfo_FormClosing;
                    frm.FrmShow(Globe, EnumLocation.None);
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the log only, with no message to the user.
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }
        private void FrmFeatureInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Handles editors opened from both Run and DrawMotionLine: the temporary line is
            // removed, the original geometry comes back unless the result is OK, and node menu,
            // info and globe are refreshed.
            if (curFeature.Tag != null && curFeature.Tag is GSOFeature)
            {
                (Globe as GSOGlobeControl).Globe.MemoryLayer.RemoveFeatureByID((curFeature.Tag as GSOFeature).ID);
            }
            if ((sender as Form).DialogResult != DialogResult.OK)
            {
                curFeature.Geometry = oldModelFeature.Geometry;
                curFeature.Refresh();
            }
            isTranslate = false;
            node?.LayerHandle.RefreshFocusToolMenu();
            node?.RefreshInfo();
            Globe.Refresh();
        }

        public override bool Visible()
        {
            // Shown for Translate features whose model or skeleton-animation file ends in .tbm,
            // .glb, .3ds, .obj or .fbx, and for any feature whose geometry is already
            // DynamicRoute.
            ITreeNode node = base.ControlCall.data as ITreeNode;
            if (node == null) node = base.TreeView.FocusNode;
            GSOFeature feature = node?.LayerHandle?.Data as GSOFeature;
            if (feature != null)
            {
                if (feature != null && feature.Geometry != null)
                {
                    string filePath = "";
                    // The path is lowercased so the extension test ignores case; other geometry
                    // types keep an empty path and fail that test.
                    if (feature.Geometry is GSOGeoModel) filePath = (feature.Geometry as GSOGeoModel).FilePath.ToLower();
                    else if (feature.Geometry is GSOGeoSkeletonAnimation) filePath = (feature.Geometry as GSOGeoSkeletonAnimation).FilePath.ToLower();

                    if (filePath.EndsWith(".tbm") || filePath.EndsWith(".glb") || filePath.EndsWith(".3ds") || filePath.EndsWith(".obj") || filePath.EndsWith(".fbx"))
                    {
                        if (feature.Geometry.Type == EnumGeometryType.Translate)
                        {
                            return true;
                        }
                    }
                    if (feature.Geometry.Type == EnumGeometryType.DynamicRoute)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void Globe_MouseClick(object sender, MouseEventArgs e)
        {
            // Records the clicked height for select mode. It tries a hit test first and projects
            // from screen to scene if that finds nothing. A Z outside 0 to 10000 is replaced by
            // the terrain height, and by 0 if still out of range; e.g. Z -5 becomes GetZ at that
            // X,Y, or 0 if that is negative too.
            point3d = new GSOPoint3d();
            Globe.Globe.HitTest(e.X, e.Y, out GSOLayer layer, out point3d, true, true);
            if (point3d.IsZero() || point3d.IsEmpty())
            {
                point3d = Globe.Globe.ScreenToScene(e.X, e.Y);
            }
            if (point3d.Z > 10000 || point3d.Z < 0) point3d.Z = Globe.Globe.GetZ(point3d.X, point3d.Y);
            if (point3d.Z > 10000 || point3d.Z < 0) point3d.Z = 0;
        }
    }
}
