/*
 * Puts the polyline editor into delete-vertex mode and reports each resulting geometry change to
 * the finish callback as an Edit event. Set enables point deletion, hides middle points and
 * attaches GeometryChangedEvent. Cancel turns middle points back on, disables deletion, stops
 * editing and detaches the handler, then runs the base cancel, so Set and Cancel are expected in
 * pairs.
 */
using System;
using DalnoLin.Controls;
using GarneVex.Core.Scene;
using GarneVex.Core;

namespace GarneVex.Core.Scene.MouseAction.TxAction.Edit
{
    public class LineDeletePoint : GeometryEdit
    {
        /// <summary>
        /// 功能码
        /// </summary>
        public override EnumMouseAction MouseAction => EnumMouseAction.LineDeletePoint;
       
        /// <summary>
        /// 激活地球交互,并使其处于线删点编辑模式。
        /// </summary>
        /// <param name="globeControl"></param>
        /// <param name="finishAction"></param>
        /// <param name="mouseText"></param>
        /// <param name="overAction"></param>
        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);
            // Deletion is enabled while middle points are hidden; Cancel restores both flags.
            GlobeControl.PolylineEditor.DeletePointEnabled = true;
            GlobeControl.PolylineEditor.MiddlePointVisible = false;
            GlobeControl.PolylineEditor.GeometryChangedEvent += PolylineEditor_GeometryChangedEvent;
        }

        private void PolylineEditor_GeometryChangedEvent(GeometryChangedEventArgs e)
        {
            // The args carry the vertex index from the editor event, the updated geometry, this
            // action's code and the Edit event type.
            MouseActionEventArgs tempEvent = new MouseActionEventArgs();
            tempEvent.PointIndex = e.VertexIndex;
            tempEvent.CurrentAction = MouseAction;
            tempEvent.EventType = EventType.Edit;
            tempEvent.EditGeometry = e.Geometry;
            // Delivery is queued through main.BeginInvokeTask, and nothing is called if
            // FinishAction is null.
            main.BeginInvokeTask(() => { FinishAction?.Invoke(tempEvent); });
        }

        /// <summary>
        /// 取消当前操作
        /// </summary>
        public override void Cancel()
        {
            GlobeControl.PolylineEditor.MiddlePointVisible = true;
            GlobeControl.PolylineEditor.DeletePointEnabled = false;
            // Editing is stopped before the handler is detached, so any change reported during the
            // stop still reaches the callback.
            GlobeControl.PolylineEditor.StopEditing(true);

            GlobeControl.PolylineEditor.GeometryChangedEvent -= PolylineEditor_GeometryChangedEvent;
            base.Cancel();
        }
    }
}
