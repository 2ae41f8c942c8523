// Program D's batch SHP-to-3D-Tiles window, missing from DalnoLin.BasePlugin: written from its caller (the shp-to-3dtiles action shows
// it titled with the menu caption: building outlines in *.shp become *.json 3D Tiles building models) on program D's
// DataProcessing.ProcessingShpto3DTiles and its ShpTo3DtilesParam.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Engine;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// Extrudes the outlines of each chosen shapefile into building models: bottom and height from a field of the
    /// file or a fixed value, a fill colour, closed bottoms if wanted. Each file goes to its own folder under the
    /// output folder (&lt;output&gt;\&lt;file name&gt;\&lt;file name&gt;.json); the models made are loaded on request.
    /// </summary>
    public class FormBatchImportShpto3DTiles : XtraFormBase
    {
        private readonly ListBox listFiles = new ListBox();
        private readonly SimpleButton buttonAdd = new SimpleButton();
        private readonly SimpleButton buttonRemove = new SimpleButton();
        private readonly TextEdit textEditOutput = new TextEdit();
        private readonly SimpleButton buttonOutput = new SimpleButton();
        private readonly CheckEdit checkBottomFixed = new CheckEdit();
        private readonly ComboBoxEdit comboBottomField = new ComboBoxEdit();
        private readonly SpinEdit spinBottom = new SpinEdit();
        private readonly CheckEdit checkHeightFixed = new CheckEdit();
        private readonly ComboBoxEdit comboHeightField = new ComboBoxEdit();
        private readonly SpinEdit spinHeight = new SpinEdit();
        private readonly Panel panelColor = new Panel();
        private readonly CheckEdit checkCloseBottom = new CheckEdit();
        private readonly ProgressBarControl progressBar = new ProgressBarControl();
        private readonly SimpleButton buttonOk = new SimpleButton();
        private readonly SimpleButton buttonCancel = new SimpleButton();
        private volatile bool closing;

        public FormBatchImportShpto3DTiles()
        {
            BuildLayout();
            buttonAdd.Click += (s, e) =>
            {
                var ofd = new OpenFileDialog { Multiselect = true, Filter = "楼栋轮廓数据(*.shp)|*.shp" };
                if (ofd.ShowDialog(this) != DialogResult.OK) return;
                foreach (string file in ofd.FileNames)
                    AddFile(file);
            };
            buttonRemove.Click += (s, e) =>
            {
                foreach (var item in listFiles.SelectedItems.Cast<object>().ToList())
                    listFiles.Items.Remove(item);
            };
            buttonOutput.Click += (s, e) =>
            {
                var fbd = new FolderBrowserDialog();
                if (fbd.ShowDialog(this) == DialogResult.OK) textEditOutput.Text = fbd.SelectedPath;
            };
            panelColor.Click += (s, e) =>
            {
                var cd = new ColorDialog { Color = panelColor.BackColor };
                if (cd.ShowDialog(this) == DialogResult.OK) panelColor.BackColor = cd.Color;
            };
            checkBottomFixed.CheckedChanged += (s, e) => { spinBottom.Enabled = checkBottomFixed.Checked; comboBottomField.Enabled = !checkBottomFixed.Checked; };
            checkHeightFixed.CheckedChanged += (s, e) => { spinHeight.Enabled = checkHeightFixed.Checked; comboHeightField.Enabled = !checkHeightFixed.Checked; };
            buttonOk.Click += (s, e) => Start();
            buttonCancel.Click += (s, e) => Close();
            FormClosing += (s, e) => closing = true;
        }

        /// <summary>
        /// Lists the file and offers its fields for the bottom and height.
        /// </summary>
        private void AddFile(string file)
        {
            if (listFiles.Items.Cast<string>().Any(f => string.Equals(f, file, StringComparison.OrdinalIgnoreCase))) return;
            listFiles.Items.Add(file);
            var dataset = new GSODataManager().AddFileDataset(file) as GSOFeatureDataset;
            for (int i = 0; i < (dataset?.FieldCount ?? 0); i++)
            {
                string name = dataset.GetField(i).Name;
                if (!comboBottomField.Properties.Items.Contains(name)) comboBottomField.Properties.Items.Add(name);
                if (!comboHeightField.Properties.Items.Contains(name)) comboHeightField.Properties.Items.Add(name);
            }
        }

        private void Start()
        {
            var files = listFiles.Items.Cast<string>().ToList();
            string output = textEditOutput.Text.Trim();
            if (files.Count == 0)
            {
                XtraMessageBox.Show(this, "请先添加数据！", "提示");
                return;
            }
            if (output.Length == 0)
            {
                XtraMessageBox.Show(this, "请选择输出目录！", "提示");
                return;
            }
            if ((!checkBottomFixed.Checked && string.IsNullOrWhiteSpace(comboBottomField.Text)) || (!checkHeightFixed.Checked && string.IsNullOrWhiteSpace(comboHeightField.Text)))
            {
                XtraMessageBox.Show(this, "请设置底部高度字段和拉伸高度字段，或改用固定值！", "提示");
                return;
            }
            var param = new ShpTo3DtilesParam
            {
                SetBottomHeight = checkBottomFixed.Checked,
                BottomHeight = (double)spinBottom.Value,
                BottomHeightField = comboBottomField.Text,
                SetExtrudeHeight = checkHeightFixed.Checked,
                ExtrudeHeight = (double)spinHeight.Value,
                ExtrudeHeightField = comboHeightField.Text,
                FillColor = panelColor.BackColor,
                IsCloseBottom = checkCloseBottom.Checked,
                IsUseNormals = true,
            };
            buttonOk.Enabled = false;
            progressBar.Visible = true;
            progressBar.Position = 0;
            Task.Run(() => Convert(files, output, param));
        }

        /// <summary>
        /// Converts the files one after the other on a worker thread, then reports on the window's thread.
        /// </summary>
        private void Convert(List<string> files, string output, ShpTo3DtilesParam param)
        {
            var made = new List<string>();
            var errors = new List<string>();
            for (int i = 0; i < files.Count && !closing; i++)
            {
                string file = files[i];
                string folder = Path.Combine(output, Path.GetFileNameWithoutExtension(file));
                Directory.CreateDirectory(folder);
                var processing = new DataProcessing();
                int index = i;
                processing.successEventHandler += (s, e) => made.AddRange(e.FilePath);
                processing.errorEventHandler += (s, e) => errors.Add(Path.GetFileName(file) + "：" + e.ErrorInfo);
                processing.processBarEventHandler += (s, e) => Report(() => progressBar.Position = (index * 100 + e.CurrentSingleStep) / files.Count);
                processing.ProcessingShpto3DTiles(file, folder, param);
            }
            Report(() =>
            {
                buttonOk.Enabled = true;
                progressBar.Position = 100;
                if (errors.Count > 0)
                    XtraMessageBox.Show(this, string.Join("\r\n", errors), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (made.Count > 0 && XtraMessageBox.Show(this, "处理完成，是否加载到三维场景中？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    foreach (string json in made)
                        GarneVex.Instance.MainForm.GlobeControl.AddData(json);
                    Close();
                }
            });
        }

        private void Report(Action action)
        {
            if (closing || IsDisposed) return;
            BeginInvoke(action);
        }

        private void BuildLayout()
        {
            SuspendLayout();
            listFiles.SetBounds(16, 12, 360, 120);
            listFiles.SelectionMode = SelectionMode.MultiExtended;
            buttonAdd.Text = "添加数据";
            buttonAdd.SetBounds(386, 12, 80, 24);
            buttonRemove.Text = "移除选中";
            buttonRemove.SetBounds(386, 42, 80, 24);
            Controls.Add(new LabelControl { Text = "输出目录：", Location = new Point(16, 146) });
            textEditOutput.SetBounds(86, 142, 290, 20);
            buttonOutput.Text = "...";
            buttonOutput.SetBounds(386, 140, 35, 24);
            Controls.Add(new LabelControl { Text = "底部高度：", Location = new Point(16, 180) });
            comboBottomField.SetBounds(86, 176, 150, 20);
            checkBottomFixed.Properties.Caption = "固定值";
            checkBottomFixed.SetBounds(246, 176, 70, 20);
            spinBottom.SetBounds(316, 176, 80, 20);
            spinBottom.Enabled = false;
            Controls.Add(new LabelControl { Text = "拉伸高度：", Location = new Point(16, 212) });
            comboHeightField.SetBounds(86, 208, 150, 20);
            checkHeightFixed.Properties.Caption = "固定值";
            checkHeightFixed.SetBounds(246, 208, 70, 20);
            spinHeight.SetBounds(316, 208, 80, 20);
            spinHeight.Enabled = false;
            spinHeight.Value = 10;
            foreach (var spin in new[] { spinBottom, spinHeight })
            {
                spin.Properties.IsFloatValue = true;
                spin.Properties.MinValue = -10000;
                spin.Properties.MaxValue = 10000;
            }
            Controls.Add(new LabelControl { Text = "填充颜色：", Location = new Point(16, 244) });
            panelColor.SetBounds(86, 240, 60, 20);
            panelColor.BackColor = Color.WhiteSmoke;
            panelColor.BorderStyle = BorderStyle.FixedSingle;
            panelColor.Cursor = Cursors.Hand;
            checkCloseBottom.Properties.Caption = "封闭底面";
            checkCloseBottom.Checked = true;
            checkCloseBottom.SetBounds(170, 240, 100, 20);
            progressBar.Properties.ShowTitle = true;
            progressBar.Properties.PercentView = true;
            progressBar.SetBounds(16, 282, 300, 18);
            progressBar.Visible = false;
            buttonOk.Text = "确定";
            buttonOk.SetBounds(346, 278, 56, 24);
            buttonCancel.Text = "取消";
            buttonCancel.SetBounds(410, 278, 56, 24);
            Controls.AddRange(new Control[] { listFiles, buttonAdd, buttonRemove, textEditOutput, buttonOutput, comboBottomField, checkBottomFixed, spinBottom,
                comboHeightField, checkHeightFixed, spinHeight, panelColor, checkCloseBottom, progressBar, buttonOk, buttonCancel });
            ClientSize = new Size(482, 316);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Text = "shp转3dtiles";
            ResumeLayout(false);
        }
    }
}
