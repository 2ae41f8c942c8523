/*
 * Lets the user pick a KML layer, a tilted model (.lfp) or terrain file (.tif, .lrp), and an
 * output path, then reads every marker in the KML and looks up the model or terrain height at its
 * longitude and latitude on a background task. Each height is written back into the marker, and
 * the KML is saved to the chosen path with a table of the same name and a .csv extension. The
 * worker reaches the UI only through BeginInvoke, which it uses to report progress, disable the
 * start button and show results. The isLoading flag, set by the worker and read in FormClosing,
 * makes closing mid-run ask for confirmation.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading.Tasks;
using GarneVex.CommonTools;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FrmExtractPoint : Controls.FormBase.XtraFormBase
    {
        /// <summary>
        /// 数据是否正在加载
        /// </summary>
        private bool isLoading = false;
        public FrmExtractPoint()
        {
            InitializeComponent();
        }
        private void btnLfp_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // The text box is read-only, so this dialog is the only way a model or terrain path
            // enters the form.
            dlg.Filter = "倾斜模型(*.lfp)|*.lfp|地形(*.tif,*.lrp)|*.tif;*.lrp";
            dlg.Multiselect = false;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                txtLfp.Text = dlg.FileName;
            }
        }

        private void btnKml_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "图层KML(*.kml)|*.kml";
            dlg.Multiselect = false;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                txtKml.Text = dlg.FileName;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "KML数据(*.kml)|*.kml";
            dlg.Title = "保存数据";
            dlg.AddExtension = true;
            // Suggests the KML's own name plus a suffix, e.g. "C:\data\roads.kml" gives
            // "roads-提取高程点", and AddExtension appends ".kml"; with no KML chosen yet the
            // suggestion is the bare suffix.
            dlg.FileName = Path.GetFileNameWithoutExtension(txtKml.Text) + "-提取高程点";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtSavePath.Text = dlg.FileName;
            }
        }

        private void btnsure_Click(object sender, EventArgs e)
        {

            string sourceKmlPath;
            string layerPath;
            string savePath;
            string excelPath;
            #region 验证
            // Only emptiness is checked; whether the files exist or load is first discovered on
            // the worker, which reports a failure through the catch block.
            if (string.IsNullOrEmpty(txtKml.Text))
            {
                XtraMessageBox.Show(this, "请选择图层KML！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (string.IsNullOrEmpty(txtLfp.Text))
            {
                XtraMessageBox.Show(this, "请选择倾斜模型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (string.IsNullOrEmpty(txtSavePath.Text))
            {
                XtraMessageBox.Show(this, "请选择保存地址！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            #endregion
            #region 开始操作
            //图层路径
            layerPath = txtLfp.Text;
            //保存路径
            savePath = this.txtSavePath.Text;
            //excel路径
            excelPath = Path.ChangeExtension(savePath, ".csv");
            //源数据路径
            sourceKmlPath = txtKml.Text;

            // All paths were copied into locals above so the worker never reads controls from a
            // non-UI thread; every control access inside goes through BeginInvoke.
            Task.Run(() =>
            {
                try
                {
                    #region 提取操作 异步操作
                    // Set before any work so a close request during the run triggers the
                    // confirmation in FormClosing.
                    isLoading = true;
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.Cursor = Cursors.WaitCursor;
                        btnsure.Enabled = false;
                    }));

                    // The using block disposes the data manager on every path, including when an
                    // exception jumps to the catch block.
                    using (GeoScene.Engine.GSODataManager dataManager = new GeoScene.Engine.GSODataManager())
                    {
                        #region 1. 加载图层
                        var soKmlDataSrc = dataManager.AddFileDataset(sourceKmlPath) as GeoScene.Engine.GSOFeatureDataset;
                        if (soKmlDataSrc != null)
                        {
                            #region 2. 提取高程点
                            GeoScene.Data.GSOFeatures featuresKml = soKmlDataSrc.GetAllFeatures();
                            // A KML that loads but has no features skips saving and shows no
                            // message; only the finally block runs, re-enabling the button.
                            if (featuresKml.Length > 0)
                            {
                                //2.1. 获取所有点
                                var points = GetAllPoint(featuresKml);
                                //2.2. 设置进度条
                                this.BeginInvoke(new MethodInvoker(() =>
                                {
                                    // Queued before any progress update, so the maximum is in
                                    // place before the first EditValue arrives.
                                    this.progressBarControl.Properties.Maximum = points.Count;
                                }));
                                #region 2.3. 提取点
                                // Chosen by extension, case-insensitively: ".lfp" uses the
                                // page-LOD clamp, and anything else, such as .tif or .lrp from the
                                // dialog filter, goes to the terrain profile path.
                                if (layerPath.ToLower().EndsWith(".lfp"))
                                {
                                    var addAlt = new GeoScene.Builder.GSOPointClampPageLod();
                                    addAlt.BaseModel = layerPath;
                                    int finishCount = 0;
                                    foreach (ExtractPoint point in points)
                                    {
                                        //1.2.1  获取高程
                                        var altPoint = addAlt.GetAltutide(point.Lon, point.Lat);
                                        if (altPoint.Length > 0)
                                        {
                                            // Only the first returned point is used, and only when
                                            // its Z is above -1e+90; otherwise the marker keeps
                                            // its original values.
                                            if (altPoint[0].Z > -1e+90)
                                            {
                                                GeoScene.Data.GSOPoint3d p = altPoint[0];
                                                // The stored height is rounded to three decimals,
                                                // but SetFeatureElevation gets the unrounded Z; with
                                                // Elevation 12.5 and Z 10.2344, InclinedElevation is
                                                // 10.234 and ElevationDiff is 2.266.
                                                point.InclinedElevation = Math.Round(p.Z, 3);
                                                point.ElevationDiff = point.Elevation - point.InclinedElevation;
                                                point.SetFeatureElevation(p.Z);
                                            }
                                        }
                                        finishCount++;
                                        // The lambda captures the variable finishCount, not its
                                        // value, so a callback may show a later count than when it
                                        // was queued; the bar still ends at points.Count.
                                        this.BeginInvoke(new MethodInvoker(() =>
                                        {
                                            this.progressBarControl.EditValue = finishCount;
                                        }));
                                    }
                                }
                                else
                                {
                                    var terrainPrifile = new GeoScene.Builder.GSOTerrainProfileAnalyse();
                                    terrainPrifile.TerrainFilePath = layerPath;
                                    int finishCount = 0;
                                    foreach (ExtractPoint point in points)
                                    {
                                        //1.2.1  获取高程
                                        var altPoint = terrainPrifile.GetHeight(point.Lon, point.Lat);
                                        // Same rule as the model branch: a height at or below
                                        // -1e+90 leaves the point unchanged, but it still counts
                                        // toward progress.
                                        if (altPoint > -1e+90)
                                        {
                                            point.InclinedElevation = Math.Round(altPoint, 3);
                                            point.ElevationDiff = point.Elevation - point.InclinedElevation;
                                            point.SetFeatureElevation(altPoint);
                                        }
                                        finishCount++;
                                        this.BeginInvoke(new MethodInvoker(() =>
                                        {
                                            this.progressBarControl.EditValue = finishCount;
                                        }));
                                    }
                                }
                                #endregion

                                #endregion
                                #region 2.4. 保存数据
                                // Saving the dataset writes the markers whose heights were set
                                // above; the table goes next to it, e.g. "D:\out\a.kml" also
                                // yields "D:\out\a.csv".
                                soKmlDataSrc.SaveAs(savePath);
                                ExcelHelp.WriteExcel<ExtractPoint>(excelPath, points);
                                //清空数据源
                                soKmlDataSrc.DataSource.RemoveAllDatasets();
                                dataManager.RemoveAllDataSources();
                                #endregion
                                this.BeginInvoke(new MethodInvoker(() =>
                                {
                                    XtraMessageBox.Show(this, "提取成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    //选中文件并打开文件夹
                                    Process.Start("explorer.exe", "/select,\"" + savePath.Replace(@"/", @"\").Replace(@"\", "\\"));
                                    // Cleared before Close so FormClosing does not ask the user to
                                    // confirm cancelling a run that has already finished.
                                    isLoading = false;
                                    this.Close();
                                }));
                            }
                        }
                        else
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                XtraMessageBox.Show(this, "图层KML加载失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }));
                        }
                        #endregion
                    }
                    #endregion
                }
                catch (Exception)
                {
                    // Any failure in loading, height lookup or saving ends here with one generic
                    // message; the exception itself is not shown.
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        XtraMessageBox.Show(this, "提取高程点失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }
                finally
                {
                    // Runs on the worker after every outcome, so the button and cursor are
                    // restored even when the KML failed to load or had no features.
                    isLoading = false;
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        btnsure.Enabled = true;
                        this.Cursor = Cursors.Default;
                    }));
                }

            });
            #endregion
        }

        /// <summary>
        /// 获取所有的数据
        /// </summary>
        /// <param name="features"></param>
        /// <returns></returns>
        private List<ExtractPoint> GetAllPoint(GeoScene.Data.GSOFeatures features)
        {
            // Walks the features depth-first in document order, so points nested in a folder
            // appear where the folder sits; an empty collection returns an empty list.
            List<ExtractPoint> points = new List<ExtractPoint>();
            for (int i = 0; i < features.Length; i++)
            {
                GeoScene.Data.GSOFeature var = features[i];
                // A marker is kept only when its geometry really is a GSOGeoMarker; features that
                // are neither markers nor folders are skipped.
                if (var.Type == GeoScene.Data.EnumFeatureType.Marker)
                {
                    if (var.Geometry is GeoScene.Data.GSOGeoMarker)
                    {
                        ExtractPoint point = new ExtractPoint(var);
                        points.Add(point);
                    }

                }
                else if (var.Type == GeoScene.Data.EnumFeatureType.Folder)
                {
                    var folder = var as GeoScene.Data.GSOFeatureFolder;
                    var cfeatures = folder?.Features;
                    if (cfeatures != null)
                    {
                        if (cfeatures.Length > 0)
                        {
                            // Recursion handles folders nested to any depth, and empty or
                            // non-castable folders are skipped without a call.
                            List<ExtractPoint> childPoints = GetAllPoint(cfeatures);
                            points.AddRange(childPoints);
                        }
                    }
                }
            }
            return points;
        }
        /// <summary>
        /// 取消按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmExtractPoint_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Choosing OK lets the form close; nothing here stops the background task, whose later
            // BeginInvoke calls still target this form.
            if (isLoading)
            {
                DialogResult result = XtraMessageBox.Show(this, "提取高程点中是否取消？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
