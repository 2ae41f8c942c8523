/*
 * Places a point at a mouse hit in the same way as point drawing, but Cancel only unhooks the
 * end-of-editing handler. It does not call StopEditing on the point editor, and it keeps the
 * inherited mouse-text behaviour.
 */
using System;
using DalnoLin.Controls;
using static DalnoLin.Controls.SceneControl;

namespace GarneVex.Core.Scene.MouseAction
{
    public class DrawPointToAddModel : Mouse, IMouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.DrawPointToAddModel;
        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);
            // Remove-then-add keeps exactly one subscription across repeated Set calls.
            globeControl.PointEditor.EndEditingEvent -= (Editor_EndEditEvent);
            globeControl.PointEditor.EndEditingEvent += (Editor_EndEditEvent);
            globeControl.Action = ActionType.DrawPointAtMouseHit;
        }
        public override void Cancel()
        {
            base.Cancel();
            GlobeControl.PointEditor.EndEditingEvent -= Editor_EndEditEvent;
        }
    }
}
