/*
 * Sets the point cloud maximum attenuation of the focused 3D tileset layer to the number carried
 * in the menu item's args. Visible limits the item to tileset layers. Check ticks it when args
 * equals the layer's current value. Run writes the value, refreshes the globe and marks the
 * workspace edited. Each item's args string has to parse as a double.
 */
using GeoScene.Globe;
using Newtonsoft.Json;
using System;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 点云大小自适应修改
    /// </summary>
    [ActionAttr("设置点云大小", "设置点云大小")]
    class OnSetPointCloudSizeCtrlAction : _CtrlAction
    {
        public override CheckState Check()
        {
            // Check stays unchecked unless the focused node holds a tileset layer.
            CheckState ret = CheckState.Unchecked;
            var data = this.TreeView.FocusNode?.LayerHandle.Data;
            if (data != null && this.TreeView.FocusNode.LayerHandle.DataType == GlobeDataType.Layer)
            {
                GSOLayer layer = data as GSOLayer;
                if (layer.Type == EnumLayerType.Geoscene_Globe_Tileset)
                {
                    var tileLayer = layer as GSO3DTilesLayer;
                    double shadingMaximumAttenuation = tileLayer.getPointCloudShading().MaximumAttenuation;
                    // A stored value of zero is treated as unset, so Check itself writes 1 with
                    // attenuation on, and calling Check can change the layer. Example: a layer
                    // that reads 0 becomes 1, and the item whose args is "1" then shows as
                    // checked.
                    if (shadingMaximumAttenuation == 0)
                    {
                        shadingMaximumAttenuation = 1;
                        var shading = tileLayer.getPointCloudShading();
                        shading.MaximumAttenuation = shadingMaximumAttenuation;
                        shading.Attenuation = true;
                        shading.GeometricErrorScale = 1;
                        tileLayer.setPointCloudShading(shading);

                    }

                    // double.Parse throws on a non-numeric args. The comparison is exact, so args
                    // "2" matches a stored 2 but not 2.0001.
                    ret = shadingMaximumAttenuation == double.Parse(this.ControlCall.args) ? CheckState.Checked : CheckState.Unchecked;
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
                    return true;
                }
            }
            return false;
        }

        public override void Run(params object[] data)
        {
            // Run requires a focused node; unlike Check and Visible, it reads FocusNode without a
            // null-conditional.
            var nodeData = this.TreeView.FocusNode.LayerHandle.Data;
            if (nodeData != null && this.TreeView.FocusNode.LayerHandle.DataType == GlobeDataType.Layer)
            {
                // The args string is parsed before the layer type is tested, so non-numeric args
                // throws even for a non-tileset layer.
                double shadingMaximumAttenuation = double.Parse(this.ControlCall.args);
                GSOLayer layer = nodeData as GSOLayer;
                if (layer.Type == EnumLayerType.Geoscene_Globe_Tileset)
                {
                    var tileLayer = layer as GSO3DTilesLayer;
                    // When the value is already current, nothing is written, refreshed or marked
                    // edited.
                    if (tileLayer.getPointCloudShading().MaximumAttenuation == shadingMaximumAttenuation)
                    {
                        return;
                    }
                    var shading = tileLayer.getPointCloudShading();
                    shading.MaximumAttenuation = shadingMaximumAttenuation;
                    // Attenuation is switched on and the geometric error scale is set to 1 on
                    // every write, the same values Check writes for an unset layer.
                    shading.Attenuation = true;
                    shading.GeometricErrorScale = 1;
                    tileLayer.setPointCloudShading(shading);
                    this.Globe.Globe.Refresh();
                    this.Main.WorkSpaceMgr.SetWorKSpaceStatusEdit();
                }
            }
        }
    }
}
