/*
 * Runs a batch conversion of LAS point-cloud files into 3D Tiles. Files come in through a file
 * dialog, a folder or drag-and-drop, and AppendLasFileInfo screens each one. Files that already
 * have a result JSON can be loaded or reprocessed, and files already listed are rejected. Each
 * remaining file's header sets its projection status, a recommended coordinate system, a
 * local-coordinates flag and a center point. OK then converts the rows one at a time on a
 * background task through the shared DataProcessing instance. Its success, progress and error
 * events fill the result lists and the progress bar, and the UI is marshalled back with
 * BeginInvoke.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Ookii.Dialogs.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CalreRix.Engine;
using GarneVex.CommonTools;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.DataImport.Classes;
using GarneVex.DataProcessingBuilder;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.Forms.Coordinate;
using DalnoLin.Data;

namespace GarneVex.DataImport.Forms
{
    public partial class FormBatchImportLASto3DTiles : XtraFormBase
    {

        /// <summary>
        /// Taken from the main form when the dialog is constructed. Its viewpoint focal point
        /// supplies the default center point and the longitude used to recommend a coordinate
        /// system.
        /// </summary>
        TxSceneControl _globeControl = VelviVio.Instance.MainForm.GlobeControl;

        /// <summary>
        /// Bound as the grid's data source in Load. Adding or removing items does not redraw the
        /// grid, so every mutation here is followed by RefreshDataSource.
        /// </summary>
        List<LasFileInfo> lasFiles = new List<LasFileInfo>();

        /// <summary>
        /// Keyed by the two button-enable flags (values 0 to 3), so at most four button editors are
        /// ever created and registered with the grid.
        /// </summary>
        Dictionary<int, RepositoryItemButtonEdit> gridButtonCache = new Dictionary<int, RepositoryItemButtonEdit>();

        /// <summary>
        /// Created and subscribed in Load and unsubscribed in FormClosed. The same instance is
        /// reused for every file of a batch.
        /// </summary>
        DataProcessing dataProcessing = null;
        /// <summary>
        /// True between SetControlEnableFalse and SetControlEnableTrue. FormClosing reads it to
        /// decide whether closing must ask first and cancel the run.
        /// </summary>
        bool IsProcess = false;
        /// <summary>
        /// These three feed the progress bar caption, and CurrentFileName also prefixes error
        /// messages. They are written on the background task and read on the UI thread.
        /// </summary>
        int TotalCount = 0;
        int CurrentIndex = 0;
        string CurrentFileName = null;

        /// <summary>
        /// errList is filled by the error handler with file names. successList is filled by the
        /// success handler with output paths, which are later matched against TargetFilePath.
        /// </summary>
        List<string> errList = new List<string>();
        List<string> successList = new List<string>();

        /// <summary>
        /// Set only by FormClosing after the user confirms. The background loop checks it before
        /// each file and returns early, skipping the completion dialog.
        /// </summary>
        bool Cancel = false;

        public FormBatchImportLASto3DTiles()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the grid columns in code and wires drag-and-drop and custom drawing. It then
        /// creates the processing object, so OK must not run before Load.
        /// </summary>
        private void FormBatchImportLAS_Load(object sender, EventArgs e)
        {
            gridView.Columns.Clear();
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
            gridView.OptionsCustomization.AllowSort = false;
            gridView.OptionsCustomization.AllowFilter = false;
            gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;

            dataGridView.AllowDrop = true;
            dataGridView.DragDrop += new DragEventHandler(DataGridView_DragDrop);
            dataGridView.DragEnter += new DragEventHandler(DataGridView_DragEnter);

            gridView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(GridView_CustomDrawRowIndicator);
            gridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(GridView_CustomRowCellEdit);
            gridView.CustomDrawCell += GridView_CustomDrawCell;

            gridView.IndicatorWidth = 40;

            // The three text columns are made read-only by the loop below. The button column is
            // added after that loop so its AllowEdit can stay true and its buttons can be clicked.
            gridView.Columns.Add(new GridColumn() { Caption = "源数据路径", FieldName = "SourceFilePath", Visible = true, VisibleIndex = 1, Width = 120 });
            gridView.Columns.Add(new GridColumn() { Caption = "目标数据路径", FieldName = "TargetFilePath", Visible = true, VisibleIndex = 2, Width = 120 });
            gridView.Columns.Add(new GridColumn() { Caption = "投影信息", FieldName = "CoordinateInfoStr", Visible = true, VisibleIndex = 3, Width = 170 });

            gridView.RowHeight = 30;

            foreach (GridColumn col in gridView.Columns)
            {
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.AllowShowHide = false;
                col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
                col.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Center;
            }

            // Bound to Id, but the cell shows the button editor from CustomRowCellEdit instead of
            // the Id text. VisibleIndex 7 keeps it after the three text columns.
            var gcShape = new GridColumn() { Caption = "坐标系配置", FieldName = "Id", Visible = true, VisibleIndex = 7, Width = 80 };
            gridView.Columns.Add(gcShape);
            gcShape.OptionsColumn.AllowEdit = true;

            dataGridView.DataSource = lasFiles;


            dataProcessing = new DataProcessing();
            dataProcessing.successEventHandler += DataProcessing_successEventHandler;
            dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;
            dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;


            // Records running data only when BuriedMgr exists, inside CatchBuriedException. The
            // same pattern appears at the start and end of a batch.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5035, true);
            });
        }

        /// <summary>
        /// Paints the projection text red for rows whose IsRed is set. All other cells keep the
        /// default appearance.
        /// </summary>
        private void GridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "CoordinateInfoStr")
            {
                if (gridView.GetRow(e.RowHandle) is LasFileInfo item)
                {
                    if (item.IsRed)
                    {
                        e.Appearance.ForeColor = Color.Red;
                    }
                }
            }
        }

        private void GridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == "Id")
            {
                if (gridView.GetRow(e.RowHandle) is LasFileInfo item)
                {
                    // One button editor is kept per combination of the row's BtnCoodEnable and
                    // BtnCenterEnable flags, so enabled states differ per row.
                    var cost = this.InitGridButton(item);
                    e.RepositoryItem = cost;
                }
            }
        }
        /// <summary>
        /// Builds or reuses the two-button editor for a row. The key packs BtnCoodEnable into bit 0
        /// and BtnCenterEnable into bit 1. For example, true and false give 1, both true give 3,
        /// and a later row with the same flags gets the cached editor.
        /// </summary>
        private RepositoryItemButtonEdit InitGridButton(LasFileInfo lasFile)
        {
            int key = (lasFile.BtnCoodEnable ? 1 : 0) | (lasFile.BtnCenterEnable ? 2 : 0);
            if (gridButtonCache.TryGetValue(key, out var cached)) return cached;
            RepositoryItemButtonEdit rep = new RepositoryItemButtonEdit();
            rep.Buttons.Clear();
            // The text editor is disabled so the cell acts only as a button holder. Both button
            // click handlers act on the focused row, not on the editor's own value.
            rep.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            rep.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            rep.HideSelection = true;
            rep.AutoHeight = false;
            rep.Name = "repbuttons";
            rep.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;


            EditorButton button = new EditorButton(ButtonPredefines.Glyph, "坐标系配置", 30, lasFile.BtnCoodEnable, true, true, new EditorButtonImageOptions());
            button.ImageOptions.Image = Properties.Resources.坐标系配置icon;
            button.ToolTip = "工程坐标系配置";
            button.Click += EditorButton_Click;


            EditorButton centerButton = new EditorButton(ButtonPredefines.Glyph, "中心点", 30, lasFile.BtnCenterEnable, true, false, new EditorButtonImageOptions());
            centerButton.ImageOptions.Image = Properties.Resources.屏幕中心点;
            centerButton.ToolTip = "屏幕中心点";
            centerButton.Click += CenterButton_Click;


            rep.Buttons.AddRange(new EditorButton[] { button, centerButton });


            // The editor must be registered with the grid control before it can be used as a cell
            // editor.
            dataGridView.RepositoryItems.Add(rep);
            gridButtonCache[key] = rep;

            return rep;
        }

        /// <summary>
        /// Switches the focused row to the globe's current focal point. Any recommended or selected
        /// coordinate system is cleared, and the row is marked IsScreenCenter.
        /// </summary>
        private void CenterButton_Click(object sender, EventArgs e)
        {
            if (gridView.FocusedRowObject is LasFileInfo itemfom)
            {
                itemfom.RecommendCoordinateEntity = null;
                itemfom.SelectedCoordinateEntity = null;
                itemfom.IsScreenCenter = true;
                var lat = _globeControl.GlobeManipulator.Viewpoint.FocalPoint.Latitude;
                var lon = _globeControl.GlobeManipulator.Viewpoint.FocalPoint.Longitude;
                var height = _globeControl.GlobeManipulator.Viewpoint.FocalPoint.Height;
                // GeoPoint takes longitude first, then latitude and height.
                itemfom.CenterPoint = new GeoPoint(lon, lat, height);
                dataGridView.RefreshDataSource();
            }
        }

        /// <summary>
        /// Opens the coordinate dialog without blocking and disables this form until OneClose runs.
        /// Because the form is disabled, the focused row cannot change while the dialog is open.
        /// </summary>
        private void EditorButton_Click(object sender, EventArgs e)
        {
            if (gridView.FocusedRowObject is LasFileInfo itemfom)
            {
                var form = new FormCoordinateSetting(OneClose);
                form.ControlRibbonTreeEnable = false;
                // Preloads the dialog with the row's current coordinate system when one can be
                // converted.
                if (itemfom?.CoordinateEntity?.ToCoordinateInfo() != null) form.CurrentCoordinateInfo = itemfom?.CoordinateEntity?.ToCoordinateInfo();
                form.Show(this);
                this.Enabled = false;
            }
        }
        /// <summary>
        /// Callback from the per-row coordinate dialog. A null argument means nothing was chosen,
        /// but the form is re-enabled in both cases.
        /// </summary>
        private void OneClose(CoordinateInfo coordinateInfo)
        {
            if (coordinateInfo != null)
            {
                if (gridView.FocusedRowObject is LasFileInfo item)
                {
                    // A clone is stored, so the row's entity does not share an instance with the
                    // dialog's result.
                    item.SelectedCoordinateEntity = coordinateInfo.ToSQLCoordinateData().Clone();
                }
                dataGridView.RefreshDataSource();
            }
            this.Enabled = true;
        }


        /// <summary>
        /// Shows one-based row numbers in the indicator column, so row handle 0 is labelled 1.
        /// Negative handles keep their default text.
        /// </summary>
        private void GridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            e.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            if (e.Info.IsRowIndicator)
            {
                if (e.RowHandle >= 0)
                {
                    e.Info.DisplayText = (e.RowHandle + 1).ToString();
                }
            }
        }

        /// <summary>
        /// Screens the paths, resolves files with existing results, drops duplicates, and then
        /// builds one LasFileInfo per remaining path from its LAS header.
        /// </summary>
        private void AppendLasFileInfo(string[] lasPaths)
        {
            var checkLasFiles = CheckFile(lasPaths);

            var haveJsonFiles = checkLasFiles.Where(o => o.HasJson).ToList();
            // With two or more existing results, one dialog decides for the whole group. A single
            // file goes through the per-file Yes/No prompt below instead.
            if (haveJsonFiles.Count > 1)
            {
                string text = $"已选择的数据中，包含{haveJsonFiles.Count}个数据处理结果已存在，是否直接加载？";

                FrmLasMessageBox frm = new FrmLasMessageBox(text);
                frm.ShowDialog(this);

                var result = frm.LasDialogResult;
                // None drops these files from the batch. DirectlyLoad puts each one on the globe
                // and also drops it. Reprocess keeps them for conversion. Custom asks per file and
                // keeps only those answered with reprocess.
                if (result == LasMessageBoxDialogResult.None)
                {
                    foreach (var haveItem in haveJsonFiles)
                    {
                        checkLasFiles.Remove(haveItem);
                    }
                }
                else if (result == LasMessageBoxDialogResult.DirectlyLoad)
                {
                    foreach (var haveItem in haveJsonFiles)
                    {
                        haveItem.LasLoad = LasLoadType.DirectlyLoad;
                        haveItem.AddToGlobe();
                        checkLasFiles.Remove(haveItem);
                    }
                }
                else if (result == LasMessageBoxDialogResult.Reprocess)
                {
                    foreach (var item in haveJsonFiles)
                    {
                        item.LasLoad = LasLoadType.Reprocess;
                    }
                }
                else if (result == LasMessageBoxDialogResult.Custom)
                {
                    foreach (var item in haveJsonFiles)
                    {
                        item.LasLoad = LasLoadType.None;
                        CustomJsonFile(item);
                        if (item.LasLoad != LasLoadType.Reprocess)
                        {
                            checkLasFiles.Remove(item);
                        }
                    }
                }
            }
            else if (haveJsonFiles.Count == 1)
            {
                var item = haveJsonFiles[0];
                CustomJsonFile(item);
                if (item.LasLoad != LasLoadType.Reprocess)
                {
                    checkLasFiles.Remove(item);
                }
            }

            // Exists was set by CheckFile against the rows already in lasFiles. Such paths are
            // reported in one message and skipped.
            var existsFiles = checkLasFiles.Where(o => o.Exists).ToList();
            if (existsFiles.Count > 0)
            {
                string existsText = string.Join("、", existsFiles.Select(o => o.FileName));
                string text = $"{existsText}数据已存在列表中，请勿重复添加！";
                XtraMessageBox.Show(this, text, "提示", MessageBoxButtons.OK);
                foreach (var existsItem in existsFiles)
                {
                    checkLasFiles.Remove(existsItem);
                }
            }

            foreach (var lasPath in checkLasFiles)
            {
                var file = lasPath.FilePath;
                var lasFileInfo = GetLASFile(file);
                // EPSG codes above 10 are looked up in the coordinate table, and a code with no
                // match marks the row Error. Lower codes fall back to the WKT string in the
                // header.
                var epsgid = lasFileInfo.getEPSGCode();

                LasFileInfo item = new LasFileInfo();
                item.SourceFilePath = file;

                CoordinateSQLData coordinateSQLData = null;
                if (epsgid > 10)
                {
                    coordinateSQLData = CoordinateHelper.coordinates.Where(o => o.epsg == epsgid).FirstOrDefault()?.Clone();

                    if (coordinateSQLData == null)
                    {
                        item.OrginStatus = OrginStatus.Error;
                    }
                    else
                    {
                        item.OrginStatus = OrginStatus.Has;
                    }
                }
                else
                {
                    string str = lasFileInfo.getWKTGeoInfo();
                    // WKT strings longer than five characters are decoded. An empty string means
                    // no projection (None), and a string of one to five characters counts as
                    // Error.
                    if (str.Count() > 5)
                    {
                        coordinateSQLData = CoordinateHelper.decodeWKTstr(str);
                        if (coordinateSQLData == null)
                        {
                            item.OrginStatus = OrginStatus.Error;
                        }
                        else
                        {
                            item.OrginStatus = OrginStatus.Has;
                        }
                    }
                    else if (str.Length == 0)
                    {
                        item.OrginStatus = OrginStatus.None;
                    }
                    else
                    {
                        item.OrginStatus = OrginStatus.Error;
                    }
                }
                //地图中心点获取
                var lat = _globeControl.GlobeManipulator.Viewpoint.FocalPoint.Latitude;
                var lon = _globeControl.GlobeManipulator.Viewpoint.FocalPoint.Longitude;
                var height = _globeControl.GlobeManipulator.Viewpoint.FocalPoint.Height;
                //推荐工程坐标系方案
                if (coordinateSQLData == null && item.OrginStatus == OrginStatus.None)
                {
                    coordinateSQLData = GetCoordinateInfoByPointLoc(new GeoPoint(lon, lat, 0))?.ToSQLCoordinateData();
                    item.RecommendCoordinateEntity = coordinateSQLData;
                }
                else if (coordinateSQLData != null)
                {
                    item.OrginCoordinateEntity = coordinateSQLData;
                }
                //工程坐标判别与应用
                if (item.OrginCoordinateEntity == null)
                {
                    // Without an original projection, an x maximum below 100000 marks the data as
                    // local. For example, xmax 5234.7 sets IsPart, while a projected easting such
                    // as 438000 does not.
                    var maxx = GetMaxX(lasFileInfo);
                    item.IsPart = (maxx < 100000) ? true : false;
                }
                else
                {
                    item.IsPart = false;
                }
                //工程中心点应用
                item.CenterPoint = new GeoPoint(lon, lat, height);
                //判断数据类型
                item.SourceFileIsLonLat = GetSourceFileIsLonLat(lasFileInfo);
                lasFiles.Add(item);
            }
            dataGridView.RefreshDataSource();
        }

        /// <summary>
        /// Asks whether to load or reprocess one file with an existing result. Yes loads it onto
        /// the globe, No marks Reprocess, and Cancel leaves None, which the callers treat as
        /// removal.
        /// </summary>
        void CustomJsonFile(CheckLasFileInfo item)
        {
            item.LasLoad = LasLoadType.None;
            var args = MessageArgs.GetYesNo(this, "提示", item.FileName + "数据处理结果已存在，是否直接加载？", MessageBoxIcon.None, "直接加载", "重新处理");
            var result = XtraMessageBox.Show(args);
            if (result == DialogResult.Cancel)
            {
                item.LasLoad = LasLoadType.None;
            }
            else if (result == DialogResult.Yes)
            {
                item.LasLoad = LasLoadType.DirectlyLoad;
                item.AddToGlobe();
            }
            else if (result == DialogResult.No)
            {
                item.LasLoad = LasLoadType.Reprocess;
            }

        }


        /// <summary>
        /// Flags each path as already listed, using a case-sensitive ordinal comparison of
        /// SourceFilePath. It also flags it as having a result when a JSON file with the same name
        /// sits next to it, so C:\d\a.las looks for C:\d\a.json.
        /// </summary>
        private List<CheckLasFileInfo> CheckFile(string[] lasPaths)
        {
            List<CheckLasFileInfo> list = new List<CheckLasFileInfo>();
            foreach (var lasPath in lasPaths)
            {
                CheckLasFileInfo item = new CheckLasFileInfo()
                {
                    FilePath = lasPath,
                    Exists = false,
                    HasJson = false,
                };

                //check exists
                if (lasFiles.Exists(o => o.SourceFilePath.Equals(lasPath)))
                {
                    item.Exists = true;
                }

                //check json
                string jsonPath = System.IO.Path.ChangeExtension(lasPath, ".json");
                if (System.IO.File.Exists(jsonPath))
                {
                    item.HasJson = true;
                    item.JsonPath = jsonPath;
                }

                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Removes the first row matching each id. Ids with no row are ignored, and the grid is
        /// refreshed once at the end.
        /// </summary>
        private void RemoveLasFileInfo(string[] ids)
        {

            foreach (var id in ids)
            {
                LasFileInfo item = lasFiles.Where(o => o.Id == id).FirstOrDefault();
                if (item != null)
                {
                    lasFiles.Remove(item);
                }
            }
            dataGridView.RefreshDataSource();
        }

        private void RemoveAll()
        {
            this.lasFiles.Clear();
            dataGridView.RefreshDataSource();
        }

        /// <summary>
        /// Accepts a drop only when every dropped path ends in .las, in any letter case. The loop
        /// stops at the first other extension, and an empty drop list is also refused.
        /// </summary>
        private void DataGridView_DragEnter(object sender, DragEventArgs e)
        {
            var droppedItems = e.Data.GetData(DataFormats.FileDrop) as Array;
            if (droppedItems != null)
            {
                bool allLas = true;
                List<string> extensionNames = new List<string>();
                foreach (var item in droppedItems)
                {
                    var file = item?.ToString();
                    var extensionName = System.IO.Path.GetExtension(file);
                    extensionNames.Add(extensionName);

                    if (!".las".Equals(extensionName, StringComparison.OrdinalIgnoreCase))
                    {
                        allLas = false;
                        break;
                    }
                }

                if (extensionNames.Count == 0)
                {
                    e.Effect = DragDropEffects.None;
                }
                else if (allLas)
                {
                    // DragDrop acts only when the effect is Link, so this value is what lets the
                    // drop through.
                    e.Effect = DragDropEffects.Link;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Passes every dropped path to AppendLasFileInfo. DragEnter has already limited the drop
        /// to .las files.
        /// </summary>
        private void DataGridView_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.Link)
            {
                var arrary = e.Data.GetData(DataFormats.FileDrop) as Array;
                if (arrary != null)
                {
                    List<string> lasPaths = new List<string>();
                    foreach (var arrItem in arrary)
                    {
                        var file = arrItem?.ToString();
                        lasPaths.Add(file);
                    }
                    AppendLasFileInfo(lasPaths.ToArray());
                }
            }
        }

        private void button_AddData_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Multiselect = true;
            dialog.Filter = "支持格式（*.las)|*.las";

            if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                AppendLasFileInfo(dialog.FileNames);
            }
        }

        /// <summary>
        /// Adds the .las files found directly in the chosen folder; the search does not go into
        /// subfolders. The wait cursor covers the header reads and any prompts.
        /// </summary>
        private void button_AddDir_Click(object sender, EventArgs e)
        {
            VistaFolderBrowserDialog folderBrowserDialog = new VistaFolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(folderBrowserDialog.SelectedPath);
                var tifFiles = info.GetFiles("*.las");
                var lasPaths = tifFiles.Select(o => o.FullName).ToArray();
                AppendLasFileInfo(lasPaths);
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Collects the Ids of the selected rows first and removes them afterwards, so the row
        /// handles are all read before the list changes.
        /// </summary>
        private void button_removeSelect_Click(object sender, EventArgs e)
        {
            List<string> ids = new List<string>();
            var indexs = gridView.GetSelectedRows();
            for (var i = indexs.Length - 1; i >= 0; i--)
            {
                if (gridView.GetRow(indexs[i]) is LasFileInfo item)
                {
                    ids.Add(item.Id);
                }
            }
            RemoveLasFileInfo(ids.ToArray());
        }

        private void button_removeAll_Click(object sender, EventArgs e)
        {
            RemoveAll();
        }

        /// <summary>
        /// Opens the coordinate dialog for all rows. The form stays disabled until AllColse runs.
        /// </summary>
        private void simpleButtonSetCoord_Click(object sender, EventArgs e)
        {
            var form = new FormCoordinateSetting(AllColse);
            form.ControlRibbonTreeEnable = false;
            form.Show(this);
            this.Enabled = false;
        }
        /// <summary>
        /// Applies the chosen system as a clone to every row that is neither lon/lat data nor
        /// carrying an original projection. Rows with a header projection keep it.
        /// </summary>
        private void AllColse(CoordinateInfo obj)
        {
            if (obj != null)
            {
                foreach (var lasFile in lasFiles)
                {
                    if (!lasFile.SourceFileIsLonLat && lasFile.OrginCoordinateEntity == null)
                    {
                        lasFile.SelectedCoordinateEntity = obj.ToSQLCoordinateData().Clone();
                    }
                }
                dataGridView.RefreshDataSource();
            }
            this.Enabled = true;
        }

        /// <summary>
        /// startCheck is called here before the info is returned, and only after that do the
        /// callers read the EPSG code, the WKT string and the data range.
        /// </summary>
        private PribeVikLasFileInfo GetLASFile(string fileName)
        {
            PribeVikLasFileInfo lasInfo = new PribeVikLasFileInfo();
            lasInfo.FilePath = fileName;
            lasInfo.startCheck();
            return lasInfo;
        }

        /// <summary>
        /// Checks that every distinct output folder is writable, then converts the rows in order on
        /// a background task. With an empty list nothing happens.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            //判断输出文件夹是否有读写权限
            if (lasFiles.Count == 0)
            {
            }
            else
            {
                // Folders are compared case-insensitively, and empty or null directory names are
                // skipped, so each folder is checked once.
                var targetPaths = lasFiles.Select(f => System.IO.Path.GetDirectoryName(f.TargetFilePath)).Where(d => !string.IsNullOrEmpty(d)).Distinct(StringComparer.OrdinalIgnoreCase);
                foreach (var targetPath in targetPaths)
                {
                    // Retry runs the check again. Close returns and abandons the whole batch
                    // before any control is disabled.
                    while (!FileHelper.CanWriteToFolder(targetPath))
                    {
                        var args = MessageArgs.GetYesCancel(this, "提示", "<b>无写入权限</b><br><br>需在同目录生成索引，当前路径无写入\r\n权限；可联系管理员授权！", MessageBoxIcon.None, "重试", "关闭");
                        var result = XtraMessageBox.Show(args);
                        if (result == DialogResult.Yes)
                        {
                            continue;
                        }
                        return;
                    }
                }
                //处理
                SetControlEnableFalse();
                TotalCount = lasFiles.Count;
                CurrentIndex = 0;

                Task.Run(() =>
                {

                    GarneVex.Core.VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                    {
                        GarneVex.Core.VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5036, true);
                    });

                    try
                    {
                        // One file is converted per iteration. CurrentFileName is set before the
                        // call because the error handler reads it to label failures.
                        foreach (var item in lasFiles)
                        {
                            if (Cancel)
                            {
                                return;
                            }

                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                progressBar_All.EditValue = 0;
                            }));
                            CurrentFileName = item.FileName;
                            CurrentIndex++;

                            bool isPart = false;
                            // The local-coordinates flag is passed only when the row has neither
                            // an original nor a selected coordinate system.
                            if (item.OrginCoordinateEntity == null && item.SelectedCoordinateEntity == null)
                            {
                                isPart = item.IsPart ? true : false;
                            }

                            bool IsScreenCenter = item.IsScreenCenter;

                            // Without any coordinate entity, the screen center is used even if the
                            // row was not explicitly set to it.
                            if (item.CoordinateEntity == null)
                            {
                                IsScreenCenter = true;
                            }

                            dataProcessing.ProcessingLASto3DTiles(item.SourceFilePath, item.TargetFilePath,
                                item.CoordinateEntity?.ToCoordinateInfo(), item.CenterPoint, IsScreenCenter, isPart, item.SourceFileIsLonLat);
                        }

                        // Reports failures first, then asks whether to load the successful
                        // results. Each success path is matched back to its row through
                        // TargetFilePath. The form closes whatever the answer is.
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            if (errList.Count > 0)
                            {
                                XtraMessageBox.Show(this, String.Join("、", errList) + "数据异常，未处理成功。如有问题，可联系官方客服。", "提示", MessageBoxButtons.OK);
                            }
                            if (successList.Count > 0)
                            {
                                var args = XtraMessageBox.Show(this, "处理完成，是否加载到三维场景中？", "提示", MessageBoxButtons.OKCancel);
                                if (args == DialogResult.OK)
                                {
                                    foreach (var item in successList)
                                    {
                                        var dataItem = lasFiles.Where(o => o.TargetFilePath == item).FirstOrDefault();
                                        if (dataItem != null)
                                        {
                                            dataItem.AddToGlobe();
                                        }
                                    }
                                    this.Close();
                                }
                                else
                                {
                                    this.Close();
                                }
                            }
                            else
                            {
                                this.Close();
                            }
                        }));
                    }
                    catch (Exception ex)
                    {
                        // An exception ends the whole loop, and the message names the file in
                        // progress when one is known.
                        string errText = (string.IsNullOrEmpty(CurrentFileName) ? "" : CurrentFileName + "：") + "数据导入处理失败";
                        VelviVio.Instance.LogManager.Logger.Error(errText, ex);
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            XtraMessageBox.Show(this, errText, "提示", MessageBoxButtons.OK);
                        }));
                    }
                    finally
                    {
                        // This block runs on a thread-pool thread, so InvokeRequired is true there
                        // and the controls are re-enabled on the UI thread.
                        if (this.InvokeRequired)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                this.SetControlEnableTrue();
                            }));
                        }
                    }

                    GarneVex.Core.VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                    {
                        GarneVex.Core.VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5037, true);
                    });
                });
            }
        }

        /// <summary>
        /// Treats the data as longitude/latitude when the x extent is under 0.1. For example, x
        /// from 116.30 to 116.35 gives 0.05 and returns true, while projected metres rarely span so
        /// little.
        /// </summary>
        private bool GetSourceFileIsLonLat(PribeVikLasFileInfo lasInfo)
        {
            double xmin, xmax, ymin, ymax, zmin, zmax;

            lasInfo.getDataRange(out xmin, out xmax, out ymin, out ymax, out zmin, out zmax);

            double diffreneceValue = xmax - xmin;
            if (diffreneceValue < 0.1d)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the full data range but returns only the x maximum, which is used for the
        /// local-coordinates test.
        /// </summary>
        private double GetMaxX(PribeVikLasFileInfo item)
        {
            double xmin, xmax, ymin, ymax, zmin, zmax;

            item.getDataRange(out xmin, out xmax, out ymin, out ymax, out zmin, out zmax);
            return xmax;
        }

        /// <summary>
        /// Maximum 100 matches the value the success handler writes when a file finishes. The
        /// Cancel button stays enabled so the run can still be stopped by closing.
        /// </summary>
        private void SetControlEnableFalse()
        {
            IsProcess = true;
            progressBar_All.EditValue = 0;
            progressBar_All.Visible = true;
            progressBar_All.Properties.Maximum = 100;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            button_OK.Enabled = false;
            button_AddData.Enabled = false;
            button_AddDir.Enabled = false;
            button_removeAll.Enabled = false;
            button_removeSelect.Enabled = false;
            simpleButtonSetCoord.Enabled = false;
            dataGridView.Enabled = false;
        }
        private void SetControlEnableTrue()
        {
            IsProcess = false;
            dataGridView.Enabled = true;
            button_OK.Enabled = true;
            button_AddData.Enabled = true;
            button_AddDir.Enabled = true;
            button_removeAll.Enabled = true;
            button_removeSelect.Enabled = true;
            simpleButtonSetCoord.Enabled = true;
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Picks the 3-degree zone meridian nearest the longitude and returns a copy of the first
        /// matching table entry with type 0 and "2000" in its datum name. For longitude 116.4, the
        /// cast gives 116, integer division gives zone 38, 114 is 2.4 away and 117 is 0.6 away, so
        /// meridian 117 is used.
        /// </summary>
        private CoordinateInfo GetCoordinateInfoByPointLoc(GeoPoint point3D)
        {
            double lng = point3D.Longitude;
            int zone = (int)lng / 3;
            double centerLong = Math.Abs(zone * 3 - lng) > Math.Abs(zone * 3 + 3 - lng) ? (zone + 1) * 3 : zone * 3;
            var list = CoordinateHelper.coordinates.FindAll(item => item.type == 0 && item.meridian == centerLong && item.datum_cn_name.Contains("2000"));
            var firstMatch = list.FirstOrDefault();

            var matchCopy = firstMatch?.Clone();

            return matchCopy?.ToCoordinateInfo();
        }

        /// <summary>
        /// Logs the failure with the current file name and the exception when there is one, and
        /// records that file in errList.
        /// </summary>
        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            string str = string.IsNullOrEmpty(e.ErrorInfo) ? "数据导入处理失败" : e.ErrorInfo;
            if (!string.IsNullOrEmpty(CurrentFileName)) str = CurrentFileName + "：" + str;
            if (e.Exception != null) VelviVio.Instance.LogManager.Logger.Error(str, e.Exception);
            else VelviVio.Instance.LogManager.Logger.Error(str);

            errList.Add(CurrentFileName);
        }

        /// <summary>
        /// Progress arrives off the UI thread, so the bar is updated through BeginInvoke.
        /// </summary>
        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                progressBar_All.EditValue = e.CurrentSingleStep;
            }));
        }

        /// <summary>
        /// Stores the first output path for the completion step, which matches it against
        /// TargetFilePath. It also fills the bar for this file.
        /// </summary>
        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            successList.Add(e.FilePath[0]);

            BeginInvoke(new MethodInvoker(() =>
            {
                progressBar_All.EditValue = 100;
            }));
        }

        /// <summary>
        /// The caption shows the current file, its position in the batch and the raw bar value. For
        /// example, the second of five files reads "(2/5)". It stays empty until the first file
        /// starts.
        /// </summary>
        private void progressBar_All_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (CurrentIndex > 0)
                e.DisplayText = $"{CurrentFileName}（{CurrentIndex}/{TotalCount}）数据转换中，请稍候...({e.Value})";
            else
                e.DisplayText = "";
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// While a batch runs, confirming the close sets Cancel and calls Escape so the loop stops
        /// at its next check. Declining cancels the close.
        /// </summary>
        private void FormBatchImportLAS_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.IsProcess)
            {
                var result = XtraMessageBox.Show(this, "数据正在处理中，是否确定关闭处理窗口？", "提示", MessageBoxButtons.OKCancel);

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    this.Cancel = true;
                    dataProcessing.Escape();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Detaches the handlers so the processing object no longer calls into this closed form.
        /// </summary>
        private void FormBatchImportLASto3DTiles_FormClosed(object sender, FormClosedEventArgs e)
        {
            dataProcessing.successEventHandler -= DataProcessing_successEventHandler;
            dataProcessing.processBarEventHandler -= DataProcessing_processBarEventHandler;
            dataProcessing.errorEventHandler -= DataProcessing_errorEventHandler;
        }
    }
}
