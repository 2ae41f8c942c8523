/*
 * Toggles the Override flag of the focused node's GSOLayer and exposes it as a checkable menu
 * item. Run and Check act only while the layer is still found on the globe by name, so a node
 * whose layer is gone leaves the flag untouched and shows unchecked. Visible requires a valid
 * layer of type ltInclined or ltModel, and every other layer type hides the item.
 */
using System;
using System.Windows.Forms;
using GeoScene.Globe;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("允许自动融合", "允许自动融合")]
    public class OnLayerCanOverrideCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            object objvalue = this.TreeView.FocusNode?.LayerHandle.Data;

            if (objvalue != null && objvalue is GSOLayer)
            {
                GSOLayer eventLayer = objvalue as GSOLayer;
                if (base.Globe.IsLayerExist(eventLayer.Name))
                {
                    // After the flip the workspace is marked as edited through
                    // SetWorKSpaceStatusEdit, and then the globe is redrawn to show the new state.
                    eventLayer.Override = !eventLayer.Override;
                    this.Main.WorkSpaceMgr.SetWorKSpaceStatusEdit();
                    base.Globe.Refresh();
                }
            }
        }

        public override CheckState Check()
        {
            CheckState state = CheckState.Unchecked;
            object objvalue = this.TreeView.FocusNode?.LayerHandle.Data;
            if (objvalue != null && objvalue is GSOLayer)
            {
                GSOLayer eventLayer = objvalue as GSOLayer;
                if (base.Globe.IsLayerExist(eventLayer.Name))
                {
                    // True casts to 1 (Checked) and false casts to 0 (Unchecked).
                    state = (CheckState)(eventLayer.Override ? 1 : 0);
                }
            }
            return state;
        }

        public override bool Visible()
        {
            bool result = false;
            object objvalue = this.TreeView.FocusNode?.LayerHandle.Data;
            if (objvalue != null && objvalue is GSOLayer)
            {
                GSOLayer eventLayer = objvalue as GSOLayer;
                if (eventLayer != null && eventLayer.Valid)
                {
                    if (eventLayer.Type == EnumLayerType.ltInclined)
                    {
                        result = true;
                    }
                    else if (eventLayer.Type == EnumLayerType.ltModel)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
    }
}
