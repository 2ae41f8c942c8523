/*
 * Sets the scene control to draw polylines at mouse hits with the polyline editor's middle points
 * hidden, and sends the editor's end-of-editing event to the inherited handler. Cancel shows the
 * middle points again, unhooks that handler and stops editing.
 */
using System;
using DalnoLin.Controls;
using static DalnoLin.Controls.SceneControl;

namespace GarneVex.Core.Scene.MouseAction
{
    public class ContinueDrawPolyline : Mouse, IMouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.ContinueDrawPolyline;
        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);
            GlobeControl.PolylineEditor.MiddlePointVisible = false;
            // Removing before adding keeps a repeated Set from subscribing the handler twice.
            GlobeControl.PolylineEditor.EndEditingEvent -= Editor_EndEditEvent;
            GlobeControl.PolylineEditor.EndEditingEvent += Editor_EndEditEvent;
            GlobeControl.Action = ActionType.DrawPolylineAtMouseHit;
        }
        public override void Cancel()
        {
            base.Cancel();
            GlobeControl.PolylineEditor.MiddlePointVisible = true;
            GlobeControl.PolylineEditor.EndEditingEvent -= Editor_EndEditEvent;
            GlobeControl.PolylineEditor.StopEditing(true);
        }
    }
}
