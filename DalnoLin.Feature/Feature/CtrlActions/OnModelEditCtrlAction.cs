/*
 * Menu action that flies the globe to the feature's bounding box and then opens the model editor
 * for it. Run takes the node from the call data or the focused tree node and does nothing without
 * a feature, and Visible shows the item only for Translate geometries.
 */
using GeoScene.Data;
using System;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("模型编辑", "打开模型编辑窗口")]
    class OnModelEditCtrlAction : _CtrlAction
    {

        public override void Run(params object[] data)
        {
            ITreeNode node = base.ControlCall.data as ITreeNode;
            if (node == null) node = base.TreeView.FocusNode;
            GSOFeature feature = node?.LayerHandle?.Data as GSOFeature;
            if (feature == null) return;
            Globe.Globe.FlyToBox(feature.Geometry.GeoBBox);
            // The editor is obtained through GetFrmModelEdit rather than constructed, passing the
            // feature, its layer and the globe.
            FrmModelEdit editor = FrmModelEdit.GetFrmModelEdit(feature, feature.Layer, Globe);
            editor.FrmShow(Globe, EnumLocation.None);
        }
        public override bool Visible()
        {
            ITreeNode node = base.ControlCall.data as ITreeNode;
            if (node == null) node = base.TreeView.FocusNode;
            GSOFeature feature = node?.LayerHandle?.Data as GSOFeature;
            if (feature != null && feature.Geometry != null && feature.Geometry.Type == EnumGeometryType.Translate)
            {
                return true;
            }
            return false;
        }
    }
}
