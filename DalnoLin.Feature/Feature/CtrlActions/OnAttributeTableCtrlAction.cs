/*
 * Opens the attribute table for the layer focused in the layer tree. Visible decides whether the
 * command is offered, and Run checks again that the layer exists before calling
 * FrmAttributeTable.Show.
 */
using GeoScene.Engine;
using GeoScene.Globe;
using System;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("打开属性表", "打开属性表")]
    class OnAttributeTableCtrlAction : _CtrlAction
    {
        string Image = "LS_IMAGE";

        public override void Run(params object[] data)
        {
           
            try
            {
                // A missing focus node or a non-layer data object throws here and lands in the
                // catch, which only logs it.
                GSOLayer lay = Main.TreeView.FocusNode.LayerHandle.Data as GSOLayer;
                if (!Globe.IsLayerExist(lay.Name))
                    return;
                FrmAttributeTable.Show(lay, this.Globe);
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        public override bool Visible()
        {
            bool visible = false;
            // The command shows only for a focused layer that still exists on the globe and whose
            // dataset is a feature dataset with at least one field; any other dataset, or one with
            // zero fields, hides it.
            if (Main.TreeView.FocusNode != null && Main.TreeView.FocusNode.LayerHandle.Data is GSOLayer)
            {
                GSOLayer lay = Main.TreeView.FocusNode.LayerHandle.Data as GSOLayer;
                if (!Globe.IsLayerExist(lay.Name))
                    return visible;
                if (lay.Dataset is GSOFeatureDataset)
                {
                    if ((lay.Dataset as GSOFeatureDataset).FieldCount > 0)
                    {
                        visible = true;
                    }
                }
            }

            return visible;
        }

        public OnAttributeTableCtrlAction()
        {

        }
    }

}
