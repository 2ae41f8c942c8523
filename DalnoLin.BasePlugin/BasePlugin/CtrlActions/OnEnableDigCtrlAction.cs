/*
 * Toggles the Excavation flag of the focused tree node's GSOPageLODFeatureLayer and shows that
 * flag as a check state. Visible, Enable, Check and Run each read the focused node's LayerHandle
 * again, and they act only when its DataType is GlobeDataType.Layer. Visible limits the item to
 * ltInclined layers. Enable also requires the layer to exist on the globe and its name not to end
 * in .lrc or .tif. Check mirrors Excavation, and Run flips it, marks the workspace as edited and
 * refreshes both the layer and the globe.
 */
using System;
using System.Windows.Forms;
using GeoScene.Globe;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 允许开挖地形
    /// </summary>
    [ActionAttr("允许挖坑", "允许挖坑")]
    public class OnEnableDigCtrlAction : _CtrlAction
    {
        public override CheckState Check()
        {
            CheckState state = CheckState.Unchecked;
            object objvalue = this.TreeView.FocusNode?.LayerHandle.Data;
            if (objvalue != null && this.TreeView.FocusNode?.LayerHandle.DataType == GlobeDataType.Layer)
            {
                GSOPageLODFeatureLayer layer = objvalue as GSOPageLODFeatureLayer;
                if (layer == null)
                    return state;

                // Excavation true casts to 1 (CheckState.Checked) and false casts to 0
                // (CheckState.Unchecked).
                state = (CheckState)(layer.Excavation ? 1 : 0);
            }
            return state;
        }
        public override bool Visible()
        {
            object objvalue = this.TreeView.FocusNode?.LayerHandle.Data;
            if (objvalue != null && this.TreeView.FocusNode?.LayerHandle.DataType == GlobeDataType.Layer)
            {
                GSOLayer eventLayer = objvalue as GSOLayer;
                if (eventLayer.Type == EnumLayerType.ltInclined)
                {
                    return true;
                }
            }
            return false;
        }

        public override bool Enable()
        {
            bool result = false;
            object objvalue = this.TreeView.FocusNode?.LayerHandle.Data;

            if (objvalue != null && this.TreeView.FocusNode?.LayerHandle.DataType == GlobeDataType.Layer)
            {
                GSOLayer eventLayer = objvalue as GSOLayer;

                if (!(base.Globe.IsLayerExist(eventLayer.Name))) return result;

                // The suffix test lowercases the name first, so a layer named A.TIF is rejected as
                // well.
                if (!eventLayer.Name.ToLower().EndsWith(".lrc") && !eventLayer.Name.ToLower().EndsWith(".tif"))
                {
                    result = true;
                }
            }

            return result;
        }

        public override void Run(params object[] data)
        {

            object objvalue = this.TreeView.FocusNode?.LayerHandle.Data;
            if (objvalue != null && this.TreeView.FocusNode?.LayerHandle.DataType == GlobeDataType.Layer)
            {
                GSOPageLODFeatureLayer eventLayer = objvalue as GSOPageLODFeatureLayer;

                if (!(base.Globe.IsLayerExist(eventLayer.Name))) return;

                // Flipping rather than setting means each Run alternates the state, which Check
                // then reports on the next query.
                eventLayer.Excavation = !eventLayer.Excavation;
                this.Main.WorkSpaceMgr.SetWorKSpaceStatusEdit();
                eventLayer.Refresh(true);
                base.Globe.Refresh();
            }
        }
    }
}
