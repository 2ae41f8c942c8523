using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.DataProcessingBuilder;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.Forms.Coordinate;
using Path = System.IO.Path;

namespace GarneVex.DataImport.Forms.Builder
{
    // Missing from the tree; written from its callers (the "save as CAD" action): the CAD
    // counterpart of FrmTpkgSaveAsShp.

    /// <summary>
    /// Saves a vector layer, one of its groups, or an .lcad file as a CAD drawing (.dwg/.dxf),
    /// in longitude and latitude (CGCS 2000) or in a projected coordinate system chosen here.
    /// </summary>
    public class FrmTpkgSaveAsCAD : XtraFormBase
    {
        private readonly FeatureLayer sourceLayer;
        private readonly FeatureGroup sourceGroup;
        private readonly string lcadSourcePath;
        private readonly TextBox textName;
        private readonly TextBox textPath;
        private readonly RadioButton radioLonLat;
        private readonly RadioButton radioProject;
        private readonly Label labelCoordinate;
        private readonly ProgressBar progressBar;
        private readonly Button buttonOk;
        private CoordinateInfo coordinateInfo;
        private string layerNameAttributeKey = string.Empty;
        private DataProcessing dataProcessing;

        /// <summary>
        /// Saves an .lcad file as a drawing.
        /// </summary>
        public FrmTpkgSaveAsCAD(string lcadAbsolutePath)
            : this(lcadAbsolutePath, lcadAbsolutePath)
        {
            lcadSourcePath = lcadAbsolutePath;
        }

        /// <summary>
        /// Saves the group (or the whole layer when group is null) of a vector layer whose file is
        /// url; the drawing is proposed beside that file.
        /// </summary>
        public FrmTpkgSaveAsCAD(FeatureLayer featureLayer, FeatureGroup group, string url)
            : this(group?.Name ?? Path.GetFileNameWithoutExtension(url), url)
        {
            sourceLayer = featureLayer;
            sourceGroup = group;
        }

        private FrmTpkgSaveAsCAD(string name, string sourcePath)
        {
            Text = "另存为CAD";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ClientSize = new Size(480, 250);

            var labelName = new Label { Text = "图层名称：", Location = new Point(12, 16), AutoSize = true };
            textName = new TextBox { Location = new Point(96, 12), Size = new Size(372, 24), Text = name };
            var labelPath = new Label { Text = "保存路径：", Location = new Point(12, 50), AutoSize = true };
            textPath = new TextBox { Location = new Point(96, 46), Size = new Size(284, 24) };
            var buttonPath = new Button { Text = "浏览", Location = new Point(388, 44), Size = new Size(80, 28) };
            radioLonLat = new RadioButton { Text = "经纬度坐标", Location = new Point(96, 84), AutoSize = true, Checked = true };
            radioProject = new RadioButton { Text = "工程坐标", Location = new Point(220, 84), AutoSize = true };
            labelCoordinate = new Label { Text = "CGCS 2000 经纬度坐标", Location = new Point(96, 112), Size = new Size(372, 60) };
            progressBar = new ProgressBar { Location = new Point(12, 180), Size = new Size(456, 18), Visible = false };
            buttonOk = new Button { Text = "确定", Location = new Point(296, 210), Size = new Size(80, 28) };
            var buttonCancel = new Button { Text = "取消", Location = new Point(388, 210), Size = new Size(80, 28) };

            var dir = string.IsNullOrEmpty(sourcePath) ? string.Empty : Path.GetDirectoryName(sourcePath);
            textPath.Text = Path.Combine(dir ?? string.Empty, name + ".dwg");
            textName.TextChanged += (s, e) =>
            {
                var folder = Path.GetDirectoryName(textPath.Text) ?? string.Empty;
                var ext = Path.GetExtension(textPath.Text);
                textPath.Text = Path.Combine(folder, textName.Text + (string.IsNullOrEmpty(ext) ? ".dwg" : ext));
            };
            buttonPath.Click += ButtonPath_Click;
            radioProject.CheckedChanged += RadioProject_CheckedChanged;
            buttonOk.Click += ButtonOk_Click;
            buttonCancel.Click += (s, e) => Close();
            FormClosing += FrmTpkgSaveAsCAD_FormClosing;
            Controls.AddRange(new Control[] { labelName, textName, labelPath, textPath, buttonPath, radioLonLat, radioProject, labelCoordinate, progressBar, buttonOk, buttonCancel });
        }

        /// <summary>
        /// The attribute whose value names the drawing layer of each feature.
        /// </summary>
        public void SetLayerNameAttributeKey(string key)
        {
            layerNameAttributeKey = key ?? string.Empty;
        }

        private void ButtonPath_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "CAD文件(*.dwg)|*.dwg|CAD文件(*.dxf)|*.dxf", FileName = Path.GetFileName(textPath.Text) })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textPath.Text = dialog.FileName;
                }
            }
        }

        private void RadioProject_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioProject.Checked)
            {
                labelCoordinate.Text = "CGCS 2000 经纬度坐标";
                return;
            }
            if (coordinateInfo?.Project != null)
            {
                labelCoordinate.Text = CoordinateHelper.GetCoordinfoDescription(coordinateInfo);
                return;
            }
            Enabled = false;
            var frm = new FormCoordinateSetting();
            frm.ControlRibbonTreeEnable = false;
            // A system is proposed from where the layer lies.
            if (sourceLayer != null)
            {
                var recommended = CoordinateHelper.RecommendedCoordinateByLayerBounds(sourceLayer);
                if (recommended != null)
                {
                    frm.CurrentCoordinateInfo = recommended;
                }
            }
            frm.FormClosing += (s, ex) =>
            {
                Enabled = true;
                if (frm.DialogResult == DialogResult.OK)
                {
                    coordinateInfo = frm.CurrentCoordinateInfo;
                }
                if (coordinateInfo?.Project == null)
                {
                    radioLonLat.Checked = true;
                }
                else
                {
                    labelCoordinate.Text = CoordinateHelper.GetCoordinfoDescription(coordinateInfo);
                }
            };
            frm.Show(this);
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(textName.Text))
            {
                XtraMessageBox.Show(this, "图层名称不能为空！", "提示");
                return;
            }
            var destPath = textPath.Text;
            if (string.IsNullOrWhiteSpace(destPath) || !Directory.Exists(Path.GetDirectoryName(destPath)))
            {
                XtraMessageBox.Show(this, "保存路径不存在！", "提示");
                return;
            }
            if (File.Exists(destPath))
            {
                XtraMessageBox.Show(this, "该CAD文件已存在，请重新修改图层名称！", "提示");
                return;
            }
            // Longitude and latitude are written as an empty coordinate system (no projection).
            var coord = radioProject.Checked && coordinateInfo?.Project != null ? coordinateInfo : new CoordinateInfo();
            var group = sourceGroup ?? sourceLayer?.Root;

            buttonOk.Enabled = false;
            progressBar.Visible = true;
            progressBar.Value = 0;
            Cursor = Cursors.WaitCursor;
            dataProcessing = new DataProcessing();
            dataProcessing.successEventHandler += DataProcessing_successEventHandler;
            dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;
            dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;
            var processing = dataProcessing;
            var lcad = lcadSourcePath;
            var key = layerNameAttributeKey;
            Task.Run(() =>
            {
                if (!string.IsNullOrEmpty(lcad))
                {
                    processing.ProcessingLcadFileToCAD(lcad, destPath, coord);
                }
                else
                {
                    processing.ProcessingVectorToCAD(group, destPath, coord, key);
                }
            });
        }

        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new MethodInvoker(() => progressBar.Value = Math.Max(0, Math.Min(100, e.CurrentTotalStep))));
        }

        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            var msg = string.IsNullOrEmpty(e.ErrorInfo) ? "另存失败！" : e.ErrorInfo;
            if (e.Exception != null)
                VelviVio.Instance.LogManager.Logger.Error(msg, e.Exception);
            else
                VelviVio.Instance.LogManager.Logger.Error(msg);
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new MethodInvoker(() =>
            {
                Cursor = Cursors.Default;
                buttonOk.Enabled = true;
                progressBar.Visible = false;
                XtraMessageBox.Show(this, msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }));
        }

        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new MethodInvoker(() =>
            {
                Cursor = Cursors.Default;
                progressBar.Value = 100;
                XtraMessageBox.Show(this, "另存成功！", "提示");
                Close();
            }));
        }

        private void FrmTpkgSaveAsCAD_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dataProcessing != null)
            {
                dataProcessing.Escape();
                dataProcessing.successEventHandler -= DataProcessing_successEventHandler;
                dataProcessing.errorEventHandler -= DataProcessing_errorEventHandler;
                dataProcessing.processBarEventHandler -= DataProcessing_processBarEventHandler;
                dataProcessing = null;
            }
        }
    }
}
