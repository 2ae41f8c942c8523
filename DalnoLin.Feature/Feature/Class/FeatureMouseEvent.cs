/*
 * Wires globe mouse events to feature popups and to editing dialogs. Init attaches the handlers. A
 * single click on a feature toggles its highlight, moves the layer tree focus and shows the popup,
 * and oldFeature remembers the last clicked feature so its highlight can be cleared when another
 * is clicked. A left double click on the already-selected feature opens the form that matches its
 * geometry type. Point-like geometries reuse one FrmFeatureSettings instance.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.CtrlActions;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.Class
{
    public class FeatureMouseEvent
    {
        private SceneControl _globe;
        private IFormMain _main;

        public FeatureMouseEvent(SceneControl Globe, IFormMain main)
        {
            _globe = Globe;
            _main = main;
        }
        /// <summary>
        /// Nothing is handled until this runs, and each call adds another subscription to both
        /// events.
        /// </summary>
        public void Init()
        {
            //单击标签
            _globe.FeatureMouseClickEvent += Globe_FeatureMouseClickEvent;
            _globe.MouseDoubleClick += Globe_MouseDoubleClick;
        }

        /// <summary>
        /// The last feature the click handler processed; its highlight is turned off when a feature
        /// with a different ID is clicked.
        /// </summary>
        private GSOFeature oldFeature;

        private void Globe_FeatureMouseClickEvent(object sender, FeatureMouseClickEventArgs e)
        {
            // Clicks are ignored while any mouse action is registered, so they open no popup
            // during that action.
            if (MouseActionType.ActionType.CurrentAction != null)
                return;

            if (e.Feature == null)
            {
                return;
            }
           // Pit-logo features never open a popup; a null Description is not a pit logo.
           if (e.Feature.Description != null && e.Feature.Description.StartsWith("[Dig_Pit_Logo]"))
            {
                return;
            }

            // A second click on a highlighted feature only clears the highlight and does not show
            // the popup again.
            if (e.Feature.HighLight)
            {
                e.Feature.HighLight = false;
                return;
            }
            // Features are compared by ID, so clicking the same feature again does not unhighlight
            // it here.
            if (oldFeature != null && !oldFeature.ID.Equals(e.Feature.ID))
            {
                oldFeature.HighLight = false;
            }

            oldFeature = e.Feature;
            // Only features whose Tag is an ILayerHandle move the layer tree focus.
            ILayerHandle layerHandle = e.Feature.Tag as ILayerHandle;
            if (layerHandle != null)
            {
                _main.TreeView.FocusNode = layerHandle.TreeListNode;
            }
            // The highlight is kept only for features with a non-blank description, but the popup
            // is shown either way.
            if (!string.IsNullOrWhiteSpace(e.Feature.Description))
            {
                e.Feature.HighLight = true;

            }
            else
            {
                e.Feature.HighLight = false;
            }
            PopUpContent.PopUpShow.Show(e.Feature);
        }

        private FrmFeatureSettings dlg;

        /// <summary>
        /// Returns focus to the main form (skipped in full-screen mode) and then to the globe
        /// control.
        /// </summary>
        private void FrmCustomBalloonCef_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!_main.IsFullScreen)
                (_main as Form).Focus();
            _main.GlobeControl.Focus();
        }
        #region 打开标注标绘设置

        private void Globe_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button== MouseButtons.Right)
            {
                return;
            }
            // Requires an existing selection, because the double click acts only on the feature
            // that is already selected.
            if (_globe.Globe.SelectedObject == null) return;

            GSOFeature feature = _globe.Globe.HitTest(e.X, e.Y, out GSOLayer layer, out GSOPoint3d point, false, false);
            if (feature == null) return;
            // The hit feature must match the selected one by ID, so double-clicking any other
            // feature does nothing.
            if (feature.ID != _globe.Globe.SelectedObject.ID) return;

            // Point-like geometries share the dlg field. A new form is created only when none
            // exists or the old one was disposed; otherwise the open form is switched to this
            // feature.
            if (feature.Geometry != null && (feature.Geometry.Type == EnumGeoType.GSO_PLACEMARK|| feature.Geometry.Type == EnumGeoType.GSO_PLACEMARK_PRO ||feature.Geometry.Type == EnumGeoType.GSO_BALLOON || feature.Geometry.Type == EnumGeoType.GSO_BANNER|| feature.Geometry.Type == EnumGeoType.GSO_POINT))
            {
                if (dlg == null || dlg.IsDisposed)
                {
                    dlg = new FrmFeatureSettings(feature, feature.Layer,false);
                    dlg.FrmShow(_globe, Controls.FormBase.EnumLocation.Centre);
                }
                else
                {
                    dlg.UpdateFeature(feature, feature.Layer,false);
                }
            }
            else if (feature.Geometry != null && feature.Geometry.Type == EnumGeoType.GSO_MODEL)
            {
                // Models and ground overlays get their forms from static GetFrm methods instead of
                // from the dlg field.
                FrmModelEdit dlg = FrmModelEdit.GetFrmModelEdit(feature, feature.Layer, _globe);
                dlg.FrmShow(_globe, Controls.FormBase.EnumLocation.Centre);
            }
            else if (feature.Geometry != null && feature.Geometry.Type == EnumGeoType.GSO_GROUNDOVERLAY)
            {
                FrmFeatureGroundOverlayEdit dlg = FrmFeatureGroundOverlayEdit.GetFrmModelEdit(feature, feature.Layer, _globe);
                dlg.FrmShow(_globe, Controls.FormBase.EnumLocation.Centre);
            }
        }

        #endregion
    }
}
