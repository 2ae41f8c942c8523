/*
 * Collects the selected features whose geometry is a point, line, polygon or multi-geometry,
 * expanding groups, samples an elevation for their vertices from a file tied to the layer path,
 * and writes the heights back into each geometry. Load counts the vertices to size the progress
 * bar and starts a PribevikTask. That task walks the features, calls StartExtract once per
 * feature, writes the points back with ApplyElevatedPoints and posts progress with BeginInvoke.
 * The task and FormClosing share _isExtracting, _failedCount and extractElevationFromFile; closing
 * while the task runs pauses it and asks whether to cancel, and every completed close saves the
 * layer and releases the extractor.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Analysis;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Properties;
using DalnoLin.DataProcessingBuilder.Class;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// Progress window that runs the sampling on a PribevikTask and posts progress back to the UI
    /// thread with BeginInvoke.
    /// </summary>
    public class FrmFeaturesExtractElevationBar : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Caller's selection as given; groups in it are expanded in Load, not here.
        /// </summary>
        private List<Feature> _features;
        /// <summary>
        /// Only its layer path is used, to build the extractor in Load.
        /// </summary>
        private Layer _layerObj;
        /// <summary>
        /// Saved in FormClosing, which keeps the elevations applied so far even after a cancel.
        /// </summary>
        private FeatureLayer _layer;

        private PribevikTask extractTask;
        /// <summary>
        /// Written on the worker and read on the UI thread in FormClosing; while true, a close asks
        /// before stopping.
        /// </summary>
        private volatile bool _isExtracting;
        /// <summary>
        /// Counts vertices that got no height; the worker increments it and the final summary reads
        /// it.
        /// </summary>
        private int _failedCount = 0;
        private ExtractElevationFromFile extractElevationFromFile = null;


        public FrmFeaturesExtractElevationBar(List<Feature> features, Layer layerObj, FeatureLayer layer)
        {
            _layer = layer;
            _features = features;
            _layerObj = layerObj;
            this.InitializeComponent();
            this.FormClosing += new FormClosingEventHandler(FrmExtractElevationBar_FormClosing);
        }

        private void FrmFeaturesExtractElevationBar_Load(object sender, EventArgs e)
        {
            // Example: a group holding two polylines of 3 and 4 vertices plus one point feature
            // gives three features and a total of 8.
            var fts = CollectExtractElevationFeatures(_features);
            int totalPointCount = CountExtractElevationPoints(fts);
            // With nothing to sample the form closes at once; FormClosing sees _isExtracting false
            // and a null extractor, so it only saves the layer.
            if (totalPointCount == 0)
            {
                this.Close();
                return;
            }

            int processedCount = 0;
            progressFeatures.Properties.Maximum = totalPointCount;
            progressFeatures.EditValue = processedCount;
            lblFeatures.Text = string.Format("{0}/{1}", processedCount, totalPointCount);

            extractElevationFromFile = new ExtractElevationFromFile(_layerObj.GetLayerPath());
            this._isExtracting = true;

            //执行
            extractTask = new PribevikTask((Action)(() =>
            {
                try
                {
                    foreach (var item in fts)
                    {
                        //停止按钮
                        if (extractTask.RequestStop())
                        {
                            break;
                        }

                        //检查节点
                        var points = item.Geometry.GetPoints();
                        if (points == null || points.Count == 0)
                        {
                            continue;
                        }

                        //提取高程
                        var p2ds = new Point2d[points.Count];
                        for (int i = 0; i < points.Count; i++)
                            p2ds[i] = new Point2d(points[i].Longitude, points[i].Latitude);

                        double[] results = null;
                        bool ret = extractElevationFromFile.StartExtract(p2ds, out results);
                        //停止按钮
                        if (extractTask.RequestStop())
                        {
                            break;
                        }

                        // Results are used only if the call succeeded and returned exactly one
                        // value per vertex; otherwise all of this feature's vertices count as
                        // failed and keep their old values.
                        if (ret && results != null && results.Length == points.Count)
                        {
                            for (int i = 0; i < points.Count; i++)
                            {
                                // A result of -99999 leaves that vertex unchanged and counts it as
                                // failed.
                                if (results[i] != -99999)
                                    points[i] = new GeoPoint(points[i].Longitude, points[i].Latitude, results[i]);
                                else
                                    _failedCount++;
                            }
                        }
                        else
                        {
                            _failedCount += points.Count;
                        }

                        // Progress counts every processed vertex, failed or not, so an uncancelled
                        // run reaches the total.
                        processedCount += points.Count;
                        //当前进度赋值
                        ApplyElevatedPoints(item.Geometry, points);

                        // Copied so each posted delegate shows the count at the time it was
                        // posted.
                        int current = processedCount;
                        this.BeginInvoke((MethodInvoker)(() =>
                        {
                            // BeginInvoke does not wait, so the form may already be disposed when
                            // this runs.
                            if (this.IsDisposed) return;
                            progressFeatures.EditValue = current;
                            lblFeatures.Text = string.Format("{0}/{1}", current, totalPointCount);
                        }));
                    }
                }
                finally
                {
                    // Cleared in finally so that even after an exception FormClosing no longer
                    // prompts.
                    this._isExtracting = false;
                }

                // After a confirmed cancel FormClosing is already closing the form, so no summary
                // is shown.
                if (extractTask.cancellationToken.IsCancellationRequested)
                    return;

                this.BeginInvoke((MethodInvoker)(() =>
                {
                    if (this.IsDisposed) return;
                    if (_failedCount == 0)
                        VelviVio.Instance.MainForm.Output("高程赋值完成！", Core.InfoType.Success);
                    else
                    {
                        // Example: total 8 with 2 failures reports 6 assigned and 2 failed.
                        string msg = string.Format("高程赋值完成!\r\n\r\n成功赋值 {0} 个节点\r\n无数据区域 {1} 个节点赋值失败", totalPointCount - _failedCount, _failedCount);
                        XtraMessageBox.Show(this, msg, "提示");
                    }

                    // This second close finds _isExtracting false, so it goes straight to saving
                    // and releasing the extractor.
                    this.Close();
                }));
            }));

            //开始
            extractTask.Start();
        }

        /// <summary>
        /// Group members pass the same geometry filter and the group itself is never added; a
        /// Group-typed feature that is not a FeatureGroup is skipped.
        /// </summary>
        private static List<Feature> CollectExtractElevationFeatures(IEnumerable<Feature> features)
        {
            var result = new List<Feature>();
            foreach (var feature in features)
            {
                if (feature.Type == FeatureType.Group)
                {
                    var group = feature as FeatureGroup;
                    if (group == null)
                        continue;

                    result.AddRange(group.GetAllFeature().Where(o => o.Geometry != null && IsExtractElevationGeometry(o.Geometry.Type)));
                }
                else if (feature.Geometry != null && IsExtractElevationGeometry(feature.Geometry.Type))
                {
                    result.Add(feature);
                }
            }

            return result;
        }

        /// <summary>
        /// A feature with no geometry or no points adds nothing.
        /// </summary>
        private static int CountExtractElevationPoints(List<Feature> features)
        {
            int totalPointCount = 0;
            foreach (var feature in features)
            {
                var points = feature.Geometry?.GetPoints();
                if (points != null)
                    totalPointCount += points.Count;
            }

            return totalPointCount;
        }

        /// <summary>
        /// A point takes only the first value, a polyline all of them, and a polygon gets a new
        /// PolygonHierarchy holding just these positions; multi-geometries hand each child its own
        /// slice.
        /// </summary>
        private void ApplyElevatedPoints(Geometry geometry, List<GeoPoint> elevatedPoints)
        {
            if (geometry == null || elevatedPoints == null || elevatedPoints.Count == 0) return;
            switch (geometry.Type)
            {
                case GeometryType.Point:
                    (geometry as PointGeometry).Position = elevatedPoints[0];
                    break;

                case GeometryType.Polyline:
                    (geometry as PolylineGeometry).Positions = elevatedPoints.ToArray();
                    break;

                case GeometryType.Polygon:
                    PolygonHierarchy hierarchy = new PolygonHierarchy();
                    hierarchy.Positions = elevatedPoints.ToArray();
                    (geometry as PolygonGeometry).Hierarchy = hierarchy;
                    break;

                //多几何：按结构切片递归
                case GeometryType.MultiPoint:
                case GeometryType.MultiPolyline:
                case GeometryType.MultiPolygon:
                    var multiGeometry = geometry as MultiGeometry;
                    if (multiGeometry == null)
                        return;

                    // Children take consecutive slices: with children of 3 and 5 vertices the
                    // ranges are 0–2 and 3–7.
                    int offset = 0;
                    for (int i = 0; i < multiGeometry.Count; i++)
                    {
                        var childGeometry = multiGeometry[i];
                        if (childGeometry == null)
                            continue;

                        var childPoints = childGeometry.GetPoints();
                        int childCount = childPoints?.Count ?? 0;
                        if (childCount == 0)
                            continue;
                        // 保护
                        if (offset + childCount > elevatedPoints.Count)
                            break;

                        ApplyElevatedPoints(childGeometry, elevatedPoints.GetRange(offset, childCount));
                        offset += childCount;
                    }
                    break;
            }
        }

        /// <summary>
        /// 判断是否有效
        /// </summary>
        private static bool IsExtractElevationGeometry(GeometryType type)
        {
            // Features of any other geometry type are left out when collecting.
            return type == GeometryType.Polyline || type == GeometryType.Polygon
                || type == GeometryType.Point || type == GeometryType.MultiPoint
                || type == GeometryType.MultiPolyline || type == GeometryType.MultiPolygon;
        }

        private void FrmExtractElevationBar_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_isExtracting)
            {
                // Pausing and setting Escape keep the worker and the sampler from moving on while
                // the question is shown.
                extractTask.Pause();
                if (extractElevationFromFile != null) extractElevationFromFile.Escape = true;
                if (XtraMessageBox.Show(this, "赋高程尚未完成，是否取消并关闭？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Wait makes sure the worker has finished before the layer is saved and the
                    // extractor disposed.
                    this.extractTask.Stop();
                    extractTask.Wait();
                }
                else
                {
                    // On No, sampling resumes and the close is cancelled.
                    if (extractElevationFromFile != null) extractElevationFromFile.Escape = false;
                    extractTask.Continue();
                    e.Cancel = true;
                    return;
                }
            }
           
            _layer?.Save();
            if (extractElevationFromFile != null)
            {
                // Escape is set before release, and the field is nulled so a later close does not
                // release the extractor twice.
                extractElevationFromFile.Escape = true;
                extractElevationFromFile.DeleteCPPResource();
                extractElevationFromFile.Dispose();
                extractElevationFromFile = null;
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblFeatures = new DevExpress.XtraEditors.LabelControl();
            this.progressFeatures = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressFeatures.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFeatures
            // 
            this.lblFeatures.Appearance.Options.UseTextOptions = true;
            this.lblFeatures.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblFeatures.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblFeatures.Location = new System.Drawing.Point(105, 12);
            this.lblFeatures.Name = "lblFeatures";
            this.lblFeatures.Size = new System.Drawing.Size(236, 14);
            this.lblFeatures.TabIndex = 5;
            this.lblFeatures.Text = "0/0";
            // 
            // progressFeatures
            // 
            this.progressFeatures.Location = new System.Drawing.Point(22, 32);
            this.progressFeatures.Name = "progressFeatures";
            this.progressFeatures.Size = new System.Drawing.Size(319, 18);
            this.progressFeatures.TabIndex = 4;
            // 
            // FrmFeaturesExtractElevationBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(358, 75);
            this.Controls.Add(this.lblFeatures);
            this.Controls.Add(this.progressFeatures);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFeaturesExtractElevationBar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "赋值中";
            this.Load += new System.EventHandler(this.FrmFeaturesExtractElevationBar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.progressFeatures.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl lblFeatures;
        private DevExpress.XtraEditors.ProgressBarControl progressFeatures;
    }
}
