/*
 * Starts polyline drawing at mouse hits and sends the polyline editor's end-of-editing event to
 * the inherited handler. Cancel unhooks that handler and stops editing.
 */
using System;
using DalnoLin.Controls;
using static DalnoLin.Controls.SceneControl;

namespace GarneVex.Core.Scene.MouseAction
{
    public class DrawPolyline : Mouse, IMouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.DrawPolyline;
        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);
            // Unsubscribing first keeps a repeated Set from attaching the handler twice.
            GlobeControl.PolylineEditor.EndEditingEvent -= Editor_EndEditEvent;
            GlobeControl.PolylineEditor.EndEditingEvent += Editor_EndEditEvent;
            GlobeControl.Action = ActionType.DrawPolylineAtMouseHit;
        }

        public override void Cancel()
        {
            base.Cancel();
            GlobeControl.PolylineEditor.EndEditingEvent -= Editor_EndEditEvent;
            GlobeControl.PolylineEditor.StopEditing(true);
        }
    }
}
