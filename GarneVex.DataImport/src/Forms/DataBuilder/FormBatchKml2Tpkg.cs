using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Utility;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.DataImport.Forms;
using Path = System.IO.Path;

namespace GarneVex.DataImport.Forms.DataBuilder
{
    // Missing from the tree; written from its caller (several .kml/.kmz files dropped on the
    // main window at once).

    /// <summary>
    /// Converts several KML/KMZ files to .tpkg packages beside them, one after the other, then
    /// loads the packages that were made. A package name already taken gets the time appended
    /// (a.tpkg becomes a_143015.tpkg), as in the single-file import.
    /// </summary>
    public class FormBatchKml2Tpkg : XtraFormBase
    {
        private readonly DataGridView gridFiles;
        private readonly ProgressBar progressBar;
        private readonly Button buttonOk;
        private readonly Button buttonCancel;
        private bool running;

        public FormBatchKml2Tpkg(List<string> layersPath)
        {
            Text = "批量导入KML/KMZ";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ClientSize = new Size(600, 330);

            gridFiles = new DataGridView
            {
                Location = new Point(12, 12),
                Size = new Size(576, 240),
                AllowUserToAddRows = false,
                ReadOnly = true,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            gridFiles.Columns.Add("source", "源数据路径");
            gridFiles.Columns.Add("target", "目标数据路径");
            gridFiles.Columns.Add("state", "状态");
            gridFiles.Columns[2].FillWeight = 30;
            foreach (var path in (layersPath ?? new List<string>()).Where(IsKml).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                gridFiles.Rows.Add(path, GetTargetPath(path), "待转换");
            }

            progressBar = new ProgressBar { Location = new Point(12, 264), Size = new Size(576, 18), Maximum = Math.Max(1, gridFiles.Rows.Count) };
            buttonOk = new Button { Text = "确定", Location = new Point(412, 292), Size = new Size(84, 28) };
            buttonCancel = new Button { Text = "取消", Location = new Point(504, 292), Size = new Size(84, 28) };
            buttonOk.Click += ButtonOk_Click;
            buttonCancel.Click += (s, e) => Close();
            FormClosing += (s, e) => e.Cancel = running;
            Controls.AddRange(new Control[] { gridFiles, progressBar, buttonOk, buttonCancel });
        }

        private static bool IsKml(string path)
        {
            var ext = Path.GetExtension(path ?? string.Empty).ToLower();
            return (ext == ".kml" || ext == ".kmz") && File.Exists(path);
        }

        private static string GetTargetPath(string sourcePath)
        {
            var target = Path.ChangeExtension(sourcePath, ".tpkg");
            if (File.Exists(target))
            {
                target = Path.Combine(Path.GetDirectoryName(target),
                    Path.GetFileNameWithoutExtension(target) + "_" + DateTime.Now.ToString("HHmmss") + ".tpkg");
            }
            return target;
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            if (gridFiles.Rows.Count == 0)
            {
                XtraMessageBox.Show(this, "没有可转换的KML/KMZ文件！", "提示");
                return;
            }
            var jobs = gridFiles.Rows.Cast<DataGridViewRow>()
                .Select(r => new { Row = r, Source = r.Cells[0].Value as string, Target = r.Cells[1].Value as string })
                .ToList();
            running = true;
            buttonOk.Enabled = false;
            buttonCancel.Enabled = false;
            Cursor = Cursors.WaitCursor;
            Task.Run(() =>
            {
                var made = new List<string>();
                foreach (var job in jobs)
                {
                    bool ok;
                    try
                    {
                        ok = FileFormatConverter.KmlToTpkg(job.Source, job.Target, f => FrmKmlToTpkg.FeatureAnaly(f, job.Source))
                             && File.Exists(job.Target);
                    }
                    catch (Exception ex)
                    {
                        VelviVio.Instance.LogManager.Logger.Error(ex);
                        ok = false;
                    }
                    if (ok)
                    {
                        made.Add(job.Target);
                    }
                    else
                    {
                        VelviVio.Instance.LogManager.Logger.Error("KML导入处理失败：" + Path.GetFileName(job.Source));
                    }
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        job.Row.Cells[2].Value = ok ? "成功" : "失败";
                        progressBar.Value = Math.Min(progressBar.Maximum, progressBar.Value + 1);
                    }));
                }
                BeginInvoke(new MethodInvoker(() => Finish(made, jobs.Count)));
            });
        }

        private void Finish(List<string> made, int total)
        {
            running = false;
            Cursor = Cursors.Default;
            buttonCancel.Enabled = true;
            if (made.Count > 0)
            {
                var nodes = VelviVio.Instance.MainForm.GlobeControl.AddDatas(made);
                nodes.LastOrDefault()?.Location();
            }
            if (made.Count < total)
            {
                XtraMessageBox.Show(this, $"共{total}个文件，{total - made.Count}个转换失败！请检查数据或在帮助菜单联系我们", "提示");
                return;
            }
            Close();
        }
    }
}
