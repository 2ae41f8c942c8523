/*
 * Abstract base for the geometry-edit mouse modes: after the common Mouse setup it resets the
 * scene control's action to NONE, and subclasses then turn on specific editor flags.
 */
using System;
using DalnoLin.Controls;

namespace GarneVex.Core.Scene.MouseAction.TxAction.Edit
{
    /// <summary>
    /// 几何编辑基类
    /// </summary>
    public abstract class GeometryEdit : Mouse, IMouse
    {
        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);
            // This runs after base.Set has received the control, so every edit mode starts with no
            // built-in scene action.
            GlobeControl.Action = SceneControl.ActionType.NONE;
        }

        public override void Cancel()
        {
            base.Cancel();
        }
    }
}
