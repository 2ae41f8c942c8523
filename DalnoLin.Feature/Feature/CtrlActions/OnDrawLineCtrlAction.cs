/*
 * Lets the user draw a polyline. Run registers a polyline mouse action with undo and finish hints.
 * The callback styles the result, clamps it to the sea floor and swaps it for a template-tagged
 * clone. It then passes the clone to Unity's node, current-feature and drawEnd steps.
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
    /// 线标绘
    /// </summary>
    [ActionAttr("绘制折线", "设置鼠标状态为可以绘制折线的状态")]
    public class OnDrawLineCtrlAction : _CtrlAction
    {
        string kind = "线";

        public override void Run(params object[] data)
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolyline, getContourByPolyline, null, "Ctrl+Z撤销上一个点\r\n双击或空格结束绘制\r\n按ESC退出绘制");
        }

        private void getContourByPolyline(MouseActionEventArgs args)
        {
            // Any geometry other than a 3D polyline ends the callback with nothing added and the
            // drawn feature left in place.
            if (!(args.Feature.Geometry is GSOGeoPolyline3D geometry)) return;

            geometry.Style = GlobalParameters.DefaultPolylineStyle;
            //设置折线模型遮挡属性
            geometry.AltitudeMode = EnumAltitudeMode.CLAMP_TO_SEA_FLOOR;

            #region 为维护key-value表，将模版ID添加到图文标注属性中
            // Style and altitude are set before cloning, so the copy inherits both, and the drawn
            // original is then removed.
            GSOFeature featureCopy = args.Feature.Clone();

            args.Feature.Delete();

            FeatureUserDefine template = new FeatureUserDefine(featureCopy);
            template.SetValue("Template", new TemplateInfo() { FeatureKind = kind });

            Unity.createNodeByFeature(featureCopy, true);

            // Set before drawEnd runs, to the same clone that was just given a node.
            Unity.feature_drawAdd = featureCopy;

            Unity.drawEnd(featureCopy, true, null);
            #endregion
        }
    }
}
