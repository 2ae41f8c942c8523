/*
 * Point picker for ground overlays. Set puts the control into ActionNull, hooks its own mouse
 * handlers and shows the valid hint. On each move, CanPickAt, when set, chooses between the
 * registered cursor with HintValid and the system No cursor with HintInvalid. A left click that
 * stays within the system drag size and lands on a pickable spot is turned into a geographic point
 * by the scene's PickPosition and passed straight to FinishAction. Cancel unhooks the handlers,
 * clears the predicate and hints, and blanks the text before the base cleanup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Data;

namespace GarneVex.Core.Scene.MouseAction.TxAction
{
    /// <summary>
    /// 近地贴图：模型上仅检测落点是否有效，不执行拖拽；点击时回调最终落点坐标。
    /// </summary>
    public class GroundOverlayPickMouse : Mouse, IMouse
    {
        /// <summary>
        /// Records whether the three handlers are attached, so repeated hook or unhook calls do
        /// nothing and never subscribe twice.
        /// </summary>
        private bool _eventsHooked;
        private bool _leftDown;
        private Point _downLocation;
        /// <summary>
        /// Largest squared distance from the press point seen while the left button was held; it is
        /// compared with the drag threshold on release.
        /// </summary>
        private int _maxMoveSq;

        public override EnumMouseAction MouseAction
        {
            get { return EnumMouseAction.GroundOverlayPick; }
        }

        /// <summary>是否为可选中的模型外立面上的点（只读判定）；为 null 表示不做检测。</summary>
        public Func<int, int, bool> CanPickAt { get; set; }
        public string HintValid { get; set; }
        public string HintInvalid { get; set; }

        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null,
            string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);
            GlobeControl.Action = SceneControl.ActionType.ActionNull;
            // A non-empty mouse text replaces HintValid; an empty one keeps a value set earlier
            // through Configure or the property.
            if (!string.IsNullOrEmpty(mouseText))
                HintValid = mouseText;
            ResetDragGesture();
            HookGlobeEvents(true);
            ApplyMoveHint(true, HintValid);
        }

        public override void Cancel()
        {
            HookGlobeEvents(false);
            ResetDragGesture();
            // Configuration is cleared so a reused instance starts with no predicate and no hints.
            CanPickAt = null;
            HintValid = null;
            HintInvalid = null;
            if (GlobeControl != null)
                GlobeControl.SetMouseText(string.Empty, 10);
            base.Cancel();
        }

        /// <summary>重新配置拾取判定与提示文字。</summary>
        public void Configure(Func<int, int, bool> canPickAt, string hintValid, string hintInvalid)
        {
            CanPickAt = canPickAt;
            HintValid = hintValid;
            HintInvalid = hintInvalid;
            ApplyMoveHint(true, HintValid);
        }

        private void HookGlobeEvents(bool hook)
        {
            if (GlobeControl == null || hook == _eventsHooked)
                return;
            if (hook)
            {
                GlobeControl.MouseDown += Globe_MouseDown;
                GlobeControl.MouseMove += Globe_MouseMove;
                GlobeControl.MouseUp += Globe_MouseUp;
            }
            else
            {
                GlobeControl.MouseDown -= Globe_MouseDown;
                GlobeControl.MouseMove -= Globe_MouseMove;
                GlobeControl.MouseUp -= Globe_MouseUp;
            }
            _eventsHooked = hook;
        }

        private void ResetDragGesture()
        {
            _leftDown = false;
            _downLocation = Point.Empty;
            _maxMoveSq = 0;
        }

        private void Globe_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            _leftDown = true;
            _downLocation = e.Location;
            _maxMoveSq = 0;
        }

        private void Globe_MouseMove(object sender, MouseEventArgs e)
        {
            // Movement counts only while a press that began here is held; the maximum is kept, not
            // the final distance, so a drag that comes back to its start is still a drag.
            if (_leftDown && (e.Button & MouseButtons.Left) != 0)
            {
                int dx = e.X - _downLocation.X;
                int dy = e.Y - _downLocation.Y;
                int distSq = dx * dx + dy * dy;
                if (distSq > _maxMoveSq)
                    _maxMoveSq = distSq;
            }

            // A null predicate makes every position pickable. The hint is refreshed on every move,
            // whether or not a button is down.
            bool canPick = CanPickAt == null || CanPickAt(e.X, e.Y);
            if (canPick)
                ApplyMoveHint(true, HintValid);
            else
                ApplyMoveHint(false, HintInvalid);
        }

        private void Globe_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // The press state is copied and then reset before any early return, so a rejected
            // click never leaves a stale press behind.
            bool downStarted = _leftDown;
            int maxMoveSq = _maxMoveSq;
            ResetDragGesture();
            if (!downStarted)
                return;

            Size dragSize = SystemInformation.DragSize;
            // Uses the larger side of the system drag rectangle: with a 4×4 DragSize the threshold
            // is 4, so a maximum move of 16 squared pixels is still a click and 17 is a drag.
            int threshold = Math.Max(dragSize.Width, dragSize.Height);
            if (maxMoveSq > threshold * threshold)
                return;
            // The predicate is checked again at the release point, since the last move event may
            // have been somewhere else.
            if (CanPickAt != null && !CanPickAt(e.X, e.Y))
                return;

            GeoPoint picked;
            if (!PickEarthAt(e.X, e.Y, out picked))
                return;

            // FinishAction is called directly rather than through main.InvokeTask as in the base
            // class, so it runs on the thread that raised MouseUp.
            var cb = FinishAction;
            if (cb == null)
                return;

            var arg = new MouseActionEventArgs
            {
                CurrentAction = MouseAction,
                EventType = EventType.EndEditEvent,
                MousePoint = e.Location,
                point3D = new DalnoLin.Data.Point3d(picked.Longitude, picked.Latitude, picked.Height)
            };
            cb(arg);
        }

        /// <summary>
        /// When true, SetCursor restores the tool's registered cursor; it reassigns it after a No
        /// cursor because the control's cursor then differs.
        /// </summary>
        private void ApplyMoveHint(bool pickCursor, string text)
        {
            if (GlobeControl == null)
                return;
            if (pickCursor)
                SetCursor();
            else
                GlobeControl.Cursor = System.Windows.Forms.Cursors.No;
            SetMouseText(text ?? string.Empty);
        }

        public override void SetMouseText(string mouseText)
        {
            // Unlike the base, this tolerates a missing control and null text.
            if (GlobeControl == null)
                return;
            GlobeControl.SetMouseText(mouseText ?? string.Empty, 30);
        }

        /// <summary>
        /// 拾取屏幕位置对应的地理坐标（包含 AOI）。
        /// </summary>
        public bool PickEarthAt(int screenX, int screenY, out GeoPoint point)
        {
            // The out value is given a default first, so it is assigned on every failing path.
            point = default(GeoPoint);
            if (GlobeControl == null || GlobeControl.Scene == null)
                return false;
            try
            {
                // A null result means no hit. Otherwise the cast assumes a GeoPoint; a failed cast
                // falls into the catch, which logs and returns false.
                object p = GlobeControl.Scene.PickPosition(screenX, screenY, true);
                if (p == null)
                    return false;
                point = (GeoPoint)p;
                // NaN or infinite longitude or latitude counts as a miss; Height is not checked.
                if (double.IsNaN(point.Longitude) || double.IsNaN(point.Latitude) || double.IsInfinity(point.Longitude) || double.IsInfinity(point.Latitude))
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                GarneVex.Core.VelviVio.Instance?.LogManager?.Logger?.Error(ex);
                return false;
            }
        }
    }
}
