/*
 * Object selection tool. Set puts the scene control into view mode and subscribes the base
 * ObjectPickedEvent to the control's pick event, so picks reach FinishAction. Cancel removes that
 * subscription after the base cleanup.
 */
using System;
using DalnoLin.Controls;

namespace GarneVex.Core.Scene.MouseAction
{
    public class SelectObject : Mouse,IMouse
    {

        public override EnumMouseAction MouseAction
        {
            get { return EnumMouseAction.SelectObject; }
        }

        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);
            // Removing first prevents a duplicate handler on repeated Set; delegate equality lets
            // the newly built delegate match the earlier one.
            GlobeControl.ObjectPickedEvent -= new ObjectPickedEventHandler(ObjectPickedEvent);
            GlobeControl.ObjectPickedEvent += new ObjectPickedEventHandler(ObjectPickedEvent);

            GlobeControl.Action = SceneControl.ActionType.ActionView;
        }

        public override void SetMouseText(string mouseText)
        {
            GlobeControl.SetMouseText(mouseText, 30);
        }

        public override void Cancel()
        {
            base.Cancel();
            GlobeControl.ObjectPickedEvent -= new ObjectPickedEventHandler(ObjectPickedEvent);
        }
    }
}
