/*
 * Lets the user drag out a rectangle. Run registers a rectangle mouse action with no hint text.
 * The callback first clears that action, so one rectangle is drawn per Run, and then adds the
 * drawn polygon through Unity's node and drawEnd steps.
 */
using GeoScene.Data;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Core.Scene.FeatureAnalysis.UserDefine;
using DalnoLin.Feature.Class;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 矩形标绘
    /// </summary>
    [ActionAttr("标绘-矩形", "")]
    public class OnDrawRectCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawRect, getContourByPolygon, null, "");
        }

        private void getContourByPolygon(MouseActionEventArgs args)
        {
            MouseActionType.ActionType.ClearKeyAndAction();


            if (!(args.Feature.Geometry is GSOGeoPolygon3D geometry)) return;

            // The drawn feature itself is used, with no clone, template tag or style change.
            GSOFeature feature = args.Feature;

            Unity.createNodeByFeature(feature, true);

            Unity.feature_drawAdd = feature;

            Unity.drawEnd(feature, true, null);


        }
    }
}
