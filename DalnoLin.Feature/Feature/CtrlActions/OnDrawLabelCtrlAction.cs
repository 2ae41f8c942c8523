/*
 * Lets the user place a point with a leader label. Run registers a point-drawing mouse action.
 * When a point is drawn, drawEnd swaps the drawn feature for a clone. The clone gets a label,
 * hidden marker text, a bottom-left circle icon and a template kind, and then goes to the
 * add-feature dialog.
 */
using GeoScene.Data;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Core.Scene.FeatureAnalysis.UserDefine;
using DalnoLin.Feature.Class;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("Label标绘", "在指定位置绘制一个带有引线的标注")]
    public class OnDrawLabelCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Stored as FeatureKind in the Template value, so features made here can be told apart
        /// from the other drawing actions.
        /// </summary>
        string kind = "标签";
        public override void Run(params object[] data)
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPoint, drawEnd, null, "ESC结束使用");
        }

        private void drawEnd(MouseActionEventArgs args)
        {
            GSOLabel label = new GSOLabel();
            label.Style = GlobalParameters.DefaultLabelStyle;
            label.Text = "新建标签";

            // The clone is kept and the drawn original is deleted, so only the restyled copy
            // reaches the dialog.
            GSOFeature LabelDraw = args.Feature.Clone();
            args.Feature.Delete();

            LabelDraw.Name = "新建标签";
            LabelDraw.Label = label;

            var geometry = LabelDraw.Geometry as GSOGeoMarker;
            geometry.Text = "";   //设置文字为空

            // The icon and alignment are set only when the style is a 3D marker style; any other
            // style is left as drawn.
            var style = geometry.Style as GSOMarkerStyle3D;
            if (style != null)
            {
                style.TextVisible = false;
                style.Align = EnumAlign.BOTTOM_LEFT;
                style.IconPath = Path.Combine(ConfigPath.CurrentResourceImageDirPath, "placemark_circle.png");
            }

            #region 为维护key-value表，将模版ID添加到地标属性中
            FeatureUserDefine template = new FeatureUserDefine(LabelDraw);
            template.SetValue("Template", new TemplateInfo() { FeatureKind = kind });
            #endregion

            Unity.ShowAddFeatureDlg(LabelDraw, Globe, true, null, true);

        }
    }
}
