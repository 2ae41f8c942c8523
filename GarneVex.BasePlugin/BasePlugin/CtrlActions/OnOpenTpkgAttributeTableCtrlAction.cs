/*
 * Opens the attribute table form for a feature layer, either from a tree node through Run or from
 * any object through RunAction. Visible shows the menu item only for nodes that wrap a
 * FeatureLayer. RunAction turns globe picking on while its form is open, and the FormClosing
 * handler turns picking off again.
 */
using System.Windows.Forms;
using DalnoLin.Scene;
using GarneVex.Features.Forms.LayerAttributeEdit;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr("打开图层属性表", "")]
    public class OnOpenTpkgAttributeTableCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ITxNode node = null;
            if (data.Length > 0)
            {
                node = data[0] as ITxNode;
            }
            if (node != null)
            {
                var layer = (node as TxLayerBase)?.TxLayer;
                // Other layer types, and nodes that are not layers, open nothing.
                if (layer != null&&layer is FeatureLayer)
                {                    
                    FormTpkgLayerAttribute frm = new FormTpkgLayerAttribute(layer as FeatureLayer);
                    frm.FrmShow(Globe, GarneVex.Controls.FormBase.EnumLocation.Center);
                }
            }
        }

        public override bool Visible()
        {
            // Data that is not a tree node (a ribbon element, several nodes) hides the item.
            ITxNode node = this.ControlCall.data as ITxNode;
            if (node != null)
            {
                var layer = (node as TxLayerBase)?.TxLayer;
                if (layer != null && layer is FeatureLayer)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// obj must expose public properties named Layer and Feature, which are read by reflection.
        /// The form opens on that layer with that feature and has the ribbon and tree disabled. The
        /// method returns true whether or not obj was null.
        /// </summary>
        public override object RunAction(object obj)
        {
            if (obj != null)
            {
                var t = obj.GetType();
                FeatureLayer featureLayer = t.GetProperty("Layer").GetValue(obj) as FeatureLayer;
                DalnoLin.Data.Feature feature = t.GetProperty("Feature").GetValue(obj) as DalnoLin.Data.Feature;
                FormTpkgLayerAttribute frm = new FormTpkgLayerAttribute(featureLayer, feature);
                frm.ControlRibbonTreeEnable = false;
                // Picking is turned on before the form shows, and the closing handler attached
                // next turns it off. Each RunAction call adds its own handler to its own form.
                VelviVio.Instance.MainForm.GlobeControl.AllowPicking = true;
                frm.FormClosing += FormTpkgLayerAttribute_FormClosing;
                frm.FrmShow(Globe, GarneVex.Controls.FormBase.EnumLocation.Center);
            }
            return true;
        }

        private void FormTpkgLayerAttribute_FormClosing(object sender, FormClosingEventArgs e)
        {
            VelviVio.Instance.MainForm.GlobeControl.AllowPicking = false;
        }
    }
}
