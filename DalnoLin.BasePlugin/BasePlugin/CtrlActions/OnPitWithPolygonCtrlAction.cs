/*
 * Lets the user draw a polygon and digs a pit with that outline, clearing earlier analysis first.
 * Drawing runs with snapping on; drawEnd turns snapping off, removes the drawn feature and
 * refreshes the globe.
 */
using GeoScene.Data;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;
using DalnoLin.BasePlugin.Classes;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 挖坑分析
    /// </summary>
    [ActionAttr("挖坑-绘制面挖坑", "")]
    public class OnPitWithPolygonCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            this.Globe.Globe.EditSnapObject = true;
            this.Globe.Globe.EditClampObject = false;
            ActionType.AddAction(EnumMouseAction.DrawPolygon, this.drawEnd);
        }

        private void drawEnd(MouseActionEventArgs e)
        {
            this.Globe.Globe.EditSnapObject = false;
            this.Globe.Globe.EditClampObject = false;
            ActionType.ClearKeyAndAction();
            e.Feature.HighLight = false;
            // The geometry is cloned before the feature is deleted, so the pit is built from a
            // copy that outlives the drawn feature.
            GSOGeometry geo = e.Feature.Geometry.Clone();
            GSOGeoPolygon3D polypig = geo as GSOGeoPolygon3D;
            e.Feature.Delete();

            if (polypig != null)
            {
                this.Globe.Globe.ClearAnalysis();
                // The bottom width is made equal to the along-line width, as the select-polygon
                // action also does.
                PitInfo.dDigPitWidthAlongLineBottom = PitInfo.dDigPitWidthAlongLine;
                PitHelper.AddPit(polypig, true);
            }
            this.Globe.Refresh();
        }
    }
}
