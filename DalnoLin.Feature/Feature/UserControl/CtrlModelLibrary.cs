// Program D's model library panel (missing from the tree): written from its caller, OnOpenModelLibraryCtrlAction, and
// the part's model library entries (ModelLibHelper).
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraTab;
using GeoScene.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.UserControl
{
    /// <summary>
    /// The models of the library, one tab per label type after "全部". Clicking a model fetches it when it is not on
    /// this computer yet, then each click on the globe places one copy of it.
    /// </summary>
    public class CtrlModelLibrary : XtraUserControl
    {
        private readonly XtraTabControl tabControl = new XtraTabControl();
        private string baseUri = string.Empty;
        private ModelLibrary library;
        private ModelsItem placing;
        private string placeKey;

        /// <summary>Whether the panel is shown.</summary>
        public bool barVisible { get; set; }

        public CtrlModelLibrary()
        {
            tabControl.Dock = DockStyle.Fill;
            Controls.Add(tabControl);
            Name = "CtrlModelLibrary";
            Size = new System.Drawing.Size(320, 600);
        }

        /// <summary>
        /// Reads the library: the copy on this computer, else the one at infoUrl (kept on this computer), else the one
        /// shipped with the program; and shows its models.
        /// </summary>
        public void Init(string baseUri, string infoUrl)
        {
            this.baseUri = baseUri ?? string.Empty;
            string localInfo = ConfigPathCommon.LocalModelLibraryInfoFilePath;
            if (!File.Exists(localInfo) && !string.IsNullOrEmpty(infoUrl))
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(localInfo));
                    using (var web = new WebClient())
                        web.DownloadFile(infoUrl, localInfo);
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager?.Logger?.Error(ex);
                }
            }
            string infoFile = File.Exists(localInfo) ? localInfo : ConfigPathCommon.LocalModelLibraryInfoDefaultFilePath;
            library = File.Exists(infoFile) ? JsonHelp.JsonToObject<ModelLibrary>(File.ReadAllText(infoFile)) : null;
            BuildPages();
        }

        private void BuildPages()
        {
            tabControl.TabPages.Clear();
            var models = library?.models ?? new List<ModelsItem>();
            AddPage("全部", models);
            foreach (string label in library?.modelLabelType ?? new List<string>())
                AddPage(label, models.Where(o => o.labelType == label).ToList());
        }

        private void AddPage(string text, List<ModelsItem> models)
        {
            var grid = new GridControl { Dock = DockStyle.Fill };
            var view = new WinExplorerView();
            grid.MainView = view;
            grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { view });
            var titleColumn = new GridColumn { FieldName = "title", Visible = true, VisibleIndex = 0 };
            var imageColumn = new GridColumn { FieldName = "coverImage", Visible = true, VisibleIndex = 1 };
            view.Columns.AddRange(new[] { titleColumn, imageColumn });
            view.ColumnSet.TextColumn = titleColumn;
            view.ColumnSet.LargeImageColumn = imageColumn;
            view.ColumnSet.MediumImageColumn = imageColumn;
            view.OptionsView.Style = WinExplorerViewStyle.Large;
            view.GridControl = grid;
            view.ItemClick += (s, e) =>
            {
                if (view.GetRow(e.ItemInfo.Row.RowHandle) is ModelsItem item)
                    StartPlacing(item);
            };
            grid.DataSource = models;
            var page = new XtraTabPage { Text = text };
            page.Controls.Add(grid);
            tabControl.TabPages.Add(page);
        }

        public void setSelectPage(int index)
        {
            if (index >= 0 && index < tabControl.TabPages.Count)
                tabControl.SelectedTabPageIndex = index;
        }

        /// <summary>The model file of the entry on this computer, fetched from the library address when missing; null when it cannot be had.</summary>
        public string GetLocalModel(ModelsItem item)
        {
            string path = item.localModelPath;
            if (File.Exists(path))
                return path;
            if (string.IsNullOrEmpty(item.downloadUrl))
                return null;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                string url = Uri.IsWellFormedUriString(item.downloadUrl, UriKind.Absolute) ? item.downloadUrl : baseUri + item.downloadUrl;
                using (var web = new WebClient())
                    web.DownloadFile(url, path);
                item.isDownload = true;
                return path;
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager?.Logger?.Error(ex);
                XtraMessageBox.Show(this, "模型下载失败，请检查网络。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }

        private void StartPlacing(ModelsItem item)
        {
            if (GetLocalModel(item) == null)
                return;
            placing = item;
            placeKey = MouseActionType.ActionType.AddAction(EnumMouseAction.GetNormalHitLoc, PlaceModel, null, "单击地球放置模型，ESC结束");
        }

        private void PlaceModel(MouseActionEventArgs e)
        {
            if (placing == null || placeKey != MouseActionType.ActionType.CurrentKey)
                return;
            var model = new GSOGeoModel { FilePath = placing.localModelPath, Position = e.point3D };
            var feature = new GSOFeature { Name = placing.title, Geometry = model };
            GarneVex.Instance.MainForm.GlobeControl.addFeature(feature);
        }

        /// <summary>Stops placing models.</summary>
        public void UnRegistGlobeEvent()
        {
            if (placeKey != null && placeKey == MouseActionType.ActionType.CurrentKey)
                MouseActionType.ActionType.ClearKeyAndAction();
            placing = null;
            placeKey = null;
        }
    }
}
