/*
 * Converts a chosen KML or KMZ file into a .tpkg file and can then add the result to the scene.
 * The source path comes from the constructor or the file picker, and RefreshControl derives the
 * output path and layer name from it. Editing the layer name rebuilds the output path in the same
 * folder and shows or hides the "already exists" label. The OK handler checks the inputs, runs the
 * conversion on a worker thread and sends progress and the final result back to the UI thread
 * through BeginInvoke, then closes the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarneVex.Controls.FormBase;
using DalnoLin.Data;
using DalnoLin.Utility;
using Ookii.Dialogs.WinForms;
using GarneVex.Core.Scene;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using GarneVex.Core;
using GarneVex.Controls;
using Path = System.IO.Path;

namespace GarneVex.DataImport.Forms
{
    /// <summary>
    /// 导入矢量图层
    /// </summary>
    public partial class FrmKmlToTpkg : XtraFormBase
    {
        /// <summary>
        /// Reads the main form's globe control through the application singleton on every access,
        /// so it is never cached here.
        /// </summary>
        public TxSceneControl Globe
        {
            get { return VelviVio.Instance.MainForm.GlobeControl; }
        }
        /// <summary>
        /// 导入图层的路径
        /// </summary>
        static string layerPath;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmKmlToTpkg(string path)
        {
            InitializeComponent();
            txtImprot.Text = path;
            // layerPath is static, so the most recently opened form sets it for every instance.
            layerPath = path;
            txtTpkg.Text = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + ".tpkg");
        }
        private void FrmKmlToTpkg_Load(object sender, EventArgs e)
        {
            // Runs after the constructor and overwrites its txtTpkg value. For example,
            // "D:\data\roads.kml" becomes "D:\data\roads.tpkg" with the layer name "roads".
            RefreshControl();
        }

        private static LabelSymbol GetSingLabelStyle()
        {
            // Label centred horizontally on its baseline, with white text and a 4-pixel outline.
            // It is shifted by -50 pixels on the y axis, joined to its anchor by a dashed hint
            // line, and set to avoid overlapping other labels.
            var style = new LabelSymbol()
            {
                HorizontalOrigin = HorizontalOrigin.Center,
                VerticalOrigin = VerticalOrigin.Baseline,
                FontSize = 18,
                FontName = "黑体",
                FillColor = Color.White,
                ShowOutline = true,
                OutlineWidth = 4f,
                ShowBackGround = false,
                PixelOffset = new PointF(0, -50),
                ShowHintLine = true,
                HintLineMode = HintLineMode.PixelOffset,
                HintLineSymbol = new LineSymbol()
                {
                    Material = new LineDashMaterial { Color = Color.WhiteSmoke },
                    Width = 1
                },
                Avoidance = true,

            };
            return style;
        }

        private static string GetDir(string _layerPath)
        {
            string layer = "";
            // Matching is case-insensitive and only checks the ending, so "a.ovkml" also takes the
            // kml branch. Any other extension leaves the result as an empty string.
            if (_layerPath.ToLower().EndsWith("kmz"))
            {
                layer = Toolkit.GetKmzFilesTempDir(_layerPath);
            }
            else if (_layerPath.ToLower().EndsWith("kml"))
                layer = Path.GetDirectoryName(_layerPath);
            return layer;
        }

        /// <summary>
        /// 根据输入的保存路径刷新界面信息
        /// </summary>
        private void RefreshControl()
        {
            // Setting txtLayerName below also raises txtLayerName_TextChanged, which rebuilds
            // txtTpkg from its folder and the new name. Here that produces the same path again.
            txtTpkg.Text = Path.ChangeExtension(txtImprot.Text, "tpkg");
            if(!string.IsNullOrWhiteSpace(txtTpkg.Text))
            {
                txtLayerName.Text = Path.GetFileNameWithoutExtension(txtTpkg.Text);
                if (File.Exists(txtTpkg.Text))
                {
                    labelWarning.Visible = true;
                }
                else
                {
                    labelWarning.Visible = false;
                }
            }
        }
        /// <summary>
        /// 确定
        /// </summary>
        private  void buttonOk_Click(object sender, EventArgs e)
        {
            // The checks run in order and stop at the first failure: layer name, output path,
            // existing output file, then missing source file.
            if (string.IsNullOrEmpty(txtLayerName.Text))
            {
                XtraMessageBox.Show("图层名称不能为空！", "提示");
                return;
            }
            else if (string.IsNullOrWhiteSpace(txtTpkg.Text))
            {
                XtraMessageBox.Show(this, "保存文件路径不能为空！", "提示");
                return;
            }
            else if (File.Exists(txtTpkg.Text))
            {
                XtraMessageBox.Show(this, "该tpkg图层文件已存在，请重新修改图层名称！", "提示");
                return;
            }
            else if(!File.Exists(txtImprot.Text))
            {
                XtraMessageBox.Show(this, "文件不存在！", "提示", MessageBoxButtons.OK);
                return;
            }
            if (!this.progressBarControl.Visible)
            {
                this.progressBarControl.Visible = true;
            }
            // Disabling the form blocks a second click and any edits while the worker is running.
            Enabled = false;
            // The feature count sets the bar's maximum, and each callback from the converter
            // advances the bar by one.
            var totalCount = Toolkit.GetFeatureCount(txtImprot.Text);
            progressBarControl.Properties.Maximum = totalCount;
            int currentNum = 0;
            Task.Run(() =>
            {
                bool dataConvertResult = false;
                try
                {
                dataConvertResult = FileFormatConverter.KmlToTpkg(txtImprot.Text, txtTpkg.Text, o =>
                {
                    var feature = o;
                    FeatureAnaly(feature, "");
                    currentNum++;
                    // Control updates must happen on the UI thread. The lambda captures currentNum
                    // itself, so when it runs it may show a later count than the one current at
                    // the call.
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        progressBarControl.EditValue = currentNum;
                    }));
                });
                }
                catch (Exception ex)
                {
                    // Any exception from the conversion is logged and then handled the same way as
                    // a false result.
                    VelviVio.Instance.LogManager.Logger.Error("KML导入处理异常：" + ex);
                    dataConvertResult = false;
                }

                BeginInvoke(new MethodInvoker(() =>
                {
                    // Sets the bar to full whatever the outcome, even when fewer callbacks
                    // arrived.
                    progressBarControl.EditValue = totalCount;
                    if (dataConvertResult)
                    {
                        var arg = MessageArgs.GetYesNo(this, "提示", "转换成功，点击确定添加到场景中。", MessageBoxIcon.None, "确定", " 取消 ");
                        var result = XtraMessageBox.Show(arg);
                        if (result == DialogResult.Yes)
                        {
                            // The null-conditional operator skips Location when AddData returns
                            // null.
                            VelviVio.Instance.MainForm.GlobeControl.AddData(txtTpkg.Text)?.Location();
                        }
                    }
                    else
                    {
                        string path = Path.GetFileName(txtImprot.Text);
                        VelviVio.Instance.LogManager.Logger.Error("KML导入处理失败：" + path);
                        XtraMessageBox.Show(this, "转换失败！请检查数据或在帮助菜单联系我们", "提示", MessageBoxButtons.OK);
                    }
                    // Closes the form after either branch, so the user does not return to this
                    // dialog after a success or a failure.
                    Close();
                }));
            });
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 选择文件
        /// </summary>
        private void btnSelectShp_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "矢量数据(*.kml,*.ovkml,*.kmz)|*.kml;*.ovkml;*.kmz";
            dlg.Multiselect = false;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string filePath = dlg.FileName;
                txtImprot.Text = filePath;
                layerPath = filePath;
                txtTpkg.Text = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath) + ".tpkg");
                // Recalculates txtTpkg through ChangeExtension, replacing the value set just
                // above, and refreshes the name and the warning label.
                RefreshControl();
            }
        }

        /// <summary>
        /// 选择文件保存路径
        /// </summary>
        private void btnSelectSavePath_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = Path.GetFileName(txtTpkg.Text);
            dlg.Filter = "(*.tpkg)|*.tpkg";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtTpkg.Text = dlg.FileName;
                // Changing the name raises txtLayerName_TextChanged, which rebuilds the path from
                // the chosen folder and the name.
                txtLayerName.Text = Path.GetFileNameWithoutExtension(txtTpkg.Text);
            }
        }

        /// <summary>
        /// 图层名称
        /// </summary>
        private void txtLayerName_TextChanged(object sender, EventArgs e)
        {
            // Keeps the current output folder and uses the typed name as the file name. For
            // example, "D:\data\roads.tpkg" with the name "r2" becomes "D:\data\r2.tpkg".
            string path = Path.Combine(Path.GetDirectoryName(txtTpkg.Text), txtLayerName.Text + ".tpkg");
            if (File.Exists(path))
            {
                labelWarning.Visible = true;
            }
            else
            {
                labelWarning.Visible = false;
            }

            txtTpkg.Text = path;
        }
    }
}
