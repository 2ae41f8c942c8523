/*
 * Places copies of a model at equal distances along a drawn line. Run reads the model path and
 * spacing from the dialog and defaults the destination to the tree view's destination layer. It
 * switches to the focused node's folder handle when that folder lies below the destination layer,
 * and then starts a polyline-drawing mouse action. Globe_DrawPolylineEnd measures the line on a
 * sphere and collects the start point plus the end of each full segment. It adds a clone of one
 * template feature per point and saves the layer once. Fields carry the settings from Run to the
 * callback.
 */
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("沿线添加模型", "绘制线添加模型")]
    class OnAddModelAlongLineCtrlAction : _CtrlAction
    {
        object DestNode = null;
        String ModelPath = null;
        Double segmentLineLength = 0.0;

        public override void Run(params object[] data)
        {
            FrmAddModelAlongLine frmdlg = new FrmAddModelAlongLine();
            frmdlg.Text = this.ControlCall.itemCaption;
            if (frmdlg.ShowDialog(this.Main as Form) == DialogResult.OK)
            {
                ModelPath = frmdlg.ModelPath;
                segmentLineLength = frmdlg.xInterval;
                DestNode = TreeView.DestLayerNode.LayerHandle;
                ITreeNode tn = TreeView.FocusNode;
                // When the focused node is the destination layer itself, the layer handle is kept;
                // otherwise a focused feature folder is used only if walking up its parents
                // reaches the destination layer.
                if (tn.Equals(TreeView.DestLayerNode) == false)
                {
                    if (tn.LayerHandle is FeatureFolderHandle)
                    {
                        bool isfind = false;
                        // The walk stops at the root, where ParentTreeNode is null, which leaves
                        // isfind false and keeps the destination layer.
                        while (tn.ParentTreeNode != null)
                        {
                            if (tn.ParentTreeNode.Equals(TreeView.DestLayerNode))
                            {
                                isfind = true;
                                break;
                            }
                            else
                                tn = tn.ParentTreeNode;
                        }
                        if (isfind)
                            DestNode = TreeView.FocusNode.LayerHandle;
                    }
                }

                Core.MouseActionType.ActionType.AddAction(Core.EnumMouseAction.DrawPolyline, Globe_DrawPolylineEnd, null, "绘制一条线，用以沿线添加模型");
                this.Globe.Refresh();
            }
        }

        private void Globe_DrawPolylineEnd(MouseActionEventArgs e)
        {
            FormProgressBar frmprogress = null;
            try
            {
                GarneVex.Instance.LogManager.Logger.Info("正在计算采样点...");
                GSOGeoPolyline3D polyline = e.Feature.Geometry as GSOGeoPolyline3D;
                // 6378137.0 is the WGS84 equatorial radius in metres, so dlength is in metres and
                // segmentLineLength is divided into it in the same unit.
                double dlength = polyline.GetSphereLength(6378137.0);
                // Only whole segments count. A 1050 m line with 100 m spacing gives nSeg = 10, so
                // the last 50 m gets no model beyond the start point and the ten segment ends.
                int nSeg = (int)Math.Floor(dlength / segmentLineLength);
                GSOPoint3ds points = new GSOPoint3ds();
                // The first vertex of the first part is always a sample, so the list holds nSeg +
                // 1 points when every segment is returned.
                points.Add(polyline[0][0]);
                for (int i = 0; i < nSeg; i++)
                {
                    double from = i * segmentLineLength;
                    GSOGeoPolyline3D seg = polyline.GetSegment(from, from + segmentLineLength);
                    // A null segment is skipped, which drops the point for that segment.
                    if (seg != null)
                    {
                        points.Add(seg[0][seg[0].Count - 1]);
                    }
                }
                GarneVex.Instance.LogManager.Logger.Info(string.Format("采样点个数为 {0}", points.Count));
                // Because the start point is always included, a line shorter than one spacing
                // still yields one model.
                if (points.Count > 200)
                {
                    DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("采样点个数为 {0}，是否继续？", points.Count), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result != DialogResult.OK)
                    {
                        return;
                    }
                }
                string modelName = Path.GetFileNameWithoutExtension(ModelPath);
                GarneVex.Instance.LogManager.Logger.Info("正在生成模型...");
                GSOGeoModel geoModel = new GSOGeoModel();
                geoModel.FilePath = ModelPath;
                geoModel.AltitudeMode = EnumAltitudeMode.AT_RELATIVE_TOGROUND;

                // A single template feature is moved to each point in turn, and a clone of it is
                // added, rather than building a new feature per point.
                GSOFeature feature = new GSOFeature();
                feature.Geometry = geoModel;
                feature.Name = modelName;
                GarneVex.Instance.LogManager.Logger.Info("正在添加模型...");
                (Main as Form).Cursor = Cursors.WaitCursor;
                (Main as Form).Enabled = false;
                frmprogress = new FormProgressBar();
                frmprogress.Text = "添加模型";
                frmprogress.Show();
                frmprogress.Updata("添加模型", "", 0, points.Count);
                if (DestNode is LayerHandle)
                {
                    GSOFeatureLayer dest = DestNode as GSOFeatureLayer;
                    for (int i = 0; i < points.Count; i++)
                    {
                        (feature.Geometry as GSOGeoModel).Position = points[i];
                        (DestNode as LayerHandle).AddFeature(feature.Clone());
                        GarneVex.Instance.LogManager.Logger.Info(string.Format("添加模型 {0}/{1}", i + 1, points.Count));
                        frmprogress.Updata("添加模型", "", i + 1, points.Count);
                    }
                    this.Globe.Refresh();
                }
                else if (DestNode is FeatureFolderHandle)
                {
                    for (int i = 0; i < points.Count; i++)
                    {
                        (feature.Geometry as GSOGeoModel).Position = points[i];
                        (DestNode as FeatureFolderHandle).AddFeature(feature.Clone());
                        GarneVex.Instance.LogManager.Logger.Info(string.Format("添加模型 {0} /{1}", i + 1, points.Count));
                        frmprogress.Updata("添加模型", "", i + 1, points.Count);
                    }
                    this.Globe.Refresh();
                }
                // The layer is saved once, after all the models are added.
                (DestNode as ILayerHandle)?.SaveLayer();
                
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
            finally
            {
                // The drawing action is cleared here in the finally block, so every exit,
                // including a cancelled prompt or an exception, returns the mouse to its normal
                // state.
                Globe.Globe.ClearLastTrackPolyline();
                frmprogress?.Close();
                frmprogress?.Dispose();
                (Main as Form).Cursor = Cursors.Default;
                (Main as Form).Enabled = true;
                DalnoLin.Core.MouseActionType.ActionType.ClearKeyAndAction();
            }
        }

    }

}
