/*
 * Tags photos with positions from a table. A folder scan lists the photos in a grid. A CSV or
 * Excel position file fills a second grid and four column-choice combo boxes. The write button
 * checks the input and then runs SaveImage on a pool thread. For each photo, SaveImage asks
 * GetGpsInfo on the UI thread for that photo's row, then writes the position with ImageProperty.
 * Nothing is cached between steps: the photo list, the position view and the combo selections are
 * read back from the controls when writing. So a folder and a position file must be loaded first,
 * and edits made in the meantime affect the result.
 */
using ExifLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.WindowsAPICodePack.Dialogs;
using GarneVex.CommonTools;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// Dialog that lists photos from a folder, loads a position table, and writes one row's
    /// longitude, latitude and altitude into each photo, matched by name or by list order.
    /// </summary>
    public class FrmPictureWrite : XtraFormBase
    {
        /// <summary>
        /// Holds the background run started by the write button.
        /// </summary>
        private Task task;

        private PanelControl panelControl1;
        private SimpleButton btnPosFile;
        private SimpleButton btnOpenFile;
        private TextEdit txtPos;
        private TextEdit txtFolderPath;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private PanelControl panelControl2;
        private SimpleButton btncancel;
        private SimpleButton btnWrite;
        private SplitContainerControl splitContainerControl1;
        /// <summary>
        /// Bound to a List&lt;object&gt; of anonymous ImageName/ImagePath objects built in
        /// AddImageToGrid; the write steps read this list back through the view.
        /// </summary>
        private GridControl gridPicControl;
        private GridView gridPicView;
        private LabelControl labelControl3;
        /// <summary>
        /// Items are the 1-based column numbers plus "无"; the chosen item decides between name
        /// matching and row-order matching in GetGpsInfo.
        /// </summary>
        private ComboBoxEdit cbname;
        private ComboBoxEdit cbalt;
        private LabelControl labelControl6;
        private ComboBoxEdit cblat;
        private LabelControl labelControl5;
        private ComboBoxEdit cblon;
        private LabelControl labelControl4;
        /// <summary>
        /// Hidden until a write starts and hidden again by the final summary.
        /// </summary>
        private ProgressBarControl progressBarControl;
        /// <summary>
        /// Shows the scan counts, then "正在写入..." during a write, then the write summary.
        /// </summary>
        private LabelControl labelControl;
        /// <summary>
        /// Bound to the first table of the position file; GetGpsInfo rebuilds its table from this
        /// grid's DataView.
        /// </summary>
        private GridControl gridPosControl;
        private GridView gridPosView;
        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components = null;

        public FrmPictureWrite()
        {
            // Creates the controls and wires the click, Load and FormClosing handlers, so it must
            // run before any control is touched.
            InitializeComponent();
        }

        private void FrmPictureWrite_Load(object sender, EventArgs e)
        {
            // Runs on Load, after InitializeComponent has created both views.
            InitGrid();
        }

        /// <summary>
        /// The position grid gets its columns later from the loaded table, so only its row
        /// indicator and menu are set here.
        /// </summary>
        private void InitGrid()
        {
            InitPicView();
            InitPosView();
        }

        #region Grid相关

        private void InitPosView()
        {
            // Both views share one handler that draws 1-based row numbers.
            this.gridPosView.CustomDrawRowIndicator += Gv_CustomDrawRowIndicator;
            // Widens the indicator column so the numbers fit.
            this.gridPosView.IndicatorWidth = 40;

            ContextMenuStrip conStrip = new ContextMenuStrip();
            // GetGpsInfo rebuilds its table from this view. Rows deleted here are not matched, and
            // in row-order mode the rows after them move up one place.
            conStrip.Items.Add("删除", null, OnClick);

            this.gridPosControl.ContextMenuStrip = conStrip;
        }

        private void OnClick(object sender, EventArgs e)
        {
            // Deletes every row selected in the position grid, not only the focused one.
            gridPosView.DeleteSelectedRows();
            DataTable allData = (gridPosView.DataSource as DataView).ToTable();
        }

        private void InitPicView()
        {
            //gridPicView
            GridColumn gc1 = new GridColumn();
            // ImageName is the only visible column; ImagePath stays in the data without a column.
            gc1.Caption = "名称";
            // Must equal the anonymous property name set in AddImageToGrid, or the column stays
            // empty.
            gc1.FieldName = "ImageName";
            gc1.Visible = true;
            gc1.VisibleIndex = 1;
            gc1.Width = 140;

            gridPicView.Columns.Add(gc1);

            // Makes every photo column read-only and unhideable, with centred headers.
            foreach (var item in gridPicView.Columns)
            {
                GridColumn gc = (GridColumn)item;
                gc.OptionsColumn.AllowEdit = false;
                gc.OptionsColumn.AllowShowHide = false;
                gc.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                gc.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Center;
            }

            this.gridPicView.CustomDrawRowIndicator += Gv_CustomDrawRowIndicator;
            this.gridPicView.IndicatorWidth = 40;
        }

        /// <summary>
        /// 绘制gv表格的行号(纵向的表格樯行号)
        /// </summary>
        private void Gv_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Row numbers are drawn left-aligned and vertically centred in the indicator cell.
            e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            e.Appearance.TextOptions.VAlignment = e.Appearance.TextOptions.VAlignment = VertAlignment.Center;

            if (e.Info.IsRowIndicator)
            {
                // Negative handles are not data rows and keep their default text. Data rows show
                // 1-based numbers, so handle 0 shows as 1.
                if (e.RowHandle >= 0)
                {
                    e.Info.DisplayText = (e.RowHandle + 1).ToString();
                }
            }
        }

        #endregion

        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            CommonOpenFileDialog dialog = new CommonOpenFileDialog();

            // Lets the user pick a folder rather than a file.
            dialog.IsFolderPicker = true;

            if (dialog.ShowDialog(this.Handle) == CommonFileDialogResult.Ok)
            {
                // The disabled text box only displays the chosen path; the scan uses the dialog's
                // result.
                txtFolderPath.Text = dialog.FileName;

                // Searches the folder and all its subfolders for the three patterns.
                string[] files = FilterDirFiles(dialog.FileName, SearchOption.AllDirectories, "*.jpg", "*.jpeg", "*.png");

                // Rebinding replaces any photo list loaded before.
                AddImageToGrid(files);
            }
        }

        private void AddImageToGrid(string[] images)
        {
            // The scan runs on the UI thread, so the form is busy until it ends.
            Cursor = Cursors.WaitCursor;

            int allImageCout = images.Length;
            int errorCount = 0;

            // Declared as List<object>. The write steps cast it back with "as List<dynamic>",
            // which succeeds because dynamic and object are the same runtime type.
            List<object> imageData = new List<object>();

            foreach (var imageFile in images)
            {
                try
                {
                    // The reader is opened only to test that the file can be read. A file that
                    // throws is counted as unreadable and left out of the grid, so later photos
                    // move up one place in the order used for row matching.
                    using (ExifReader reader = new ExifReader(imageFile))
                    {
                        // ImageName and ImagePath are read by name through dynamic access when
                        // writing, so renaming these fields breaks the write loop.
                        imageData.Add(new
                        {
                            ImageName = Path.GetFileName(imageFile),
                            ImagePath = imageFile
                        });
                    }
                }
                catch (Exception)
                {
                    // Only counted; the failing file is neither listed nor reported by name.
                    errorCount++;
                }
            }

            // The total counts every file found, while the grid holds only those that opened
            // without throwing.
            labelControl.Text = $"文件夹下有{allImageCout}张照片，其中{errorCount}张未能成功识别";

            // Replacing the data source resets the grid to the new list.
            gridPicControl.DataSource = imageData;

            Cursor = Cursors.Default;
        }

        private void btnPosFile_Click(object sender, EventArgs e)
        {
            // The finally block restores the cursor even if reading fails.
            Cursor = Cursors.WaitCursor;

            try
            {
                CommonOpenFileDialog dialog = new CommonOpenFileDialog();

                dialog.IsFolderPicker = false;

                CommonFileDialogFilter filter = new CommonFileDialogFilter();

                filter.ShowExtensions = true;
                // The filter is labelled for Excel but also accepts csv.
                filter.DisplayName = "Excel Files";
                filter.Extensions.Add("csv");
                filter.Extensions.Add("xls");
                filter.Extensions.Add("xlsx");

                dialog.Filters.Add(filter);

                if (dialog.ShowDialog(this.Handle) == CommonFileDialogResult.Ok)
                {
                    txtPos.Text = dialog.FileName;

                    // ExcelHelp.GetExcelData returns a DataSet, and only its first table is used.
                    var ds = ExcelHelp.GetExcelData(dialog.FileName);

                    // A file that yields no tables leaves the grid and combos as they were.
                    if (ds.Tables.Count > 0)
                    {
                        var table = ds.Tables[0];

                        for (int i = 0; i < table.Columns.Count; i++)
                        {
                            //用列索引做标题
                            DataColumn column = table.Columns[i];

                            // Appends the 1-based column number to the caption, e.g. "lon(3)", so
                            // the grid header shows the same number offered in the column combo
                            // boxes.
                            column.Caption = $"{column.Caption}({i + 1})";
                        }

                        // Clears the old file's columns before binding the new table.
                        gridPosView.Columns.Clear();
                        gridPosControl.DataSource = null;
                        // After Columns.Clear, the grid builds its columns from the new table, and
                        // the loop below makes each one read-only.
                        gridPosControl.DataSource = table;

                        foreach (var item in gridPosView.Columns)
                        {
                            GridColumn gc = (GridColumn)item;
                            gc.OptionsColumn.AllowEdit = false;
                            gc.OptionsColumn.AllowShowHide = false;
                        }

                        int columnCount = table.Columns.Count;

                        // Clearing the items also drops the previous file's selections.
                        cbname.Properties.Items.Clear();
                        cblon.Properties.Items.Clear();
                        cblat.Properties.Items.Clear();
                        cbalt.Properties.Items.Clear();

                        // Combo items are 1-based column numbers, and the lookup subtracts 1: item
                        // 3 reads Columns[2].
                        for (int i = 1; i < columnCount + 1; i++)
                        {
                            cbname.Properties.Items.Add(i);
                            cblon.Properties.Items.Add(i);
                            cblat.Properties.Items.Add(i);
                            cbalt.Properties.Items.Add(i);
                        }

                        // Only name and altitude may be left unset. "无" for name switches to
                        // matching by row order, and "无" for altitude writes "0".
                        cbname.Properties.Items.Add("无");
                        cbalt.Properties.Items.Add("无");

                        // Both boxes default to "无", the last item.
                        cbname.SelectedItem = cbname.Properties.Items[cbname.Properties.Items.Count - 1];
                        cbalt.SelectedItem = cbname.Properties.Items[cbname.Properties.Items.Count - 1];

                        // Headers are lower-cased and compared exactly. SelectedIndex i selects
                        // item i+1, the 1-based number of column i. If several headers fit, the
                        // later column wins. Longitude or latitude left unmatched stay unselected,
                        // and writing then stops with a prompt.
                        for (int i = 0; i < columnCount; i++)
                        {
                            var clumnName = table.Columns[i].ColumnName.ToLower();

                            // For example, a header "Lon" becomes "lon" and selects that column in
                            // cblon. Names must match in full, so "lon_deg" is not picked.
                            if ("名称".Equals(clumnName) || "name".Equals(clumnName) || "title".Equals(clumnName))
                            {
                                cbname.SelectedIndex = i;
                            }
                            else if ("经度".Equals(clumnName) || "longitude".Equals(clumnName) || "lon".Equals(clumnName))
                            {
                                cblon.SelectedIndex = i;
                            }
                            else if ("纬度".Equals(clumnName) || "latitude".Equals(clumnName) || "lat".Equals(clumnName))
                            {
                                cblat.SelectedIndex = i;
                            }
                            else if ("高度".Equals(clumnName) || "高程".Equals(clumnName) || "altitude".Equals(clumnName) || "alt".Equals(clumnName) || "height".Equals(clumnName))
                            {
                                cbalt.SelectedIndex = i;
                            }
                        }
                    }
                }
            }
            catch (Exception )
            {
                // Any exception while reading or binding ends here, so the grid may keep whatever
                // was already set.
                XtraMessageBox.Show(this, "文件打开失败！请检查文件是否被占用！");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 过滤文件夹下匹配扩展名的文件
        /// </summary>
        /// <param name="fileType">
        /// Sample:
        /// string[] sPicType = { "*.jpg", "*.jpeg", "*.png" };
        /// </param>
        private string[] FilterDirFiles(string dirPath, SearchOption searchOption, params string[] fileType)
        {
            List<string> listFile = new List<string>();

            // With no patterns, an empty array is returned.
            if (fileType != null && fileType.Count() >= 1)
            {
                foreach (string pattern in fileType)
                {
                    string[] fileList;

                    // Each pattern is searched through the folder and all its subfolders.
                    fileList = Directory.GetFiles(dirPath, pattern, SearchOption.AllDirectories);

                    if (fileList != null && fileList.Length != 0) listFile.AddRange(fileList);
                }
            }
            // Results are grouped by pattern: all *.jpg first, then *.jpeg, then *.png. This
            // grouping is the photo order used when matching by row.
            return listFile.ToArray();
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmPictureWrite_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            // Null when no folder has been scanned yet.
            List<dynamic> imageData = gridPicControl.DataSource as List<dynamic>;

            if (imageData == null || imageData.Count == 0)
            {
                XtraMessageBox.Show("没有待写入的数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The grid exposes the bound table as a DataView; null until a position file is
            // loaded.
            var posData = gridPosView.DataSource as DataView;

            if (posData == null || posData.ToTable().Rows.Count == 0)
            {
                XtraMessageBox.Show("请选择Pos文件 ！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Row-order matching reads the row at each photo's position, so there must be at least
            // as many rows as photos. The check also applies when matching by name.
            if (posData.Table.Rows.Count < imageData.Count)
            {
                XtraMessageBox.Show("Pos行数不能少于照片数量 ！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // ?. turns an empty selection into null, which the checks below report.
            string imageNameCol = cbname.SelectedItem?.ToString();

            string lon = cblon.SelectedItem?.ToString();

            string lat = cblat.SelectedItem?.ToString();

            string alt = cbalt.SelectedItem?.ToString();

            // "无" is a non-empty item, so row-order mode passes this check.
            if (string.IsNullOrEmpty(imageNameCol))
            {
                XtraMessageBox.Show("请选择照片名所在列 ！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (string.IsNullOrEmpty(lon))
            {
                XtraMessageBox.Show("请选择经度所在列 ！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (string.IsNullOrEmpty(lat))
            {
                XtraMessageBox.Show("请选择纬度所在列 ！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // SaveImage runs its loop on this background task and passes control updates to the
            // UI thread.
            task = Task.Run(() => { SaveImage(); });

        }

        private void SaveImage()
        {
            // Runs on a pool thread, so the list is fetched through Invoke, which waits for the UI
            // thread to return it.
            List<dynamic> imageData = (List<dynamic>)Invoke(new Func<List<dynamic>>(() => gridPicView.DataSource as List<dynamic>));
            {

                int allCount = imageData.Count;

                var errorCount = 0;

                // Sets the bar's maximum through a blocking Invoke before the first step is
                // posted.
                if (imageData.Count > 0)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                    Cursor = Cursors.WaitCursor;

                    progressBarControl.EditValue = 0;

                    // With Step set to 1 in the designer, one step per photo reaches this maximum
                    // exactly.
                    progressBarControl.Properties.Maximum = imageData.Count;

                    progressBarControl.Visible = true;

                    labelControl.Text = "正在写入...";
                    }));
                }

                //从0开始
                int count = 0;

                foreach (var data in imageData)
                {
                    try
                    {
                        // data is dynamic, so ImagePath is resolved at run time.
                        string imageFile = data.ImagePath;

                        // A separate ImageProperty is opened and disposed for each photo. An
                        // exception from opening, setting or saving skips that photo and counts it
                        // as failed.
                        using (ImageProperty imageProperty = new ImageProperty(imageFile))
                        {
                            // count is the photo's 0-based place in the list and is the row index
                            // in row-order mode. It increases after every photo, including
                            // failures, so a failed photo does not shift later photos onto other
                            // rows.
                            var position = (dynamic)Invoke(new Func<object>(() => GetGpsInfo(data.ImageName, count)));

                            // A photo with no matching row counts as a failure and is not saved.
                            if (position != null)
                            {
                                // Altitude, latitude and longitude are passed as the cell text.
                                // ImageSave then writes all three at once.
                                imageProperty.SetAltitude(position.Alt);

                                imageProperty.SetLatitude(position.Lat);

                                imageProperty.SetLongitude(position.Lon);

                                imageProperty.ImageSave();
                            }
                            else
                            {
                                errorCount++;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        errorCount++;
                    }

                    // Increments after both success and failure, keeping photo and row positions
                    // aligned.
                    count++;

                    // Posted without waiting, so the loop does not pause for the UI.
                    PerformStep();
                }

                // Posted after all the step messages, so the summary runs after the bar has taken
                // every step.
                BeginInvoke(new MethodInvoker(() =>
                {
                Cursor = Cursors.Default;

                // For example, 10 photos with 2 failures gives "总共10张照片，其中2张写入失败!" plus the hint
                // below.
                string msg = $"总共{allCount}张照片，其中{errorCount}张写入失败!";

                if (errorCount > 0)
                {
                    // The hint is appended only when at least one photo failed.
                    msg += "请检查pos数据是否符合要求或者与照片名称是否匹配！";
                }

                labelControl.Text = msg;

                // The bar is hidden but keeps its value until the next write resets it to 0.
                progressBarControl.Visible = false;

                // Shows the same text as the status label.
                XtraMessageBox.Show(labelControl.Text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }));
            }
        }

        /// <summary>
        /// 获取照片对应的Pos位置
        /// </summary>
        /// <param name="imageName">照片名</param>
        /// <param name="rowIndex">照片的index</param>
        private object GetGpsInfo(string imageName, int rowIndex)
        {
            // The table and the column choices are read again for every photo, so rows deleted
            // from the grid and changed selections apply to the next lookup.
            DataTable posData = (gridPosView.DataSource as DataView).ToTable();

            // The selections are read again here, so a combo changed during a write affects the
            // remaining photos.
            string imageNameCol = cbname.SelectedItem?.ToString();

            string lon = cblon.SelectedItem?.ToString();

            string lat = cblat.SelectedItem?.ToString();

            string alt = cbalt.SelectedItem?.ToString();

            DataRow dataRow = null;

            //行匹配
            if (imageNameCol == "无")
            {
                // Row-order mode takes the row at the same position as the photo.
                dataRow = posData.Rows[rowIndex];
            }
            //名字匹配
            else
            {
                // The combo holds 1-based numbers. Subtracting 1 gives the column index.
                int nameCol = int.Parse(imageNameCol) - 1;

                // Every row is checked, because nothing stops at the first match.
                foreach (var item in posData.Rows)
                {
                    var row = item as DataRow;

                    // In name mode nameCol comes from a 1-based item, so item "1" reads the first
                    // column.
                    var val = row[nameCol];

                    // The cell must equal the file name exactly, including case and extension.
                    // "IMG_0001.JPG" does not match "IMG_0001" or "img_0001.jpg", and a cell
                    // holding a non-string value never matches.
                    if (val != null && val.Equals(imageName))
                    {
                        // There is no break, so if several rows match, the last one is used.
                        dataRow = row;
                    }
                }
            }

            // With no altitude column chosen, "0" is written as the altitude.
            bool isNoAtl = string.IsNullOrEmpty(alt) || "无".Equals(alt);

            // For example, with lon "3", lat "4" and alt "无", Lon is cell 2, Lat is cell 3 and Alt
            // is "0". A DBNull cell gives its empty text.
            if (dataRow != null)
            {
                // Alt, Lat and Lon are read by name through dynamic access in SaveImage, so these
                // names must stay as they are. Values are passed on as the cell's text.
                return new
                {
                    Alt = isNoAtl ? "0" : dataRow[int.Parse(alt) - 1]?.ToString(),
                    Lat = dataRow[int.Parse(lat) - 1]?.ToString(),
                    Lon = dataRow[int.Parse(lon) - 1]?.ToString()
                };
            }
            else
            {
                // SaveImage counts null as a failed photo and skips saving it.
                return null;
            }
        }

        /// <summary>
        /// 更改进度
        /// </summary>
        private void PerformStep()
        {
            // Each step is posted to the UI thread rather than applied directly.
            BeginInvoke(new MethodInvoker(() =>
            {
                // Advances by the designer's Step of 1, one photo per call.
                progressBarControl.PerformStep();
            }));
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form then releases its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The top panel holds the folder and position-file pickers, the bottom
        /// panel holds the column combos, status, progress and buttons, and a split shows the photo
        /// grid on the left and the position grid on the right.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new PanelControl();
            this.btnPosFile = new SimpleButton();
            this.btnOpenFile = new SimpleButton();
            this.txtPos = new TextEdit();
            this.txtFolderPath = new TextEdit();
            this.labelControl2 = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.panelControl2 = new PanelControl();
            this.progressBarControl = new ProgressBarControl();
            this.labelControl = new LabelControl();
            this.cbalt = new ComboBoxEdit();
            this.labelControl6 = new LabelControl();
            this.cblat = new ComboBoxEdit();
            this.labelControl5 = new LabelControl();
            this.cblon = new ComboBoxEdit();
            this.labelControl4 = new LabelControl();
            this.cbname = new ComboBoxEdit();
            this.labelControl3 = new LabelControl();
            this.btncancel = new SimpleButton();
            this.btnWrite = new SimpleButton();
            this.splitContainerControl1 = new SplitContainerControl();
            this.gridPicControl = new GridControl();
            this.gridPicView = new GridView();
            this.gridPosControl = new GridControl();
            this.gridPosView = new GridView();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.txtPos.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtFolderPath.Properties)).BeginInit();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            ((ISupportInitialize)(this.cbalt.Properties)).BeginInit();
            ((ISupportInitialize)(this.cblat.Properties)).BeginInit();
            ((ISupportInitialize)(this.cblon.Properties)).BeginInit();
            ((ISupportInitialize)(this.cbname.Properties)).BeginInit();
            ((ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            ((ISupportInitialize)(this.splitContainerControl1.Panel1)).BeginInit();
            this.splitContainerControl1.Panel1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainerControl1.Panel2)).BeginInit();
            this.splitContainerControl1.Panel2.SuspendLayout();
            this.splitContainerControl1.SuspendLayout();
            ((ISupportInitialize)(this.gridPicControl)).BeginInit();
            ((ISupportInitialize)(this.gridPicView)).BeginInit();
            ((ISupportInitialize)(this.gridPosControl)).BeginInit();
            ((ISupportInitialize)(this.gridPosView)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.btnPosFile);
            this.panelControl1.Controls.Add(this.btnOpenFile);
            this.panelControl1.Controls.Add(this.txtPos);
            this.panelControl1.Controls.Add(this.txtFolderPath);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Dock = DockStyle.Top;
            this.panelControl1.Location = new Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(860, 57);
            this.panelControl1.TabIndex = 1;
            // 
            // btnPosFile
            // 
            this.btnPosFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPosFile.Location = new Point(766, 31);
            this.btnPosFile.Name = "btnPosFile";
            this.btnPosFile.Size = new Size(75, 20);
            this.btnPosFile.TabIndex = 5;
            this.btnPosFile.Text = "...";
            this.btnPosFile.Click += new EventHandler(this.btnPosFile_Click);
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOpenFile.Location = new Point(766, 6);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new Size(75, 20);
            this.btnOpenFile.TabIndex = 4;
            this.btnOpenFile.Text = "...";
            this.btnOpenFile.Click += new EventHandler(this.btnOpenFile_Click);
            // 
            // txtPos
            // 
            this.txtPos.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtPos.Enabled = false;
            this.txtPos.Location = new Point(106, 32);
            this.txtPos.Name = "txtPos";
            this.txtPos.Size = new Size(637, 20);
            this.txtPos.TabIndex = 3;
            // 
            // txtFolderPath
            // 
            this.txtFolderPath.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtFolderPath.Enabled = false;
            this.txtFolderPath.Location = new Point(106, 7);
            this.txtFolderPath.Name = "txtFolderPath";
            this.txtFolderPath.Size = new Size(637, 20);
            this.txtFolderPath.TabIndex = 2;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new Point(14, 32);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(71, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "选择POS文件";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(13, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(84, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "选择照片文件夹";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.progressBarControl);
            this.panelControl2.Controls.Add(this.labelControl);
            this.panelControl2.Controls.Add(this.cbalt);
            this.panelControl2.Controls.Add(this.labelControl6);
            this.panelControl2.Controls.Add(this.cblat);
            this.panelControl2.Controls.Add(this.labelControl5);
            this.panelControl2.Controls.Add(this.cblon);
            this.panelControl2.Controls.Add(this.labelControl4);
            this.panelControl2.Controls.Add(this.cbname);
            this.panelControl2.Controls.Add(this.labelControl3);
            this.panelControl2.Controls.Add(this.btncancel);
            this.panelControl2.Controls.Add(this.btnWrite);
            this.panelControl2.Dock = DockStyle.Bottom;
            this.panelControl2.Location = new Point(0, 332);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(860, 57);
            this.panelControl2.TabIndex = 2;
            // 
            // progressBarControl
            // 
            this.progressBarControl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.progressBarControl.Location = new Point(410, 34);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.Step = 1;
            this.progressBarControl.Size = new Size(424, 18);
            this.progressBarControl.TabIndex = 10;
            this.progressBarControl.Visible = false;
            // 
            // labelControl
            // 
            this.labelControl.Location = new Point(26, 31);
            this.labelControl.Name = "labelControl";
            this.labelControl.Size = new Size(0, 14);
            this.labelControl.TabIndex = 11;
            // 
            // cbalt
            // 
            this.cbalt.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbalt.Location = new Point(561, 8);
            this.cbalt.Name = "cbalt";
            this.cbalt.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.cbalt.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cbalt.Size = new Size(54, 20);
            this.cbalt.TabIndex = 9;
            // 
            // labelControl6
            // 
            this.labelControl6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelControl6.Location = new Point(486, 10);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(72, 14);
            this.labelControl6.TabIndex = 8;
            this.labelControl6.Text = "高度所在列：";
            // 
            // cblat
            // 
            this.cblat.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cblat.Location = new Point(401, 9);
            this.cblat.Name = "cblat";
            this.cblat.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.cblat.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cblat.Size = new Size(54, 20);
            this.cblat.TabIndex = 7;
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelControl5.Location = new Point(333, 10);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new Size(72, 14);
            this.labelControl5.TabIndex = 6;
            this.labelControl5.Text = "纬度所在列：";
            // 
            // cblon
            // 
            this.cblon.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cblon.Location = new Point(260, 8);
            this.cblon.Name = "cblon";
            this.cblon.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.cblon.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cblon.Size = new Size(54, 20);
            this.cblon.TabIndex = 5;
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelControl4.Location = new Point(184, 10);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(72, 14);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "经度所在列：";
            // 
            // cbname
            // 
            this.cbname.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbname.Location = new Point(106, 8);
            this.cbname.Name = "cbname";
            this.cbname.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.cbname.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cbname.Size = new Size(54, 20);
            this.cbname.TabIndex = 3;
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelControl3.Location = new Point(25, 8);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(84, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "照片名所在列：";
            // 
            // btncancel
            // 
            this.btncancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btncancel.Location = new Point(761, 7);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new Size(75, 23);
            this.btncancel.TabIndex = 1;
            this.btncancel.Text = "关闭";
            this.btncancel.Click += new EventHandler(this.btncancel_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnWrite.Location = new Point(656, 7);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new Size(75, 23);
            this.btnWrite.TabIndex = 0;
            this.btnWrite.Text = "写入";
            this.btnWrite.Click += new EventHandler(this.btnWrite_Click);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = DockStyle.Fill;
            this.splitContainerControl1.Location = new Point(0, 57);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.gridPicControl);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.gridPosControl);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new Size(860, 275);
            this.splitContainerControl1.SplitterPosition = 207;
            this.splitContainerControl1.TabIndex = 3;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // gridPicControl
            // 
            this.gridPicControl.Dock = DockStyle.Fill;
            this.gridPicControl.Location = new Point(0, 0);
            this.gridPicControl.MainView = this.gridPicView;
            this.gridPicControl.Name = "gridPicControl";
            this.gridPicControl.Size = new Size(207, 275);
            this.gridPicControl.TabIndex = 0;
            this.gridPicControl.ViewCollection.AddRange(new BaseView[] { this.gridPicView });
            // 
            // gridPicView
            // 
            this.gridPicView.GridControl = this.gridPicControl;
            this.gridPicView.Name = "gridPicView";
            this.gridPicView.OptionsView.ShowGroupPanel = false;
            // 
            // gridPosControl
            // 
            this.gridPosControl.Dock = DockStyle.Fill;
            this.gridPosControl.Location = new Point(0, 0);
            this.gridPosControl.MainView = this.gridPosView;
            this.gridPosControl.Name = "gridPosControl";
            this.gridPosControl.Size = new Size(643, 275);
            this.gridPosControl.TabIndex = 0;
            this.gridPosControl.ViewCollection.AddRange(new BaseView[] { this.gridPosView });
            // 
            // gridPosView
            // 
            this.gridPosView.GridControl = this.gridPosControl;
            this.gridPosView.Name = "gridPosView";
            this.gridPosView.OptionsView.ShowGroupPanel = false;
            // 
            // FrmPictureWrite
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(860, 389);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmPictureWrite";
            this.PointLocation = new Point(15, 15);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "GPS写入照片";
            this.FormClosing += new FormClosingEventHandler(this.FrmPictureWrite_FormClosing);
            this.Load += new EventHandler(this.FrmPictureWrite_Load);
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((ISupportInitialize)(this.txtPos.Properties)).EndInit();
            ((ISupportInitialize)(this.txtFolderPath.Properties)).EndInit();
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            ((ISupportInitialize)(this.cbalt.Properties)).EndInit();
            ((ISupportInitialize)(this.cblat.Properties)).EndInit();
            ((ISupportInitialize)(this.cblon.Properties)).EndInit();
            ((ISupportInitialize)(this.cbname.Properties)).EndInit();
            ((ISupportInitialize)(this.splitContainerControl1.Panel1)).EndInit();
            this.splitContainerControl1.Panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainerControl1.Panel2)).EndInit();
            this.splitContainerControl1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.gridPicControl)).EndInit();
            ((ISupportInitialize)(this.gridPicView)).EndInit();
            ((ISupportInitialize)(this.gridPosControl)).EndInit();
            ((ISupportInitialize)(this.gridPosView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
