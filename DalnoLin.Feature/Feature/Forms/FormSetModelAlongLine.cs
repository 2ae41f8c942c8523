/*
 * Places copies of one model file at a fixed spacing along a drawn 3D line, shows them on a
 * temporary globe layer, and lets the user tune spacing, scale and rotation before keeping them.
 * The constructor resolves the model file path and opens the temporary layer, and the Shown event
 * runs the first build. Changing the spacing rebuilds every model, while scale and rotation
 * changes update the existing models in place. OK hands the models to
 * Unity.BatchAddFeaturesByTree; any close then deletes the line feature and drops the temporary
 * layer. Builds run on the UI thread with the form disabled and a progress bar shown.
 */
using GarneVex.CommonTools;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GeoScene.Data;
using GeoScene.Globe;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using System.IO;
using Newtonsoft.Json;
using System.Linq;
using System.Security.Policy;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// 沿线摆放模型窗体
    /// </summary>
    public partial class FormSetModelAlongLine : XtraFormBase
    {
        /// <summary>
        /// Designer controls that InitializeComponent creates, lays out and wires to the handlers
        /// below.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit spinEditModelRotateZ;
        private DevExpress.XtraEditors.SpinEdit spinEditModelRotateY;
        private DevExpress.XtraEditors.SpinEdit spinEditModelRotateX;
        private DevExpress.XtraEditors.SpinEdit spinEditModelScaleSize;
        private DevExpress.XtraEditors.SpinEdit spinEditModelInterval;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl6;


        /// <summary>
        /// 球控件
        /// </summary>
        private GSOGlobeControl globeControl => GarneVex.Instance.MainForm.GlobeControl;

        /// <summary>
        /// 线要素
        /// </summary>
        private GSOFeature lineFeaure = null;

        /// <summary>
        /// 模型路径
        /// </summary>
        private string modelFilePath = string.Empty;

        /// <summary>
        /// 模型创建任务
        /// </summary>
        private Task setModelTask = null;

        /// <summary>
        /// 模型要素集合
        /// </summary>
        private List<GSOFeature> modelFeatures = new List<GSOFeature>();

        /// <summary>
        /// 模型临时图层
        /// </summary>
        private GSOLayer tempLayer = null;

        /// <summary>
        /// 是否拷贝
        /// </summary>
        private bool isCopy = false;

        /// <summary>
        /// Z轴高度（贴对象表面可用）
        /// </summary>
        private double Z = 0;

        /// <summary>
        /// 进度条位置
        /// </summary>
        private int progressPostion = 0;
        /// <summary>
        /// Number of placement points in the current build; it is reset to 0 once the build
        /// finishes.
        /// </summary>
        private int totalCount = 0;
        /// <summary>
        /// 模型间距
        /// </summary>
        private double oldModelInterval = 0;
        /// <summary>
        /// Metres between models; the default of 10 matches the spin edit's designer value and is
        /// replaced by the constructor argument.
        /// </summary>
        private double modelInterval = 10;
        private DateTime interval = DateTime.Now;

        /// <summary>
        /// 模型缩放比例
        /// </summary>
        private double modelScale = 1;
        /// <summary>
        /// Timestamp that all five spin-edit handlers pass to JugeDelayTime; it is set when the
        /// form instance is created.
        /// </summary>
        private DateTime scale = DateTime.Now;

        /// <summary>
        /// 模型旋转X
        /// </summary>
        private double modelRotateX = 0;
        private DateTime x = DateTime.Now;

        /// <summary>
        /// 模型旋转Y
        /// </summary>
        private double modelRotateY = 0;
        private DateTime y = DateTime.Now;

        /// <summary>
        /// 模型旋转Z
        /// </summary>
        private double modelRotateZ = 0;
        private DateTime z = DateTime.Now;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_lineFeature">线要素</param>
        /// <param name="modelPath">模型路径</param>
        /// <param name="_modelInterval">模型间距（m）</param>
        /// <param name="z">Z轴高度</param>
        public FormSetModelAlongLine(GSOFeature _lineFeature, string modelPath, double _modelInterval, double z = 0)
        {
            InitializeComponent();
            lineFeaure = _lineFeature;

            // The destination layer's Name is used as a file path, and its extension decides
            // whether the model must be copied beside it.
            var path = (GarneVex.Instance.MainForm.TreeView.DestLayerNode.LayerHandle as LayerHandle)._layer.Name;
            if (!path.EndsWith(".kmz"))
            {
                // For a layer file such as roads.kml, models go into a sibling folder named
                // roads_Resc, which is created on first use.
                var folderPath = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + "_Resc");
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                // The model keeps its own folder level, so tree/tree.3ds becomes
                // roads_Resc/tree/tree.3ds.
                modelFilePath = Path.Combine(folderPath, Path.GetFileNameWithoutExtension(modelPath), Path.GetFileName(modelPath));
                // The whole source folder is copied, not just the file, so the model's companion
                // files travel with it.
                if (!File.Exists(modelFilePath))
                {
                    FileHelper.CopyFolder(Path.GetDirectoryName(modelPath), Path.GetDirectoryName(modelFilePath));
                    isCopy = true;
                }
                // A zero-length file counts as a failed earlier copy, so it is deleted and the
                // folder is copied again.
                if (File.Exists(modelFilePath) && (new FileInfo(modelFilePath)).Length == 0)
                {
                    File.Delete(modelFilePath);
                    FileHelper.CopyFolder(Path.GetDirectoryName(modelPath), Path.GetDirectoryName(modelFilePath));
                    isCopy = true;
                }
            }
            else
            {
                // For a .kmz layer the model file is referenced where it already is, with no copy.
                modelFilePath = modelPath;
            }

            // All preview models go into this temporary layer, which is opened from the configured
            // temp directory, so they stay apart from the destination layer until OK.
            tempLayer = globeControl.Globe.Layers.Add(Path.Combine(ConfigPath.TempLayerDirPath, "templayer.kml"));
            modelInterval = _modelInterval;
            oldModelInterval = _modelInterval;
            Z = z;

            // The handler is detached while the initial value is loaded so that setting EditValue
            // cannot start a build; the first build comes from the Shown event instead.
            spinEditModelInterval.EditValueChanged -= spinEditModelInterval_EditValueChanged;
            spinEditModelInterval.EditValue = modelInterval;
            spinEditModelInterval.EditValueChanged += spinEditModelInterval_EditValueChanged;
        }

        /// <summary>
        /// 窗体加载完成后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormSetModelAlongLine_Shown(object sender, EventArgs e)
        {
            // Building in Shown rather than in the constructor lets the form and its progress bar
            // be on screen while models are added.
            BuildModelAlongLine();
        }

        /// <summary>
        /// 设置模型间距
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spinEditModelInterval_EditValueChanged(object sender, EventArgs e)
        {
            // Changes within 150 ms of the stored timestamp are ignored.
            if (!JugeDelayTime(scale))
            {
                return;
            }
            modelInterval = (double)spinEditModelInterval.Value;
            // A value equal to the last built spacing does nothing, which also ends the nested
            // call raised when BuildModelAlongLine resets the spin edit.
            if (modelInterval == oldModelInterval)
            {
                return;
            }
            BuildModelAlongLine();
            // This must come after the build. Example: on a 500 m line, changing 10 to 1 gives 500
            // > 200, so the build sets EditValue back to 10. The nested handler then sets
            // modelInterval to 10, and this line stores 10 again.
            oldModelInterval = modelInterval;
        }

        /// <summary>
        /// 设置模型缩放比例
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spinEditModelScaleSize_EditValueChanged(object sender, EventArgs e)
        {
            if (!JugeDelayTime(scale))
            {
                return;
            }
            // Scale is applied uniformly on all three axes to every existing model, with no
            // rebuild; later builds reuse modelScale.
            modelScale = (double)spinEditModelScaleSize.Value;
            foreach (var model in modelFeatures)
            {
                (model.Geometry as GSOGeoModel).SetScale(modelScale, modelScale, modelScale);
            }
            // The globe is redrawn once after all models are updated, not once per model.
            globeControl.Refresh();
        }

        /// <summary>
        /// 设置模型旋转X
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spinEditModelRotateX_EditValueChanged(object sender, EventArgs e)
        {
            if (!JugeDelayTime(scale))
            {
                return;
            }
            // Rotation is written straight onto each model, and modelRotateX is kept so that the
            // next rebuild uses the same angle; the Y and Z handlers follow the same pattern.
            modelRotateX = (double)spinEditModelRotateX.Value;
            foreach (var model in modelFeatures)
            {
                (model.Geometry as GSOGeoModel).RotateX = modelRotateX;
            }
            globeControl.Refresh();
        }

        /// <summary>
        /// 设置模型旋转Y
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spinEditModelRotateY_EditValueChanged(object sender, EventArgs e)
        {
            if (!JugeDelayTime(scale))
            {
                return;
            }
            modelRotateY = (double)spinEditModelRotateY.Value;
            foreach (var model in modelFeatures)
            {
                (model.Geometry as GSOGeoModel).RotateY = modelRotateY;
            }
            globeControl.Refresh();
        }

        /// <summary>
        /// 设置模型旋转Z
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spinEditModelRotateZ_EditValueChanged(object sender, EventArgs e)
        {
            if (!JugeDelayTime(scale))
            {
                return;
            }
            modelRotateZ = (double)spinEditModelRotateZ.Value;
            foreach (var model in modelFeatures)
            {
                (model.Geometry as GSOGeoModel).RotateZ = modelRotateZ;
            }
            globeControl.Refresh();
        }

        /// <summary>
        /// 判断当前时间与上一次的变化时间是否达到预期时间间隔
        /// </summary>
        /// <param name="lastTime">上一次时间</param>
        /// <returns></returns>
        private bool JugeDelayTime(DateTime lastTime)
        {
            var nowTime = DateTime.Now;
            // True only when strictly more than 150 ms separate now from lastTime.
            if ((nowTime - lastTime).TotalMilliseconds > 150)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 沿线创建模型
        /// </summary>
        private void BuildModelAlongLine()
        {
            GSOGeoPolyline3D polyline = lineFeaure.Geometry as GSOGeoPolyline3D;
            // The length is measured with a sphere radius of 6378137 m, the WGS84 equatorial
            // radius, so it is in metres like the spacing.
            double length = polyline.GetSpaceLength(false, 6378137.0);
            // The count is truncated. Example: a 95 m line with 10 m spacing gives 9 segments, and
            // a line shorter than the spacing gives 0, so no models are placed.
            int count = (int)(length / modelInterval);
            // More than 200 segments is refused; the warning goes to the main output, and
            // resetting the spin edit restores the previous spacing.
            if (count > 200)
            {
                GarneVex.Instance.MainForm.Output("模型已超过200个，请重新设置间隔大小或重新绘制线路", InfoType.Warning);
                spinEditModelInterval.EditValue = oldModelInterval;
            }
            else
            {
                // Disabling the form blocks further edits and button clicks while models are being
                // added on the UI thread.
                Enabled = false;
                // Earlier preview models are removed from the temporary layer before a rebuild, so
                // models from different spacings never pile up.
                if (modelFeatures.Count > 0)
                {
                    tempLayer.RemoveAllFeature();
                    modelFeatures.Clear();
                }
                modelFeatures = new List<GSOFeature>();

                // The progress bar's maximum is the segment count, and showing the bar also
                // disables the spin edits through VisibleChanged.
                progressBarControl1.Properties.Maximum = count;
                progressBarControl1.Visible = true;
                progressBarControl1.Position = 0;
                progressBarControl1.Update();
                progressBarControl1.Refresh();

                List<GSOPoint3d> points = new List<GSOPoint3d>();
                for (int i = 0; i < count; i++)
                {
                    // The line's first vertex is added once as an extra point, so 9 segments yield
                    // up to 10 points.
                    if (i == 0)
                    {
                        GSOPoint3d p = polyline[0][0];
                        // A zero height at the start is replaced with the constructor's Z, so the
                        // model sits on an object's surface instead of at height 0.
                        if (p.Z == 0 && Z != 0)
                        {
                            p.Z = Z; //贴对象表面
                        }
                        points.Add(p);
                    }
                    // Segment i covers distances [i·interval, (i+1)·interval] along the line, for
                    // example 20 to 30 m when i is 2 and the spacing is 10.
                    double start = modelInterval * i;
                    double end = modelInterval * (i + 1);
                    // A segment that GetSegment cannot produce is skipped, so the point count can
                    // be lower than count + 1.
                    GSOGeoPolyline3D line = polyline.GetSegment(start, end);
                    if (line != null)
                    {
                        // The segment's last vertex is the point that lies exactly `end` metres
                        // along the line.
                        GSOPoint3d p = line[0][line[0].Count - 1];
                        // Unlike the start point, heights below zero are also replaced with Z
                        // here.
                        if (p.Z <= 0 && Z != 0)
                        {
                            p.Z = Z;
                        }
                        points.Add(p);
                    }
                }
                Debug.WriteLine(points.Count);
                totalCount = points.Count;

                foreach (GSOPoint3d pt in points)
                {
                    GSOGeoModel geoModel = new GSOGeoModel();
                    geoModel.Position = pt;
                    geoModel.FilePath = modelFilePath;
                    // Absolute altitude keeps each point's Z, including any Z substituted above,
                    // and AlignBottom puts the model's base at that height.
                    geoModel.AltitudeMode = EnumAltitudeMode.Absolute;
                    geoModel.Align = EnumEntityAlign.AlignBottom;
                    geoModel.IsAsynLoaded = true;
                    geoModel.Scale(modelScale, modelScale, modelScale);
                    // The RotateX, RotateY and RotateZ properties get the same angles, and these
                    // are the properties the rotation handlers later overwrite.
                    geoModel.Rotate(modelRotateX, modelRotateY, modelRotateZ);
                    geoModel.RotateX = modelRotateX;
                    geoModel.RotateY = modelRotateY;
                    geoModel.RotateZ = modelRotateZ;

                    GSOFeature feature = new GSOFeature();
                    feature.Geometry = geoModel;
                    feature.Name = Path.GetFileNameWithoutExtension(modelFilePath);

                    modelFeatures.Add(feature);

                    tempLayer?.AddFeature(feature);

                    progressPostion++;
                    progressBarControl1.EditValue = progressPostion;
                    progressBarControl1.Update();
                    // The short sleep and per-model globe refresh let the user watch models appear
                    // one by one, at the cost of blocking the UI thread for the whole build.
                    System.Threading.Thread.Sleep(2);
                    GarneVex.Instance.MainForm.GlobeControl.Refresh();
                }
                // The counters are reset so that the next build starts its progress from zero.
                progressPostion = 0;
                totalCount = 0;
                progressBarControl1.Visible = false;
                Enabled = true;
            }
        }

        /// <summary>
        /// 进度条显示发生变化时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void progressBarControl1_VisibleChanged(object sender, EventArgs e)
        {
            // The spin edits are enabled only while no build is running, tied to the progress
            // bar's visibility.
            spinEditModelInterval.Enabled = !progressBarControl1.Visible;
            spinEditModelRotateX.Enabled = !progressBarControl1.Visible;
            spinEditModelRotateY.Enabled = !progressBarControl1.Visible;
            spinEditModelRotateZ.Enabled = !progressBarControl1.Visible;
            spinEditModelScaleSize.Enabled = !progressBarControl1.Visible;
        }

        /// <summary>
        /// 点击确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The models are handed over before Close, because FormClosing clears modelFeatures
            // and removes the temporary layer.
            Unity.BatchAddFeaturesByTree(modelFeatures);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 窗体关闭前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormSetModelAlongLine_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The drawn line is deleted on every close, whether by OK, Cancel or the window's
            // close box.
            lineFeaure?.Delete();
            if (modelFeatures.Count > 0)
            {
                // The temporary layer and its dataset are removed only if at least one model was
                // built.
                globeControl.Globe.Layers.RemoveLayerAndDataset(tempLayer);
            }
            modelFeatures?.Clear();
            globeControl.Refresh();
        }

        /// <summary>
        /// 点击取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel adds nothing; the cleanup in FormClosing still removes the line and the
            // preview models.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void progressBarControl1_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // While a build is running, the percentage title is replaced with a wait message.
            if (progressBarControl1.Visible)
            {
                e.DisplayText = "模型刷新中，请稍后......";
                progressBarControl1.Update();
            }
        }
    }
}
