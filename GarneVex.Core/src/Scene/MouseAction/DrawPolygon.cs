/*
 * Starts polygon drawing at mouse hits and sends the polygon editor's end-of-editing event to the
 * inherited handler. Cancel unhooks that handler and stops editing, unlike ContinueDrawPolygon,
 * which also toggles middle points.
 */
using System;
using DalnoLin.Controls;
using static DalnoLin.Controls.SceneControl;
using DalnoLin.Data;
using GarneVex.Core.Scene.FeatureStyle;

namespace GarneVex.Core.Scene.MouseAction
{
    public class DrawPolygon : Mouse, IMouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.DrawPolygon;
        public override void Set(TxSceneControl globeControl, Action<MouseActionEventArgs> finishAction = null, string mouseText = "", Action overAction = null)
        {
            base.Set(globeControl, finishAction, mouseText, overAction);//直接终止多边形绘制
            GlobeControl.PolygonEditor.EndEditingEvent -= (Editor_EndEditEvent);
            GlobeControl.PolygonEditor.EndEditingEvent += (Editor_EndEditEvent);
            // Each Set assigns a fresh style object, so style changes made on the editor during
            // earlier drawing are not carried into this one.
            GlobeControl.PolygonEditor.Style = new TxPolygonStyle();
            GlobeControl.Action = ActionType.DrawPolygonAtMouseHit;

        }
        public override void Cancel()
        {
            base.Cancel();
            GlobeControl.PolygonEditor.EndEditingEvent -= Editor_EndEditEvent;
            GlobeControl.PolygonEditor.StopEditing(true);
        }
    }
}
