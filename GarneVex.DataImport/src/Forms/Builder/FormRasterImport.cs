/*
 * Collects GeoTIFF files into a two-column source/destination table and gathers the import
 * settings for them: an optional RGB colour to treat as invalid and an optional project coordinate
 * system. Files come from the public FilePath list when the form loads, or from the add-file and
 * add-folder buttons. Each path goes through RefreshFileData, which probes its georeference and
 * no-data values. On OK, the settings are checked and packed into importParam. Excute then runs
 * DataProcessing.ProcessingImageTif on a background task. Its success, error and progress events
 * are marshalled back to the UI thread with BeginInvoke, and dataProcessing is escaped and cleared
 * once processing ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ookii.Dialogs.WinForms;
using DevExpress.XtraGrid.Views.Grid;
using CalreRix.Engine;
using DevExpress.XtraEditors;

namespace GarneVex.DataImport.Forms.Builder
{
    using System.Data;
    using System.Threading.Tasks;
    using GarneVex.DataProcessingBuilder.CoordinateSystem;
    using GarneVex.DataProcessingBuilder;
    using GarneVex.Controls;
    using GarneVex.Controls.FormBase;
    using GarneVex.PluginCommon.Forms.Coordinate;
    using GarneVex.Core;
    using GarneVex.Core.Interface.Control.TreeView;


    public partial class FormRasterImport : XtraFormBase
    {
        /// <summary>
        /// Built only by button_OK_Click, so it stays null if the form closes before OK passes
        /// validation; the caller can read it afterwards.
        /// </summary>
        public RasterImportParam importParam { get; private set; } = null;
        private DataProcessing dataProcessing = null;
        /// <summary>
        /// When true, RefreshFileData skips probing and treats every file as having no
        /// georeference, so the coordinate-system requirement is forced.
        /// </summary>
        public bool skipCheck { get; set; }=false;
        /// <summary>
        /// The parent node is kept for the success handler, which adds the produced data under it
        /// in the globe tree.
        /// </summary>
        public FormRasterImport(ITxNode _parentNode = null)
        {
            InitializeComponent();
            parentNode = _parentNode;
        }
        /// <summary>
        /// Backing table for the grid: column 0 is the source path and column 1 the destination
        /// path. At OK time these rows, not FilePath, decide what gets processed.
        /// </summary>
        DataTable dt = new DataTable();      
        private void FormBatchRasterImport_Load(object sender, EventArgs e)
        {
            // Unchecking fires checkEditUseProject_CheckedChanged, which disables the coordinate
            // button and memo that the designer left checked.
            checkEditUseProject.Checked = false;
            // Toggling on and then off makes CheckedChanged run, so the RGB boxes and colour
            // button start disabled.
            checkBoxNoValue.Checked = true;
            checkBoxNoValue.Checked = false;
            gridView1.Columns.Clear();
            gridView1.IndicatorWidth = 40;
            gridView1.CustomDrawRowIndicator += GridView1_CustomDrawRowIndicator;

            // Columns are added before binding so the grid generates exactly two columns, which
            // the width lines below index as 0 and 1.
            dt.Columns.Add("源数据路径");
            dt.Columns.Add("目标数据路径");
            dataGridView1.DataSource = dt;

            gridView1.Columns[0].Width = 167;
            gridView1.Columns[1].Width = 167;

            try
            {

                // A caller may preload FilePath before showing the form; if the user cancels the
                // missing-coordinate prompt for one of those files, the form closes.
                if (FilePath?.Count > 0)
                {
                    var rst = RefreshFileData(FilePath, skipCheck);
                    if (!rst)
                    {
                        Close();
                    }

                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Destination paths in the same order as FilePath; filled from the grid rows when OK is
        /// pressed.
        /// </summary>
        private List<string> destFilePath = new List<string>();
        /// <summary>
        /// Sources that lacked a georeference; its count decides whether isGeoReferenceTypeNoData
        /// can be cleared after a removal.
        /// </summary>
        private List<string> noDataPath = new List<string>();
        public List<string> FilePath = new List<string>();

        /// <summary>
        /// Set once any listed file lacks a usable georeference; while set, OK refuses to continue
        /// unless project coordinates are enabled.
        /// </summary>
        bool isGeoReferenceTypeNoData = false;
        /// <summary>
        /// Returns false only when the user cancels the missing-coordinate prompt, stopping at that
        /// file; rows added before it remain. Each accepted file gets a sibling .mbtiles
        /// destination, for example C:\a\img.tif becomes C:\a\img.mbtiles.
        /// </summary>
        private bool RefreshFileData(List<string> filesNameList, bool isNoData = false)
        {
            double[] invalidVlaue = null;
            for (int i = 0; i < filesNameList.Count; i++)
            {
                var path = filesNameList[i];
                var pathSave = Path.ChangeExtension(path, ".mbtiles");

                EnumGeoReferenceType geoType;
                if (isNoData)
                {
                    geoType = EnumGeoReferenceType.NoData;
                }
                else
                {
                    PribeVikTifFileInfo info = new PribeVikTifFileInfo();
                    info.FilePath = path;
                    info.startCheck();
                    // No-data values are read until one file yields a band set that is entirely
                    // within 0 to 255. After that, later files are not queried again, so the first
                    // such file decides the invalid colour.
                    if (invalidVlaue == null)
                    {
                        var bandNum = info.getBandNum();
                        invalidVlaue = new double[bandNum];
                        var success = info.GetNoData(invalidVlaue);
                        if (success)
                        {
                            success = CheckInvalidValue(invalidVlaue);
                        }
                        if (!success)
                        {
                            invalidVlaue = null;
                        }
                    }
                    geoType = info.GeoReferenceType;
                }
                
                // A format error is handled like a missing georeference: the path is recorded and
                // the user must confirm that a coordinate system will be set.
                if (geoType == EnumGeoReferenceType.NoData || geoType == EnumGeoReferenceType.FormatError)
                {
                    var tipStr = filesNameList[i] + " 无投影信息无法转换。请先完成投影坐标系的配置，再进行转换。";
                    isGeoReferenceTypeNoData = true;
                    noDataPath.Add(path);
                    var dr = DevExpress.XtraEditors.XtraMessageBox.Show("该影像未包含坐标系信息，为保证位置准确\r\n需要设置坐标系。", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if(dr is DialogResult.Cancel)
                        return false;
                }

                var dataRow = dt.Rows.Add();
                dataRow[0] = filesNameList[i];
                dataRow[1] = pathSave;
            }
            dataGridView1.Refresh();
            gridView1.BestFitColumns();
            if (isGeoReferenceTypeNoData)
            {
                // Checking this fires its CheckedChanged handler, which opens the coordinate
                // settings window straight away.
                checkEditUseProject.Checked = true;
            }

            // Needs at least three bands because the values fill R, G and B in that order; a
            // single-band no-data value leaves the colour boxes unchanged.
            if (invalidVlaue!=null && invalidVlaue.Length >= 3)
            {
                checkBoxNoValue.Checked = true;
                textBox_R.Text = invalidVlaue[0].ToString();
                textBox_G.Text = invalidVlaue[1].ToString();
                textBox_B.Text = invalidVlaue[2].ToString();
            }

            return true;

        }

        /// <summary>
        /// True only when every band value lies in 0 to 255, so it can be used as an RGB byte. For
        /// example {0, 0, 0} passes but {-9999} fails. An empty array passes.
        /// </summary>
        private bool CheckInvalidValue(double[] invalidVlaue)
        {
            for (int i = 0; i < invalidVlaue.Length; i++)
            {
                if (invalidVlaue[i] > 255 || invalidVlaue[i] < 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Multi-select picker limited to .tif and .tiff. The wait cursor and the parsing tip stay
        /// up while every chosen file is probed.
        /// </summary>
        private void button_AddData_Click(object sender, EventArgs e)
        {

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            dialog.Filter = @"支持格式（*.tif,*.tiff)|*.tif;*.tiff";

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;
                this.labelControlTip.Visible = true;

                RefreshFileData(dialog.FileNames.ToList());

                Cursor = Cursors.Default;
                this.labelControlTip.Visible = false;
            }
        }

        private void button_AddDir_Click(object sender, EventArgs e)
        {
            VistaFolderBrowserDialog dialog = new VistaFolderBrowserDialog();
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {

                Cursor = Cursors.WaitCursor;
                this.labelControlTip.Visible = true;

                DirectoryInfo dorInfo = new DirectoryInfo(dialog.SelectedPath);
                // Only the top level of the chosen folder is listed, and the extension match
                // ignores case, so .TIF files are included.
                var fileList = dorInfo.GetFiles().Where(f => f.Extension.Equals(".tif", StringComparison.OrdinalIgnoreCase) || f.Extension.Equals(".tiff", StringComparison.OrdinalIgnoreCase)).ToArray();
                if (fileList != null && fileList.Length > 0)
                {
                    RefreshFileData(fileList.Select(a => a.FullName).ToList());
                }
                else
                {
                    XtraMessageBox.Show(this, "所选文件夹，内未检测到符合格式的影像\r\n数据，请更换目录后重试。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Cursor = Cursors.Default;
                this.labelControlTip.Visible = false;
            }
        }

        /// <summary>
        /// Walks the selected handles from the last to the first, so deleting a row does not shift
        /// the handles still waiting to be deleted.
        /// </summary>
        private void button_removeSelect_Click(object sender, EventArgs e)
        {
            var rows = gridView1.GetSelectedRows();
            for (int i = rows.Length - 1; i >= 0; i--)
            {
                var currentFilePath = gridView1.GetDataRow(rows[i])[0].ToString();

                // Removes only the first matching entry, so a path added twice keeps one entry per
                // remaining row.
                FilePath.Remove(currentFilePath);
                if (noDataPath.Contains(currentFilePath))
                {
                    noDataPath.Remove(currentFilePath);
                }

                gridView1.DeleteRow(rows[i]);

            }
            // The no-georeference flag is cleared only after every recorded no-data source has
            // been removed.
            if (noDataPath.Count==0)
            {
                isGeoReferenceTypeNoData = false;
            }


        }

        /// <summary>
        /// Clears the table and replaces the path lists with new empty ones, resetting the form to
        /// its freshly loaded state.
        /// </summary>
        private void button_removeAll_Click(object sender, EventArgs e)
        {
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                dt.Rows.RemoveAt(i);

            }
            isGeoReferenceTypeNoData = false;
            FilePath = new List<string>();
            noDataPath = new List<string>();
            dataGridView1.Refresh();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private ITxNode parentNode = null;
        /// <summary>
        /// Validates in this order: rows exist, then each of R, G and B must be an integer from 0
        /// to 255 when filtering is on, then the coordinate rules. The first failure shows a
        /// message and returns with the controls untouched.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {

            if (dt.Rows.Count == 0)
            {
                XtraMessageBox.Show(this, "请先添加数据！", "提示");
                return;
            }

            importParam = new RasterImportParam();
            importParam.ImportType = Enum_ImportType.IT_Image;
            importParam.IsUseValueFilter = checkBoxNoValue.Checked;
            if (checkBoxNoValue.Checked)
            {
                int resultVaue = -1;
                var isSuccess = int.TryParse(textBox_R.Text, out resultVaue) && resultVaue <= 255;
                if (!isSuccess || resultVaue<0)
                {
                    XtraMessageBox.Show("无效值中的R值不符合要求！", "提示");
                    return;
                }
                isSuccess = int.TryParse(textBox_G.Text, out resultVaue) && resultVaue <= 255;
                if (!isSuccess || resultVaue < 0)
                {
                    XtraMessageBox.Show("无效值中的G值不符合要求！", "提示");
                    return;
                }

                isSuccess = int.TryParse(textBox_B.Text, out resultVaue) && resultVaue <= 255;
                if (!isSuccess || resultVaue < 0)
                {
                    XtraMessageBox.Show("无效值中的B值不符合要求！", "提示");
                    return;
                }
                // Set together with the colour whenever value filtering is on.
                importParam.ThresholdValue = 5;
                importParam.RGBValue = System.Drawing.Color.FromArgb(int.Parse(textBox_R.Text),int.Parse(textBox_G.Text),int.Parse(textBox_B.Text));
            }

            // Files without a georeference cannot be processed without a project coordinate
            // system.
            if (!checkEditUseProject.Checked && isGeoReferenceTypeNoData)
            {
                XtraMessageBox.Show("请先设置工程坐标系！", "提示");
                return;
            }
            // memoEdit1.Tag holds the CoordinateInfo chosen in the coordinate settings window;
            // checking the box alone is not enough.
            if (checkEditUseProject.Checked && !(memoEdit1.Tag is CoordinateInfo))
            {
                XtraMessageBox.Show("请先设置工程坐标系！", "提示");
                return;
            }


            importParam.IsUseCoordInfo = checkEditUseProject.Checked;
            //创建时使用
            if (checkEditUseProject.Checked)
                importParam.CoordInfo = memoEdit1.Tag as CoordinateInfo;

            // Both lists are rebuilt from the grid rows so that sources and destinations line up
            // index by index for ProcessingImageTif.
            FilePath = new List<string>();
            destFilePath = new List<string>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var filePath = dt.Rows[i][0].ToString();
                var destFile = dt.Rows[i][1].ToString();
                FilePath.Add(filePath);
                destFilePath.Add(destFile);
            }
            // Controls are locked until OnFinished or the error handler runs. The work itself goes
            // to a thread-pool task, so the UI stays responsive and the events arrive off the UI
            // thread.
            checkBoxNoValue.Enabled = false;
            marqueeProgressBarControl.Visible = true;
            Cursor = Cursors.WaitCursor;
            button_OK.Enabled = false;
            var task = new Task(() => Excute());
            task.Start();


        }


        /// <summary>
        /// Runs on the UI thread from the success handler and undoes the locking done by OK.
        /// </summary>
        private void OnFinished()
        {
            Cursor = Cursors.Default;
            progressBar_Current.EditValue = 100;
            button_OK.Enabled = true;
            checkBoxNoValue.Enabled = true;
        }

        private void GridView1_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator)
            {
                // Only data rows get a 1-based number; negative handles are skipped.
                if (e.RowHandle >= 0)
                {
                    e.Info.DisplayText = (e.RowHandle + 1).ToString();
                }
            }
        }

        /// <summary>
        /// Stops any running job and detaches the handlers, so later events do not try to reach a
        /// closed form.
        /// </summary>
        private void FormBatchImageImport_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dataProcessing!=null)
            {
                dataProcessing.Escape();
                dataProcessing.successEventHandler -= DataProcessing_successEventHandler;
                dataProcessing.errorEventHandler -= DataProcessing_errorEventHandler;
                dataProcessing.processBarEventHandler -= DataProcessing_processBarEventHandler;
                dataProcessing = null;
            }
        }
        /// <summary>
        /// Runs on the background task, so failures here are logged rather than shown.
        /// </summary>
        public void Excute()
        {
            try
            {
                // Only when no destination list was built, for example when Excute runs without
                // OK, does each source get a sibling .lrp path.
                if (destFilePath.Count==0)
                {
                    for (int i = 0; i < FilePath.Count; i++)
                    {
                        destFilePath.Add(Path.ChangeExtension(FilePath[i], ".lrp"));
                    }
                }

                dataProcessing = new DataProcessing();
                dataProcessing.successEventHandler += DataProcessing_successEventHandler;
                dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;
                dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;
                dataProcessing.ProcessingImageTif(FilePath, destFilePath, importParam);
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// The log uses a fallback text when ErrorInfo is empty. The UI work is queued to the
        /// form's thread because this event fires on the worker.
        /// </summary>
        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            var msg = string.IsNullOrEmpty(e.ErrorInfo) ? "数据导入处理失败" : e.ErrorInfo;
            if (e.Exception != null)
                VelviVio.Instance.LogManager.Logger.Error(msg,e.Exception);
            else
                VelviVio.Instance.LogManager.Logger.Error(msg);

            if (dataProcessing!=null)
            {
                dataProcessing.Escape();
                dataProcessing = null;
            }

            BeginInvoke(new MethodInvoker(() => 
            {
                XtraMessageBox.Show(this, e.ErrorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Controls are restored only when the failing index is the last file's; with 3
                // files that means ErrorFileIndex 2.
                if (FilePath.Count - 1 == e.ErrorFileIndex)
                {
                    this.Cursor = Cursors.Default;
                    this.progressBar_Current.EditValue = 0;
                    this.button_OK.Enabled = true;
                    this.checkBoxNoValue.Enabled = true;

                }

            }));
            
        }

        /// <summary>
        /// Acts only on calls from a non-UI thread. The marquee is replaced by the determinate bar
        /// once a positive step count arrives.
        /// </summary>
        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            if (progressBar_Current.IsDisposed)
            {
                return;
            }
            if (progressBar_Current.InvokeRequired)
            {
                progressBar_Current.BeginInvoke(new MethodInvoker(() => 
                {
                    if (e.CurrentTotalStep > 0)
                    {
                        marqueeProgressBarControl.Visible = false;
                        progressBar_Current.Visible = true;
                        progressBar_Current.EditValue = e.CurrentTotalStep;
                    }
                }));
            }
        }

        /// <summary>
        /// The processor is escaped before the UI is touched. The form then asks whether to load
        /// the results into the 3D scene and closes in either case.
        /// </summary>
        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            if (dataProcessing != null)
            {
                dataProcessing.Escape();
                dataProcessing = null;
            }

            BeginInvoke(new MethodInvoker(() =>
            {
                this.OnFinished();
                XtraMessageBoxArgs args = MessageArgs.GetYesNo(this, "提示", "处理完成，是否加载到三维场景中？", MessageBoxIcon.None, "确定", "取消");
                var dialogResult = XtraMessageBox.Show(args);
                
                if (dialogResult == DialogResult.Yes)
                {
                    var nodes = VelviVio.Instance.MainForm.GlobeControl.AddDatas(e.FilePath, parentNode);
                    // Only the last added node is located, so the view moves to the final result.
                    nodes.LastOrDefault()?.Location();

                }
                this.Close();

            }));

        }

        /// <summary>
        /// Copies the chosen colour's R, G and B bytes into the boxes, which OK validates and
        /// parses later.
        /// </summary>
        private void btnColorSelect_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.textBox_R.Text = colorDialog.Color.R.ToString();
                this.textBox_G.Text = colorDialog.Color.G.ToString();
                this.textBox_B.Text = colorDialog.Color.B.ToString();

            }
        }

        /// <summary>
        /// The invalid-colour inputs are editable only while filtering is checked.
        /// </summary>
        private void checkBoxNoValue_CheckedChanged(object sender, EventArgs e)
        {
            this.textBox_R.Enabled = this.checkBoxNoValue.Checked;
            this.textBox_G.Enabled = this.checkBoxNoValue.Checked;
            this.textBox_B.Enabled = this.checkBoxNoValue.Checked;
            this.btnColorSelect.Enabled = this.checkBoxNoValue.Checked;
        }

        /// <summary>
        /// Turning project coordinates on opens the settings window at once; turning them off only
        /// disables the related controls and keeps any chosen CoordinateInfo in the memo's Tag.
        /// </summary>
        private void checkEditUseProject_CheckedChanged(object sender, EventArgs e)
        {
            this.simpleButtonCoordinate.Enabled = checkEditUseProject.Checked;
            this.memoEdit1.Enabled = checkEditUseProject.Checked;

            if (checkEditUseProject.Checked)
            {
                simpleButtonCoordinate_Click(null, null);
            }
        }

        /// <summary>
        /// The settings window is shown modeless with this form as owner. This form is disabled by
        /// hand and re-enabled in the window's FormClosing handler. An OK result stores the
        /// coordinate's text in the memo and the object itself in Tag, and a previous choice is
        /// passed in as the starting value.
        /// </summary>
        private void simpleButtonCoordinate_Click(object sender, EventArgs e)
        {

            Enabled = false;
            FormCoordinateSetting frm = new FormCoordinateSetting();
            frm.ControlRibbonTreeEnable = false;
            if (memoEdit1.Tag is CoordinateInfo)
                frm.CurrentCoordinateInfo = memoEdit1.Tag as CoordinateInfo;
            frm.Show(this);

            frm.FormClosing += (s, ex) =>
            {
                Enabled = true;
                if (frm.DialogResult == DialogResult.OK)
                {
                    this.memoEdit1.Text = frm.CurrentCoordinateInfo.ToString();
                    this.memoEdit1.Tag = frm.CurrentCoordinateInfo;
                }
            };

        }
    }
}
