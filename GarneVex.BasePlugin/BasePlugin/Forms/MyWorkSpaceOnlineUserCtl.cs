// The "my projects" back-stage page, missing from the tree (OnMyWorkSpaceOnlineCtrlAction hosts it): the projects
// opened before, filtered by a search text, and the recommended online cases; a double click opens one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.BasePlugin.Classes.Project;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.WorkSpace;

namespace GarneVex.BasePlugin.Forms
{
    public class MyWorkSpaceOnlineUserCtl : BaseUserCtl
    {
        private readonly TextEdit _txtSearch = new TextEdit();
        private readonly ListView _history = new ListView();
        private readonly ListView _cases = new ListView();

        public MyWorkSpaceOnlineUserCtl()
        {
            _txtSearch.Dock = DockStyle.Top;
            _txtSearch.EditValueChanged += (s, e) => LoadHistor(_txtSearch.Text);

            foreach (var list in new[] { _history, _cases })
            {
                list.View = System.Windows.Forms.View.Details;
                list.FullRowSelect = true;
                list.MultiSelect = false;
                list.Dock = DockStyle.Fill;
            }
            _history.Columns.Add("项目", 240);
            _history.Columns.Add("路径", 480);
            _history.DoubleClick += History_DoubleClick;
            _cases.Columns.Add("案例", 240);
            _cases.Columns.Add("大小", 120);
            _cases.DoubleClick += Cases_DoubleClick;

            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(_history);
            split.Panel1.Controls.Add(new Label { Text = "最近项目", Dock = DockStyle.Top, Height = 20 });
            split.Panel2.Controls.Add(_cases);
            split.Panel2.Controls.Add(new Label { Text = "在线案例", Dock = DockStyle.Top, Height = 20 });
            Controls.Add(split);
            Controls.Add(_txtSearch);

            LoadHistor(string.Empty);
            LoadCases();
        }

        /// <summary>
        /// Lists the projects opened before whose title or path contains keyword (all of them for an empty
        /// keyword), most recent first as the work space keeps them.
        /// </summary>
        public void LoadHistor(string keyword)
        {
            List<ProjectInfo> projects = VelviVio.Instance.MainForm?.WorkSpaceMgr?.GetHistoryProj() ?? new List<ProjectInfo>();
            keyword = keyword?.Trim() ?? string.Empty;
            _history.BeginUpdate();
            _history.Items.Clear();
            foreach (ProjectInfo project in projects.Where(p => p != null && Matches(p, keyword)))
            {
                var item = new ListViewItem(new[] { project.DisplayTitle, project.Path }) { Tag = project };
                _history.Items.Add(item);
            }
            _history.EndUpdate();
        }

        private static bool Matches(ProjectInfo project, string keyword)
        {
            return keyword.Length == 0
                || (project.Title ?? string.Empty).IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0
                || (project.Path ?? string.Empty).IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void LoadCases()
        {
            _cases.Items.Clear();
            if (RecommendCaseHelper.GetRecommendCases().DataSource is List<RecommendCaseItem> cases)
            {
                foreach (RecommendCaseItem caseItem in cases)
                {
                    _cases.Items.Add(new ListViewItem(new[] { caseItem.Title, caseItem.Size }) { Tag = caseItem });
                }
            }
        }

        private void History_DoubleClick(object sender, EventArgs e)
        {
            if (_history.SelectedItems.Count == 0 || !(_history.SelectedItems[0].Tag is ProjectInfo project))
            {
                return;
            }
            if (!File.Exists(project.Path))
            {
                XtraMessageBox.Show(this, "项目文件不存在：" + project.Path, "提示");
                return;
            }
            // An opened project releases the back stage, which closing the previous one kept shown.
            if (VelviVio.Instance.MainForm.WorkSpaceMgr.TryOpenProject(project.Path))
                VelviVio.Instance.MainForm.Backstage.CloseBackStage();
        }

        /// <summary>
        /// Opens a case: its project file is downloaded into the case cache the first time, then opened.
        /// </summary>
        private void Cases_DoubleClick(object sender, EventArgs e)
        {
            if (_cases.SelectedItems.Count == 0 || !(_cases.SelectedItems[0].Tag is RecommendCaseItem caseItem))
            {
                return;
            }
            string tpzPath = RecommendCaseHelper.GetRecomendCaseTpzFilePath(caseItem);
            if (!File.Exists(tpzPath))
            {
                if (string.IsNullOrWhiteSpace(caseItem.TpzUrl))
                {
                    XtraMessageBox.Show(this, "该案例没有可下载的项目文件", "提示");
                    return;
                }
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(tpzPath));
                    using (var client = new WebClient())
                    {
                        client.DownloadFile(caseItem.TpzUrl, tpzPath);
                    }
                }
                catch (Exception ex)
                {
                    VelviVio.Instance.LogManager.Logger.Error("在线案例下载失败", ex);
                    XtraMessageBox.Show(this, "案例下载失败：" + ex.Message, "提示");
                    return;
                }
            }
            if (VelviVio.Instance.MainForm.WorkSpaceMgr.TryOpenProject(tpzPath))
                VelviVio.Instance.MainForm.Backstage.CloseBackStage();
        }
    }
}
