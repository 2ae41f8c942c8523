// Program D's archive check form, missing from DalnoLin.ProjectArchive: written from its caller (FrmProjectArchive.btnArchive_Click):
// lists what each archive step will copy, reports the total size back, and lets the user go on or stop.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;
using DalnoLin.ProjectArchive.Classes;

namespace DalnoLin.ProjectArchive.Forms
{
    /// <summary>
    /// Runs CheckFile of every archive step on the layers off the UI thread, shows each file with its size and
    /// state (missing, in use), and hands the total size of the existing files to the caller's callback from that
    /// worker thread. OK is enabled once the check is done; missing files are skipped by the archive.
    /// </summary>
    public class FrmArchiveCheck : XtraFormBase
    {
        private readonly Action<long> filesSizeAction;
        private readonly List<GlobeLayer> globeLayers;
        private readonly BaseArchive[] archives;

        private readonly ListView listFiles = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private readonly Label lblSummary = new Label { Dock = DockStyle.Top, Height = 40, Padding = new Padding(6) };
        private readonly Button btnOK = new Button { Text = "开始归档", Enabled = false, Width = 90 };
        private readonly Button btnCancel = new Button { Text = "取消", Width = 90 };

        public FrmArchiveCheck(Action<long> filesSizeAction, List<GlobeLayer> globeLayers, string targetPath, BaseArchive[] archives)
        {
            this.filesSizeAction = filesSizeAction;
            this.globeLayers = globeLayers ?? new List<GlobeLayer>();
            this.archives = archives ?? new BaseArchive[0];

            Text = "归档文件检查";
            Size = new Size(620, 420);
            listFiles.Columns.Add("文件", 200);
            listFiles.Columns.Add("大小", 90);
            listFiles.Columns.Add("状态", 90);
            listFiles.Columns.Add("路径", 220);
            lblSummary.Text = "正在检查归档文件…\r\n归档到：" + targetPath;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            btnOK.Click += (s, e) => { DialogResult = DialogResult.OK; Close(); };
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            Controls.Add(listFiles);
            Controls.Add(lblSummary);
            Controls.Add(buttons);
            Shown += FrmArchiveCheck_Shown;
        }

        /// <summary>
        /// The results of the last check, every step's files in step order.
        /// </summary>
        public List<CheckFileResult> Results { get; private set; } = new List<CheckFileResult>();

        private void FrmArchiveCheck_Shown(object sender, EventArgs e)
        {
            Task.Run(() =>
            {
                var results = new List<CheckFileResult>();
                foreach (var archive in archives)
                {
                    var checkResults = archive?.CheckFile(globeLayers);
                    if (checkResults != null) results.AddRange(checkResults);
                }
                long total = results.Where(r => r.IsExist).Sum(r => r.FileSize);
                filesSizeAction?.Invoke(total);
                if (IsHandleCreated)
                {
                    BeginInvoke(new Action(() => ShowResults(results, total)));
                }
            });
        }

        private void ShowResults(List<CheckFileResult> results, long total)
        {
            Results = results;
            listFiles.BeginUpdate();
            foreach (var result in results)
            {
                string state = !result.IsExist ? "文件不存在" : result.CheckNavocc() ? "文件被占用" : "正常";
                var item = new ListViewItem(new[] { result.FileName, SizeText(result.FileSize), state, result.FilePath });
                if (!result.IsExist) item.ForeColor = Color.Red;
                listFiles.Items.Add(item);
            }
            listFiles.EndUpdate();
            int missing = results.Count(r => !r.IsExist);
            lblSummary.Text = string.Format("共 {0} 个文件，{1}{2}", results.Count, SizeText(total),
                missing > 0 ? string.Format("，{0} 个文件不存在，将跳过", missing) : string.Empty);
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Bytes in the largest unit of 1024 that keeps the number at least 1, e.g. 1536 gives "1.5 KB".
        /// </summary>
        private static string SizeText(long bytes)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double value = bytes;
            int unit = 0;
            while (value >= 1024 && unit < units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            return Math.Round(value, 2) + " " + units[unit];
        }
    }
}
