/*
 * Run arms a draw-polygon mouse action. When a 3D polygon is finished, the callback copies it,
 * ends the mouse action and opens a contour preview for that area.
 */
using GeoScene.Data;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 等高线预览-绘制
    /// </summary>
    [ActionAttr("等高线预览-绘制面", "预览绘制面范围内的等高线")]
    class OnContourPreviewDrawCtrlAction : _CtrlAction
    {
        private void GetRectPolygon(MouseActionEventArgs e)
        {
            // A missing feature or a non-polygon geometry is ignored, and the draw action stays
            // armed.
            if (null != e.Feature?.Geometry)
            {
                if (e.Feature?.Geometry is GSOGeoPolygon3D)
                {
                    // Cloned so the preview window holds its own polygon, separate from the drawn
                    // feature.
                    var polygon = (GSOGeoPolygon3D)e.Feature.Geometry.Clone();
                    ActionType.ClearKeyAndAction();
                    var contourPreview = new FrmContourPreview(Globe, polygon);
                    contourPreview.FrmShow(Globe);
                }
            }
        }

        public override void Run(params object[] data)
        {
            ActionType.AddAction(EnumMouseAction.DrawPolygon, GetRectPolygon, null);
            Globe.Refresh();
        }
    }
}
