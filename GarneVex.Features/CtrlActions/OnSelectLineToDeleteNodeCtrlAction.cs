/*
 * Lets the user delete vertices from a chosen line. Run takes the tree node passed as its first
 * argument, opens the polyline editor on that node's feature and switches the mouse to vertex
 * deletion. The mouse action's callback then saves that node's layer through the shared node
 * field.
 */
using GarneVex.Core;
using GarneVex.Features.Class;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Interface.Control.TreeView;
using DalnoLin.Data;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using System.Windows.Forms;
using DalnoLin.Scene;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polyline;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polygon;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("删除线节点", "删除线节点")]
    public class OnSelectLineToDeleteNodeCtrlAction : _CtrlAction
    {
        TxFeature node = null;

        public override void Run(params object[] data)
        {
            // Reset on every run so a node from an earlier call is never edited when no node is
            // passed.
            node = null;
            if ( data.Length != 0 )
            {
                // Any argument that is not a TxFeature gives null, so no editing starts.
                node = data[0] as TxFeature;
            }

            if (node != null)
            {
                Globe.PolylineEditor.StartEditing(node.Fture);

                Globe.SetAction(Core.Scene.MouseAction.EnumMouseAction.LineDeletePoint,test);
            }
        }

        private void test( Core.Scene.MouseAction.MouseActionEventArgs args )
        {
            // Uses the node stored by the latest Run, so a later Run with another node changes
            // which layer is saved.
            node.SaveLayer();
        }


        private void getContourByPolyline(Core.Scene.MouseAction.MouseActionEventArgs args)
        {
        }
    }
}
