/*
 * Switches the focused point cloud layer to elevation shading and shows that mode as a checked
 * menu item. Visible, Check and Run all require the focused node's LayerHandle to have DataType
 * Layer and to hold an ltPointCloud layer. That layer is cast to GSO3DTilesLayer for
 * getPointCloudShadingType and setPointCloudShadingType. Run does nothing when elevation shading
 * is already set; otherwise it sets it, marks the workspace as edited and refreshes the globe.
 */
using DevExpress.XtraEditors;
using GeoScene.Globe;
using System;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("设置高程色", "设置高程色")]
    class OnSetHeightColorAction : _CtrlAction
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
                    // The item is checked only while the shading type equals Elevation; any other
                    // type, such as Intensity, shows unchecked.
                    state = (CheckState)(layer.getPointCloudShadingType() == GSOPointCloudShadingType.Elevation ? 1 : 0);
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
                    return true;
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
                    //高程着色
                    GSO3DTilesLayer layer = eventLayer as GSO3DTilesLayer;
                    // Returning early means a repeated click does not mark the workspace as edited
                    // when nothing changes.
                    if (layer.getPointCloudShadingType() == GSOPointCloudShadingType.Elevation)
                    {
                        return;
                    }
                    layer.setPointCloudShadingType(GSOPointCloudShadingType.Elevation);
                    this.Main.WorkSpaceMgr.SetWorKSpaceStatusEdit();
                    base.Globe.Refresh();
                }
            }
        }
    }
}
