/*
 * Tools that set the scene control to ActionNull after the base setup and subscribe to no events
 * of their own, so only the base stage-tip handlers, when enabled, respond to the mouse.
 * ReverseMouse differs only in reporting the Reverse code.
 */
using System;
using DalnoLin.Controls;

namespace GarneVex.Core.Scene.MouseAction.TxAction
{
    public class NoneMouse : Mouse, IMouse
    {
        public override EnumMouseAction MouseAction
        {
            get { return EnumMouseAction.NoneMouse; }
        }

        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);
            GlobeControl.Action = SceneControl.ActionType.ActionNull;
        }
    }

    public class ReverseMouse : NoneMouse
    {
        public override EnumMouseAction MouseAction
        {
            get { return EnumMouseAction.Reverse; }
        }
    }
}
