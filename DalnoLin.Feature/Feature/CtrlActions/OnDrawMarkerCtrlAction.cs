/*
 * Lets the user add a placemark. Run registers a point-drawing mouse action and resets two global
 * flags. The callback names the drawn point and swaps it for a clone whose text sits
 * bottom-centered. It then records the template kind and opens the add-feature dialog for the
 * clone.
 */
using GeoScene.Data;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using DalnoLin.Core.Scene.FeatureAnalysis.UserDefine;
using DalnoLin.Feature.UserControls;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 点标绘
    /// </summary>    
    [ActionAttr("新建地标", "新建地标")]
    public class OnDrawMarkerCtrlAction : _CtrlAction
    {
        string kind = "点";

        public override void Run(params object[] data)
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPoint, drawMarkerByPoint, null, "ESC结束使用");
            // Reset on every Run so a true value left from an earlier use is not seen by this
            // drawing.
            CtrlFeatureAttribute.isBtnPanorama = false;
            //必须显式标注为 false，因为在对话框点击按钮的时候显示为 true。如果执行本方法是 true，则犯罪现场地标会直接弹出样式编辑框，这是不期望的显示结果
            GlobalParameters.SetCrimeScene = false;
        }

        private void drawMarkerByPoint(MouseActionEventArgs args)
        {
            args.Feature.Name = "新建地标";
            // The name is set before cloning so the copy carries it, and the original is then
            // deleted from the scene.
            GSOFeature marker = args.Feature.Clone();
            args.Feature.Delete();

            //使 标注文字和标志物居中对齐
            GSOMarkerStyle3D markerStyle3D = marker.Geometry.Style as GSOMarkerStyle3D;
            markerStyle3D.TextStyle.Alignment = EnumAlign.BOTTOM_CENTER;

            #region 为维护key-value表，将模版ID添加到图文标注属性中
            FeatureUserDefine template = new FeatureUserDefine(marker);
            template.SetValue("Template", new TemplateInfo() { FeatureKind = kind });
            #endregion

            Unity.ShowAddFeatureDlg(marker, Globe, true, null, true);
        }
    }
}
