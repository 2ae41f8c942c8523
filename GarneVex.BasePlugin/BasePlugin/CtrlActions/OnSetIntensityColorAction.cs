/*
 * Switches the focused point cloud layer to intensity shading; the command appears only when the
 * layer reports intensity values through HasIntensity. Check, Visible and Run each resolve the
 * focused tree node and ignore layers that are not point clouds.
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
    [ActionAttr("强度色模式", "强度色模式")]
    class OnSetIntensityColorAction : _CtrlAction
    {
        public override System.Windows.Forms.CheckState Check()
        {
            System.Windows.Forms.CheckState state = System.Windows.Forms.CheckState.Unchecked;
            TxTxe3DTilesLayer txeTilesLayer = TreeView.FocuseNode as TxTxe3DTilesLayer;
            if (txeTilesLayer != null && txeTilesLayer.TilesType == Txe3DTileDataType.PointCloud)
            {
                var layer = txeTilesLayer.Tx3dLayer;
                // The item is checked only while the shading is Intensity, so switching to another
                // mode clears this item's mark the next time Check is called.
                state = (layer.PointCloudShadingType == PointCloudShadingType.Intensity) ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            }
            return state;
        }

        public override bool Visible()
        {
            TxTxe3DTilesLayer txeTilesLayer = TreeView.FocuseNode as TxTxe3DTilesLayer;
            if (txeTilesLayer != null && txeTilesLayer.TilesType == Txe3DTileDataType.PointCloud)
            {
                return txeTilesLayer.HasIntensity();
            }
            return false;
        }

        public override void Run(params object[] data)
        {
            TxTxe3DTilesLayer txeTilesLayer = TreeView.FocuseNode as TxTxe3DTilesLayer;
            if (txeTilesLayer != null && txeTilesLayer.TilesType == Txe3DTileDataType.PointCloud)
            {
                var layer = txeTilesLayer.Tx3dLayer;
                // When intensity shading is already active, nothing changes and the Edit status is
                // not set.
                if (layer.PointCloudShadingType == PointCloudShadingType.Intensity)
                {
                    return;
                }
                layer.PointCloudShadingType = PointCloudShadingType.Intensity;
                // Run does not test HasIntensity itself; it relies on Visible hiding the command
                // for layers without intensity values.
                Main.WorkSpaceMgr.Status = WorKSpaceStatus.Edit;
            }
        }
    }
}
