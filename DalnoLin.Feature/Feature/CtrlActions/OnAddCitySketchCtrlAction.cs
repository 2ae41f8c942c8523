/*
 * Lets the user place many copies of one model inside an area. Run shows the settings dialog,
 * keeps its model path, X and Y sampling intervals and the destination from the dialog's Tag in
 * fields, and then starts a mouse action that either draws a new polygon (OK) or picks an existing
 * object (Yes). Globe_PolygonEnd runs when that action ends. It samples grid points from the
 * polygon, asks for confirmation above 200 points, and adds one feature per point to the stored
 * layer or folder handle while a progress window runs and the main form is disabled. The fields
 * link the two methods, so Run must succeed before the callback fires.
 */
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("面采样添加模型", "绘制/选择面添加模型")]
    class OnAddCitySketchCtrlAction : _CtrlAction
    {

        System.Drawing.Point locationPoint;
        /// <summary>
        /// Destination handle taken from the dialog's Tag; the callback adds features only when it
        /// is a LayerHandle or a FeatureFolderHandle, and adds nothing for any other type.
        /// </summary>
        object DestNode = null;
        String ModelPath = null;
        /// <summary>
        /// Sampling spacing along X and Y, passed unchanged to Utility.GetPoints.
        /// </summary>
        Double xInterval = 0.0;
        Double yInterval = 0.0;
        public override void Run(params object[] data)
        {
            FrmCitySketch frm = new FrmCitySketch();
            frm.Text = this.ControlCall.itemCaption;
            // The dialog's two confirming buttons give two results: OK means draw a new area and
            // Yes means pick an existing polygon; any other result starts no mouse action.
            DialogResult r = frm.ShowDialog(this.Main as Form);
            if (r == DialogResult.OK)
            {
                ModelPath = frm.ModelPath;
                xInterval = frm.xInterval;
                yInterval = frm.yInterval;
                DestNode = frm.Tag;
                Core.MouseActionType.ActionType.SetMouseText("绘制一个区域，用以添加小品模型");
                Core.MouseActionType.ActionType.AddAction(Core.EnumMouseAction.DrawPolygon, Globe_PolygonEnd, null, "");
                this.Globe.Refresh();
            }
            else if(r == DialogResult.Yes)
            {
                ModelPath = frm.ModelPath;
                xInterval = frm.xInterval;
                yInterval = frm.yInterval;
                DestNode = frm.Tag;
                Core.MouseActionType.ActionType.SetMouseText("选择一个区域，用以添加模型");
                // Both branches register the same callback, so drawn and selected shapes share one
                // path and are checked there for being a 3D polygon.
                Core.MouseActionType.ActionType.AddAction(Core.EnumMouseAction.SelectObject, Globe_PolygonEnd, null, "");
                this.Globe.Refresh();
            }
        }

        private void Globe_PolygonEnd(MouseActionEventArgs e)
        {
            FormProgressBar frmprogress = null;
            try
            {

                // A selection may return a marker, a line or nothing, so anything but a 3D polygon
                // is rejected; the finally block still runs and resets the cursor and the form.
                if (e.Feature == null || e.Feature.Geometry == null || e.Feature.Geometry.Type != EnumGeometryType.OGT_POLYGON3D)
                {
                    XtraMessageBox.Show("请选择一个面对象！", "提示");
                    return;
                }
                GarneVex.Instance.LogManager.Logger.Info("正在计算采样点...");
                GSOGeoPolygon3D Polygon = e.Feature.Geometry as GSOGeoPolygon3D;
                GSOPoint3ds points = Utility.GetPoints(Polygon, xInterval, yInterval);
                GarneVex.Instance.LogManager.Logger.Info(string.Format("采样点个数为 {0}", points.Count));
                if (points.Count <= 0)
                {
                    XtraMessageBox.Show(string.Format("采样点个数为 {0}，请重新绘制区域！", points.Count), "区域添加模型");
                    return;
                }
                // The mouse action is cleared only once points exist, so an empty sample keeps the
                // drawing or selecting mode active and the user can try again, as the message
                // asks.
                Core.MouseActionType.ActionType.ClearKeyAndAction();
                // Above 200 points the user must confirm, so 201 points prompt and 200 do not;
                // cancelling returns and leaves the cleanup to the finally block.
                if (points.Count > 200)
                {
                    DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("采样点个数为 {0}，是否继续？", points.Count), "区域添加模型", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result != DialogResult.OK)
                    {
                        return;
                    }
                }

                GarneVex.Instance.LogManager.Logger.Info("正在生成模型...");
                string modelName = System.IO.Path.GetFileNameWithoutExtension(ModelPath);
                // One model geometry is built here and assigned to every new feature in the loops
                // below, with its Position set to the current sample point before each add.
                GSOGeoModel entity = new GSOGeoModel();
                entity.FilePath = ModelPath;
                entity.AltitudeMode = EnumAltitudeMode.AT_RELATIVE_TOGROUND;

                GarneVex.Instance.LogManager.Logger.Info("正在添加模型...");
                (Main as Form).Cursor = Cursors.WaitCursor;
                (Main as Form).Enabled = false;
                frmprogress = new FormProgressBar();
                frmprogress.Text = "添加模型";
                frmprogress.Show();
                // The progress bar runs from 0 to the point count and advances after each add, so
                // with 50 points it ends at 50 of 50.
                frmprogress.Updata("添加模型", "", 0, points.Count);
                if (DestNode is LayerHandle)
                {
                    for (int i = 0; i < points.Count; i++)
                    {
                        GSOFeature feature = new GSOFeature();
                        feature.Geometry = entity;
                        feature.Name = modelName;
                        (feature.Geometry as GSOGeoModel).Position = points[i];
                        (DestNode as LayerHandle).AddFeature(feature);
                        GarneVex.Instance.LogManager.Logger.Info(string.Format("添加模型 {0}/{1}", i+1, points.Count));
                        frmprogress.Updata("添加模型", "", i + 1, points.Count);
                    }
                    this.Globe.Refresh();
                }
                else if (DestNode is FeatureFolderHandle)
                {
                    // A tree node is optional here; without one the folder handle itself is the
                    // target.
                    TreeListNode node = DestNode as TreeListNode;
                    ITreeNode tn = node?.Tag as ITreeNode;
                    // Features are added only when there is no tree node or when the node's layer
                    // data is a feature folder; in any other case the method adds nothing and goes
                    // straight to cleanup.
                    if (tn == null || tn.LayerHandle.Data is GSOFeatureFolder)
                    {
                        GSOFeatureLayer lay = tn == null ? null : ((ITreeNode)tn.ParentTreeNode).LayerHandle.Data as GSOFeatureLayer;
                        GSOFeatureFolder folder = tn == null ? null : ((ITreeNode)tn).LayerHandle.Data as GSOFeatureFolder;
                        for (int i = 0; i < points.Count; i++)
                        {
                            GSOFeature feature = new GSOFeature();
                            feature.Geometry = entity;
                            feature.Name = modelName;
                            (feature.Geometry as GSOGeoModel).Position = points[i];
                            (DestNode as FeatureFolderHandle).AddFeature(feature);
                            GarneVex.Instance.LogManager.Logger.Info(string.Format("添加模型 {0} /{1}", i + 1, points.Count));
                            frmprogress.Updata("添加模型", "", i + 1, points.Count);
                        }
                        this.Globe.Refresh();
                    }

                }
                
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
            finally
            {
                // This runs on every exit, including the early returns above, so the main form is
                // re-enabled and the sketched polygon is removed. frmprogress is null unless the
                // adding stage was reached, which is why the null checks are needed.
                Globe.Globe.ClearLastTrackPolygon();
                frmprogress?.Close();
                frmprogress?.Dispose();
                (Main as Form).Cursor = Cursors.Default;
                (Main as Form).Enabled = true;
            }
        }
    }

}
