/*
 * Collects LAS point-cloud files in a grid, works out a coordinate system for each one, and then
 * converts them one after another on a background task, with progress and results sent back to the
 * UI. Files come in through the file dialog, the folder picker or drag-and-drop, and all three
 * routes call AppendLasFileInfo. That method first screens out duplicates and existing .json
 * results, then reads each file's EPSG code or WKT to set its origin status and coordinate entity.
 * The row buttons and the bulk coordinate dialog fill in coordinates for rows that lack them, and
 * the form stays disabled until the child dialog calls back. Clicking OK passes the list to
 * DataProcessing, whose success, progress and error events fill successList and errList and move
 * the progress bar; closing the form mid-run sets Cancel and calls Escape.
 */
#pragma warning disable CA1416

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FormBatchImportLASto3DTiles : Controls.FormBase.XtraFormBase
    {
        /// <summary>
        /// Globe 控件
        /// </summary>
        Core.SceneControl _globeControl = Core.GarneVex.Instance.MainForm.GlobeControl;

        /// <summary>
        /// Backing list bound as the grid's DataSource in Load. Every add or remove changes it in
        /// place and then calls RefreshDataSource so the grid redraws. The worker task in
        /// button_OK_Click iterates this same list.
        /// </summary>
        private List<DalnoLin.BasePlugin.Classes.LasFileInfo> lasFiles = new List<Classes.LasFileInfo>();

        /// <summary>
        /// Created in Load, so it is null until the form has loaded. button_OK_Click, FormClosing
        /// and FormClosed all use it and rely on Load having run first.
        /// </summary>
        private DalnoLin.DataProcessingBuilder.DataProcessing dataProcessing = null;
        /// <summary>
        /// True from SetControlEnableFalse until SetControlEnableTrue. FormClosing reads it to
        /// decide whether to ask for confirmation before closing.
        /// </summary>
        private bool IsProcess = false;
        /// <summary>
        /// The error event adds the name of the file being processed at that moment. The list is
        /// read once after the loop ends, so that all failures appear in one message.
        /// </summary>
        List<string> errList = new List<string>();
        /// <summary>
        /// Holds the first path from each success event. After processing, each entry is matched
        /// against TargetFilePath to find the row to add to the globe.
        /// </summary>
        List<string> successList = new List<string>();
        /// <summary>
        /// Set only by FormClosing after the user confirms. The worker loop checks it before each
        /// file and stops when it is true.
        /// </summary>
        private bool Cancel = false;
        /// <summary>
        /// The total count, current index and current file name are written on the worker thread
        /// and read by progressBar_All_CustomDisplayText to build the bar's text.
        /// </summary>
        private int TotalCount;//加载总数
        /// <summary>
        /// Starts at 0 and is incremented before each file, so it reads 1..TotalCount while a file
        /// runs. A value of 0 blanks the progress text.
        /// </summary>
        private int CurrentIndex;//当前序号
        /// <summary>
        /// Also the value the error handler adds to errList, so an error is recorded against
        /// whichever file the loop started last.
        /// </summary>
        private string CurrentFileName;//当前加载文件名
        /// <summary>
        /// Coordinate-column editors keyed by a two-bit flag value from 0 to 3, built in
        /// InitGridButton. At most four editors are created, however many rows the grid has.
        /// </summary>
        private Dictionary<int, DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit> gridButtonCache = new Dictionary<int, DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit>();
        public FormBatchImportLASto3DTiles()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Replaces the grid's columns with four fixed ones and wires drag-and-drop and the custom
        /// draw and edit handlers. It then binds lasFiles, creates the DataProcessing instance and
        /// subscribes to its three events.
        /// </summary>
        private void FormBatchImportLAS_Load(object sender, EventArgs e)
        {
            //导入必须清除自动模式生成的列
            this.gridView.Columns.Clear();
            //允许多选
            this.gridView.OptionsSelection.MultiSelect = true;
            //多选方式，基于行选择
            this.gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
            //禁用列的排序
            this.gridView.OptionsCustomization.AllowSort = false;
            //禁用列的筛选
            this.gridView.OptionsCustomization.AllowFilter = false;
            //禁用矩形焦点
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;

            // DragEnter sets the drop effect, and DragDrop only adds files when that effect is
            // Link, so the two handlers must agree.
            this.dataGridView.AllowDrop = true;
            this.dataGridView.DragDrop += DataGridView_DragDrop;
            this.dataGridView.DragEnter += DataGridView_DragEnter;
            //自定义行标头单元格的可视化外观
            this.gridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.GridView_CustomDrawRowIndicator);
            //自定义单元格编辑器
            this.gridView.CustomRowCellEdit += GridView_CustomRowCellEdit;
            //绘制单元格时触发
            this.gridView.CustomDrawCell += GridView_CustomDrawCell;
            // Widened so the 1-based row numbers written by GridView_CustomDrawRowIndicator fit.
            this.gridView.IndicatorWidth = 40;//默认是30

            // These three columns bind by FieldName to LasFileInfo properties. The loop below
            // makes them read-only and locks their visibility.
            this.gridView.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn() { Caption = "源数据路径", FieldName = "SourceFilePath", Visible = true, VisibleIndex = 1,Width=120 });
            this.gridView.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn() { Caption = "目标数据路径", FieldName = "TargetFilePath", Visible = true, VisibleIndex = 2, Width = 120 });
            // GridView_CustomDrawCell turns this column's text red for rows whose IsRed is set.
            this.gridView.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn() { Caption = "投影信息", FieldName = "CoordinateInfoStr", Visible = true, VisibleIndex = 3, Width = 170 });
            this.gridView.RowHeight = 30;

            //其他列初始化属性设置
            foreach (DevExpress.XtraGrid.Columns.GridColumn item in this.gridView.Columns)
            {
                item.OptionsColumn.AllowEdit = false;//列的锁定属性，不允许编辑
                item.OptionsColumn.AllowShowHide = false;//列的锁定属性，不允许显示
                item.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                item.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            }

            // The button column is added after the read-only loop so that it keeps AllowEdit. Its
            // FieldName is Id, but GridView_CustomRowCellEdit swaps in the cached button editor
            // for each row.
            DevExpress.XtraGrid.Columns.GridColumn col = new DevExpress.XtraGrid.Columns.GridColumn() { Caption = "坐标系配置", FieldName = "Id", Visible = true, VisibleIndex = 7, Width = 80 };
            this.gridView.Columns.Add(col);
            // Editing has to stay allowed here, otherwise clicks would not reach the editor
            // buttons.
            col.OptionsColumn.AllowEdit = true;

            // A plain List raises no change notifications, so the grid only shows changes to
            // lasFiles after RefreshDataSource. Every method that changes the list calls it.
            this.dataGridView.DataSource = lasFiles;

            //初始化数据处理类
            dataProcessing = new DalnoLin.DataProcessingBuilder.DataProcessing();
            // The progress and success handlers update the bar only through BeginInvoke, so these
            // events can be raised from the worker task started in button_OK_Click.
            dataProcessing.successEventHandler += DataProcessing_successEventHandler;
            dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;
            dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;

            //数据埋点
            Core.GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                // Records that the module was opened. The ?. skips the whole call when BuriedMgr
                // is null.
                Core.GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL((int)Buried.EBUriedIdentifyID.PointCloudModule, true);
            });
        }

        /// <summary>
        /// Recolors only the coordinate-info column; all other cells keep their default appearance.
        /// </summary>
        private void GridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "CoordinateInfoStr")
            {
                // GetRow can return null for a handle without a data row, so the null check guards
                // the IsRed read.
                var rowValue = gridView.GetRow(e.RowHandle) as Classes.LasFileInfo;
                if (rowValue != null)
                {
                    // The rule behind IsRed lives in LasFileInfo; here it only selects the red
                    // text.
                    if (rowValue.IsRed)
                    {
                        e.Appearance.ForeColor = Color.Red;
                    }
                }
            }
        }

        private void GridView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // One editor is kept per combination of the row's flags, so each row's buttons take
            // their enabled state from that row's flags at that moment.
            if (e.Column.FieldName == "Id")
            {
                // Rows without a LasFileInfo keep the column's default editor.
                var rowValue = gridView.GetRow(e.RowHandle) as Classes.LasFileInfo;
                if (rowValue != null)
                {
                    var rb = InitGridButton(rowValue);
                    e.RepositoryItem = rb;
                }
            }
        }
        /// <summary>
        /// 坐标系配置列编辑按钮
        /// </summary>
        /// <param name="lasFile"></param>
        /// <returns></returns>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit InitGridButton(Classes.LasFileInfo lasFile)
        {
            // Packs the two flags into one key: the coordinate button adds 1 and the center button
            // adds 2. For example, coordinate on and center off gives 1, and both on gives 3. Rows
            // with the same pair of flags share one editor.
            int key = (lasFile.BtnCoodEnable ? 1 : 0) | (lasFile.BtnCenterEnable ? 2 : 0);
            // Reusing the cached editor avoids creating and registering a new repository item each
            // time the event fires for a cell.
            if (gridButtonCache.TryGetValue(key, out var cached)) return cached;
            DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            // Removes the editor's default button so that only the two buttons added below remain.
            repositoryItemButtonEdit.Buttons.Clear();
            // Blocks text input, so the cell only hosts the buttons and shows no editable text.
            repositoryItemButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repositoryItemButtonEdit.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            repositoryItemButtonEdit.HideSelection = true;
            repositoryItemButtonEdit.AutoHeight = false;
            repositoryItemButtonEdit.Name = "repbuttons";
            repositoryItemButtonEdit.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

            // The enabled state comes from the same flags that formed the cache key, so a cached
            // editor is correct for every row with that key.
            DevExpress.XtraEditors.Controls.EditorButton btnAdd = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "坐标系配置", 30, lasFile.BtnCoodEnable, true, true);
            btnAdd.ImageOptions.Image = Properties.Resources.坐标系配置icon;
            btnAdd.ToolTip = "工程坐标系配置";
            // Both click handlers act on the focused row, because an editor shared between rows
            // has no row of its own.
            btnAdd.Click += EditorButton_Click;

            DevExpress.XtraEditors.Controls.EditorButton btnAdd1 = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "中心点", 30, lasFile.BtnCenterEnable, true, false);
            btnAdd1.ImageOptions.Image = Properties.Resources.屏幕中心点;
            btnAdd1.ToolTip = "屏幕中心点";
            btnAdd1.Click += CenterButton_Click;

            repositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { btnAdd, btnAdd1 });
            this.dataGridView.RepositoryItems.Add(repositoryItemButtonEdit);
            // Cached after creation, so the next row with this key returns early at the
            // TryGetValue check.
            gridButtonCache[key] = repositoryItemButtonEdit;
            return repositoryItemButtonEdit;
        }
        /// <summary>
        /// Switches the focused row to screen-center placement. It clears both the recommended and
        /// the selected coordinate entity and uses the camera's longitude and latitude, with zero
        /// height, as the center.
        /// </summary>
        private void CenterButton_Click(object sender, EventArgs e)
        {
            var lasFile = this.gridView.FocusedRowObject as Classes.LasFileInfo;
            if (lasFile != null)
            {
                lasFile.RecommendCoordinateEntity = null;
                lasFile.SelectedCoordinateEntity = null;
                lasFile.IsScreenCenter = true;
                //取当前视角的中心位置
                double cameraLat = _globeControl.Globe.CameraState.Latitude;
                double cameraLong = _globeControl.Globe.CameraState.Longitude;
                // The point is built as (longitude, latitude, height). GetCoordinateInfoByPointLoc
                // likewise reads X as longitude.
                lasFile.CenterPoint = new GeoScene.Data.GSOPoint3d(cameraLong, cameraLat, 0);
                // Redraws the grid so the row's coordinate info and button state reflect the
                // cleared entities.
                this.dataGridView.RefreshDataSource();
            }
        }
        /// <summary>
        /// 坐标系配置保存
        /// </summary>
        /// <param name="coordinateEntity"></param>
        private void OneClose(DataProcessingBuilder.CoordinateSystem.CoordinateEntity coordinateEntity)
        {
            // Callback from FormCoordinateSetting. Both branches re-enable the form that
            // EditorButton_Click disabled, so the form is restored even when no entity comes back.
            if (coordinateEntity != null)
            {
                var lasFile = this.gridView.FocusedRowObject as Classes.LasFileInfo;
                if (lasFile != null)
                {
                    // The focused row is still the one whose button opened the dialog, because
                    // this form is disabled while the dialog is open.
                    lasFile.SelectedCoordinateEntity = coordinateEntity.Clone();
                }
                this.dataGridView.RefreshDataSource();
                this.Enabled = true;
            }
            else
            {
                this.Enabled = true;
            }
        }

        private void EditorButton_Click(object sender, EventArgs e)
        {
            var item = this.gridView.FocusedRowObject as Classes.LasFileInfo;
            if (item != null)
            {
                // The dialog is shown modeless with this form as owner, and this form is disabled
                // instead of using ShowDialog. It stays disabled until OneClose runs.
                var fm = new Forms.Builder.FormCoordinateSetting(OneClose);
                // Seeds the dialog with the row's effective CoordinateEntity; how that property is
                // chosen is defined in LasFileInfo.
                fm.CurrentCoordinateEntity = item.CoordinateEntity;
                fm.Show(this);
                this.Enabled = false;
            }
        }
        /// <summary>
        /// 设置序号
        /// </summary>
        private void GridView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            // Row handles are 0-based, so handle 0 displays as "1". Negative handles keep their
            // default text.
            e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            e.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            if (e.Info.IsRowIndicator)
            {
                if (e.RowHandle >= 0)
                {
                    e.Info.DisplayText = (e.RowHandle+1).ToString();
                }
            }
        }
        /// <summary>
        /// 追加Las文件
        /// </summary>
        /// <param name="lasPaths"></param>
        private void AppendLasFileInfo(string[] lasPaths)
        {
            //文件判重
            //1.如果ID存在，则本次加载不再继续。
            //2.如果本地存在对应json文件，则快速加载，不再继续。
            //3.如果指定目录，但路径下存在重名文件，则给出提示选择是否覆盖
            var chekced = CheckFile(lasPaths);
            //检测json文件
            var jsons = chekced.Where(o => o.HasJson).ToList();
            // Two or more existing results lead to one batch dialog. A single result skips it and
            // goes straight to the per-file prompt further down.
            if (jsons.Count > 1)//批量存在
            {
                string msg = string.Format("已选择的数据中，包含{0}个数据处理结果已存在，是否直接加载？", jsons.Count);
                var dlg = new FrmLasMessageBox(msg);
                dlg.ShowDialog(this);
                // Every item removed from chekced here is left out of the row-building loop at the
                // end.
                if (dlg.LasDialogResult == LasMessageBoxDialogResult.None)//不继续
                {
                    foreach (var item in jsons)
                    {
                        chekced.Remove(item);
                    }
                }
                else if (dlg.LasDialogResult == LasMessageBoxDialogResult.DirectlyLoad)//直接加载所有
                {
                    // Loaded results are added to the globe at once and leave chekced, so they are
                    // never queued for conversion.
                    foreach (var item in jsons)
                    {
                        item.LasLoad = LasLoadType.DirectlyLoad;
                        item.AddToGlobe();
                        chekced.Remove(item);
                    }
                }
                else if (dlg.LasDialogResult == LasMessageBoxDialogResult.Reprocess)//重新处理所有
                {
                    // Items marked for reprocessing stay in chekced and become ordinary rows
                    // below.
                    foreach (var item in jsons)
                    {
                        item.LasLoad = LasLoadType.Reprocess;
                    }
                }
                else if (dlg.LasDialogResult == LasMessageBoxDialogResult.Custom)//自定义
                {
                    // Asks about each file in turn; only files answered with reprocess stay in
                    // chekced.
                    foreach (var item in jsons)
                    {
                        item.LasLoad = LasLoadType.None;//清空设置
                        CustomJsonFile(item);//逐个输出判断
                        if (item.LasLoad != LasLoadType.Reprocess) //如果不是重新，则移除掉
                        {
                            chekced.Remove(item);
                        }
                    }
                }
            }
            else if (jsons.Count == 1)
            {
                // With exactly one existing result, the user is asked about that file directly.
                var json = jsons[0];
                CustomJsonFile(json);//逐个输出判断
                if (json.LasLoad != LasLoadType.Reprocess)
                {
                    chekced.Remove(json);
                }
            }
            //检查同ID的情况
            var ids= chekced.Where(o => o.Exists).ToList();
            if (ids.Count > 0)
            {
                // Builds the file names of all duplicates into a single message, so the user sees
                // one dialog however many duplicates there are.
                string names = string.Join("、", ids.Select(o => o.FileName));
                string msg = names + "数据已存在列表中，请勿重复添加！";
                DevExpress.XtraEditors.XtraMessageBox.Show(this, msg, "提示", MessageBoxButtons.OK);
                foreach (var item in ids)
                {
                    chekced.Remove(item);
                }
            }
            // Each remaining entry becomes a new row. GetLASFile opens the file so its EPSG code,
            // WKT and data range can be read.
            foreach (var item in chekced)
            {
                string fileName = item.FilePath;
                var info = GetLASFile(fileName);
                // An EPSG code above 10 is looked up in the coordinate table: the status is Has if
                // found and Error if not. Otherwise the WKT decides the status.
                int epsgid = info.getEPSGCode();
                Classes.LasFileInfo lasFile = new Classes.LasFileInfo() { SourceFilePath = fileName };
                DataProcessingBuilder.CoordinateSystem.CoordinateEntity coordinate = null;
                if (epsgid > 10)//WKT里面的EPSGID 10及以下为无效值
                {
                    coordinate = DataProcessingBuilder.CoordinateSystem.CoordinateHelper.coordinates.Where(o => o.epsg == epsgid).FirstOrDefault()?.Clone();
                    if (coordinate == null)//数据库无法识别
                    {
                        lasFile.OrginStatus = Classes.OrginStatus.Error;
                    }
                    else
                    {
                        lasFile.OrginStatus = Classes.OrginStatus.Has;
                    };
                }
                else//识别不了Las里面的EPSGID，然后识别WKT
                {
                    //WKT是否为空
                    var wkt = info.getWKTGeoInfo();
                    // A WKT longer than 5 characters is decoded, giving Has or Error by the
                    // result. An empty WKT means None, and 1 to 5 characters counts as Error.
                    if (wkt.Count() > 5)
                    {
                        coordinate = DataProcessingBuilder.CoordinateSystem.CoordinateHelper.decodeWKTstr(wkt);
                        if (coordinate == null)//无法解析的wkt
                        {
                            lasFile.OrginStatus = Classes.OrginStatus.Error;
                        }
                        else
                        {
                            lasFile.OrginStatus = Classes.OrginStatus.Has;
                        }
                    }
                    else if (wkt.Length == 0)
                    {
                        lasFile.OrginStatus = Classes.OrginStatus.None;
                    }
                    else
                    {
                        lasFile.OrginStatus = Classes.OrginStatus.Error;
                    }
                }
                //当前视角的中心位置
                double cameraLat = _globeControl.Globe.CameraState.Latitude;
                double cameraLong = _globeControl.Globe.CameraState.Longitude;
                // Only files with no usable EPSG code and an empty WKT get a recommendation. An
                // Error status leaves coordinate null and OrginCoordinateEntity unset.
                if (coordinate == null && lasFile.OrginStatus == Classes.OrginStatus.None)//既不坐标系，WKT为空，自动填充
                {
                    // The recommendation goes into RecommendCoordinateEntity, not
                    // OrginCoordinateEntity. It stays null when no table entry matches the zone of
                    // the camera's longitude.
                    coordinate = GetCoordinateInfoByPointLoc(new GeoScene.Data.GSOPoint3d(cameraLong, cameraLat, 0))?.toCoordinateEntity();
                    lasFile.RecommendCoordinateEntity = coordinate;
                }
                else if (coordinate != null)
                {
                    lasFile.OrginCoordinateEntity = coordinate;
                }
                #region 判断坐标属于部分还是整体
                // Files without a recognised origin coordinate system are classed by extent,
                // including files that received a recommendation. For example, maxX 523.7 sets
                // IsPart, and maxX 438000 does not.
                if (lasFile.OrginCoordinateEntity == null)
                {
                    double maxX = GetMaxX(info);
                    lasFile.IsPart = maxX < 100000;
                }
                else
                {
                    lasFile.IsPart = false;
                }
                #endregion
                // Each new row starts with the camera position as its center. Within this form,
                // only the center button changes it afterwards.
                lasFile.CenterPoint = new GeoScene.Data.GSOPoint3d(cameraLong, cameraLat, 0);
                //判断数据是否为经纬度
                lasFile.SourceFileIsLonLat = GetSourceFileIsLonLat(info);
                lasFiles.Add(lasFile);
            }
            // One refresh after all additions, so the grid redraws once per batch rather than once
            // per file.
            this.dataGridView.RefreshDataSource();
        }
        /// <summary>
        /// Asks about one existing result. Yes adds it to the globe now, No marks it for
        /// reprocessing, and Cancel leaves it at None. Callers drop any item not marked Reprocess.
        /// The first assignment clears any state left by the batch dialog.
        /// </summary>
        private void CustomJsonFile(CheckLasFileInfo item)
        {
            item.LasLoad = LasLoadType.None;//清空设置
            //弹出询问框
            var dlgArg = DalnoLin.Controls.MessageArgs.GetYesNo(this, "点云数据导入", item.FileName + "数据处理结果已存在，是否直接加载？", MessageBoxIcon.None, "直接加载", "重新处理");
            //自定义弹框
            var answer = DevExpress.XtraEditors.XtraMessageBox.Show(dlgArg);
            if (answer == DialogResult.Cancel)
            {
                item.LasLoad = LasLoadType.None;
            }
            else if (answer == DialogResult.Yes)
            {
                item.LasLoad = LasLoadType.DirectlyLoad;
                item.AddToGlobe();
            }
            else if (answer == DialogResult.No)
            {
                item.LasLoad = LasLoadType.Reprocess;
            }
        }
        /// <summary>
        /// Builds one check record per path without touching the grid. Exists marks a path already
        /// in lasFiles, using an exact, case-sensitive string match. HasJson marks a file with the
        /// same name and a .json extension, so scan.las checks scan.json.
        /// </summary>
        private List<CheckLasFileInfo> CheckFile(string[] lasPaths)
        {
            List<CheckLasFileInfo> lst = new List<CheckLasFileInfo>();
            foreach (var lasPath in lasPaths)
            {
                CheckLasFileInfo checkLasFileInfo = new CheckLasFileInfo() { FilePath = lasPath, Exists = false, HasJson = false };
                //重名的判断
                if (this.lasFiles.Exists(o => o.SourceFilePath.Equals(lasPath)))
                {
                    checkLasFileInfo.Exists = true;
                }
                //判断本地是否存在对应的json文件
                var jsonpath = Path.ChangeExtension(lasPath, ".json");
                // A matching .json file is taken to be an earlier result; its path is stored so
                // the load options can use it.
                if (File.Exists(jsonpath))
                {
                    checkLasFileInfo.HasJson = true;
                    checkLasFileInfo.JsonPath = jsonpath;
                }
                lst.Add(checkLasFileInfo);
            }
            return lst;
        }
        /// <summary>
        /// Removes rows by Id rather than by row handle, so index shifts during removal do not
        /// matter. Ids that are not found are ignored.
        /// </summary>
        private void RemoveLasFileInfo(string[] ids)
        {
            foreach (var id in ids)
            {
                var item = this.lasFiles.Where(o => o.Id == id).FirstOrDefault();
                if (item != null)
                {
                    this.lasFiles.Remove(item);
                }
            }
            this.dataGridView.RefreshDataSource();
        }
        private void RemoveAll()
        {
            this.lasFiles.Clear();
            this.dataGridView.RefreshDataSource();
        }
        /// <summary>
        /// Accepts a drop only when every dropped path has a .las extension, compared
        /// case-insensitively. The loop stops at the first other extension, and an empty drop list
        /// gives no effect.
        /// </summary>
        private void DataGridView_DragEnter(object sender, DragEventArgs e)
        {
            //检查拖放数据中是否包含了文件列表
            var v = (Array)e.Data.GetData(DataFormats.FileDrop);
            if (v != null)
            {
                bool isLas = true;
                List<string> exs = new List<string>();
                foreach (var item in v)
                {
                    var file = item?.ToString();
                    var ex = Path.GetExtension(file);
                    exs.Add(ex);
                    if (!string.Equals(ex, ".las", StringComparison.OrdinalIgnoreCase))
                    {
                        isLas = false;
                        break;
                    }
                }
                if (exs.Count == 0)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                if (isLas)
                {
                    // Link is the exact effect that DataGridView_DragDrop checks before it adds
                    // the files.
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

        private void DataGridView_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.Link)
            {
                var v = (Array)e.Data.GetData(DataFormats.FileDrop);
                if (v != null)
                {
                    List<string> fileNames = new List<string>();
                    foreach (var item in v)
                    {
                        var name = item?.ToString();
                        fileNames.Add(name);
                    }
                    // Dropped paths go through the same screening as files chosen in the dialogs.
                    AppendLasFileInfo(fileNames.ToArray());
                }
            }
        }

        private void button_AddData_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            dlg.Filter = "支持格式（*.las)|*.las";
            // Multiple files may be selected; the filter shows only .las files.
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                AppendLasFileInfo(dlg.FileNames);
            }
        }

        /// <summary>
        /// Picks one folder and adds the .las files at its top level only, since GetFiles with just
        /// a pattern does not search subfolders. The wait cursor stays on while AppendLasFileInfo
        /// runs, including its prompts.
        /// </summary>
        private void button_AddDir_Click(object sender, EventArgs e)
        {
            var dlg = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
            dlg.IsFolderPicker = true;
            dlg.Multiselect = false;
            if (dlg.ShowDialog(this.Handle) == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
            {
                this.Cursor = Cursors.WaitCursor;
                DirectoryInfo dirInfo = new DirectoryInfo(dlg.FileName);
                FileInfo[] fileInfos = dirInfo.GetFiles("*.las");
                string[] lasPaths = fileInfos.Select(o => o.FullName).ToArray();
                AppendLasFileInfo(lasPaths);
                this.Cursor = Cursors.Default;
            }
        }

        private void button_removeSelect_Click(object sender, EventArgs e)
        {
            List<string> ids = new List<string>();
            // Collects the Ids of the selected rows first, then removes by Id, so removing rows
            // cannot change the handles still waiting to be read.
            var rowIndexs = this.gridView.GetSelectedRows();
            for (int i = rowIndexs.Length - 1; i >= 0; i--)
            {
                var lasFile = this.gridView.GetRow(rowIndexs[i]) as Classes.LasFileInfo;
                if (lasFile != null)
                {
                    ids.Add(lasFile.Id);
                }
            }
            RemoveLasFileInfo(ids.ToArray());
        }

        private void button_removeAll_Click(object sender, EventArgs e)
        {
            RemoveAll();
        }

        private void simpleButtonSetCoord_Click(object sender, EventArgs e)
        {
            // Opens the shared coordinate dialog for the whole list and disables the form until
            // AllColse runs.
            var fm = new Forms.Builder.FormCoordinateSetting(AllColse);
            fm.Show(this);
            this.Enabled = false;
        }

        /// <summary>
        /// Applies the chosen system only to rows that are not in longitude/latitude and have no
        /// origin coordinate system. Each such row gets its own Clone(). The form is re-enabled
        /// whether or not an entity came back.
        /// </summary>
        private void AllColse(DataProcessingBuilder.CoordinateSystem.CoordinateEntity obj)
        {
            if (obj != null)
            {
                foreach (var item in this.lasFiles)
                {
                    if (!item.SourceFileIsLonLat && item.OrginCoordinateEntity == null)
                    {
                        item.SelectedCoordinateEntity = obj.Clone();
                    }
                }
                this.dataGridView.RefreshDataSource();
            }
            this.Enabled = true;
        }

        #region 工具方法
        /// <summary>
        /// 获取Las文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private GeoScene.Globe.GSOLasFileInfo GetLASFile(string fileName)
        {
            // Opens the header info for one file, calling startCheck and then the file-type check,
            // before the caller reads its EPSG code, WKT and range.
            GeoScene.Globe.GSOLasFileInfo lasInfo = new GeoScene.Globe.GSOLasFileInfo();
            lasInfo.FilePath = fileName;
            lasInfo.startCheck();
            lasInfo.isDJIFile();
            return lasInfo;
        }
        #endregion
        /// <summary>
        /// Runs the conversion on a thread-pool task so the UI stays responsive. Controls are
        /// disabled before the task starts and re-enabled in its finally block through BeginInvoke.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // With an empty list nothing starts, so the controls stay enabled.
            if (lasFiles.Count == 0)
            {
                return;
            }
            SetControlEnableFalse();
            // Set before the task starts, so the progress text has a total from the first file
            // onwards.
            TotalCount = lasFiles.Count;
            CurrentIndex = 0;

            // From here on, UI updates go through BeginInvoke, because this code runs off the UI
            // thread.
            var task = System.Threading.Tasks.Task.Run(() =>
            {
                Core.GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    Core.GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL((int)Buried.EBUriedIdentifyID.PointCloudStartProcessing, true);
                });
                try
                {
                    //循环处理
                    foreach (var item in lasFiles)
                    {
                        // Checked between files, not during one. A file already running is left to
                        // the Escape call made in FormClosing. Returning here still runs the
                        // finally block.
                        if (Cancel)
                            return;

                        // Queues a reset of the bar to zero on the UI thread before each file.
                        var action = new Action(ResetProgressBar);
                        this.BeginInvoke(action);
                        CurrentFileName = item.FileName;
                        CurrentIndex++;
                        // IsPart is passed on only when the row has neither an origin nor a
                        // selected coordinate system; otherwise isPart stays false.
                        bool isPart = false;
                        if (item.OrginCoordinateEntity == null && item.SelectedCoordinateEntity == null)//无投影信息
                        {
                            isPart = item.IsPart;
                        }
                        bool isScreen = item.IsScreenCenter;
                        // When the row has no effective coordinate entity, screen-center placement
                        // is forced whatever IsScreenCenter holds.
                        if(item.CoordinateEntity == null)
                        {
                            isScreen = true;
                        }
                        // Converts one file at a time with a one-element path list. Outcomes reach
                        // successList and errList through the event handlers subscribed in Load.
                        dataProcessing.ProcessingLASto3DTiles(new List<string>() { item.SourceFilePath }, item.TargetFilePath, item.CoordinateEntity?.toCoordinateInfo(), item.CenterPoint, isScreen, isPart, item.SourceFileIsLonLat);
                    }
                    // Runs on the UI thread after the loop. It lists any failures, then offers to
                    // load the successes; every branch ends by closing the form.
                    var a1 = new Action(() =>
                    {
                        if (errList.Count > 0)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(this, string.Join("、", errList) + "数据异常，未处理成功。如有问题，可联系官方客服。", "提示", MessageBoxButtons.OK);
                        }

                        if (successList.Count > 0)
                        {
                            var dr = DevExpress.XtraEditors.XtraMessageBox.Show(this, "处理完成，是否加载到三维场景中？", "提示", MessageBoxButtons.OKCancel);
                            if (dr == DialogResult.OK)
                            {
                                // Subscribed before the models are added, so
                                // _globeControl_FlyOverEvent can adjust them once they are in the
                                // scene. The handler removes itself.
                                _globeControl.FlyOverEvent += _globeControl_FlyOverEvent;
                                foreach (var item in successList)
                                {
                                    //加载数据
                                    var model = lasFiles.Where(o => o.TargetFilePath == item).FirstOrDefault();
                                    // Rows are matched by TargetFilePath; a success path with no
                                    // matching row is skipped.
                                    if (model != null)
                                    {
                                        model.AddToGlobe();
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
                    });
                    // Queued rather than run directly, because the message boxes must be shown on
                    // the UI thread.
                    this.BeginInvoke(a1);
                    Core.GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
                    {
                        Core.GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL((int)Buried.EBUriedIdentifyID.PointCloudFinishProcessing, true);
                    });
                }
                catch (Exception ex)
                {
                    // Prefixes the message with the current file name when one is set, for example
                    // "a.las：" followed by the failure text.
                    string errText = (string.IsNullOrEmpty(CurrentFileName) ? "" : CurrentFileName + "：") + "数据导入处理失败";
                    Core.GarneVex.Instance.LogManager.Logger.Error(errText, ex);
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this, errText, "提示", MessageBoxButtons.OK);
                    }));
                }
                finally
                {
                    if (this.InvokeRequired)
                    {
                        // Re-enabling the controls is queued to the UI thread, because this block
                        // runs on the task thread.
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            SetControlEnableTrue();
                        }));
                    }
                }
            });
        }

        /// <summary>
        /// Runs on the first fly-over after loading. It calls SetTerrainPel on each loaded model.
        /// If any row then reports IsSetTerrainPel, it runs the terrain transparency action with
        /// 50, refreshes the globe and writes a warning to the output.
        /// </summary>
        private void _globeControl_FlyOverEvent(object sender, GeoScene.Globe.FlyOverEventArgs e)
        {
            //要移除，不然二次加载还会执行
            _globeControl.FlyOverEvent -= _globeControl_FlyOverEvent;
            //设置透明度
            foreach (var item in successList)
            {
                var model = lasFiles.Where(o => o.TargetFilePath == item).FirstOrDefault();
                if (model != null)
                {
                    model.SetTerrainPel();
                }
            }
            // One transparency action covers all loaded models, so it runs at most once however
            // many rows ask for it.
            if (lasFiles.Exists(o => o.IsSetTerrainPel))
            {
                //设置透明度
                DalnoLin.Core.GarneVex.Instance.RunAction(null, "DalnoLin.BasePlugin.CtrlActions.OnTerrainPellucidityCtrlAction", 50);
                _globeControl.Globe.Refresh();
                DalnoLin.Core.GarneVex.Instance.MainForm.Output("点云数据在地形以下，已自动开启50%地表透明度", Core.InfoType.Warning);
            }
            // base.Close raises FormClosing, but IsProcess is already false by now, so no
            // confirmation is asked.
            base.Close();
        }
        /// <summary>
        /// 判断原始点云数据是经纬度？或是投影坐标
        /// </summary>
        /// <param name="lasInfo"></param>
        /// <returns></returns>
        private bool GetSourceFileIsLonLat(GeoScene.Globe.GSOLasFileInfo lasInfo)
        {
            double minX;
            double maxX;
            double minY;
            double maxY;
            double minZ;
            double maxZ;
            // Treats the file as longitude/latitude when its X extent is under 0.1. For example, X
            // from 116.30 to 116.35 spans 0.05 and counts, while projected values spanning 120 do
            // not.
            lasInfo.getDataRange(out minX, out maxX, out minY, out maxY, out minZ, out maxZ);
            return maxX - minX < 0.1;
        }

        private double GetMaxX(GeoScene.Globe.GSOLasFileInfo item)
        {
            double minX;
            double maxX;
            double minY;
            double maxY;
            double minZ;
            double maxZ;
            // Reads the same data range but keeps only maxX, which AppendLasFileInfo compares with
            // 100000.
            item.getDataRange(out minX, out maxX, out minY, out maxY, out minZ, out maxZ);
            return maxX;
        }

        /// <summary>
        /// 推荐坐标系
        /// </summary>
        /// <param name="point3D"></param>
        /// <returns></returns>
        private DataProcessingBuilder.CoordinateSystem.CoordinateInfo GetCoordinateInfoByPointLoc(GeoScene.Data.GSOPoint3d point3D)
        {
            //只保留自动规则中的投影类型
            double lng = point3D.X;
            // Integer division picks the multiple of 3 at or below the longitude, and the next two
            // lines choose whichever of that and the next multiple is nearer. For example, 116.4
            // gives zoneIndex 38, distances 2.4 to 114 and 0.6 to 117, so centerLong is 117. On an exact
            // tie, such as 118.5, the lower multiple (117) wins because the test is strict.
            int zoneIndex = (int)lng / 3;
            double distanceToLower = Math.Abs(zoneIndex * 3 - lng);
            double distanceToUpper = Math.Abs(zoneIndex * 3 + 3 - lng);
            double centerLong = distanceToLower > distanceToUpper ? (zoneIndex + 1) * 3 : zoneIndex * 3;
            // Takes the first table entry with type 0, the computed central meridian and a
            // datum_cn_name containing "2000". The result is null when nothing matches.
            var coordinate = DataProcessingBuilder.CoordinateSystem.CoordinateHelper.coordinates.Find((item) => item.type == 0 && item.meridian == centerLong && item.datum_cn_name.Contains("2000"))?.Clone();
            return coordinate?.toCoordinateInfo();
        }
        #region InvokeEvent
        /// <summary>
        /// 控件全部设为false
        /// </summary>
        private void SetControlEnableFalse()
        {
            IsProcess = true;
            // The maximum is 100 to match the success handler, which sets the bar to 100 when a
            // file finishes.
            progressBar_All.EditValue = 0;
            progressBar_All.Visible = true;
            progressBar_All.Properties.Maximum = 100;
            this.Cursor = Cursors.WaitCursor;
            button_OK.Enabled = false;
            button_AddData.Enabled = false;
            button_AddDir.Enabled = false;
            button_removeAll.Enabled = false;
            button_removeSelect.Enabled = false;
            simpleButtonSetCoord.Enabled = false;
            // Disabling the grid also blocks the row buttons and drag-and-drop while processing
            // runs.
            dataGridView.Enabled = false;
        }
        private void SetControlEnableTrue()
        {
            // Undoes SetControlEnableFalse. The bar is left visible with its last value.
            IsProcess = false;
            dataGridView.Enabled = true;
            button_OK.Enabled = true;
            button_AddData.Enabled = true;
            button_AddDir.Enabled = true;
            button_removeAll.Enabled = true;
            button_removeSelect.Enabled = true;
            simpleButtonSetCoord.Enabled = true;
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// 错误事件
        /// </summary>
        private void DataProcessing_errorEventHandler(object sender, DataProcessingBuilder.DataProcessingErrorEventArgs e)
        {
            //错误日志记录
            errList.Add(CurrentFileName);
        }

        /// <summary>
        /// 进度条事件
        /// </summary>
        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBuilder.DataProcessingBarEventArgs e)
        {
            var action = new System.Windows.Forms.MethodInvoker(() =>
            {
                // The bar's Maximum is 100, so CurrentSingleStep is shown on that scale.
                progressBar_All.EditValue = e.CurrentSingleStep;
            });
            this.BeginInvoke(action);
        }

        /// <summary>
        /// 处理成功事件
        /// </summary>
        private void DataProcessing_successEventHandler(object sender, DataProcessingBuilder.DataProcessingSucessEventArgs e)
        {
            //成功日志记录
            successList.Add(e.FilePath[0]);
            var action = new System.Windows.Forms.MethodInvoker(() =>
            {
                // Each success fills the bar; ResetProgressBar empties it again when the next file
                // starts.
                progressBar_All.EditValue = 100;
            });
            this.BeginInvoke(action);
        }
        /// <summary>
        /// 将加载完成的设置为进度条
        /// </summary>
        private void ResetProgressBar()
        {
            progressBar_All.EditValue = 0;
        }
        /// <summary>
        /// 处理完成后自动给出提示
        /// </summary>
        private void AutoShowDlg()
        {
            //关闭
            if (errList.Count > 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, string.Join("、", errList) + "数据异常，未处理成功。如有问题，可联系官方客服。", "提示", MessageBoxButtons.OK);
            }

            if (successList.Count > 0)
            {

                var dr = DevExpress.XtraEditors.XtraMessageBox.Show(this, "处理完成，是否加载到三维场景中？", "提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    _globeControl.FlyOverEvent += _globeControl_FlyOverEvent;
                    foreach (var item in successList)
                    {
                        //加载数据
                        var model = lasFiles.Where(o => o.TargetFilePath == item).FirstOrDefault();
                        if (model != null)
                        {
                            model.AddToGlobe();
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
        }
        /// <summary>
        /// 设置控件可用
        /// </summary>
        private void SetConEnableTrue()
        {
            SetControlEnableTrue();
        }
        #endregion
        /// <summary>
        /// 自定义进度条显示文字
        /// </summary>
        private void progressBar_All_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // Shows the file name, position and raw value, for example "a.las（2/5）…(40)". While
            // CurrentIndex is 0, before the first file starts, the text is blank.
            if (this.CurrentIndex > 0)
                e.DisplayText = $"{CurrentFileName}（{CurrentIndex}/{TotalCount}）数据转换中，请稍候...({e.Value})";
            else
                e.DisplayText = "";
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // base.Close still raises FormClosing, so closing during processing still asks for
            // confirmation.
            base.Close();
        }
        private void FormBatchImportLAS_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close during processing asks for confirmation. Confirming sets Cancel for the
            // worker loop and calls Escape on the processor; declining cancels the close.
            if (IsProcess)
            {
                var dr = DevExpress.XtraEditors.XtraMessageBox.Show(this, "数据正在处理中，是否确定关闭处理窗口？", "提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    Cancel = true;
                    dataProcessing.Escape();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// 在Close后执行，卸载事件
        /// </summary>
        private void FormBatchImportLASto3DTiles_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaches the three handlers subscribed in Load, so the processor holds no references
            // back to this closed form.
            dataProcessing.successEventHandler -= DataProcessing_successEventHandler;
            dataProcessing.processBarEventHandler -= DataProcessing_processBarEventHandler;
            dataProcessing.errorEventHandler -= DataProcessing_errorEventHandler;
        }
    }
}
