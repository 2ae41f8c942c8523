/*
 * Toggles the skip-level-of-detail flag on the 3D tiles layer focused in the layer tree. Check
 * reports the current flag as the item's check state. Visible and Enable show and enable the item
 * only when the focused node holds a layer of type XMP3DTile. Run does nothing when the focused
 * data is not a GSO3DTilesLayer.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;
using GSGLOBE = GeoScene.Globe;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("跳过粗糙层", "跳过粗糙层")]
    public class OnSkipLodCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {

            var layer = TreeView.FocusNode?.LayerHandle.Data;
            if (layer != null && TreeView.FocusNode?.LayerHandle.DataType == GlobeDataType.Layer)
            {
                GSGLOBE.GSO3DTilesLayer tilesLayer = layer as GSGLOBE.GSO3DTilesLayer;
                if (tilesLayer == null) return;
                // The flag is flipped from its current value, so successive runs alternate. The
                // workspace is then marked as edited and the globe is refreshed.
                tilesLayer.setSkipLevelOfDetail(!tilesLayer.getSkipLevelOfDetail());
                Main.WorkSpaceMgr.SetWorKSpaceStatusEdit();
                Globe.Refresh();
            }

        }

        /// <summary>
        /// Reports Unchecked when there is no focused node, the data is not a layer, or it is not a
        /// GSO3DTilesLayer.
        /// </summary>
        public override CheckState Check()
        {
            CheckState re = CheckState.Unchecked;
            var layer = TreeView.FocusNode?.LayerHandle.Data;
            if (layer != null && TreeView.FocusNode?.LayerHandle.DataType == GlobeDataType.Layer)
            {
                GSGLOBE.GSO3DTilesLayer tilesLayer = layer as GSGLOBE.GSO3DTilesLayer;
                if (tilesLayer == null) return re;
                re = tilesLayer.getSkipLevelOfDetail() ? CheckState.Checked : CheckState.Unchecked;
            }
            return re;
        }

        /// <summary>
        /// Unlike Run and Check, this tests the layer's Type property rather than its .NET type.
        /// </summary>
        public override bool Visible()
        {
            var layer = TreeView.FocusNode?.LayerHandle.Data;
            if (layer != null && TreeView.FocusNode?.LayerHandle.DataType == GlobeDataType.Layer)
            {
                GSGLOBE.GSOLayer pLayer = layer as GSGLOBE.GSOLayer;
                if (pLayer.Type == GSGLOBE.EnumLayerType.XMP3DTile)
                {
                    return true;
                }
            }
            return false;
        }

        public override bool Enable()
        {
            bool re = false;
            var layer = TreeView.FocusNode?.LayerHandle.Data;
            if (layer != null && TreeView.FocusNode?.LayerHandle.DataType == GlobeDataType.Layer)
            {
                GSGLOBE.GSOLayer pLayer = layer as GSGLOBE.GSOLayer;
                if (pLayer.Type == GSGLOBE.EnumLayerType.XMP3DTile)
                {
                    re = true;
                }
            }
            return re;
        }
    }
}
