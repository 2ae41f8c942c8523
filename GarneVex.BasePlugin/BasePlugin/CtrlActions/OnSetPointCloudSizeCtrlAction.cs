/*
 * Sets the rendered point size of the focused point cloud layer from the number in
 * ControlCall.args, so each menu item carries one size. Check marks the item whose size equals the
 * layer's PointCloudSize, and Visible limits the command to point cloud 3D Tiles layers. Run
 * applies the size to the layer's point cloud shading and marks the workspace as edited.
 * ControlCall.args must parse as a double, or Check and Run throw.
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
    [ActionAttr("设置点云大小", "设置点云大小")]
    class OnSetPointCloudSizeCtrlAction : _CtrlAction
    {
        public override System.Windows.Forms.CheckState Check()
        {
            System.Windows.Forms.CheckState state = System.Windows.Forms.CheckState.Unchecked;
            TxTxe3DTilesLayer txeTilesLayer = TreeView.FocuseNode as TxTxe3DTilesLayer;
            if (txeTilesLayer != null && txeTilesLayer.TilesType == Txe3DTileDataType.PointCloud)
            {
                var layer = txeTilesLayer.Tx3dLayer;
                var shading = layer.GetPointCloudShading();
                double size = txeTilesLayer.PointCloudSize;
                // A stored size of 0 is treated as unset: Check writes size 1 to the layer and its
                // shading, so refreshing the menu changes the layer without marking the workspace
                // as edited.
                if (size == 0)
                {
                    size = 1;
                    shading.MaximumAttenuation = txeTilesLayer.PointCloudSize = size;
                    shading.Attenuation = true;
                    shading.GeometricErrorScale = 1;
                    layer.SetPointCloudShading(shading);
                }
                // For example, with args "2" the item is checked only when the size is exactly
                // 2.0.
                state = (size == double.Parse(ControlCall.args)) ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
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
                double size = double.Parse(ControlCall.args);
                var layer = txeTilesLayer.Tx3dLayer;
                var shading = layer.GetPointCloudShading();
                // The comparison is against MaximumAttenuation, not PointCloudSize; the assignment
                // below keeps the two equal.
                if (shading.MaximumAttenuation == size)
                {
                    return;
                }
                shading.MaximumAttenuation = txeTilesLayer.PointCloudSize = size;
                shading.Attenuation = true;
                shading.GeometricErrorScale = 1;
                layer.SetPointCloudShading(shading);
                Main.WorkSpaceMgr.Status = WorKSpaceStatus.Edit;
            }
        }
    }
}
