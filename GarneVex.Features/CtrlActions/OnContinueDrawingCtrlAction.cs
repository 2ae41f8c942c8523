/*
 * Context-menu entry offered for a selected feature node whose geometry is a polygon or a
 * polyline; Run itself only records usage event 5087.
 */
using GarneVex.Core;
using GarneVex.Features.Class;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Core.Interface.Control.TreeView;
using DalnoLin.Data;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("继续绘制", "继续绘制")]
    public class OnContinueDrawingCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
              VelviVio.Instance.BuriedMgr.BuriedInfo(5087);
            });
        }
        
        public override bool Visible()
        {
            // Any other selection, such as a group, a layer or a list of nodes, fails this cast
            // and hides the entry.
            TxFeature node = ControlCall.data as TxFeature;
            if ( node != null )
            {
                var geo=node.Fture.Geometry;

                if(geo is PolygonGeometry)
                {
                    return true;
                }
                else  if(geo is PolylineGeometry)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
