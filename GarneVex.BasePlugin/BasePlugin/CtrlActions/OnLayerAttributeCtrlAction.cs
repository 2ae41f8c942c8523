/*
 * Opens the layer attribute window for a layer node and shows the menu item only when the current
 * data is a layer.
 */
using System;
using GarneVex.Features.Forms;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 图层属性Tab页Action
    /// </summary>
    [ActionAttr("图层属性Tab", "图层属性Tab,用于承载TabPage")]
    public class OnLayerAttributeCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Exceptions from building or showing the form are caught and dropped, so the command
        /// fails silently.
        /// </summary>
        public override void Run(params object[] data)
        {
            try
            {
                TxLayerBase txNode = null;
                if (data.Length > 0)
                {
                    txNode = data[0] as TxLayerBase;
                }
                if (txNode != null)
                {
                    // The form gets both the node and the layer it wraps, plus the globe, and is
                    // shown centred on the globe.
                    FrmLayerAttribute frm = new FrmLayerAttribute(txNode, txNode.TxLayer, Globe);
                    frm.FrmShow(Globe, EnumLocation.Center);
                }
            }
            catch (Exception)
            {

            }
        }

        public override bool Visible()
        {
            TxLayerBase txnode = ControlCall.data as TxLayerBase;
            if (txnode != null)
            {
                return true;
            }
            return false;
        }
    }
}
