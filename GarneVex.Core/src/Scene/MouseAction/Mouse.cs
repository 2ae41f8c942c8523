/*
 * Abstract base for scene mouse tools, plus a static registry. The registry maps each
 * EnumMouseAction to a concrete tool type and to a cursor built from a bitmap. GetTxAction uses
 * reflection to create a fresh tool from it. Set binds a tool to a scene control, its finish and
 * over callbacks, its mouse text and its cursor. Pick and end-edit events become
 * MouseActionEventArgs on a worker task and go back through main.InvokeTask. Optional stage-tip
 * logic counts short left clicks: it hides the tip after the first vertex and restores it when
 * undo brings the count back to zero. RegisterAcion must run before SetCursor, which indexes the
 * cursor table directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarneVex.CommonTools;
using System.Drawing;
using System.Threading.Tasks;
using DalnoLin.Controls;
using System.Reflection;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.Core.Scene.MouseAction
{
    public abstract class Mouse : IMouse
    {
        protected Mouse() { }

        /// <summary>
        /// Static cursor table shared by every tool instance and filled by AddMouseActionType; once
        /// a code has a cursor, later registrations for that code are ignored.
        /// </summary>
        private static Dictionary<EnumMouseAction, System.Windows.Forms.Cursor> Cursors =
            new Dictionary<EnumMouseAction, System.Windows.Forms.Cursor>();

        /// <summary>
        /// Type table read by GetTxAction; as with Cursors, a code that is already present keeps
        /// its first type.
        /// </summary>
        private static Dictionary<EnumMouseAction ,Type > MouseActionTypes=new Dictionary<EnumMouseAction, Type>();

        protected IFormMain main => VelviVio.Instance.MainForm;

        public abstract EnumMouseAction MouseAction { get; }
        /// <summary>
        /// Receives the result of a pick or a finished edit; in this class it is only invoked
        /// through main.InvokeTask, never directly from the worker task.
        /// </summary>
        protected System.Action<MouseActionEventArgs> FinishAction { get; private set; }

        protected TxSceneControl GlobeControl { get; private set; }

        /// <summary>
        /// Run by Cancel through main.InvokeTask when the tool is dismissed.
        /// </summary>
        protected System.Action OverAction { get; private set; }

        #region 阶段性二次鼠标提示

        /// <summary>
        /// True once the tip text has been cleared after the first vertex; RestoreStageTip resets
        /// it.
        /// </summary>
        private bool _stageTipHidden;
        /// <summary>
        /// Number of accepted short left clicks since the tip was last restored; OnEditorUndo
        /// counts it down and RestoreStageTip zeroes it.
        /// </summary>
        private int _stageTipPointCount;
        private string _stageTipText = string.Empty;
        /// <summary>
        /// Location of the current left press; MouseUp measures the click's movement from it.
        /// </summary>
        private Point _mouseDownPos;
        /// <summary>
        /// True only while a left press that began with stage tips enabled is waiting for its
        /// release, so a release without a matching press is not counted.
        /// </summary>
        private bool _mouseDownValid;

        /// <summary>
        /// 是否启用「窗口内提示」阶段逻辑：
        /// 1. 首个顶点前：显示窗口内提示
        /// 2. 放置首个顶点后：隐藏提示（其余状态栏消息照常）
        /// 3. 撤销归零后：重新显示提示
        /// </summary>
        protected bool StageTipEnabled { get; private set; }

        #endregion

        /// <summary>
        /// 要显示的鼠标样式
        /// </summary>
        public Cursor ActionCursor { get; private set; }

        /// <summary>
        /// Callbacks and the control are stored first because SetMouseText and InitStageTip read
        /// GlobeControl; SetCursor runs last and needs the cursor table filled. The base
        /// SetMouseText dereferences GlobeControl, so a null control throws here.
        /// </summary>
        public virtual void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null,
            string mouseText = "", Action overAction = null)
        {
            this.FinishAction = finishAction;
            this.OverAction = overAction;
            this.GlobeControl = globeControl;
            this.SetMouseText(mouseText);
            // When stage tips are enabled, InitStageTip replaces the text given to EnableStageTip
            // with this mouseText, and that becomes the text restored after undo.
            InitStageTip(mouseText);
            SetCursor();
        }

        /// <summary>
        /// 启用阶段性窗口内提示（买地/画矩形等）。
        /// 须在 <see cref="Set"/> 之前调用，并在 <see cref="Editor_EndEditEvent"/> 中调用 <see cref="OnEditorUndo"/> 响应撤销。
        /// </summary>
        public void EnableStageTip(string tipText)
        {
            // The counter and hidden flag are reset as well, so a reused instance starts again in
            // the state before the first vertex.
            StageTipEnabled = true;
            _stageTipText = tipText ?? string.Empty;
            _stageTipHidden = false;
            _stageTipPointCount = 0;
        }

        private void InitStageTip(string mouseText)
        {
            if (!StageTipEnabled || GlobeControl == null)
                return;
            _stageTipText = mouseText ?? string.Empty;
            // Removing before adding keeps a single subscription of each handler when Set is
            // called again on the same control.
            GlobeControl.MouseDown -= StageTip_MouseDown;
            GlobeControl.MouseDown += StageTip_MouseDown;
            GlobeControl.MouseUp -= StageTip_MouseUp;
            GlobeControl.MouseUp += StageTip_MouseUp;
        }

        private void StageTip_MouseDown(object sender, MouseEventArgs e)
        {
            // Any non-left press clears the valid flag, so a left release that follows a right
            // press is not counted.
            if (!StageTipEnabled || e.Button != MouseButtons.Left)
            {
                _mouseDownValid = false;
                return;
            }
            _mouseDownPos = e.Location;
            _mouseDownValid = true;
        }

        private void StageTip_MouseUp(object sender, MouseEventArgs e)
        {
            if (!StageTipEnabled || e.Button != MouseButtons.Left || !_mouseDownValid)
            {
                _mouseDownValid = false;
                return;
            }
            _mouseDownValid = false;
            // A double click's second release reports Clicks of 2 or more and is not counted as
            // another vertex.
            if (e.Clicks >= 2)
                return;
            // A release counts as a placement only within 5 pixels of the press, since 25 is the
            // squared radius: dx=3, dy=4 gives 25 and counts, while dx=4, dy=4 gives 32 and is
            // treated as a drag.
            int dx = e.X - _mouseDownPos.X;
            int dy = e.Y - _mouseDownPos.Y;
            if (dx * dx + dy * dy > 25)
                return;
            _stageTipPointCount++;
            GlobeControl?.ClearDrawFinishedIdle();
            // Only the first counted click hides the tip; later clicks only raise the count so
            // undo can track how many vertices remain.
            if (_stageTipPointCount == 1 && !_stageTipHidden)
            {
                _stageTipHidden = true;
                SetMouseText(string.Empty);
            }
        }

        /// <summary>
        /// Returns to the state before the first vertex and shows the saved tip again;
        /// Editor_EndEditEvent also queues it on the UI thread after a finished drawing.
        /// </summary>
        private void RestoreStageTip()
        {
            if (!StageTipEnabled)
                return;
            _stageTipHidden = false;
            _stageTipPointCount = 0;
            SetMouseText(_stageTipText);
        }

        /// <summary>
        /// 响应绘制撤销（Ctrl+Z 等）；当所有顶点被撤销后恢复提示文字。
        /// </summary>
        public void OnEditorUndo()
        {
            // Undos beyond the number of counted clicks are ignored, so the count never goes below
            // zero.
            if (!StageTipEnabled || GlobeControl == null || _stageTipPointCount == 0)
                return;
            _stageTipPointCount--;
            if (_stageTipPointCount == 0)
                RestoreStageTip();
        }

        /// <summary>
        /// Removes only the two stage-tip handlers; subclasses unhook their own events in their
        /// Cancel overrides.
        /// </summary>
        private void UnhookStageTip()
        {
            if (GlobeControl != null)
            {
                GlobeControl.MouseDown -= StageTip_MouseDown;
                GlobeControl.MouseUp -= StageTip_MouseUp;
            }
        }

        public virtual void SetMouseText(string mouseText)
        {
            // SelectObject and GroundOverlayPickMouse override this to pass a different second
            // argument.
            GlobeControl.SetMouseText(mouseText, 10);
        }

        public void SetCursor()
        {
            // The cursor is looked up once per instance and cached; the dictionary indexer throws
            // KeyNotFoundException if this MouseAction was never registered.
            if (ActionCursor == null)
            {
                ActionCursor = Cursors[this.MouseAction];
            }
            // Assigns only when the control's cursor differs, so repeated calls, such as
            // GroundOverlayPickMouse's hint on every move, do not reset it needlessly.
            if (ActionCursor != null && GlobeControl.Cursor != ActionCursor)
            {
                GlobeControl.Cursor = ActionCursor;
            }
        }

        /// <summary>
        /// Handles only completed placements. The tip restore is queued with BeginInvoke and the
        /// callback work moves to a thread-pool task, so this handler returns at once.
        /// </summary>
        public virtual void Editor_EndEditEvent(EndEditingEventArgs e)
        {
            if (e == null) return;
            if (!e.Drawing)             //只能处理立即放置点的操作 按下移动拉动线的过程不处理
            {
                return;
            }
            // After a finished drawing the stage tip is reset, so the next drawing starts with the
            // tip shown again.
            if (StageTipEnabled && GlobeControl != null)
                GlobeControl.BeginInvoke(new System.Windows.Forms.MethodInvoker(RestoreStageTip));
            GlobeControl?.MarkDrawFinishedIdle();
            // EndEditEvent runs off the UI thread and reaches FinishAction only through
            // main.InvokeTask.
            Task.Run(() => { EndEditEvent(e); });
        }

        public void EndEditEvent(EndEditingEventArgs e)
        {
            // Skips null features and features with Id 0; the ?. keeps the first test from
            // throwing when Feature is null, and the second test then returns.
            if (e.Feature?.Id == 0 || e.Feature == null) return;
            MouseActionEventArgs args = new MouseActionEventArgs();
            var feature = e.Feature;
            args.Feature = feature;
            args.CurrentAction = this.MouseAction;
            args.EventType = EventType.EndEditEvent;
            // Only point geometries fill point3D; for lines, polygons and other types it stays
            // unset and callers get only the Feature.
            if (feature.Geometry.Type == GeometryType.Point)
            {
                var geo = (feature.Geometry as PointGeometry).Position.GetValue();
                args.point3D = new Point3d(geo.Longitude, geo.Latitude, geo.Height);
            }
            // FinishAction is read again with ?. when the delegate runs, so nothing is called if
            // it has been cleared by then.
            if (FinishAction != null)
            {
                main.InvokeTask(() =>
                {
                    FinishAction?.Invoke(args);
                });
            }
        }

        /// <summary>
        /// Builds the args on a worker task. A null PickObject still produces args with no
        /// features, so FinishAction is also called for picks that hit nothing.
        /// </summary>
        public virtual void ObjectPickedEvent(ObjectPickedEventArgs e)
        {
            Task.Run(() =>
            {
                MouseActionEventArgs args = new MouseActionEventArgs();
                if (e.PickObject != null)
                {
                    args.Feature = e.PickObject.PickedFeature;
                    args.ImageryLayerFeature = e.PickObject.PickedImageryLayerFeature;
                    args.Feature3DTile = e.PickObject.Picked3DTileFeature;
                    args.Txe3DModel = e.PickObject.Picked3DTileModel;
                }
                args.CurrentAction = this.MouseAction;
                args.EventType = EventType.ObjectPickedEvent;
                main.InvokeTask(() =>
                {
                    // PickedPointIndex is read inside the UI callback rather than on the worker,
                    // and OnFeaturePicked runs before FinishAction sees the args.
                    args.PointIndex = PickedPointIndex;
                    GlobeControl.OnFeaturePicked(args);
                    FinishAction?.Invoke(args);
                });
            });
        }

        /// <summary>
        /// The vertex a pick reports in PointIndex; read on the UI thread, once the click's own
        /// vertex selection has come in.
        /// </summary>
        protected virtual int PickedPointIndex => 0;

        /// <summary>
        /// Unhooks the stage-tip handlers, hands OverAction to the UI through main.InvokeTask, then
        /// drops both callbacks so later events reach nothing.
        /// </summary>
        public virtual void Cancel()
        {
            UnhookStageTip();
            if (OverAction != null)
            {
                main.InvokeTask(() =>
                {
                    OverAction?.Invoke();
                });
            }
            this.FinishAction = null;
            this.OverAction = null;
        }

        /// <summary>
        /// Fills both static tables. AddMouseActionType ignores codes already present, so a second
        /// call changes neither table. Several codes share one bitmap and placement, for example
        /// every drawing and measuring tool uses Cursor_Draw at TopRight.
        /// </summary>
        public static void RegisterAcion()
        {
            AddMouseActionType<Core.Scene.MouseAction.TxAction.DefaultMouse>(EnumMouseAction.DefaultMouse,
                GetCursorImage(GarneVex.Core.Properties.Resource._default, ImagePosition.Center));
            AddMouseActionType<DrawPoint>(EnumMouseAction.DrawPoint, GetCursorImage(Properties.Resource.Arrow3D2));
            AddMouseActionType<DrawPointToAddModel>(EnumMouseAction.DrawPointToAddModel,
                GetCursorImage(Properties.Resource.Arrow3D2));
            AddMouseActionType<DrawPolygon>(EnumMouseAction.DrawPolygon,
                GetCursorImage(Properties.Resource.Cursor_Draw, ImagePosition.TopRight));
            AddMouseActionType<DrawPolyline>(EnumMouseAction.DrawPolyline,
                GetCursorImage(Properties.Resource.Cursor_Draw, ImagePosition.TopRight));
            AddMouseActionType<SelectObject>(EnumMouseAction.SelectObject,
                GetCursorImage(Properties.Resource.Cursor_SelectObject)); //  选择对象
            AddMouseActionType<Core.Scene.MouseAction.TxAction.Select.SelectRectangleObject>(
                EnumMouseAction.SelectRectangleObject,
                GetCursorImage(Properties.Resource.boxselection, ImagePosition.Center)); //  框选对象
            // DrawCircleCenter reuses the box-selection cursor.
            AddMouseActionType<DrawCircleCenter>(EnumMouseAction.DrawCircleCenter, GetCursorImage(Properties.Resource.boxselection, ImagePosition.Center));//区域
            AddMouseActionType<Core.Scene.MouseAction.TxAction.Select.SelectEditObject>(EnumMouseAction.SelectEditObject,
                GetCursorImage(Properties.Resource.Cursor_SelectObject)); //  选择对象
            AddMouseActionType<SelectObjectBIM>(EnumMouseAction.SelectObjectBIM,
                GetCursorImage(Properties.Resource.BIMProperties)); //  选择对象
            AddMouseActionType<Core.Scene.MouseAction.TxAction.Select.SelectObjectShp>(EnumMouseAction.SelectObjectShp,
                GetCursorImage(Properties.Resource.Cursor_SelectObject)); //  选择对象
            AddMouseActionType<Core.Scene.MouseAction.TxAction.NoneMouse>(EnumMouseAction.NoneMouse,
                GetCursorImage(Properties.Resource._default, ImagePosition.Center)); //  无事件
            AddMouseActionType<Core.Scene.MouseAction.TxAction.ReverseMouse>(EnumMouseAction.Reverse,
                GetCursorImage(Properties.Resource._default, ImagePosition.Center)); //  无事件
            AddMouseActionType<GetNormalHitLoc>(EnumMouseAction.GetNormalHitLoc,
                GetCursorImage(Properties.Resource.focuscross128, ImagePosition.Center));
            AddMouseActionType<Core.Scene.MouseAction.TxAction.GroundOverlayPickMouse>(
                EnumMouseAction.GroundOverlayPick,
                GetCursorImage(Properties.Resource.选点十字标, ImagePosition.Center));
            AddMouseActionType<Core.Scene.MouseAction.TxAction.Measure.MeasureArea>(
                EnumMouseAction.MeasureArea, GetCursorImage(Properties.Resource.Cursor_Draw, ImagePosition.TopRight));
            AddMouseActionType<Core.Scene.MouseAction.TxAction.Measure.SphereMeasureArea>(
                EnumMouseAction.SphereMeasureArea,
                GetCursorImage(Properties.Resource.Cursor_Draw, ImagePosition.TopRight));
            AddMouseActionType<Core.Scene.MouseAction.TxAction.Measure.MeasureHeight>(EnumMouseAction.MeasureHeight,
                GetCursorImage(Properties.Resource.Cursor_Draw, ImagePosition.TopRight));
            AddMouseActionType<Core.Scene.MouseAction.TxAction.Measure.MeasureSpaceDistance>(
                EnumMouseAction.SpaceMeasureDistance, GetCursorImage(Properties.Resource.Cursor_Draw, ImagePosition.TopRight));
            AddMouseActionType<Core.Scene.MouseAction.TxAction.Measure.MeasureSphereDistance>(
                EnumMouseAction.SphereMeasureDistance,
                GetCursorImage(Properties.Resource.Cursor_Draw, ImagePosition.TopRight));
            AddMouseActionType<Core.Scene.MouseAction.TxAction.Measure.MeasureTriangleDistance>(
                EnumMouseAction.TriangleMeasureDistance,
                GetCursorImage(Properties.Resource.Cursor_Draw, ImagePosition.TopRight));
            AddMouseActionType<Core.Scene.MouseAction.TxAction.Edit.LineAddPoint>(EnumMouseAction.LineAddPoint,
                GetCursorImage(Properties.Resource.lineSplit));
            AddMouseActionType<Core.Scene.MouseAction.TxAction.Edit.LineDeletePoint>(EnumMouseAction.LineDeletePoint,
                GetCursorImage(Properties.Resource.lineSplit));
            AddMouseActionType<Core.Scene.MouseAction.TxAction.Edit.MovePolygon>(EnumMouseAction.MovePolygon,
                GetCursorImage(Properties.Resource.moveFeature));
            AddMouseActionType<Core.Scene.MouseAction.TxAction.Edit.MoveLine>(EnumMouseAction.MoveLine,
                GetCursorImage(Properties.Resource.moveFeature));
            AddMouseActionType<ContinueDrawPolyline>(EnumMouseAction.ContinueDrawPolyline,
                GetCursorImage(Properties.Resource.Cursor_Draw, ImagePosition.TopRight));
            AddMouseActionType<ContinueDrawPolygon>(EnumMouseAction.ContinueDrawPolygon,
                GetCursorImage(Properties.Resource.Cursor_Draw, ImagePosition.TopRight));
        }

        /// <summary>
        /// The type and cursor tables are checked separately, and each keeps its first entry for a
        /// code. T is unconstrained, so a type that is not an IMouse makes GetTxAction return null
        /// for that code.
        /// </summary>
        public static void AddMouseActionType<T>(EnumMouseAction actionCode, System.Windows.Forms.Cursor cursor)
        {
            if (!MouseActionTypes.ContainsKey(actionCode))
                MouseActionTypes.Add(actionCode, typeof(T));
            if (!Cursors.ContainsKey(actionCode))
                Cursors.Add(actionCode, cursor);

        }

        /// <summary>
        /// Scales the bitmap by the screen DPI factor when that factor is not 1. Center uses the
        /// image as its own cursor. The other positions draw it onto a transparent canvas twice as
        /// wide and tall, in the matching quadrant, so the image sits off to one side of the canvas
        /// centre.
        /// </summary>
        private static System.Windows.Forms.Cursor GetCursorImage(Bitmap CursorImg,
            ImagePosition ImgPosition = ImagePosition.BottomRight)
        {
            var scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            if (scale!=1)
            {
                CursorImg= CommonTools.ImgHelper.GetImageByScale(CursorImg, scale);
            }
            if (ImgPosition == ImagePosition.Center)
            {
                return new System.Windows.Forms.Cursor(CursorImg.GetHicon());
            }
            int weght = CursorImg.Width;
            int height = CursorImg.Height;
            // x holds the vertical offset and y the horizontal one, because DrawImage below takes
            // y as left and x as top; for a 32×32 image with TopRight, x=0 and y=32, so the image
            // lands at (32,0) on a 64×64 canvas.
            int x = CursorImg.Height;
            int y = CursorImg.Width;
            switch (ImgPosition)
            {
                case ImagePosition.TopLeft:
                    y = x = 0;
                    break;
                case ImagePosition.TopRight:
                    x = 0;
                    break;
                case ImagePosition.BottomLeft:
                    y = 0;
                    break;
                case ImagePosition.BottomRight:
                    // BottomRight pulls the image 3 pixels up and left, so a 32×32 image is drawn
                    // at (29,29) on the 64×64 canvas.
                    y-=3;
                    x-=3;
                    break;
            }

            var cursorImg = new Bitmap(weght * 2, height * 2);
            Graphics g = Graphics.FromImage(cursorImg);
            g.Clear(Color.FromArgb(0, 0, 0, 0));
            g.DrawImage(CursorImg, y, x, weght, height);
            return new System.Windows.Forms.Cursor(cursorImg.GetHicon());
        }

        /// <summary>
        /// Returns a new instance on every call through the type's parameterless constructor, or
        /// null when the code is unregistered or the type is not an IMouse.
        /// </summary>
        public static IMouse GetTxAction(EnumMouseAction actionCode)
        {
            IMouse newAction = null;
            if (MouseActionTypes.ContainsKey(actionCode))
            {
                Type type = MouseActionTypes[actionCode];
                newAction = Activator.CreateInstance(type) as IMouse;
            }
            return newAction;
        }

    }

    /// <summary>
    /// In these files, EndEditEvent fills Feature and point3D, ObjectPickedEvent fills the picked
    /// feature fields and PointIndex, and GroundOverlayPickMouse fills MousePoint and point3D.
    /// </summary>
    public class MouseActionEventArgs : EventArgs
    {
        public string CurrentKey { get; set; }
        public Point3d point3D { get; set; }
        public Feature Feature { get; set; }
        public Feature ImageryLayerFeature { get; set; }
        /// <summary>
        /// 多个
        /// </summary>
        public List<Feature> Features { get; set; }

        /// <summary>
        /// 要素树的节点
        /// </summary>
        public ITxNode FeatureNode { get; set; }
        /// <summary>
        /// 3DTile要素
        /// </summary>
        public Txe3DTileFeature Feature3DTile { get; set; }

        public Txe3DTileModel Txe3DModel { get; set; }
        public Point MousePoint { get; set; }
        public EnumMouseAction CurrentAction { get; set; }
        public EventType EventType { get; set; }
        public int PointIndex { get; set; }
        public Geometry EditGeometry { get; set; }
        /// <summary>
        /// 是否完成编辑
        /// </summary>
        public bool IsCancel { get; set; }
    }
}
