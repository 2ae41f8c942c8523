/*
 * Switches the focused point cloud layer to return-number (echo) shading and reports whether that
 * mode is active. Each member resolves the focused tree node on its own, so the command follows
 * whichever node is selected when the menu is refreshed or clicked. Nodes that are not point cloud
 * tilesets are ignored.
 */
using DalnoLin.Scene;
using GarneVex.BasePlugin.Forms.DataBuilder;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// Return-number mode corresponds to PointCloudShadingType.Echo. It is offered only when the
    /// point cloud reports return numbers.
    /// </summary>
    [ActionAttr("回波色模式", "回波色模式")]
    public class OnSetReturnNumberColorAction : _CtrlAction
    {
        public override System.Windows.Forms.CheckState Check()
        {
            System.Windows.Forms.CheckState state = System.Windows.Forms.CheckState.Unchecked;
            TxTxe3DTilesLayer txeTilesLayer = TreeView.FocuseNode as TxTxe3DTilesLayer;
            if (txeTilesLayer != null && txeTilesLayer.TilesType == Txe3DTileDataType.PointCloud)
            {
                var layer = txeTilesLayer.Tx3dLayer;
                // The item is checked only while the shading type is Echo; any other mode shows
                // Unchecked.
                state = (layer.PointCloudShadingType == PointCloudShadingType.Echo) ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            }
            return state;
        }

        public override bool Visible()
        {
            TxTxe3DTilesLayer txeTilesLayer = TreeView.FocuseNode as TxTxe3DTilesLayer;
            if (txeTilesLayer != null && txeTilesLayer.TilesType == Txe3DTileDataType.PointCloud)
            {
                // For point cloud layers, HasReturnNumber alone decides whether the command is
                // visible.
                return txeTilesLayer.HasReturnNumber();
            }
            return false;
        }

        public override void Run(params object[] data)
        {
            TxTxe3DTilesLayer txeTilesLayer = TreeView.FocuseNode as TxTxe3DTilesLayer;
            if (txeTilesLayer != null && txeTilesLayer.TilesType == Txe3DTileDataType.PointCloud)
            {
                var layer = txeTilesLayer.Tx3dLayer;
                // If Echo is already active, Run returns before the workspace status is touched.
                if (layer.PointCloudShadingType == PointCloudShadingType.Echo)
                {
                    return;
                }
                layer.PointCloudShadingType = PointCloudShadingType.Echo;
                // After the switch, the workspace enters Edit status so the shading change counts
                // as a modification.
                Main.WorkSpaceMgr.Status = WorKSpaceStatus.Edit;
            }
        }
    }
}
