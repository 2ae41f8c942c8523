/*
 * Switches the focused point cloud layer to intensity shading and reports that mode as a check
 * state. Like the elevation action, it works only on a LayerHandle with DataType Layer whose layer
 * is ltPointCloud, cast to GSO3DTilesLayer. Visibility also requires the handle's HasIntensity to
 * be true, so the item is offered only for point clouds that carry intensity.
 */
using DevExpress.XtraEditors;
using GeoScene.Globe;
using System;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("强度色模式", "强度色模式")]
    class OnSetIntensityColorAction : _CtrlAction
    {
        public override CheckState Check()
        {
            CheckState state = CheckState.Unchecked;
            object objvalue = this.TreeView.FocusNode?.LayerHandle.Data;
            if (objvalue != null && this.TreeView.FocusNode?.LayerHandle.DataType == GlobeDataType.Layer)
            {
                GSOLayer eventLayer = objvalue as GSOLayer;
                if (eventLayer.Type == EnumLayerType.ltPointCloud)
                {
                    GSO3DTilesLayer layer = eventLayer as GSO3DTilesLayer;
                    // The item is checked only while the shading type is Intensity.
                    state = (CheckState)(layer.getPointCloudShadingType() == GSOPointCloudShadingType.Intensity ? 1 : 0);
                }
            }
            return state;
        }
        public override bool Visible()
        {
            object objvalue = this.TreeView.FocusNode?.LayerHandle.Data;
            if (objvalue != null && this.TreeView.FocusNode?.LayerHandle.DataType == GlobeDataType.Layer)
            {
                GSOLayer eventLayer = objvalue as GSOLayer;
                if (eventLayer.Type == EnumLayerType.ltPointCloud)
                {
                    LayerHandle layer = this.TreeView?.FocusNode?.LayerHandle as LayerHandle;
                    // This is the same handle read at the top, cast to LayerHandle to reach
                    // HasIntensity.
                    return layer.HasIntensity;
                }
            }
            return false;
        }
        public override void Run(params object[] data)
        {
            object objvalue = this.TreeView.FocusNode?.LayerHandle.Data;
            if (objvalue != null && this.TreeView.FocusNode?.LayerHandle.DataType == GlobeDataType.Layer)
            {
                GSOLayer eventLayer = objvalue as GSOLayer;
                if (eventLayer.Type == EnumLayerType.ltPointCloud)
                {
                    //强度着色
                    GSO3DTilesLayer layer = eventLayer as GSO3DTilesLayer;
                    // When intensity shading is already set, the method returns before marking the
                    // workspace as edited or refreshing.
                    if (layer.getPointCloudShadingType() == GSOPointCloudShadingType.Intensity)
                    {
                        return;
                    }
                    layer.setPointCloudShadingType(GSOPointCloudShadingType.Intensity);
                    this.Main.WorkSpaceMgr.SetWorKSpaceStatusEdit();
                }
                // This refresh sits outside the point cloud test, so any focused node of DataType
                // Layer triggers it.
                base.Globe.Refresh();
            }
        }
    }
}
