/*
 * Builds a 2D buffer around an existing object. Run registers a SelectObject mouse action with a
 * prompt, and GetFeature checks the pick and opens FrmDrawBuffer on a clone of it.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;
using static GeoScene.Globe.GSOGlobeControl;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("创建缓冲区", "基于已有点线面对象创建指定半径的缓冲区")]
    internal class OnDrawBufferCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.SelectObject, GetFeature, null, "请选择一个点、线、面对象");
            base.Globe.Refresh();
        }

        /// <summary>
        /// 获取选中的要素
        /// </summary>
        /// <param name="e"></param>
        private void GetFeature(MouseActionEventArgs e)
        {
            // A click on nothing, or on a feature without geometry, shows a message and keeps the
            // selection action active for another try.
            if (e.Feature == null || e.Feature.Geometry == null)
            {
                XtraMessageBox.Show("请选择一个目标对象！", "提示");
                return;
            }
            else
            {
                GSOFeature feature = e.Feature.Clone();
                // Accepted geometries are Point, Line, Polygon and Ellipse. Anything else, such as
                // a 3D polyline, shows a message and leaves the action in place.
                if (feature.Geometry.Type != EnumGeometryType.Point &&
                 feature.Geometry.Type != EnumGeometryType.Line &&
                 feature.Geometry.Type != EnumGeometryType.Polygon &&
                 feature.Geometry.Type != EnumGeometryType.Ellipse)
                {
                    XtraMessageBox.Show("请选择一个点、线、面对象！", "提示");
                    return;
                }
                else
                {
                    // The mouse action is cleared only once a valid object has been picked.
                    MouseActionType.ActionType.ClearKeyAndAction();
                    //弹出2d缓冲区设置界面
                    FrmDrawBuffer frm = new FrmDrawBuffer(base.Globe, feature);
                    frm.FrmShow(base.Globe);
                }
                
                
            }
        }
    }
}
