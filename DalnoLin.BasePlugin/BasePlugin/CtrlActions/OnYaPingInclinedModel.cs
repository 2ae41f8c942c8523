/*
 * Lets the user draw a polygon over a page LOD feature layer, then opens FrmYaPingInfo for that
 * layer and polygon. Run stores the layer in lfpLayer and starts polygon drawing with snapping.
 * GlobeOnTrackPolygonEnd builds the form, deletes the drawn feature and ends the mouse action.
 * Closing the form clears lfpLayer and refreshes the Control_YaPing panel tree if that panel
 * exists.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 绘制模型操作
    /// </summary>
    [ActionAttr("绘制模型压平", "绘制模型压平")]
    public class OnYaPingInclinedModel : _CtrlAction
    {
        /// <summary>
        /// 执行操作
        /// </summary>
        /// <param name="data">TreeNode</param>
        public override void Run(params object[] data)
        {
            ITreeNode node = null;
            if (data.Length > 0)
            {
                node = data[0] as ITreeNode;
            }

            if (node == null)
            {
                node = this.TreeView.FocusNode;
            }

            // Drawing starts only for a page LOD feature layer; any other node, or no node, leaves
            // the action idle.
            var layer = node?.LayerHandle?.Data as GSOPageLODFeatureLayer;
            if (layer != null)
            {
                // The layer is kept in a field because the draw callback receives only the mouse
                // event data.
                this.lfpLayer = layer;

                this.Globe.Globe.EditSnapObject = true;
                ActionType.AddAction(EnumMouseAction.DrawPolygon, this.GlobeOnTrackPolygonEnd);
            }
        }

        /// <summary>
        /// Shared by Run, the draw callback and the form-closed handler; a second Run before the
        /// form closes replaces the value.
        /// </summary>
        private GSOPageLODFeatureLayer lfpLayer = null;

        public void GlobeOnTrackPolygonEnd(MouseActionEventArgs e)
        {
            // These early returns come before the try block, so they skip the finally block's
            // ClearKeyAndAction and drawing mode stays active after a null or non-polygon result.
            if (e.Feature == null) return;
            if (!(e.Feature.Geometry is GSOGeoPolygon3D))
                return;

            try
            {
                if (lfpLayer == null)
                {
                    return;
                }

                // The form is given the drawn geometry before the feature that holds it is
                // deleted.
                FrmYaPingInfo Yapinginfo = new FrmYaPingInfo(this.Globe, lfpLayer, e.Feature.Geometry as GSOGeoPolygon3D);

                e.Feature?.Delete();

                Yapinginfo.FormClosed += Yapinginfo_FormClosed;
                // The form is shown non-modally at the top left, so this handler returns at once
                // and the closed handler runs later.
                Yapinginfo.FrmShow(GarneVex.Instance.MainForm.GlobeControl, Controls.FormBase.EnumLocation.TopLeft);
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
            finally
            {
                // Runs after success, after the lfpLayer null return and after an exception, and
                // it ends draw mode in each case.
                ActionType.ClearKeyAndAction();
            }
        }

        private void Yapinginfo_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // With the field cleared, a later draw callback without a new Run returns early.
            lfpLayer = null;

            var dockbar = GarneVex.Instance.MainForm.DockBarManager[typeof(Control_YaPing)];
            if (dockbar != null)
            {
                var panel = dockbar.Control as Control_YaPing;
                if (panel != null)
                {
                    if (panel.RootNode != null)
                        panel.RefreshTreeNode(panel.RootNode);
                }
            }
        }

        /// <summary>
        /// With no tree node in ControlCall.data, the item is shown; with a node, it is shown only
        /// for page LOD feature layers.
        /// </summary>
        public override bool Visible()
        {
            var node = ControlCall.data as ITreeNode;
            if (node != null)
            {
                var layer = node.LayerHandle.Data;
                if (layer is GSOPageLODFeatureLayer)
                {
                    return true;
                }
                return false;
            }
            return true;
        }
    }
}
