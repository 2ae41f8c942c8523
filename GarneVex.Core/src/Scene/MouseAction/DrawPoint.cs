/*
 * Puts the scene control into point placement at mouse hits and sends the point editor's
 * end-of-editing event to the inherited handler. Cancel unhooks that handler and stops editing.
 * Mouse text goes through the control's SetMouseText with a fixed second argument of 30.
 */
using System;
using DalnoLin.Controls;
using static DalnoLin.Controls.SceneControl;

namespace GarneVex.Core.Scene.MouseAction
{
    public class DrawPoint : Mouse, IMouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.DrawPoint;
        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);
            // Unsubscribing first stops a repeated Set from attaching the handler twice.
            globeControl.PointEditor.EndEditingEvent -= Editor_EndEditEvent;
            globeControl.PointEditor.EndEditingEvent += Editor_EndEditEvent;
            globeControl.Action = ActionType.DrawPointAtMouseHit;

        }
        public override void SetMouseText(string mouseText)
        {
            GlobeControl.SetMouseText(mouseText, 30);
        }

        public override void Cancel()
        {
            base.Cancel();
            GlobeControl.PointEditor.EndEditingEvent -= Editor_EndEditEvent;
            GlobeControl.PointEditor.StopEditing(true);
        }
    }
}
