/*
 * Menu action that opens the feature settings window for the node's feature, taking the node from
 * the call data or the focused tree node. Run does nothing when the node holds no feature, and
 * Visible limits the item to marker, polyline, polygon, model and skeleton-animation geometries.
 */
using GeoScene.Data;
using System;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("打开要素属性", "打开要素的属性窗口")]
    class OnOpenFeatureInfoCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ITreeNode node = base.ControlCall.data as ITreeNode;
            if (node == null) node = base.TreeView.FocusNode;
            GSOFeature feature = node?.LayerHandle?.Data as GSOFeature;
            if (feature == null) return;
            // Only a highlighted feature is changed; the highlight is switched off before the
            // window opens and is not restored here.
            if (feature.HighLight)
            {
                feature.HighLight = false;
            }
            FrmFeatureSettings frmFeatureSettings = new FrmFeatureSettings(feature, feature.Layer);
            frmFeatureSettings.FrmShow(Globe, EnumLocation.None);
        }
        public override bool Visible()
        {
            ITreeNode node = base.ControlCall.data as ITreeNode;
            if (node == null) node = base.TreeView.FocusNode;
            GSOFeature feature = node?.LayerHandle?.Data as GSOFeature;
            // A feature without geometry, or with any other geometry type, hides the item.
            if (feature != null && feature.Geometry != null && (feature.Geometry.Type == EnumGeometryType.Marker ||
                        feature.Geometry.Type == EnumGeometryType.Polyline ||
                        feature.Geometry.Type == EnumGeometryType.Polygon ||
                        feature.Geometry.Type == EnumGeometryType.Model || feature.Geometry.Type == EnumGeometryType.SkeletonAnimation))

            {
                return true;
            }
            return false;
        }
    }
}
