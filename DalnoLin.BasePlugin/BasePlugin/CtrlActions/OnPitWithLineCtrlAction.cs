/*
 * Lets the user draw a polyline on the globe and digs a pit along a buffer of it. Snapping is
 * turned on while drawing and off again when drawing ends.
 */
using GeoScene.Data;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 挖坑分析
    /// </summary>
    [ActionAttr("挖坑-绘制线挖坑", "")]
    class OnPitWithLineCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            this.Globe.Globe.EditSnapObject = true;
            this.Globe.Globe.EditClampObject = false;
            ActionType.AddAction(EnumMouseAction.DrawPolyline, this.drawEnd);
        }

        private void drawEnd(MouseActionEventArgs e)
        {
            // Snapping and clamping are reset before anything else, so they are restored even when
            // the drawn geometry is not a polyline.
            this.Globe.Globe.EditSnapObject = false;
            this.Globe.Globe.EditClampObject = false;

            ActionType.ClearKeyAndAction();
            GSOGeoPolyline3D polyline = e.Feature.Geometry as GSOGeoPolyline3D;
            if (polyline != null)
            {
                var polygonPit = polyline.CreateBuffer(PitInfo.dDigPitWidthAlongLine, false, 0, false, false);
                PitHelper.AddPit(polygonPit, true);
            }
            // The drawn line is deleted on every path; only its buffer polygon is kept, as the pit
            // outline.
            e.Feature.Delete();
        }
    }
}
