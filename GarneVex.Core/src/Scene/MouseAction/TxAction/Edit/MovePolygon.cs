/*
 * Puts the polygon editor into whole-polygon moving mode while this action is current. Set turns
 * moving on, hides middle points and attaches a geometry-changed handler. Cancel turns moving off,
 * shows middle points again, stops editing and detaches the handler, then runs the base cancel, so
 * the polygon editor goes back to its default flags.
 */
using System;
using DalnoLin.Controls;
using GarneVex.Core.Scene;
using GarneVex.Core;

namespace GarneVex.Core.Scene.MouseAction.TxAction.Edit
{
    public class MovePolygon : GeometryEdit
    {
        /// <summary>
        /// 功能码
        /// </summary>
        public override EnumMouseAction MouseAction => EnumMouseAction.MovePolygon;

        /// <summary>
        /// 激活地球交互,并使其处于面平移编辑模式。
        /// </summary>
        /// <param name="globeControl"></param>
        /// <param name="finishAction"></param>
        /// <param name="mouseText"></param>
        /// <param name="overAction"></param>
        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);
            // This uses the polygon editor rather than the polyline editor; the flags mirror
            // MoveLine.
            GlobeControl.PolygonEditor.MovingEnabled = true;
            GlobeControl.PolygonEditor.MiddlePointVisible = false;
            GlobeControl.PolygonEditor.GeometryChangedEvent += PolygonEditorEditor_GeometryChangedEvent;
        }

        private void PolygonEditorEditor_GeometryChangedEvent(GeometryChangedEventArgs e)
        {

        }

        /// <summary>
        /// 取消当前操作
        /// </summary>
        public override void Cancel()
        {
            GlobeControl.PolygonEditor.MovingEnabled = false;
            GlobeControl.PolygonEditor.MiddlePointVisible = true;
            // Editing is stopped after the flags are restored and before the handler is detached.
            GlobeControl.PolygonEditor.StopEditing(true);  
            
            GlobeControl.PolygonEditor.GeometryChangedEvent -= PolygonEditorEditor_GeometryChangedEvent;
            base.Cancel();
        }
    }
}
