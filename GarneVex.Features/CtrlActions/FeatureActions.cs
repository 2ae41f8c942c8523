/*
 * Menu and ribbon actions for layer tree nodes. They open the layer attribute form, a feature
 * layer's attribute table, the label text field dialog and the 3D Tiles layer editor. Each
 * action's Visible and Enable inspect ControlCall.data, while Run looks at the data array and, in
 * some actions, at ControlCall.data or the tree's focused node. Forms are shown on the Globe with
 * FrmShow, except the label dialog, which is modal.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using GarneVex.Core;
using GarneVex.Controls.FormBase;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.FeatureAnalysis;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Forms.LayerAttributeEdit;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Features.Forms;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("图层属性Tab", "图层属性Tab,用于承载TabPage")]
    public class OnLayerAttributeCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                TxLayerBase txLayer = null;
                // Only data[0] is used; if it is not a TxLayerBase, txLayer stays null and no form
                // opens.
                if (data.Length > 0)
                {
                    txLayer = data[0] as TxLayerBase;
                }

                if (txLayer != null)
                {
                    // The form gets both the tree node and the scene layer behind it.
                    FrmLayerAttribute frm =new FrmLayerAttribute(txLayer, txLayer.TxLayer, this.Globe);
                    frm.FrmShow(this.Globe);
                }
            }
            catch (Exception e)
            {

            }
        }

        public override bool Visible()
        {
            TxLayerBase layer = ControlCall.data as TxLayerBase;
            if (layer != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }


    /// <summary>
    /// Opens a FeatureLayer's attribute table, either for a whole layer picked in the tree (Run) or
    /// for one feature (RunAction). In both paths the layer is saved after the form has closed.
    /// </summary>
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

                // A node that is not a TxLayerBase, or a layer that is not a FeatureLayer, opens
                // nothing.
                var layer = (node as TxLayerBase)?.TxLayer;
                if (layer != null)
                {
                    if (layer is FeatureLayer)
                    {
                        FormTpkgLayerAttribute frm = new FormTpkgLayerAttribute(layer as FeatureLayer);
                        frm.FormClosed += (sender, args) =>
                        {
                            (layer as FeatureLayer).Save();
                        };
                        frm.FrmShow(this.Globe);
                    }


                }
            }
        }

        public override bool Visible()
        {


            // Data that is not a tree node (a ribbon element, several nodes) hides the menu item.
            ITxNode node = ControlCall.data as ITxNode;
            if (node != null)
            {
                var layer = (node as TxLayerBase)?.TxLayer;
                if (layer is FeatureLayer)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// obj must expose public properties named Layer and Feature, which are read by reflection.
        /// Any type with those names works; a missing property makes GetProperty return null, and
        /// the GetValue call then throws.
        /// </summary>
        public override object RunAction(object obj)
        {
            if (obj != null)
            {

                Type type = obj.GetType();
                FeatureLayer layer = type.GetProperty("Layer").GetValue(obj) as FeatureLayer;
                Feature feature = type.GetProperty("Feature").GetValue(obj) as Feature;

                FormTpkgLayerAttribute frm = new FormTpkgLayerAttribute(layer, feature);
                frm.ControlRibbonTreeEnable = false;
                // Globe picking is turned on while this form is open. FormClosing turns it off
                // again before FormClosed saves the layer.
                VelviVio.Instance.MainForm.GlobeControl.AllowPicking = true;
                frm.FormClosing += FormTpkgLayerAttribute_FormClosing;
                frm.FormClosed += (sender, args) =>
                {
                    layer.Save();
                };
                frm.FrmShow(this.Globe);
            }

            // Returns true whether or not a form was opened.
            return true;
        }


        void FormTpkgLayerAttribute_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            VelviVio.Instance.MainForm.GlobeControl.AllowPicking = false;
        }
    }



    [ActionAttr("地图标注设置", "")]
    public class OnContextSetLayerLabelTextFieldCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FeatureLayer layer = GetFeatureLayer(data);
            if (layer == null) return;
            // If the layer has no user-defined info yet, a new FeatureLayerUserDefInfo is built
            // for it and given to the dialog.
            FeatureLayerUserDefInfo info = layer.GetUserDefineInfo()
                ?? new FeatureLayerUserDefInfo(layer);

            using (var frm = new FormSetLabeltextField(layer, info))
            {
                // The using block disposes the dialog once ShowDialog returns. Main is passed as
                // the owner when it is a Form, otherwise the owner is null.
                frm.ShowDialog(Main as System.Windows.Forms.Form);
            }
        }

        public override bool Visible()
        {
            // Visible passes null, so only ControlCall.data and the tree's focused node are
            // checked.
            return GetFeatureLayer(null) != null;
        }

        private FeatureLayer GetFeatureLayer(object[] data)
        {
            // Checks data[0], then ControlCall.data, then the tree's focused node, and takes the
            // first that is an ITxNode. A node without a FeatureLayer behind it gives null.
            ITxNode node = data != null && data.Length > 0 ? data[0] as ITxNode : null;
            if (node == null) node = ControlCall?.data as ITxNode;
            if (node == null) node = TreeView?.FocuseNode;
            return (node as TxLayerBase)?.TxLayer as FeatureLayer;
        }
    }

        /// <summary>
        /// Opens the 3D Tiles layer editor and sets its title by tile data type. The action is
        /// shown for any TxTxe3DTilesLayer node.
        /// </summary>
        [ActionAttr("3DTiles图层编辑", "BIM、点云、倾斜图层的平移、旋转、缩放")]
        public class OnLayerEditBIMCtrlAction : _CtrlAction
        {
        public override void Run(params object[] data)
        {
            // Here ControlCall.data wins, and data[0] is only a fallback, unlike the other actions
            // in this file.
            ITxNode node = ControlCall?.data as ITxNode;
            if (node == null && data != null && data.Length > 0) node = data[0] as ITxNode;
            var txe3DTilesLayer = (node as GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer)?.Tx3dLayer;
            if (txe3DTilesLayer != null)
            {
                var frm = GarneVex.Features.Forms.FrmBIMLayerEdit.GetFrmModelEdit(txe3DTilesLayer, this.Globe);

                // Normal and glb models keep the form's own title; point cloud, oblique
                // photography and Gaussian splat data get their own titles.
                switch ((node as GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer).TilesType)
                {

                    case DalnoLin.Scene.Txe3DTileDataType.Normalmodel:
                    case DalnoLin.Scene.Txe3DTileDataType.Glbmodel:
                        break;
                    case DalnoLin.Scene.Txe3DTileDataType.PointCloud:
                        frm.Text = "点云数据编辑";
                        break;
                    case DalnoLin.Scene.Txe3DTileDataType.ObliquePhotography:
                        frm.Text = "倾斜模型编辑";
                        break;
                    case DalnoLin.Scene.Txe3DTileDataType.GaussianSplat:
                        frm.Text = "3D高斯数据编辑";
                        break;
                    default:
                        break;
                }
                frm.FrmShow(this.Globe);
            }

        }
        public override bool Visible()
        {
            ITxNode node = ControlCall.data as ITxNode;
            if (node != null)
            {
                if (node as GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer != null)
                {
                    return true;
                }

            }
            return false;
        }
        public override bool Enable()
        {
            ITxNode node = ControlCall.data as ITxNode;
            if (node != null)
            {
                if (node as GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer != null)
                {
                    var layer = node.TxLayer;
                    // Enabled only while the layer's Show flag is true, so a hidden layer appears
                    // in the menu but cannot be edited.
                    return layer.Show;
                }
            }
            return false;
        }
        }
}
