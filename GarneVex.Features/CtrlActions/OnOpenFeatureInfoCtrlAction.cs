/*
 * Opens a property window for one feature node, taken from the first argument or else from the
 * tree's focused node. Features with no geometry are ignored, and any highlight is cleared before
 * a window opens. Rectangle geometries go to the ground overlay form and all others to the feature
 * edit form. Visible limits the command to a few geometry types.
 */
using System;
using DalnoLin;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Forms;
using GarneVex.Features.Forms.GroundOverlay;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("打开要素属性", "打开要素的属性窗口")]
    class OnOpenFeatureInfoCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            TxFeature txFeature = null;
            #region 取得txFeature
            if (data != null && data.Length > 0)
                txFeature = data[0] as TxFeature;
            if (txFeature is null)
                txFeature = TreeView.FocuseNode as TxFeature;
            if (txFeature is null || txFeature.Fture is null)
                return;
            #endregion

            Feature feature = txFeature.Fture;

            if (feature.Geometry == null)
                return;

            // Highlight is switched off only when it is set, before either form opens.
            if (feature.Highlight)
                feature.Highlight = false;

            // Rectangle features return right after the ground overlay form opens, so the edit
            // form is never shown for them.
            if (IsGroundOverlayFeature(feature))
            {
                var form = new FormGroundOverlay(txFeature, Globe);
                form.FrmShow(Globe, GarneVex.Controls.FormBase.EnumLocation.Center);
                return;
            }

            // The edit form receives the feature's layer cast to FeatureLayer, which is null when
            // the layer is of another type.
            var frm = new FrmFeatureEdit(txFeature, feature.Layer as FeatureLayer);
            frm.FrmShow(Globe, GarneVex.Controls.FormBase.EnumLocation.Center);
        }

        private bool IsGroundOverlayFeature(Feature feature)
        {
            return feature.Geometry != null && feature.Geometry.Type == GeometryType.Rectangle;
        }

        /// <summary>
        /// Visible only for a TxFeature whose geometry is Polyline, Polygon, Point, MultiPolygon or
        /// Rectangle. MultiPoint and MultiPolyline features stay hidden, even though Run would open
        /// them.
        /// </summary>
        public override bool Visible()
        {
            ITxNode node = ControlCall.data as ITxNode;
            if (node is null)
                return false;

            Feature feature = (node as TxFeature)?.Fture;
            if (feature != null && feature.Geometry != null)
            {
                Geometry geometry = feature.Geometry;
                if (geometry.Type == GeometryType.Polyline || geometry.Type == GeometryType.Polygon || geometry.Type == GeometryType.Point || geometry.Type == GeometryType.MultiPolygon)
                    return true;

                if (geometry.Type == GeometryType.Rectangle)
                    return true;
            }

            return false;
        }
    }
}
