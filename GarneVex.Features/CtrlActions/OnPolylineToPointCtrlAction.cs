using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;

namespace GarneVex.Features.CtrlActions
{
    /// <summary>
    /// 线转点
    /// </summary>
    [ActionAttr("线转点", "线转点")]
    public class OnPolylineToPointCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Resolving the node and converting it are left to GeometryToPointHelper; as in the other
        /// actions, the usage event is logged only when BuriedMgr is set.
        /// </summary>
        public override void Run(params object[] data)
        {
            var node = GeometryToPointHelper.ResolveNode(data, TreeView);
            GeometryToPointHelper.RunFromFeature(node, TreeView);
            GarneVex.Core.VelviVio.Instance.BuriedMgr?.BuriedInfo(5180);
        }

        public override bool Visible()
        {
            var node = this.ControlCall.data as TxFeature;
            if (node != null)
            {
                if (!(node.Fture.Geometry is DalnoLin.Data.PolylineGeometry)) { return false; }
                else return true;
            }
            return false;
        }
    }
}
