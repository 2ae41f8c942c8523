// Program D's terrain conversion window, missing from DalnoLin.BasePlugin: written from its caller (the terrain TIF import fills
// FilePath with a large elevation raster and shows it) as the terrain counterpart of program D's FormRasterImport
// (same converter, DataProcessing.ProcessingImageTif, with the terrain import type); program G's window of the same
// name (GarneVex.DataImport Forms/Builder/FormTerrainImport) does the job on G's core.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Builder;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.BasePlugin.Forms.Builder
{
    /// <summary>
    /// 地形批处理: converts elevation rasters (.tif/.img) to terrain files (.lrp beside each source) and, on request,
    /// loads them as terrain at the top of the layer tree. A coordinate system may be set for rasters made in an
    /// engineering coordinate system.
    /// </summary>
    public class FormTerrainImport : XtraFormBase
    {
        private readonly DataGridView gridFiles = new DataGridView();
        private readonly SimpleButton button_AddData = new SimpleButton();
        private readonly SimpleButton button_removeSelect = new SimpleButton();
        private readonly SimpleButton button_removeAll = new SimpleButton();
        private readonly CheckEdit checkEditUseProject = new CheckEdit();
        private readonly SimpleButton simpleButtonCoordinate = new SimpleButton();
        private readonly MemoEdit memoEditCoordinate = new MemoEdit();
        private readonly ProgressBarControl progressBar_Current = new ProgressBarControl();
        private readonly SimpleButton button_OK = new SimpleButton();
        private readonly SimpleButton button_Cancel = new SimpleButton();
        private DataProcessing dataProcessing;
        private CoordinateEntity coordinateEntity;

        /// <summary>
        /// The rasters to convert; the caller fills it before the window is shown.
        /// </summary>
        public List<string> FilePath = new List<string>();

        public FormTerrainImport()
        {
            BuildLayout();
            Load += (s, e) =>
            {
                foreach (string file in FilePath.ToList())
                    AddRow(file);
            };
            FormClosing += (s, e) =>
            {
                if (dataProcessing != null)
                {
                    dataProcessing.successEventHandler -= DataProcessing_successEventHandler;
                    dataProcessing.errorEventHandler -= DataProcessing_errorEventHandler;
                    dataProcessing.processBarEventHandler -= DataProcessing_processBarEventHandler;
                    dataProcessing.Escape();
                    dataProcessing = null;
                }
            };
            button_AddData.Click += (s, e) =>
            {
                var dialog = new OpenFileDialog { Multiselect = true, Filter = "支持格式（*.tif,*.img)|*.tif;*.tiff;*.img" };
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string file in dialog.FileNames)
                        AddRow(file);
                }
            };
            button_removeSelect.Click += (s, e) =>
            {
                foreach (DataGridViewRow row in gridFiles.SelectedRows)
                    gridFiles.Rows.Remove(row);
            };
            button_removeAll.Click += (s, e) => gridFiles.Rows.Clear();
            checkEditUseProject.CheckedChanged += (s, e) =>
            {
                simpleButtonCoordinate.Enabled = checkEditUseProject.Checked;
                memoEditCoordinate.Enabled = checkEditUseProject.Checked;
            };
            simpleButtonCoordinate.Click += (s, e) =>
            {
                var frm = new FormCoordinateSetting();
                if (coordinateEntity != null) frm.CurrentCoordinateEntity = coordinateEntity;
                frm.FormClosing += (sender, args) =>
                {
                    if (frm.DialogResult == DialogResult.OK && frm.CurrentCoordinateEntity != null)
                    {
                        coordinateEntity = frm.CurrentCoordinateEntity;
                        memoEditCoordinate.Text = coordinateEntity.ToString();
                    }
                };
                frm.Show(this);
            };
            button_OK.Click += (s, e) => StartConvert();
            button_Cancel.Click += (s, e) => Close();
        }

        /// <summary>
        /// One row per source raster (a raster already listed is not added again); the target is the .lrp beside it.
        /// </summary>
        private void AddRow(string file)
        {
            if (gridFiles.Rows.Cast<DataGridViewRow>().Any(r => string.Equals(r.Cells[0].Value as string, file, StringComparison.OrdinalIgnoreCase)))
                return;
            gridFiles.Rows.Add(file, Path.ChangeExtension(file, ".lrp"));
        }

        private void StartConvert()
        {
            var sources = gridFiles.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value as string).ToList();
            var targets = gridFiles.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value as string).ToList();
            if (sources.Count == 0)
            {
                XtraMessageBox.Show(this, "请先添加数据！", "提示");
                return;
            }
            if (checkEditUseProject.Checked && coordinateEntity == null)
            {
                XtraMessageBox.Show(this, "请先设置工程坐标系！", "提示");
                return;
            }
            var importParam = new BatchRasterImportParam
            {
                ImportType = Enum_ImportType.TerrainRaster,
                StetchType = Enum_StetchType.kLinearNoneGamma,
                IsUseCoordInfo = checkEditUseProject.Checked,
                CoordInfo = checkEditUseProject.Checked ? coordinateEntity.toCoordinateInfo() : null,
            };
            button_OK.Enabled = false;
            progressBar_Current.Visible = true;
            progressBar_Current.EditValue = 0;
            Cursor = Cursors.WaitCursor;
            dataProcessing = new DataProcessing();
            dataProcessing.successEventHandler += DataProcessing_successEventHandler;
            dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;
            dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;
            DataProcessing processing = dataProcessing;
            Task.Run(() => processing.ProcessingImageTif(sources, targets, importParam));
        }

        private void OnFinished()
        {
            dataProcessing = null;
            Cursor = Cursors.Default;
            button_OK.Enabled = true;
        }

        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            BeginInvoke(new Action(() => progressBar_Current.EditValue = gridFiles.Rows.Count > 1 ? e.CurrentTotalStep : e.CurrentSingleStep));
        }

        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            BeginInvoke(new Action(() =>
            {
                OnFinished();
                XtraMessageBox.Show(this, e.ErrorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }));
        }

        /// <summary>
        /// Loads the terrain files that were made (a file missing after the run is reported) on request.
        /// </summary>
        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            BeginInvoke(new Action(() =>
            {
                OnFinished();
                progressBar_Current.EditValue = 100;
                var made = e.FilePath.Where(File.Exists).ToList();
                var missing = e.FilePath.Except(made).ToList();
                if (missing.Count > 0)
                    XtraMessageBox.Show(this, "以下数据未生成：\r\n" + string.Join("\r\n", missing), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (made.Count > 0 && XtraMessageBox.Show(this, "处理完成，是否加载到三维场景中？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    SceneControl globe = GarneVex.Instance.MainForm.GlobeControl;
                    foreach (string path in made)
                    {
                        if (globe.IsTerrainExist(path))
                        {
                            XtraMessageBox.Show(this, path + "图层已加载", "图层已加载");
                            continue;
                        }
                        ILayerHandle item = globe.AddTerrainToGlobe<TerrainHandle>(path, true, GarneVex.Instance.MainForm.TreeView.RootLayerNode as ITree, true);
                        item?.TreeListNode?.SetNodeIndex(0);
                    }
                }
                Close();
            }));
        }

        private void BuildLayout()
        {
            SuspendLayout();
            button_AddData.Text = "添加数据";
            button_AddData.SetBounds(16, 12, 76, 24);
            button_removeSelect.Text = "移除选中";
            button_removeSelect.SetBounds(96, 12, 76, 24);
            button_removeAll.Text = "移除全部";
            button_removeAll.SetBounds(176, 12, 76, 24);
            gridFiles.SetBounds(16, 44, 448, 200);
            gridFiles.AllowUserToAddRows = false;
            gridFiles.ReadOnly = true;
            gridFiles.RowHeadersVisible = false;
            gridFiles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridFiles.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridFiles.Columns.Add("source", "源数据路径");
            gridFiles.Columns.Add("target", "目标数据路径");
            checkEditUseProject.Properties.Caption = "工程坐标系转换";
            checkEditUseProject.SetBounds(16, 254, 130, 20);
            simpleButtonCoordinate.Text = "坐标系配置";
            simpleButtonCoordinate.SetBounds(160, 252, 87, 24);
            simpleButtonCoordinate.Enabled = false;
            memoEditCoordinate.Text = "若数据采用工程坐标系生成，请勾选“工程坐标系转换”后配置";
            memoEditCoordinate.Properties.ReadOnly = true;
            memoEditCoordinate.Enabled = false;
            memoEditCoordinate.SetBounds(16, 282, 448, 80);
            progressBar_Current.Properties.ShowTitle = true;
            progressBar_Current.SetBounds(16, 376, 296, 18);
            progressBar_Current.Visible = false;
            button_OK.Text = "确定";
            button_OK.SetBounds(344, 372, 56, 24);
            button_Cancel.Text = "取消";
            button_Cancel.SetBounds(408, 372, 56, 24);
            Controls.AddRange(new Control[] { button_AddData, button_removeSelect, button_removeAll, gridFiles, checkEditUseProject, simpleButtonCoordinate, memoEditCoordinate, progressBar_Current, button_OK, button_Cancel });
            ClientSize = new Size(480, 410);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Text = "地形批处理";
            ResumeLayout(false);
        }
    }
}
