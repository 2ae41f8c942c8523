/*
 * Routes one mouse interaction at a time on the 3D globe to a caller's callback, through the
 * shared static instance. AddAction first clears whatever was active, then subscribes only the
 * globe control events that the chosen EnumMouseAction needs and sets the matching globe action.
 * Those handlers wrap the click point, drawn shape, rectangle or selected feature in a
 * MouseActionEventArgs and pass it to CurrentAction. SetAction instead switches the globe into a
 * plain globe action with no callback, and ClearKeyAndAction is the common reset: it unhooks the
 * handlers, drops the temporary drawn feature, resets the globe, runs the pending OverAction once
 * and removes the text that follows the pointer.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarneVex.CommonTools;

namespace DalnoLin.Core
{
    /// <summary>
    /// 鼠标事件
    /// </summary>
    public class MouseActionType
    {
        public MouseActionType()
        {

        }
        /// <summary>
        /// Feature in the globe's memory layer that carries overlayText; SetMouseText deletes and
        /// recreates it, and the mouse-move handler repositions it as the pointer moves.
        /// </summary>
        GSOFeature feature_MouseText = null;//跟随鼠标显示的文字标识
        GSOGeoScreenText overlayText = null;//跟随鼠标显示的文字

        /// <summary>
        /// The EnumMouseAction chosen by the last AddAction. It is copied into the callback
        /// arguments, selects the marker branch in the mouse-up handler, and is reset to ActionNull
        /// by ClearKeyAndAction and SetAction.
        /// </summary>
        EnumMouseAction mouseAction = EnumMouseAction.ActionNull;

        /// <summary>
        /// 用于存储临时要素
        /// </summary>
        private GSOFeature curFeature = new GSOFeature();

        /// <summary>
        /// Resolved through the main form on every access, so handlers are attached to and removed
        /// from whichever control the main form holds at that moment.
        /// </summary>
        public SceneControl globeControl { get { return GarneVex.Instance.MainForm.GlobeControl; } }

        /// <summary>
        /// Set on mouse down; mouse up counts as a click only when the pointer is released on
        /// exactly this pixel, so a drag that moves the camera produces no callback.
        /// </summary>
        private Point location = new Point(0, 0); //用鼠标单击时记录按下点的坐标

        /// <summary>
        /// Key of the current interaction, placed in most callback arguments so a callback can tell
        /// which request it is answering. AddAction makes a fresh GUID each time, while SetAction
        /// reuses the key stored for its globe action.
        /// </summary>
        public string CurrentKey { private set; get; }

        /// <summary>
        /// Callback for the active mouse action; it is null after SetAction or a clear, so no event
        /// arguments are delivered then.
        /// </summary>
        public Action<MouseActionEventArgs> CurrentAction { private set; get; }

        /// <summary>
        /// Runs once when the active interaction is cleared, which also happens at the start of the
        /// next AddAction or SetAction, and is then dropped.
        /// </summary>
        public Action OverAction { private set; get; }

        ///<summary>
        /// 存储不同的extent3Daction对应的Key
        /// </summary>
        private Dictionary<EnumAction3D, string> globeActionKey = new Dictionary<EnumAction3D, string>();

        /// <summary>
        /// Raised at the end of every ClearKeyAndAction, after OverAction has run and the pointer
        /// label is gone.
        /// </summary>
        public EventHandler AfterClearActionEvent;//清除Action之后的事件

        /// <summary>
        /// Shared instance used by callers; each call to AddAction or SetAction on it replaces the
        /// interaction that was running.
        /// </summary>
        public static MouseActionType ActionType = new MouseActionType();


        /// <summary>
        /// Selection, move, rotate and scale modes report here with the selected feature, the key
        /// and the mode, but no click coordinates.
        /// </summary>
        private void GlobeControl_FeatureSelectedEvent(object sender, FeatureSelectedEventArgs e)
        {
            MouseActionEventArgs ee = new MouseActionEventArgs();
            ee.Feature = e.Feature;
            ee.CurrentKey = CurrentKey;
            ee.CurrentAction = mouseAction;
            CurrentAction?.Invoke(ee);
        }


        /// <summary>
        /// 清除操作动作，并保存返回Key
        /// </summary>
        public void ClearKeyAndAction()
        {
            // Every handler AddAction may attach is removed here, so nothing from the previous
            // mode keeps firing; removing a handler that was never attached has no effect.
            globeControl.MouseUp -= GlobeControl_MouseUp;
            globeControl.MouseDown -= GlobeControl_MouseDown;
            globeControl.DrawAddFeatureEvent -= GlobeControl_DrawAddFeatureEvent;
            globeControl.DrawEndEvent -= GlobeControl_DrawEndEvent;
            globeControl.TrackRectEndEvent -= GlobeControl_TrackRectEndEvent;
            globeControl.FeatureSelectedEvent -= GlobeControl_FeatureSelectedEvent;
            globeControl.KeyUp -= GlobeControl_KeyUp;
            if (curFeature != null)
            {
                //如果draw过程中鼠标没有动将自动生成一个坐标在0，0，0的矢量图层，生成之后就将其删除
                curFeature.Delete();
                // With curFeature null the draw-end handler returns at once until the control
                // reports a newly drawn feature.
                curFeature = null;
            }
            globeControl.Globe.Action = EnumAction3D.ActionNull;
            // The key after clearing is the one stored for ActionNull if SetAction or AddActionKey
            // registered it; otherwise a new GUID is made.
            if (globeActionKey.ContainsKey(EnumAction3D.ActionNull))
            {
                string dtr = string.Empty;
                globeActionKey.TryGetValue(EnumAction3D.ActionNull, out dtr);
                CurrentKey = dtr;
            }
            else
                CurrentKey = Guid.NewGuid().ToString();
            // Leaves 3D tile layer editing and drops any selection, then repaints so the cleared
            // state shows.
            globeControl.Globe.StopEdit3DTileLayer();
            globeControl.Globe.ClearSelection();
            globeControl.Refresh();
            mouseAction = EnumMouseAction.ActionNull;
            GarneVex.Instance.RefreshRibbonChildControlStatus();

            // The callback is dropped before OverAction runs, and OverAction is nulled after it,
            // so it fires only once even if ClearKeyAndAction is called again.
            CurrentAction = null;
            OverAction?.Invoke();
            OverAction = null;
            // Empty text deletes the pointer label and unhooks the mouse-move handler.
            SetMouseText("");

            AfterClearActionEvent?.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// Ends a polyline, tube or polygon draw, either from the control's draw-end event or from
        /// the Space key with null arguments; the arguments are never read, so both paths behave
        /// alike.
        /// </summary>
        private void GlobeControl_DrawEndEvent(object sender, DrawEndEventArgs e)
        {
            if (curFeature == null)
            {
                return;
            }
            // A polyline needs at least two vertices in its first part; otherwise the partial
            // feature is deleted, an error is shown and no callback runs, while the drawing
            // handlers stay attached.
            if (globeControl.Globe.Action == EnumAction3D.DrawPolyline)
            {
                GSOGeoPolyline3D polyline = curFeature.Geometry as GSOGeoPolyline3D;
                GSOPoint3ds points = polyline[0];
                if (points.Count < 2)
                {
                    curFeature.Delete();
                    GarneVex.Instance.MainForm.Output("请绘制大于或等于两个点！", InfoType.Error);
                    return;
                }
            }
            // A polygon is checked on its first ring and rejected below four points. A tube from
            // DrawLine goes through neither check.
            if (globeControl.Globe.Action == EnumAction3D.DrawPolygon)
            {
                GSOGeoPolygon3D polyline = curFeature.Geometry as GSOGeoPolygon3D;
                GSOPoint3ds points = polyline[0];
                if (points.Count < 4)
                {
                    curFeature.Delete();
                    GarneVex.Instance.MainForm.Output("请绘制大于或等于三个点！", InfoType.Error);
                    return;
                }
            }
            // Only the feature and the mouse action are filled in on these arguments.
            MouseActionEventArgs ee = new MouseActionEventArgs();

            // The callback receives a clone because curFeature is deleted before the callback
            // runs, so a layer that the callback saves does not keep the drawing's own feature.
            GSOFeature testFeature = curFeature.Clone(); ;
            //如果draw过程中鼠标没有动将自动生成一个坐标在0，0，0的矢量图层，生成之后就将其删除
            curFeature.Delete();
            // Nulling curFeature makes a second draw-end, such as Space pressed after the
            // control's own event, return early.
            curFeature = null;
            ee.Feature = testFeature;
            ee.CurrentAction = mouseAction;
            CurrentAction(ee);
        }


        /// <summary>
        /// Shows the text in the main form's operation-info area.
        /// </summary>
        public void SetOperationInfo(string text)
        {
            GarneVex.Instance.MainForm.SetOperationInfo(text);
        }
        /// <summary>
        /// 设置球的状态
        /// </summary>
        /// <param name="globeAction">EnumAction3D类型的值</param>
        /// <returns></returns>
        public string SetAction(EnumAction3D globeAction, string mouseText = "", Action overAction = null)
        {
            // Unlike AddAction, no control events are subscribed and CurrentAction stays null, so
            // nothing is called back; the caller only gets the key, which stays the same for every
            // call with the same globeAction.
            ClearKeyAndAction();
            CurrentKey = AddActionKey(globeAction);
            globeControl.Globe.Action = globeAction;
            mouseAction = EnumMouseAction.ActionNull;
            // The label is set only for non-empty text; the clear above already removed any old
            // label.
            if (!string.IsNullOrEmpty(mouseText))
            {
                SetMouseText(mouseText);
            }
            CurrentAction = null;
            OverAction = overAction;
            globeControl.Refresh();
            return CurrentKey;
        }

        /// <summary>
        /// 为当前球动作添加一个key以区分回调时间不同情况，若控制球状态时添加key则因不会触发回调，不会自动运行RemoveKey方法
        /// </summary>
        /// <param name="globeAction">当前的globeAction状态</param>
        /// <returns></returns>
        public string AddActionKey(EnumAction3D globeAction)
        {
            // Example: the first call with DrawPolygon stores a new GUID and returns it, and every
            // later call with DrawPolygon returns that same string, so these keys are stable per
            // globe action rather than per call.
            CurrentKey = Guid.NewGuid().ToString();
            if (globeActionKey.ContainsKey(globeAction))
            {
                CurrentKey = globeActionKey[globeAction];
            }
            else
                globeActionKey.Add(globeAction, CurrentKey);
            return CurrentKey;
        }
        /// <summary>
        /// 执行鼠标事件
        /// </summary>
        /// <param name="action3D">需执行的事件类型，为extend3D类型</param>
        /// <param name="action">出现异常的回调函数</param>
        /// <returns></returns>

        public string AddAction(EnumMouseAction action3D, Action<MouseActionEventArgs> action, Action overAction = null, string mouseText = "")
        {

            // Clearing first ends the previous mode's handlers, temporary feature and OverAction
            // before the new mode starts.
            ClearKeyAndAction();
            // Turns on the globe's DestLayerFeatureAdd layer so features the control adds while
            // drawing are shown.
            globeControl.Globe.DestLayerFeatureAdd.Visible = true;
            switch (action3D)
            {

                // Track attaches no handler and leaves the globe action at the ActionNull set by
                // the clear; its callback is stored but none of the handlers here is subscribed
                // for it.
                case EnumMouseAction.Track:

                    break;
                // Point, location and hit-feature picking share the GetNormalHitLoc globe action
                // and the mouse down/up pair; removing each handler before adding it keeps it
                // attached only once.
                case EnumMouseAction.DrawPoint:
                case EnumMouseAction.GetNormalHitLoc:
                case EnumMouseAction.GetNormalHitFeature:
                    globeControl.MouseUp -= GlobeControl_MouseUp;
                    globeControl.MouseDown -= GlobeControl_MouseDown;
                    globeControl.MouseUp += GlobeControl_MouseUp;
                    globeControl.MouseDown += GlobeControl_MouseDown;
                    globeControl.Globe.Action = EnumAction3D.GetNormalHitLoc;
                    break;
                // DrawPolyline also hooks KeyUp so pressing Space finishes the line.
                case EnumMouseAction.DrawPolyline:
                    globeControl.Globe.Action = EnumAction3D.DrawPolyline;
                    globeControl.DrawAddFeatureEvent -= GlobeControl_DrawAddFeatureEvent;
                    globeControl.DrawEndEvent -= GlobeControl_DrawEndEvent;
                    globeControl.KeyUp -= GlobeControl_KeyUp;
                    globeControl.DrawAddFeatureEvent += GlobeControl_DrawAddFeatureEvent;
                    globeControl.DrawEndEvent += GlobeControl_DrawEndEvent;
                    globeControl.KeyUp += GlobeControl_KeyUp;
                    break;
                // DrawLine draws a tube and, unlike polyline and polygon, has no Space shortcut.
                case EnumMouseAction.DrawLine:
                    globeControl.Globe.Action = EnumAction3D.DrawTube;
                    globeControl.DrawAddFeatureEvent -= GlobeControl_DrawAddFeatureEvent;
                    globeControl.DrawEndEvent -= GlobeControl_DrawEndEvent;
                    globeControl.DrawAddFeatureEvent += GlobeControl_DrawAddFeatureEvent;
                    globeControl.DrawEndEvent += GlobeControl_DrawEndEvent;
                    break;
                case EnumMouseAction.DrawPolygon:
                    globeControl.DrawAddFeatureEvent -= GlobeControl_DrawAddFeatureEvent;
                    globeControl.DrawEndEvent -= GlobeControl_DrawEndEvent;
                    globeControl.KeyUp -= GlobeControl_KeyUp;
                    globeControl.DrawAddFeatureEvent += GlobeControl_DrawAddFeatureEvent;
                    globeControl.DrawEndEvent += GlobeControl_DrawEndEvent;
                    globeControl.KeyUp += GlobeControl_KeyUp;
                    globeControl.Globe.Action = EnumAction3D.DrawPolygon;
                    break;
                // A rectangle is reported once the control finishes tracking it, through the
                // rectangle-end handler.
                case EnumMouseAction.DrawRect:
                    globeControl.TrackRectEndEvent -= GlobeControl_TrackRectEndEvent;
                    globeControl.TrackRectEndEvent += GlobeControl_TrackRectEndEvent;
                    globeControl.Globe.Action = EnumAction3D.TrackRect;
                    break;
                // Select, move, rotate and scale all report through the same selection handler;
                // only the globe action differs.
                case EnumMouseAction.SelectObject:
                    globeControl.FeatureSelectedEvent -= GlobeControl_FeatureSelectedEvent;
                    globeControl.FeatureSelectedEvent += GlobeControl_FeatureSelectedEvent;
                    globeControl.Globe.Action = EnumAction3D.FeatureSelect;
                    break;
                case EnumMouseAction.MoveObject:
                    globeControl.FeatureSelectedEvent -= GlobeControl_FeatureSelectedEvent;
                    globeControl.FeatureSelectedEvent += GlobeControl_FeatureSelectedEvent;
                    globeControl.Globe.Action = EnumAction3D.FeatureMove;
                    break;
                case EnumMouseAction.RotateObject:
                    globeControl.FeatureSelectedEvent -= GlobeControl_FeatureSelectedEvent;
                    globeControl.FeatureSelectedEvent += GlobeControl_FeatureSelectedEvent;
                    globeControl.Globe.Action = EnumAction3D.FeatureRotate;
                    break;
                case EnumMouseAction.ScaleObject:
                    globeControl.FeatureSelectedEvent -= GlobeControl_FeatureSelectedEvent;
                    globeControl.FeatureSelectedEvent += GlobeControl_FeatureSelectedEvent;
                    globeControl.Globe.Action = EnumAction3D.FeatureScale;
                    break;

            }
            mouseAction = action3D;
            // A new GUID on every call, replacing the key chosen by the clear.
            CurrentKey = Guid.NewGuid().ToString();
            CurrentAction = action;
            OverAction = overAction;
            // Always called, so an empty mouseText leaves no pointer label.
            SetMouseText(mouseText);
            GarneVex.Instance.RefreshRibbonChildControlStatus();
            return CurrentKey;
        }

        /// <summary>
        /// 识别当前鼠标的位置
        /// </summary>
        /// <param name="sender">事件的源对象</param>
        /// <param name="e">鼠标事件消息</param>
        private void GlobeControl_MouseMove(object sender, MouseEventArgs e)
        {
            // The label moves only when it exists and has text. Example: with a screen scale of
            // 1.5 it is drawn 30 pixels left of and 30 pixels below the pointer.
            if (overlayText != null)
            {
                if (overlayText.Text != "" && feature_MouseText != null)
                {
                    float bs = WinFormCommonHelper.GetComputerScreenScale();
                    overlayText.SetOffset(e.X - 20 * bs, e.Y + 20 * bs);
                    feature_MouseText.Geometry = overlayText;
                    globeControl.Refresh();
                }
            }
        }

        /// <summary>
        /// Space finishes the current draw as if the control had raised its draw-end event.
        /// </summary>
        private void GlobeControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                GlobeControl_DrawEndEvent(null, null);
            }
        }

        ///按照面绘制
        private void GlobeControl_DrawAddFeatureEvent(object sender, DrawAddFeatureEventArgs e)
        {
            // Keeps the feature the control has just created so the draw-end handler can check,
            // clone and delete it.
            curFeature = e.Feature;
        }

        ///矩形范围绘制
        private void GlobeControl_TrackRectEndEvent(object sender, TrackRectEndEventArgs e)
        {
            // The geometry is cloned before e.Polygon is cleared, so the callback's feature keeps
            // the rectangle after the control's own polygon is emptied; the feature is not added
            // to any layer here.
            GSOFeature polygonFeature = new GSOFeature();
            GSOGeometry polygon = ((GSOGeometry)e.Polygon).Clone();
            e.Polygon.Clear();
            polygonFeature.Geometry = polygon;
            MouseActionEventArgs ee = new MouseActionEventArgs();
            ee.Feature = polygonFeature;
            ee.CurrentKey = CurrentKey;
            ee.CurrentAction = mouseAction;
            CurrentAction(ee);
        }

        /// <summary>
        /// 按键按下，点击鼠标时初始化坐标
        /// </summary>
        /// <param name="sender">事件的源对象</param>
        /// <param name="e">鼠标事件消息</param>
        private void GlobeControl_MouseDown(object sender, MouseEventArgs e)
        {
            location = e.Location;
        }

        //按键弹出
        private void GlobeControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a press and release on the same pixel counts as a click.
            if (location == e.Location)
            {
                GSOPoint3d pointTemp = GSOPoint3d.Empty;
                GSOFeature pointFeature = new GSOFeature();

                // The height test reads as Z > 10000 || (Z < 0 && camera distance > 10000), since
                // && binds tighter. Example: a hit at Z 15000 is replaced by the ground height
                // from GetZ, and if that is still above 10000 it becomes 0; a Z of -3 with the
                // camera at distance 500 is kept.
                pointTemp = globeControl.Globe.ScreenToScene(e.X, e.Y);
                if (pointTemp.Z > 10000 || pointTemp.Z < 0 && globeControl.Globe.CameraState.Distance > 10000)
                    pointTemp.Z = globeControl.Globe.GetZ(pointTemp.X, pointTemp.Y);
                if (pointTemp.Z > 10000 || pointTemp.Z < 0 && globeControl.Globe.CameraState.Distance > 10000)
                    pointTemp.Z = 0;
                //如果点击坐标数据是NAN，则将其坐标置为0
                //解决bug：鼠标可以点出范围外坐标生成entity，再选择矒图即崩
                if (CheckCoordIsNAN(pointTemp.X))
                {
                    // NaN and both infinities in any coordinate are replaced by 0 before the point
                    // is used.
                    pointTemp.X = 0;
                }
                if (CheckCoordIsNAN(pointTemp.Y))
                {
                    pointTemp.Y = 0;
                }
                if (CheckCoordIsNAN(pointTemp.Z))
                {
                    pointTemp.Z = 0;
                }
                // Writes the final coordinates to the debug output only.
                System.Diagnostics.Debug.WriteLine(pointTemp.X.ToString() + "   " + pointTemp.Y.ToString() + "     " + pointTemp.Z.ToString());
                // Only these two modes get a marker feature; GetNormalHitFeature keeps the empty
                // feature created above.
                if (mouseAction == EnumMouseAction.DrawPoint || mouseAction == EnumMouseAction.GetNormalHitLoc)
                {
                    pointFeature = new GSOFeature();

                    #region 绘制标注点
                    GSOGeoMarker markerPoint = new GSOGeoMarker();

                    GSOMarkerStyle3D markerStyle = new GSOMarkerStyle3D();

                    // The marker uses the default resource icon with a bottom-centred 20-point
                    // label reading "标注".
                    markerStyle.IconPath = ConfigPath.CurrentResourceDefaultIconPath;

                    markerStyle.TextStyle = new GSOTextStyle();
                    markerStyle.TextStyle.Alignment = EnumAlign.AlignCentreBottom;
                    markerStyle.TextStyle.FontSize = 20;
                    markerStyle.TextStyle.FontName = "黑体";
                    markerPoint.Style = markerStyle;

                    // Absolute altitude places the marker at the corrected Z rather than relative
                    // to the ground.
                    markerPoint.AltitudeMode = EnumAltitudeMode.Absolute;

                    markerPoint.Position = pointTemp;

                    markerPoint.Text = "标注";
                    pointFeature.Geometry = markerPoint;
                    pointFeature.Name = "标注";

                    #endregion
                }

                // The callback receives both the pixel location and the scene point, along with
                // the feature.
                MouseActionEventArgs ee = new MouseActionEventArgs();
                ee.Feature = pointFeature;
                ee.CurrentAction = mouseAction;
                ee.CurrentKey = CurrentKey;
                ee.MousePoint = e.Location;
                ee.point3D = pointTemp;
                // With no callback stored the invocation does nothing.
                CurrentAction?.Invoke(ee);
            }

        }
        /// <summary>
        /// 检测检测的坐标是否为NAN值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool CheckCoordIsNAN(double value)
        {
            // True for NaN and for positive or negative infinity.
            if (Double.IsNaN(value) || Double.IsInfinity(value))
            {
                // not a number
                return true;
            }
            else
            {
                // number
                return false;
            }
        }

        /// <summary>
        /// 绘制线
        /// </summary>
        /// <param name="sender">事件的源对象</param>
        /// <param name="e">事件的Polyline参数</param>
        private void GlobeControl_TrackPolylineEndEvent(object sender, TrackPolylineEndEventArgs e)
        {
            // Wraps the finished polyline in a new feature and hands it to the callback, which is
            // invoked directly and so must be set.
            GSOFeature polylineFeature = new GSOFeature();
            GSOGeoPolyline3D polyline = e.Polyline;

            polylineFeature.Geometry = polyline;
            MouseActionEventArgs ee = new MouseActionEventArgs();
            ee.Feature = polylineFeature;
            ee.CurrentAction = mouseAction;
            ee.CurrentKey = CurrentKey;
            CurrentAction(ee);
        }
        /// <summary>
        /// 绘制面
        /// </summary>
        /// <param name="sender">事件的源对象</param>
        /// <param name="e">事件的polygon参数</param>
        private void GlobeControl_TrackPolygonEndEvent(object sender, TrackPolygonEndEventArgs e)
        {
            // Puts a clone of the finished polygon in a new feature and hands it to the callback.
            GSOFeature pointFeature = new GSOFeature();

            pointFeature.Geometry = e.Polygon.Clone();
            MouseActionEventArgs ee = new MouseActionEventArgs();
            ee.Feature = pointFeature;
            ee.CurrentAction = mouseAction;
            ee.CurrentKey = CurrentKey;
            CurrentAction(ee);
        }

        /// <summary>
        /// 设置鼠标状态
        /// </summary>
        /// <param name="text">附在鼠标上的文字，传入空字符串消除</param>
        public void SetMouseText(string text)
        {
            // Any previous label is deleted before a new one is made.
            if (feature_MouseText != null)
            {
                feature_MouseText.Delete();
            }
            if (!string.IsNullOrEmpty(text))
            {
                // The mouse-move handler is hooked only while a label is shown and unhooked in the
                // empty-text branch.
                globeControl.MouseMove += GlobeControl_MouseMove;

                overlayText = new GSOGeoScreenText();
                GSOTextStyle textStyle = new GSOTextStyle();
                textStyle.ForeColor = Color.White;
                // The font follows the screen scale, for example 18 at a scale of 1.5.
                textStyle.FontSize = 12 * WinFormCommonHelper.GetComputerScreenScale();

                overlayText.TextStyle = textStyle;
                overlayText.Align = EnumAlign.AlignLeftBottom;
                overlayText.Name = "ScreenText";
                overlayText.SetOffset(0, 0);
                overlayText.Text = text;
                feature_MouseText = new GSOFeature();
                feature_MouseText.Geometry = overlayText;
                // The label lives in the globe's memory layer.
                globeControl.Globe.MemoryLayer.AddFeature(feature_MouseText);
            }
            else
            {
                globeControl.MouseMove -= GlobeControl_MouseMove;
            }
            globeControl.Refresh();
        }

        /// <summary>
        /// 设置鼠标指针图片
        /// </summary>
        /// <param name="iconPath">图片路径</param>
        /// <param name="cursorAction">要修改的鼠标样式(系统提供的鼠标样式)</param>
        /// <param name="hotLegth">图片大小(正方形，可选参数，默认少参构造函数中使用的值24)</param>
        public void SetMouseIcon(string iconPath, GSOGlobeControl.EnumCursorAction cursorAction = GSOGlobeControl.EnumCursorAction.CA_HAND, int hotLegth = 24)
        {
            // An empty path is passed on with a cursor size of 0.
            if (string.IsNullOrEmpty(iconPath))
            {
                hotLegth = 0;
            }
            // Hands the cursor action, square size and icon path to the main form's globe control.
            GarneVex.Instance.MainForm.GlobeControl.SetActionCursor(cursorAction, hotLegth, hotLegth, iconPath);
        }
    }
}
