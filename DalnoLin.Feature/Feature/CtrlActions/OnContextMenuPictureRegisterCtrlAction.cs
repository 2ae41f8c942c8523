/*
 * Context-menu action that opens the picture registration form for the ground-overlay feature
 * focused in the tree view, passing that feature so the form works on it.
 */
using System;
using GeoScene.Data;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 二维贴图图片配准
    /// </summary>
    class OnContextMenuPictureRegisterCtrlAction:_CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                var oLayer = this.Main.TreeView.FocusNode.LayerHandle.Data;
                // Run does not repeat the Visible test; if the focused node's data is not a
                // GSOFeature, nothing happens.
                if (oLayer != null && oLayer is GSOFeature)
                {
                    var gsFeature = oLayer as GSOFeature;
                    var formPictureRegistration = new FormPictureRegistration(gsFeature);
                    formPictureRegistration.FrmShow(this.Globe);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Shown only for a focused GSOFeature that is not a folder and whose geometry is a
        /// GSOGeoGroundOverlay; when no node is focused, the ?. operator yields null and the result
        /// is false.
        /// </summary>
        public override bool Visible()
        {
            try
            {
                bool bOk = false;
                var oLayer = this.Main.TreeView.FocusNode?.LayerHandle.Data;
                if (oLayer != null && oLayer is GSOFeature && !(oLayer is GSOFeatureFolder) && (oLayer as GSOFeature).Geometry is GSOGeoGroundOverlay)
                {
                    bOk = true;
                }
                return bOk;
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
