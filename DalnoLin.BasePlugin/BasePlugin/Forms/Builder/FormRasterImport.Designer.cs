using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DalnoLin.BasePlugin.Forms.Builder
{
    public partial class FormRasterImport : Controls.FormBase.XtraFormBase
    {
        /// <summary>
        /// 批量转换参数
        /// </summary>
        public DataProcessingBuilder.BatchRasterImportParam importParam { get; private set; }
        GeoScene.Engine.GSODataManager dataManager = new GeoScene.Engine.GSODataManager();

        DataProcessingBuilder.DataProcessing dataProcessing = null;

        /// <summary>
        /// 添加的文件dt
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();

        /// <summary>
        /// 保存目录
        /// </summary>
        private string saveDir = "";

        /// <summary>
        /// 选择具体文件
        /// </summary>
        private List<string> destFilePath = new List<string>();

        /// <summary>
        /// 原始文件路径
        /// </summary>
        public List<string> FilePath = new List<string>();

        public FormRasterImport()
        {
            InitializeComponent();
        }

        private void FormBatchTerrainImport_Load(object sender, EventArgs e)
        {
            checkEditUseProject.Checked = false;
            checkBoxNoValue.Checked = true;
            checkBoxNoValue.Checked = false;

            gridView1.Columns.Clear();
            gridView1.IndicatorWidth = 40;
            this.gridView1.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.GridView1_CustomDrawRowIndicator);



            dt.Columns.Add("源数据路径");
            dt.Columns.Add("目标数据路径");
            dt.Columns.Add("投影信息");

            dataGridView1.DataSource = dt;

            gridView1.Columns[2].Visible = false;
            gridView1.Columns[0].Width = 167;
            gridView1.Columns[1].Width = 167;

            StringBuilder strUnConvertedItem = new StringBuilder();
            try
            {
                for (int i = 0; i < this.FilePath?.Count; i++)
                {
                    var dataset = dataManager.AddFileDataset(this.FilePath[i]);
                    var referenceType = dataset.GeoReferenceType; //此处区分的数据类型 1：经纬度 2：工程坐标系
                    string dir = System.IO.Path.ChangeExtension(this.FilePath[i], ".lrp");

                    if (referenceType == GeoScene.Data.EnumGeoReferenceType.kGeoReferenceLonLatUnReferenced)
                    {
                        this.dt.Rows.Add(new DataRow[] { });
                        //赋值
                        this.dt.Rows[this.dt.Rows.Count - 1][0] = this.FilePath[i];
                        this.dt.Rows[this.dt.Rows.Count - 1][2] = "经纬度数据";
                        this.dt.Rows[this.dt.Rows.Count - 1][1] = dir;
                    }
                    else if (referenceType == GeoScene.Data.EnumGeoReferenceType.KGeoReferenceProUnReferenced)
                    {
                        this.dt.Rows.Add(new DataRow[] { });
                        //赋值
                        this.dt.Rows[this.dt.Rows.Count - 1][0] = this.FilePath[i];
                        this.dt.Rows[this.dt.Rows.Count - 1][2] = dataset.ExportProjectionRefToWkt();
                        this.dt.Rows[this.dt.Rows.Count - 1][1] = dir;
                    }
                    else
                    {
                        strUnConvertedItem.Append(this.FilePath[i] + " ");
                        this.FilePath.RemoveAt(i--);
                    }
                }


                if (!string.IsNullOrEmpty(strUnConvertedItem.ToString()))
                {
                    var msg = strUnConvertedItem.ToString() + "无投影信息无法转换";
                    XtraMessageBox.Show(msg);
                }

                gridView1.BestFitColumns();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        private void button_AddData_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;//该值确定是否可以选择多个文件
            dialog.Filter = "支持格式（*.tif,*.tiff)|*.tif;*.tiff";
            if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                this.labelControlTip.Visible = true;
                Application.DoEvents();

                StringBuilder strUnConvertedItem = new StringBuilder();
                for (int i = 0; i < dialog.FileNames.Length; i++)
                {
                    string file = dialog.FileNames[i];
                    System.IO.FileInfo f = new System.IO.FileInfo(file);
                    string destFile = System.IO.Path.ChangeExtension(file, ".lrp");
                    string target;
                    if (this.saveDir == "")
                    {
                        target = destFile;
                    }
                    else
                    {
                        target = this.saveDir + System.IO.Path.ChangeExtension(f.Name, ".lrp");
                    }

                    this.dt.Rows.Add(new DataRow[] { });
                    //赋值
                    this.dt.Rows[this.dt.Rows.Count - 1][0] = file;
                    this.dt.Rows[this.dt.Rows.Count - 1][1] = target;
                    this.dt.Rows[this.dt.Rows.Count - 1][2] = "经纬度数据";
                    this.dataGridView1.DataSource = dt;
                    FilePath.Add(file);
                }


                if (!string.IsNullOrEmpty(strUnConvertedItem.ToString()))
                {
                    var msg = strUnConvertedItem.ToString() + "无投影信息无法转换";
                    XtraMessageBox.Show(msg);
                }

                dataGridView1.Refresh();
                this.Cursor = Cursors.Default;
                this.labelControlTip.Visible = false;
            }
        }

        /// <summary>
        /// 选择目录
        /// </summary>
        private void button_AddDir_Click(object sender, EventArgs e)
        {
            Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog dlg = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog(); //新版选择目录对话框
            dlg.IsFolderPicker = true;//是否可以选择目录
            dlg.Multiselect = false; //是否可以多选
            if (dlg.ShowDialog(this.Handle) == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
            {
                this.Cursor = Cursors.WaitCursor;
                this.labelControlTip.Visible = true;
                Application.DoEvents();

                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(dlg.FileName);
                System.IO.FileInfo[] files = di.GetFiles();
                StringBuilder strUnConvertedItem = new StringBuilder();
                if (files != null && files.Length > 0)
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        System.IO.FileInfo file = files[i];

                        if (file.Extension.ToLower() == ".img" ||
                            file.Extension.ToLower() == ".tif")
                        {
                            string strFileName = file.FullName;
                            string destFile = System.IO.Path.ChangeExtension(strFileName, ".lrp");
                            this.dt.Rows.Add(new DataRow[] { });
                            this.dt.Rows[this.dt.Rows.Count - 1][0] = strFileName;
                            this.dt.Rows[this.dt.Rows.Count - 1][1] = destFile;
                            this.dt.Rows[this.dt.Rows.Count - 1][2] = "经纬度数据";
                            FilePath.Add(strFileName);
                        }

                    }
                    if (!string.IsNullOrEmpty(strUnConvertedItem.ToString()))
                    {
                        var msg = strUnConvertedItem.ToString() + "无投影信息无法转换";
                        XtraMessageBox.Show(msg);
                    }
                    dataGridView1.DataSource = dt;
                    dataGridView1.Refresh();
                }
                this.Cursor = Cursors.Default;

                this.labelControlTip.Visible = false;
            }
        }

        /// <summary>
        /// 移除选中
        /// </summary>
        private void button_removeSelect_Click(object sender, EventArgs e)
        {
            int[] rowIndexs = gridView1.GetSelectedRows();

            for (int i = rowIndexs.Length - 1; i >= 0; i--)
            {
                FilePath.Remove(gridView1.GetDataRow(rowIndexs[i])[0].ToString());
                gridView1.DeleteRow(rowIndexs[i]);
            }
        }

        /// <summary>
        /// 移除全部
        /// </summary>
        private void button_removeAll_Click(object sender, EventArgs e)
        {
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
                dt.Rows.RemoveAt(i);
            FilePath = new List<string>();
            dataGridView1.Refresh();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 开始处理
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            if (dt.Rows.Count == 0)
            {
                XtraMessageBox.Show(this, "请先添加数据！", "提示");
                return;
            }

            this.importParam = new DataProcessingBuilder.BatchRasterImportParam();

            this.importParam.ImportType = GeoScene.Builder.Enum_ImportType.kImportRaster;
            this.importParam.IsUseValueFilter = checkBoxNoValue.Checked;

            if (checkBoxNoValue.Checked)
            {
                if (!(int.TryParse(textBox_R.Text, out int r) && r <= 255) || r < 0)
                {
                    XtraMessageBox.Show("无效值中的R值不符合要求！", "提示");
                    return;
                }
                if (!(int.TryParse(textBox_G.Text, out int g) && g <= 255) || g < 0)
                {
                    XtraMessageBox.Show("无效值中的G值不符合要求！", "提示");
                    return;
                }
                if (!(int.TryParse(textBox_B.Text, out int b) && b <= 255) || b < 0)
                {
                    XtraMessageBox.Show("无效值中的B值不符合要求！", "提示");
                    return;
                }

                this.importParam.ThresholdValue = 5;
                this.importParam.RGBValue = System.Drawing.Color.FromArgb(r, g, b);
            }

            if (checkEditUseProject.Checked && !(memoEdit1.Tag is DataProcessingBuilder.CoordinateSystem.CoordinateEntity))
            {
                XtraMessageBox.Show("请先设置工程坐标系！", "提示");
                return;
            }

            this.importParam.StetchType = GeoScene.Builder.Enum_StetchType.kLinearNoneGamma;
            this.importParam.IsUseCoordInfo = checkEditUseProject.Checked;

            if (checkEditUseProject.Checked)
                this.importParam.CoordInfo = (this.memoEdit1.Tag as DataProcessingBuilder.CoordinateSystem.CoordinateEntity)
                .toCoordinateInfo();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string source = dt.Rows[i][0].ToString();

                string target = dt.Rows[i][1].ToString();
                destFilePath.Add(target);
            }

            this.checkBoxNoValue.Enabled = false;

            this.progressBar_Current.Visible = true;
            this.progressBar_Current.EditValue = 0;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.button_OK.Enabled = false;


            var task = new Task(() => Excute());
            task.Start();





        }



        private void OnFinished()
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.progressBar_Current.EditValue = 100;
            this.button_OK.Enabled = true;
            this.checkBoxNoValue.Enabled = true;
        }

        private void GridView1_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void FormBatchTerrainImport_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (null != dataProcessing)
            {
                //取消工具执行
                dataProcessing.Escape();

                dataProcessing.successEventHandler -= DataProcessing_successEventHandler;
                dataProcessing.errorEventHandler -= DataProcessing_errorEventHandler;
                dataProcessing.processBarEventHandler -= DataProcessing_processBarEventHandler;
                dataProcessing = null;
            }
        }

        public void Excute()
        {
            if (destFilePath.Count == 0)
            {
                for (int i = 0; i < this.FilePath.Count; i++)
                {
                    this.destFilePath.Add(System.IO.Path.ChangeExtension(FilePath[i], ".lrp"));
                }
            }

            dataProcessing = new DataProcessingBuilder.DataProcessing();
            dataProcessing.successEventHandler += DataProcessing_successEventHandler;
            dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;
            dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;
            dataProcessing.ProcessingImageTif(FilePath, destFilePath, importParam);
        }

        private void DataProcessing_errorEventHandler(object sender, DataProcessingBuilder.DataProcessingErrorEventArgs e)
        {
            if (null != dataProcessing)
            {
                dataProcessing.Escape();
                dataProcessing = null;
            }

            this.BeginInvoke(new MethodInvoker(() =>
            {
                this.destFilePath.Clear();
                this.Cursor = System.Windows.Forms.Cursors.Default;
                this.button_OK.Enabled = true;
                this.checkBoxNoValue.Enabled = true;
                XtraMessageBox.Show(this, e.ErrorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }));
        }

        /// <summary>
        /// 进度刷新
        /// </summary>
        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBuilder.DataProcessingBarEventArgs e)
        {

            if (progressBar_Current.IsDisposed) return;

            // 检查是否需要切换到主线程执行
            if (this.progressBar_Current.InvokeRequired)
            {
                this.progressBar_Current.BeginInvoke(new MethodInvoker(() =>
                {
                    if (FilePath == null || FilePath.Count > 1)
                    {
                        progressBar_Current.EditValue = e.CurrentTotalStep;
                    }
                    else
                    {
                        progressBar_Current.EditValue = e.CurrentSingleStep;
                    }
                }));
            }
        }

        private void DataProcessing_successEventHandler(object sender, DataProcessingBuilder.DataProcessingSucessEventArgs e)
        {

            if (null != dataProcessing)
            {
                dataProcessing.Escape();
                dataProcessing = null;
            }

            this.BeginInvoke(new MethodInvoker(() =>
            {
                OnFinished();
                var result = XtraMessageBox.Show(this, "处理完成，是否加载到三维场景中？", "提示", MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    for (int i = 0; i < e.FilePath.Count; i++)
                    {
                        //判断场景中是否已经加载了该图层
                        if (Core.GarneVex.Instance.MainForm.GlobeControl.IsDataExist(e.FilePath[i]))
                            XtraMessageBox.Show(this, e.FilePath[i] + "图层已加载", "图层已加载");
                        else
                            Core.GarneVex.Instance.MainForm.GlobeControl.AddLayer(e.FilePath[i]);
                    }

                    this.Close();
                }
                else
                {
                    this.Close();
                }
            }));
        }

        private void btnColorSelect_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                textBox_R.Text = colorDialog.Color.R.ToString();
                textBox_G.Text = colorDialog.Color.G.ToString();
                textBox_B.Text = colorDialog.Color.B.ToString();
            }
        }

        /// <summary>
        /// 去除黑边、白边
        /// </summary>
        private void checkBoxNoValue_CheckedChanged(object sender, EventArgs e)
        {
            textBox_R.Enabled = checkBoxNoValue.Checked;
            textBox_G.Enabled = checkBoxNoValue.Checked;
            textBox_B.Enabled = checkBoxNoValue.Checked;
            btnColorSelect.Enabled = checkBoxNoValue.Checked;
        }

        /// <summary>
        /// 切换是否选择工程坐标系
        /// </summary>
        private void checkEditUseProject_CheckedChanged(object sender, EventArgs e)
        {
            simpleButtonCoordinate.Enabled = checkEditUseProject.Checked;
            memoEdit1.Enabled = checkEditUseProject.Checked;

            if (checkEditUseProject.Checked)
            {
                simpleButtonCoordinate_Click(null, null);
            }
        }

        /// <summary>
        /// 投影设置
        /// </summary>
        private void simpleButtonCoordinate_Click(object sender, EventArgs e)
        {
            this.Enabled = false;

            var frm = new FormCoordinateSetting();

            if (memoEdit1.Tag is DataProcessingBuilder.CoordinateSystem.CoordinateEntity)
                frm.CurrentCoordinateEntity = memoEdit1.Tag as DataProcessingBuilder.CoordinateSystem.CoordinateEntity;

            frm.Show(this);

            frm.FormClosing += (s, ex) =>
            {
                this.Enabled = true;

                if (frm.DialogResult == DialogResult.OK)
                {
                    memoEdit1.Text = frm.CurrentCoordinateEntity.ToString();
                    memoEdit1.Tag = frm.CurrentCoordinateEntity;
                }
            };
        }
    }
}
