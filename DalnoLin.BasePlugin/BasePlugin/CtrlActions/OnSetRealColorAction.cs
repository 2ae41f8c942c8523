/*
 * Switches the focused 3D tileset point cloud to source RGB shading. Visible shows the item only
 * when the layer handle reports RGB data, Check ticks it when RGB shading is already active, and
 * Run sets that shading type, marks the workspace edited and refreshes the globe.
 */
using GeoScene.Globe;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 切换点云为真彩色模式
    /// </summary>
    [ActionAttr("真彩色模式", "真彩色模式")]
    public class OnSetRealColorAction : _CtrlAction
    {
        public override CheckState Check()
        {
            CheckState ret = CheckState.Unchecked;
            var data = this.TreeView.FocusNode?.LayerHandle.Data;
            if (data != null && this.TreeView.FocusNode.LayerHandle.DataType == GlobeDataType.Layer)
            {
                GSOLayer layer = data as GSOLayer;
                if (layer.Type == EnumLayerType.Geoscene_Globe_Tileset)
                {
                    var tileLayer = layer as GSO3DTilesLayer;
                    // Ticked only for the RGB shading type; any other type, such as return-number
                    // shading, leaves the item unchecked.
                    ret = tileLayer.getPointCloudShadingType() == GSOPointCloudShadingType.GSO_POINTCLOUD_SHADING_SRC_RGB ? CheckState.Checked : CheckState.Unchecked;

                }
            }
            return ret;
        }

        public override bool Visible()
        {
            var data = this.TreeView.FocusNode?.LayerHandle.Data;
            if (data != null && this.TreeView.FocusNode.LayerHandle.DataType == GlobeDataType.Layer)
            {
                GSOLayer layer = data as GSOLayer;
                if (layer.Type == EnumLayerType.Geoscene_Globe_Tileset)
                {
                    // The focused handle is cast to the concrete LayerHandle to read HasRGB, and
                    // the cast result is used without a null check, so the handle must be of that
                    // type.
                    LayerHandle handle = this.TreeView.FocusNode?.LayerHandle as LayerHandle;
                    return handle.HasRGB;
                }
            }
            return false;
        }

        public override void Run(params object[] data)
        {
            var nodeData = this.TreeView.FocusNode.LayerHandle.Data;
            if (nodeData != null && this.TreeView.FocusNode.LayerHandle.DataType == GlobeDataType.Layer)
            {
                GSOLayer layer = nodeData as GSOLayer;
                if (layer.Type == EnumLayerType.Geoscene_Globe_Tileset)
                {
                    var tileLayer = layer as GSO3DTilesLayer;
                    // The early return skips the edit mark when RGB is already set, and it also
                    // skips the globe refresh below.
                    if (tileLayer.getPointCloudShadingType() == GSOPointCloudShadingType.GSO_POINTCLOUD_SHADING_SRC_RGB)
                    {
                        return;
                    }
                    tileLayer.setPointCloudShadingType(GSOPointCloudShadingType.GSO_POINTCLOUD_SHADING_SRC_RGB);
                    this.Main.WorkSpaceMgr.SetWorKSpaceStatusEdit();

                }
                // This refresh runs for any non-null layer node, including non-tileset layers
                // where nothing changed.
                this.Globe.Refresh();
            }
        }
    }
}
