/*
 * Shows the true-colour mode as a checked state and lets the user switch the focused point cloud
 * layer to it. Check, Visible and Run each look up TreeView.FocuseNode and act only on a
 * TxTxe3DTilesLayer whose TilesType is PointCloud. For any other node the command is Unchecked,
 * hidden and does nothing.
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
    /// True-colour mode corresponds to PointCloudShadingType.Color. It is offered only for point
    /// clouds that report RGB values.
    /// </summary>
    [ActionAttr("真彩色模式", "真彩色模式")]
    public class OnSetRealColorAction : _CtrlAction
    {
        public override System.Windows.Forms.CheckState Check()
        {
            System.Windows.Forms.CheckState state = System.Windows.Forms.CheckState.Unchecked;
            TxTxe3DTilesLayer txeTilesLayer = TreeView.FocuseNode as TxTxe3DTilesLayer;
            if (txeTilesLayer != null && txeTilesLayer.TilesType == Txe3DTileDataType.PointCloud)
            {
                var layer = txeTilesLayer.Tx3dLayer;
                // The item is checked only for Color; any other shading mode shows Unchecked.
                state = (layer.PointCloudShadingType == PointCloudShadingType.Color) ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            }
            return state;
        }

        public override bool Visible()
        {
            TxTxe3DTilesLayer txeTilesLayer = TreeView.FocuseNode as TxTxe3DTilesLayer;
            // A node that is not a point cloud tileset hides the command whatever colour data it
            // has.
            if (txeTilesLayer != null && txeTilesLayer.TilesType == Txe3DTileDataType.PointCloud)
            {
                return txeTilesLayer.HasRGB();
            }
            return false;
        }

        public override void Run(params object[] data)
        {
            TxTxe3DTilesLayer txeTilesLayer = TreeView.FocuseNode as TxTxe3DTilesLayer;
            if (txeTilesLayer != null && txeTilesLayer.TilesType == Txe3DTileDataType.PointCloud)
            {
                var layer = txeTilesLayer.Tx3dLayer;
                // Skipping an unchanged mode leaves the workspace status as it was.
                if (layer.PointCloudShadingType == PointCloudShadingType.Color)
                {
                    return;
                }
                // Run does not check HasRGB; it depends on Visible keeping the command hidden for
                // layers without colour values.
                layer.PointCloudShadingType = PointCloudShadingType.Color;
                Main.WorkSpaceMgr.Status = WorKSpaceStatus.Edit;
            }
        }
    }
}
