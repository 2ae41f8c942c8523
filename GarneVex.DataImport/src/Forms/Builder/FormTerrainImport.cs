using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CalreRix.Engine;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataProcessingBuilder;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.Forms.Coordinate;
using Path = System.IO.Path;

namespace GarneVex.DataImport.Forms.Builder
{
    // Missing from the tree; written from its callers (the terrain and imagery imports): the
    // terrain counterpart of FormRasterImport.

    /// <summary>
    /// Converts elevation rasters (.tif) to terrain files (.lrp, beside each source) with the
    /// raster importer and, on request, loads them as terrain layers under the given node. A
    /// raster without georeference needs a coordinate system chosen here first.
    /// </summary>
    public class FormTerrainImport : XtraFormBase
    {
        private readonly ITxNode parentNode;
        private readonly DataGridView gridFiles;
        private readonly CheckBox checkUseProject;
        private readonly Button buttonCoordinate;
        private readonly TextBox textCoordinate;
        private readonly ProgressBar progressBar;
        private readonly Button buttonOk;
        private DataProcessing dataProcessing;
        private CoordinateInfo coordinateInfo;
        private readonly HashSet<string> noGeoReferenceFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Rasters to convert; the caller may fill it before the form is shown.
        /// </summary>
        public List<string> FilePath = new List<string>();

        public FormTerrainImport(ITxNode _parentNode)
        {
            parentNode = _parentNode;
            Text = "地形数据导入";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ClientSize = new Size(560, 400);

            gridFiles = new DataGridView
            {
                Location = new Point(12, 12),
                Size = new Size(440, 220),
                AllowUserToAddRows = false,
                ReadOnly = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            gridFiles.Columns.Add("source", "源数据路径");
            gridFiles.Columns.Add("target", "目标数据路径");

            var buttonAdd = new Button { Text = "添加数据", Location = new Point(464, 12), Size = new Size(84, 28) };
            var buttonRemove = new Button { Text = "移除选中", Location = new Point(464, 48), Size = new Size(84, 28) };
            var buttonClear = new Button { Text = "全部移除", Location = new Point(464, 84), Size = new Size(84, 28) };
            buttonAdd.Click += ButtonAdd_Click;
            buttonRemove.Click += ButtonRemove_Click;
            buttonClear.Click += (s, e) => { gridFiles.Rows.Clear(); noGeoReferenceFiles.Clear(); };

            checkUseProject = new CheckBox { Text = "工程坐标系转换", Location = new Point(12, 244), AutoSize = true };
            buttonCoordinate = new Button { Text = "设置坐标系", Location = new Point(464, 240), Size = new Size(84, 28), Enabled = false };
            textCoordinate = new TextBox { Location = new Point(12, 272), Size = new Size(536, 60), Multiline = true, ReadOnly = true, Enabled = false };
            checkUseProject.CheckedChanged += (s, e) =>
            {
                buttonCoordinate.Enabled = checkUseProject.Checked;
                textCoordinate.Enabled = checkUseProject.Checked;
            };
            buttonCoordinate.Click += ButtonCoordinate_Click;

            progressBar = new ProgressBar { Location = new Point(12, 344), Size = new Size(340, 20), Visible = false };
            buttonOk = new Button { Text = "确定", Location = new Point(372, 362), Size = new Size(84, 28) };
            var buttonCancel = new Button { Text = "取消", Location = new Point(464, 362), Size = new Size(84, 28) };
            buttonOk.Click += ButtonOk_Click;
            buttonCancel.Click += (s, e) => Close();

            Controls.AddRange(new Control[] { gridFiles, buttonAdd, buttonRemove, buttonClear, checkUseProject, buttonCoordinate, textCoordinate, progressBar, buttonOk, buttonCancel });
            Load += (s, e) => AddFiles(FilePath);
            FormClosing += FormTerrainImport_FormClosing;
        }

        /// <summary>
        /// The target of a source raster: the same name with .lrp in the same folder.
        /// </summary>
        private static string GetTargetPath(string sourcePath)
        {
            return Path.ChangeExtension(sourcePath, ".lrp");
        }

        private void AddFiles(IEnumerable<string> files)
        {
            foreach (var file in files.Where(File.Exists))
            {
                if (gridFiles.Rows.Cast<DataGridViewRow>().Any(r => string.Equals(r.Cells[0].Value as string, file, StringComparison.OrdinalIgnoreCase)))
                {
                    continue;
                }
                var info = new PribeVikTifFileInfo { FilePath = file };
                info.startCheck();
                if (info.GeoReferenceType == EnumGeoReferenceType.NoData || info.GeoReferenceType == EnumGeoReferenceType.FormatError)
                {
                    noGeoReferenceFiles.Add(file);
                }
                gridFiles.Rows.Add(file, GetTargetPath(file));
            }
            // Rasters without georeference can only be placed through a chosen coordinate system.
            if (noGeoReferenceFiles.Count > 0 && !checkUseProject.Checked)
            {
                XtraMessageBox.Show(this, "数据未包含坐标系信息，为保证位置准确\r\n需要设置坐标系。", "提示");
                checkUseProject.Checked = true;
            }
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Multiselect = true, Filter = "地形数据(*.tif,*.tiff)|*.tif;*.tiff" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    AddFiles(dialog.FileNames);
                }
            }
        }

        private void ButtonRemove_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in gridFiles.SelectedRows.Cast<DataGridViewRow>().ToList())
            {
                noGeoReferenceFiles.Remove(row.Cells[0].Value as string);
                gridFiles.Rows.Remove(row);
            }
        }

        private void ButtonCoordinate_Click(object sender, EventArgs e)
        {
            // The coordinate form is modeless, so this form is disabled until it closes.
            Enabled = false;
            var frm = new FormCoordinateSetting();
            frm.ControlRibbonTreeEnable = false;
            if (coordinateInfo != null)
            {
                frm.CurrentCoordinateInfo = coordinateInfo;
            }
            frm.FormClosing += (s, ex) =>
            {
                Enabled = true;
                if (frm.DialogResult == DialogResult.OK)
                {
                    coordinateInfo = frm.CurrentCoordinateInfo;
                    textCoordinate.Text = coordinateInfo?.ToString();
                }
            };
            frm.Show(this);
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            if (gridFiles.Rows.Count == 0)
            {
                XtraMessageBox.Show(this, "请先添加数据！", "提示");
                return;
            }
            if ((checkUseProject.Checked || noGeoReferenceFiles.Count > 0) && coordinateInfo == null)
            {
                XtraMessageBox.Show(this, "请先设置工程坐标系！", "提示");
                return;
            }
            var sources = gridFiles.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value as string).ToList();
            var targets = gridFiles.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value as string).ToList();
            var importParam = new RasterImportParam
            {
                ImportType = GarneVex.DataProcessingBuilder.Enum_ImportType.IT_Terrain,
                IsUseCoordInfo = checkUseProject.Checked,
                CoordInfo = checkUseProject.Checked ? coordinateInfo : null
            };

            buttonOk.Enabled = false;
            progressBar.Visible = true;
            progressBar.Value = 0;
            Cursor = Cursors.WaitCursor;
            dataProcessing = new DataProcessing();
            dataProcessing.successEventHandler += DataProcessing_successEventHandler;
            dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;
            dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;
            var processing = dataProcessing;
            Task.Run(() =>
            {
                try
                {
                    processing.ProcessingImageTif(sources, targets, importParam);
                }
                catch (Exception ex)
                {
                    VelviVio.Instance.LogManager.Logger.Error(ex);
                }
            });
        }

        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new MethodInvoker(() =>
            {
                progressBar.Value = Math.Max(0, Math.Min(100, e.CurrentTotalStep));
            }));
        }

        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            var msg = string.IsNullOrEmpty(e.ErrorInfo) ? "数据导入处理失败" : e.ErrorInfo;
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
                var args = GarneVex.Controls.MessageArgs.GetYesNo(this, "提示", "处理完成，是否加载到三维场景中？", MessageBoxIcon.None, "确定", "取消");
                if (XtraMessageBox.Show(args) == DialogResult.Yes)
                {
                    ITxNode last = null;
                    foreach (var path in (e.FilePath ?? new List<string>()).Where(File.Exists))
                    {
                        last = VelviVio.Instance.MainForm.GlobeControl.AddData<TxTerrainLayer>(path, parentNode) ?? last;
                    }
                    last?.Location();
                }
                Close();
            }));
        }

        private void FormTerrainImport_FormClosing(object sender, FormClosingEventArgs e)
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
