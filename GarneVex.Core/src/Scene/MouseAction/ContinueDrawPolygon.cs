/*
 * Sets the scene control to draw polygons at mouse hits with the polygon editor's middle points
 * hidden, and sends the editor's end-of-editing event to the inherited handler. Cancel shows the
 * middle points again, unhooks that handler and stops editing.
 */
using System;
using DalnoLin.Controls;
using static DalnoLin.Controls.SceneControl;

namespace GarneVex.Core.Scene.MouseAction
{
    public class ContinueDrawPolygon : Mouse, IMouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.ContinueDrawPolygon;
        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);//直接终止多边形绘制
            GlobeControl.Action = ActionType.DrawPolygonAtMouseHit;
            GlobeControl.PolygonEditor.MiddlePointVisible = false;
            // Removing before adding keeps a repeated Set from subscribing the handler twice.
            GlobeControl.PolygonEditor.EndEditingEvent -= Editor_EndEditEvent;
            GlobeControl.PolygonEditor.EndEditingEvent += Editor_EndEditEvent;

        }
        public override void Cancel()
        {
            base.Cancel();
            GlobeControl.PolygonEditor.MiddlePointVisible = true;
            GlobeControl.PolygonEditor.EndEditingEvent -= Editor_EndEditEvent;
            GlobeControl.PolygonEditor.StopEditing(true);
        }
    }
}
