/*
 * Puts the polyline editor into whole-line moving mode for as long as this action is current. Set
 * enables moving, hides middle points and attaches a geometry-changed handler. Cancel disables
 * moving, shows middle points again, stops editing and detaches the handler before running the
 * base cancel, which returns the editor to its normal state.
 */
using System;
using DalnoLin.Controls;
using GarneVex.Core.Scene;
using GarneVex.Core;

namespace GarneVex.Core.Scene.MouseAction.TxAction.Edit
{
    public class MoveLine : GeometryEdit
    {
        /// <summary>
        /// 功能码
        /// </summary>
        public override EnumMouseAction MouseAction => EnumMouseAction.MoveLine;

        /// <summary>
        /// 激活地球交互,并使其处于线平移编辑模式。
        /// </summary>
        /// <param name="globeControl"></param>
        /// <param name="finishAction"></param>
        /// <param name="mouseText"></param>
        /// <param name="overAction"></param>
        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);
            // Moving is switched on together with hidden middle points; both are undone in Cancel.
            GlobeControl.PolylineEditor.MovingEnabled = true;
            GlobeControl.PolylineEditor.MiddlePointVisible = false;
            GlobeControl.PolylineEditor.GeometryChangedEvent += PolylineEditor_GeometryChangedEvent;
        }

        private void PolylineEditor_GeometryChangedEvent(GeometryChangedEventArgs e)
        {

        }

        /// <summary>
        /// 取消当前操作
        /// </summary>
        public override void Cancel()
        {
            GlobeControl.PolylineEditor.MovingEnabled = false;
            GlobeControl.PolylineEditor.MiddlePointVisible = true;
            // StopEditing(true) runs after the flags are reset and before the handler is detached.
            GlobeControl.PolylineEditor.StopEditing(true);

            GlobeControl.PolylineEditor.GeometryChangedEvent -= PolylineEditor_GeometryChangedEvent;
            base.Cancel();
        }
    }
}
