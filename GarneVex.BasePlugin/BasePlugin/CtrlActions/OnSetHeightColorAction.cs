/*
 * Switches the focused point cloud 3D Tiles layer to height-based shading and reports that mode as
 * a checked state. Check, Visible and Run each read TreeView.FocuseNode themselves and act only
 * when it is a TxTxe3DTilesLayer whose TilesType is PointCloud. Run ignores its arguments.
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
    [ActionAttr("设置高程色", "设置高程色")]
    class OnSetHeightColorAction : _CtrlAction
    {
        public override System.Windows.Forms.CheckState Check()
        {
            System.Windows.Forms.CheckState state = System.Windows.Forms.CheckState.Unchecked;
            TxTxe3DTilesLayer txeTilesLayer = TreeView.FocuseNode as TxTxe3DTilesLayer;
            if (txeTilesLayer != null && txeTilesLayer.TilesType == Txe3DTileDataType.PointCloud)
            {
                var layer = txeTilesLayer.Tx3dLayer;
                // Unchecked is returned for every other node and every other shading mode.
                state = (layer.PointCloudShadingType == PointCloudShadingType.Height) ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            }
            return state;
        }

        public override bool Visible()
        {
            TxTxe3DTilesLayer txeTilesLayer = TreeView.FocuseNode as TxTxe3DTilesLayer;
            if (txeTilesLayer != null && txeTilesLayer.TilesType == Txe3DTileDataType.PointCloud)
            {
                return true;
            }
            return false;
        }

        public override void Run(params object[] data)
        {
            TxTxe3DTilesLayer txeTilesLayer = TreeView.FocuseNode as TxTxe3DTilesLayer;
            if (txeTilesLayer != null && txeTilesLayer.TilesType == Txe3DTileDataType.PointCloud)
            {
                var layer = txeTilesLayer.Tx3dLayer;
                // Returning early when Height is already set keeps the workspace from being marked
                // as edited when nothing changed.
                if (layer.PointCloudShadingType == PointCloudShadingType.Height)
                {
                    return;
                }
                layer.PointCloudShadingType = PointCloudShadingType.Height;
                // Setting the Edit status records that the workspace has changed.
                Main.WorkSpaceMgr.Status = WorKSpaceStatus.Edit;
            }
        }
    }
}
