/*
 * Lets the user draw a polygon. Run registers a polygon mouse action. The callback clamps the
 * polygon to the sea floor and replaces it with a clone that gets the default polygon style and a
 * template kind. It then passes the clone to Unity's node, current-feature and drawEnd steps, in
 * that order.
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
    /// 面标绘
    /// </summary>
    [ActionAttr("标绘-面", "")]
    public class OnDrawPolygonCtrlAction : _CtrlAction
    {
        string kind = "面";
        public override void Run(params object[] data)
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolygon, getContourByPolygon, null, "Ctrl+Z撤销上一个点\r\n双击或空格结束绘制\r\n按ESC退出绘制");
        }

        private void getContourByPolygon(MouseActionEventArgs args)
        {
            // Non-polygon geometry leaves the drawn feature in place and adds nothing.
            if (!(args.Feature.Geometry is GSOGeoPolygon3D geometry)) return;

            geometry.AltitudeMode = EnumAltitudeMode.CLAMP_TO_SEA_FLOOR;

            GSOFeature feature = args.Feature.Clone();
            args.Feature.Delete();

            // The style is set on the clone, while the altitude mode was set on the original and
            // copied over by Clone.
            feature.Geometry.Style = GlobalParameters.DefaultPolygonStyle;

            #region 为维护key-value表，将模版ID添加到图文标注属性中
            FeatureUserDefine template = new FeatureUserDefine(feature);
            template.SetValue("Template", new TemplateInfo() { FeatureKind = kind });
            #endregion

            Unity.createNodeByFeature(feature, true);

            Unity.feature_drawAdd = feature;

            Unity.drawEnd(feature, true, null);
        }
    }
}
