/*
 * Puts the polyline editor into add-vertex mode and forwards each geometry change to the finish
 * callback as an Edit event. Set enables adding points, hides middle points and subscribes to
 * GeometryChangedEvent. Cancel restores those flags, stops editing and unsubscribes before the
 * base cancel, so a Set must be matched by a Cancel to avoid leaving the handler attached.
 */
using System;
using DalnoLin.Controls;
using GarneVex.Core.Scene;
using GarneVex.Core;

namespace GarneVex.Core.Scene.MouseAction.TxAction.Edit
{
    public class LineAddPoint : GeometryEdit
    {
        /// <summary>
        /// 功能码
        /// </summary>
        public override EnumMouseAction MouseAction => EnumMouseAction.LineAddPoint;
       
        /// <summary>
        /// 激活地球交互,并使其处于线加点编辑模式。
        /// </summary>
        /// <param name="globeControl"></param>
        /// <param name="finishAction"></param>
        /// <param name="mouseText"></param>
        /// <param name="overAction"></param>
        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);
            // Adding points is enabled while middle points are hidden, and Cancel reverses both
            // flags.
            GlobeControl.PolylineEditor.AddPointEnabled = true;

            GlobeControl.PolylineEditor.MiddlePointVisible = false;
            GlobeControl.PolylineEditor.GeometryChangedEvent += PolylineEditor_GeometryChangedEvent;
        }

        private void PolylineEditor_GeometryChangedEvent(GeometryChangedEventArgs e)
        {
            // A fresh args object carries the changed vertex index and the new geometry, tagged
            // with this action's code and the Edit event type.
            MouseActionEventArgs tempEvent = new MouseActionEventArgs();
            tempEvent.PointIndex = e.VertexIndex;
            tempEvent.CurrentAction = MouseAction;
            tempEvent.EventType = EventType.Edit;
            tempEvent.EditGeometry = e.Geometry;
            // The callback is queued through main.BeginInvokeTask instead of being called inside
            // the editor event; a null FinishAction is skipped.
            main.BeginInvokeTask(() => { FinishAction?.Invoke(tempEvent); });
        }

        /// <summary>
        /// 取消当前操作
        /// </summary>
        public override void Cancel()
        {
            GlobeControl.PolylineEditor.MiddlePointVisible = true;
            GlobeControl.PolylineEditor.AddPointEnabled = false;
            // StopEditing(true) runs before the handler is removed, so a geometry change raised
            // while stopping would still be forwarded.
            GlobeControl.PolylineEditor.StopEditing(true);

            GlobeControl.PolylineEditor.GeometryChangedEvent -= PolylineEditor_GeometryChangedEvent;
            base.Cancel();
        }
    }
}
