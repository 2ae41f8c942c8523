/*
 * Curve drawing tool: the user draws a polyline, and the callback ends the mouse action, adds the
 * feature to the tree, smooths the line to a spline and finishes drawing.
 */
using GeoScene.Data;
using DalnoLin.Core;
using static GeoScene.Globe.GSOGlobeControl;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("绘制曲线", "绘制曲线")]
    public class OnDrawCurveLineCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolyline, getContourByPolyline, null, "");
        }

        private void getContourByPolyline(MouseActionEventArgs args)
        {
            // Cleared first, so each activation draws one curve.
            MouseActionType.ActionType.ClearKeyAndAction();

            GSOGeoPolyline3D line = args.Feature.Geometry as GSOGeoPolyline3D;
            // Features whose geometry is not a 3D polyline are ignored, though the action is
            // already cleared.
            if (line == null) return; 
            Class.Unity.createNodeByFeature(args.Feature, true);
            Class.Unity.feature_drawAdd = args.Feature;

            line.SmoothToSpline(false);//平滑
            Class.Unity.drawEnd(null, false);
        }
    }
    
}
