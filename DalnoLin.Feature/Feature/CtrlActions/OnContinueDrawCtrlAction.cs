/*
 * Scene context-menu command that resumes drawing on the selected object. Enable turns the item on
 * only when the globe's selected object is a 3D polyline, a 3D polygon or a model. Run repeats the
 * same test before calling ContinueDraw, so invoking it with another selection or none does
 * nothing.
 */
using GeoScene.Data;
using DalnoLin.Core;
using static GeoScene.Globe.GSOGlobeControl;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("场景右键菜单", "场景右键菜单 - 线面编辑 - 继续绘制")]
    internal class OnContinueDrawCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            GSOFeature currFea = base.Globe.Globe.SelectedObject;

            if (currFea != null &&
                (currFea.Geometry.Type == EnumGeometryType.Polyline3D ||
                 currFea.Geometry.Type == EnumGeometryType.Polygon3D ||
                 currFea.Geometry.Type == EnumGeometryType.Model))
            {
                base.Globe.Globe.ContinueDraw();
            } 
        }

        public override bool Enable()
        {
            bool bState = false;
            GSOFeature currFea = base.Globe.Globe.SelectedObject;
            if (currFea != null &&
                (currFea.Geometry.Type == EnumGeometryType.Polyline3D ||
                 currFea.Geometry.Type == EnumGeometryType.Polygon3D ||
                 currFea.Geometry.Type == EnumGeometryType.Model))
            {
                bState = true;
            }

            return bState;
        }
    }
}
