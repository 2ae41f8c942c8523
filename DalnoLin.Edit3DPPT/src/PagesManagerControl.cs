// Program D's page manager of the presentation plug-in, missing from DalnoLin.Edit3DPPT: written from its callers (the page panel
// action, the players, the PDF export, the web callbacks); the pages are PageDataHandle's page list.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GeoScene.Data;
using GeoScene.Globe;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Edit3DPPT.Classes;
using DalnoLin.Edit3DPPT.UserControls;
using PPTEditiorControl = DalnoLin.Edit3DPPT.UserControl.PPTEditiorControl;

namespace DalnoLin.Edit3DPPT
{
    /// <summary>
    /// The panel that lists the presentation pages of the open project: add, copy, delete, rename, edit and
    /// re-shoot pages, and select one to fly the globe to its camera and show its web page over the globe.
    /// </summary>
    public class PagesManagerControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The pages of the open project. It is PageDataHandle's page list itself, so what the panel changes is
        /// what the project saves.
        /// </summary>
        public static List<PageInfo> pageList
        {
            get
            {
                if (PageDataHandle.PageAttrInfosList == null)
                {
                    PageDataHandle.PageAttrInfosList = new List<PageInfo>();
                }
                return PageDataHandle.PageAttrInfosList;
            }
            set { PageDataHandle.PageAttrInfosList = value; }
        }

        /// <summary>
        /// Index of the page shown last; the players step from here.
        /// </summary>
        public static int CurrentIndex { get; set; } = 0;

        /// <summary>
        /// The panel created last, used by the players and the web callbacks.
        /// </summary>
        public static PagesManagerControl managerControl;

        /// <summary>
        /// The dock bar that holds this panel.
        /// </summary>
        public IDockbar dockbar;

        /// <summary>
        /// True while the panel's dock bar is shown.
        /// </summary>
        public bool isBarVisible = false;

        /// <summary>
        /// True once the pages of the open project are loaded; the project-open handlers clear it.
        /// </summary>
        public bool isInit = false;

        /// <summary>
        /// 0 shows the pages as thumbnails, 1 as a text list.
        /// </summary>
        private int listMode = 0;

        /// <summary>
        /// Set while the list selection is changed from code, so that it does not show the page again.
        /// </summary>
        private bool selecting = false;

        private readonly ListView listPages;
        private readonly ImageList thumbnails;
        private readonly Button btnAddPage;
        private readonly ContextMenuStrip pageMenu;

        private static IFormMain Main => GarneVex.Instance.MainForm;
        private static GSOGlobeControl Globe => GarneVex.Instance.MainForm.GlobeControl;

        public PagesManagerControl()
        {
            managerControl = this;

            thumbnails = new ImageList { ImageSize = new Size(160, 90), ColorDepth = ColorDepth.Depth24Bit };
            listPages = new ListView
            {
                Dock = DockStyle.Fill,
                MultiSelect = false,
                HideSelection = false,
                LabelEdit = true,
                LargeImageList = thumbnails,
                View = View.LargeIcon,
            };
            listPages.SelectedIndexChanged += ListPages_SelectedIndexChanged;
            listPages.AfterLabelEdit += ListPages_AfterLabelEdit;
            listPages.DoubleClick += (s, e) => EditPage(SelectedIndex);

            pageMenu = new ContextMenuStrip();
            pageMenu.Items.Add("编辑页面", null, (s, e) => EditPage(SelectedIndex));
            pageMenu.Items.Add("重命名", null, (s, e) => RenamePage(SelectedIndex));
            pageMenu.Items.Add("复制页面", null, (s, e) => CopyPage(SelectedIndex));
            pageMenu.Items.Add("删除页面", null, (s, e) => DeletePage(SelectedIndex));
            pageMenu.Items.Add("更新缩略图", null, (s, e) => UpdateThumbnail(SelectedIndex));
            pageMenu.Items.Add("页面属性", null, (s, e) => ShowPageAttribute(SelectedIndex));
            pageMenu.Opening += (s, e) => e.Cancel = SelectedIndex < 0;
            listPages.ContextMenuStrip = pageMenu;

            btnAddPage = new Button { Dock = DockStyle.Bottom, Height = 32, Text = "新建页面" };
            btnAddPage.Click += AddNewPage;

            Controls.Add(listPages);
            Controls.Add(btnAddPage);
        }

        private int SelectedIndex => listPages.SelectedIndices.Count > 0 ? listPages.SelectedIndices[0] : -1;

        /// <summary>
        /// Loads the pages of the open project when they are not loaded yet, fills the list and shows the current
        /// page, or the add-page view when there is none.
        /// </summary>
        public void Init()
        {
            if (!isInit)
            {
                if (PageDataHandle.PageAttrInfosList == null || PageDataHandle.PageInfoJsDatas == null)
                {
                    PageDataHandle.CurWorkPath = Main.WorkSpaceMgr.WorkPath;
                    // pageinfo.js is written into ppt\static when it is missing, so the folder must exist.
                    Directory.CreateDirectory(Path.GetDirectoryName(PageDataHandle.PageInfoPath));
                    if (PageDataHandle.PageAttrInfosList == null) PageDataHandle.InitPageCollection();
                    if (PageDataHandle.PageInfoJsDatas == null) PageDataHandle.InitPageInfos();
                }
                isInit = true;
            }
            RefreshPageListControl();
            if (pageList.Count == 0)
            {
                PPTWebViewHelper.setPPTUrl(PluginResourceFilePaths.NewPageAddHtmlPath);
            }
            else if (isBarVisible)
            {
                SetSelectIndex(Math.Max(0, Math.Min(CurrentIndex, pageList.Count - 1)));
            }
        }

        /// <summary>
        /// Switches between the thumbnail list (0) and the text list (1).
        /// </summary>
        public void SetPageListControl(int mode)
        {
            listMode = mode;
            listPages.View = mode == 0 ? View.LargeIcon : View.List;
            RefreshPageListControl();
        }

        /// <summary>
        /// Rebuilds the list from the pages, keeping the current page selected.
        /// </summary>
        public void RefreshPageListControl()
        {
            selecting = true;
            try
            {
                listPages.BeginUpdate();
                listPages.Items.Clear();
                thumbnails.Images.Clear();
                for (int i = 0; i < pageList.Count; i++)
                {
                    var page = pageList[i];
                    var item = new ListViewItem(page.Name ?? string.Empty) { Tag = page };
                    if (listMode == 0)
                    {
                        thumbnails.Images.Add(page.PageID ?? i.ToString(), Thumbnail(page));
                        item.ImageKey = page.PageID ?? i.ToString();
                    }
                    else
                    {
                        item.Text = (i + 1) + ". " + page.Name;
                    }
                    listPages.Items.Add(item);
                }
            }
            finally
            {
                listPages.EndUpdate();
                selecting = false;
            }
        }

        /// <summary>
        /// The page's thumbnail scaled to the list size, or a grey card with its number when it has none.
        /// </summary>
        private Image Thumbnail(PageInfo page)
        {
            var bmp = new Bitmap(thumbnails.ImageSize.Width, thumbnails.ImageSize.Height);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(64, 64, 64));
                var img = page.thumbnailImg;
                if (img != null)
                {
                    g.DrawImage(img, new Rectangle(Point.Empty, bmp.Size));
                }
                else
                {
                    TextRenderer.DrawText(g, (pageList.IndexOf(page) + 1).ToString(), Font, new Rectangle(Point.Empty, bmp.Size), Color.White,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
            return bmp;
        }

        /// <summary>
        /// Selects the page at index: its layers are shown, the globe flies to its camera and its web page is shown
        /// over the globe. -1 only clears the selection.
        /// </summary>
        public void SetSelectIndex(int index)
        {
            selecting = true;
            try
            {
                listPages.SelectedIndices.Clear();
                if (index < 0 || index >= pageList.Count)
                {
                    return;
                }
                listPages.SelectedIndices.Add(index);
                listPages.EnsureVisible(index);
            }
            finally
            {
                selecting = false;
            }
            ShowPage(index);
        }

        private void ListPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (selecting || SelectedIndex < 0) return;
            CloseEditor();
            ShowPage(SelectedIndex);
        }

        private void ShowPage(int index)
        {
            CurrentIndex = index;
            var page = pageList[index];
            LayerVisibleManager.RefreshLayerVisible(Globe, index, Main.WorkSpaceMgr.WorkPath);
            flyToPage(page);
            if (!string.IsNullOrEmpty(page.PageRoute))
            {
                PPTWebViewHelper.setPPTUrl(PageUrl(page, "index.html"));
            }
        }

        /// <summary>
        /// The page's address in the project's web pages, e.g. file:///D:/p/demo/ppt/index.html?t=…#/a1b2.
        /// </summary>
        private static string PageUrl(PageInfo page, string html)
        {
            string dir = PageDataHandle.CurWorkPathDir.Replace("#", "%23");
            string route = Regex.Split(page.PageRoute, "/")[1];
            long t = Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1)).TotalMilliseconds);
            return "file:///" + dir + "/ppt/" + html + "?t=" + t + "#/" + route;
        }

        /// <summary>
        /// Moves the camera to the page: a flight when the page asks for one, else a jump.
        /// </summary>
        public static void flyToPage(PageInfo page)
        {
            if (page?.CameraState == null) return;
            if (page.IsFly)
            {
                Globe.Globe.FlyToCameraState(page.CameraState);
            }
            else
            {
                Globe.Globe.JumpToCameraState(page.CameraState);
            }
        }

        /// <summary>
        /// Always flies, whatever the page asks, because the PDF export waits for the end of the flight before it
        /// takes the picture.
        /// </summary>
        public static void FlyToPageAtExportPDF(PageInfo page)
        {
            if (page?.CameraState == null) return;
            Globe.Globe.FlyToCameraState(page.CameraState);
        }

        /// <summary>
        /// Adds a page made from the globe as it is now: camera, layer visibility, checked dig schemes and a picture,
        /// appends it to the project's web pages, saves both page files and selects it.
        /// </summary>
        public void AddNewPage(object sender, EventArgs e)
        {
            int limit = AuthorityHelper.GetPageLimitCount();
            if (limit > 0 && pageList.Count >= limit)
            {
                AuthorityHelper.RunInvalidAction();
                return;
            }
            CloseEditor();
            string id = Guid.NewGuid().ToString("N");
            var page = new PageInfo
            {
                Index = pageList.Count + 1,
                Name = "页面" + (pageList.Count + 1),
                PageID = id,
                PageRoute = "/" + id,
                CameraState = Globe.Globe.CameraState,
                Layers = CurrentLayers(),
                PitSchemeIDs = CurrentPitSchemeIDs(),
            };
            page.ImagePath = SaveGlobePicture("baseImg", id);
            page.ThumbnaiImgPath = page.ImagePath;

            var jsData = PageDataHandle.PageInfoJsDatas ?? (PageDataHandle.PageInfoJsDatas = new PageInfoJsData());
            jsData.routes.data.Add(new DataItem { id = id, name = page.Name, path = page.PageRoute });
            var item = new PagesItem();
            item.data.payload.pageMetadata.id = id;
            item.data.payload.pageMetadata.name = page.Name;
            item.data.payload.pageMetadata.path = page.PageRoute;
            // An empty page layout (the web editor fills it in), which the packing hooks read.
            item.data.payload.pageMetadata.layout = "{\"layoutItems\":[]}";
            item.config.@params.pageId = id;
            jsData.pages.Add(item);

            pageList.Add(page);
            SavePages();
            RefreshPageListControl();
            SetSelectIndex(pageList.Count - 1);
            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL((int)EnumFuncMenuCode.CreateNewPage, true);
            });
        }

        /// <summary>
        /// Every layer and terrain on the globe with its visibility, named relative to the project folder.
        /// </summary>
        private static List<LayerInfo> CurrentLayers()
        {
            var layers = new List<LayerInfo>();
            foreach (GSOLayer layer in Utility.getLayers(Globe))
            {
                if (layer == null || string.IsNullOrEmpty(layer.Name)) continue;
                layers.Add(new LayerInfo(PathWrap.GetRelativePath(PageDataHandle.CurWorkPathDir, layer.Name), layer.Caption, layer.Visible,
                    Utility.getExtension(layer), layer) { Id = layer.ID });
            }
            for (int i = 0; i < Globe.Globe.Terrains.Count; i++)
            {
                GSOTerrain terrain = Globe.Globe.Terrains[i];
                if (terrain == null || string.IsNullOrEmpty(terrain.Name)) continue;
                layers.Add(new LayerInfo(PathWrap.GetRelativePath(PageDataHandle.CurWorkPathDir, terrain.Name), terrain.Caption, terrain.Visible,
                    Utility.getExtension(terrain.Name), terrain) { Id = terrain.ID });
            }
            return layers;
        }

        /// <summary>
        /// Ids of the dig schemes that are checked now, read from their JSON descriptions.
        /// </summary>
        private static List<string> CurrentPitSchemeIDs()
        {
            var ids = new List<string>();
            if (GarneVex.Instance.RunAction(null, "DalnoLin.BasePlugin.CtrlActions.OnDigCaseCtrlAction", null) is List<GSOFeatureFolder> schemes)
            {
                foreach (var scheme in schemes)
                {
                    dynamic content = JsonHelp.JsonToObject<object>(scheme?.Description);
                    if (content != null && (bool)content.Checked)
                    {
                        ids.Add((string)content.Id);
                    }
                }
            }
            return ids;
        }

        /// <summary>
        /// Takes a picture of the globe into the project's folder (baseImg or thumbnailsImg) and returns its path
        /// relative to the project folder.
        /// </summary>
        private static string SaveGlobePicture(string folder, string pageId)
        {
            string dir = Path.Combine(PageDataHandle.CurWorkPathDir, folder);
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, pageId + ".jpg");
            Globe.Globe.OutputScreenPic(path, false, true);
            return PathWrap.GetRelativePath(PageDataHandle.CurWorkPathDir, path);
        }

        private static void SavePages()
        {
            if (PageDataHandle.PPTPageAttributes == null) PageDataHandle.PPTPageAttributes = new PPTPageAttribute();
            for (int i = 0; i < pageList.Count; i++)
            {
                pageList[i].Index = i + 1;
            }
            PageDataHandle.SavePageAttrInfos();
            PageDataHandle.SavePageInfos();
        }

        /// <summary>
        /// Opens the page editor over the globe for the page at index.
        /// </summary>
        private void EditPage(int index)
        {
            if (index < 0 || index >= pageList.Count) return;
            CurrentIndex = index;
            PPTEditiorControl.Open(pageList[index], index, this);
        }

        private void RenamePage(int index)
        {
            if (index < 0 || index >= listPages.Items.Count) return;
            if (listMode != 0) SetPageListControl(0);
            listPages.Items[index].BeginEdit();
        }

        /// <summary>
        /// A new name is kept in the page and in its web page; an empty name is refused.
        /// </summary>
        private void ListPages_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e.Label) || e.Item < 0 || e.Item >= pageList.Count)
            {
                e.CancelEdit = true;
                return;
            }
            var page = pageList[e.Item];
            page.Name = e.Label.Trim();
            var item = PageDataHandle.PageInfoJsDatas?.pages.FirstOrDefault(p => p.data.payload.pageMetadata.id == page.PageID);
            if (item != null) item.data.payload.pageMetadata.name = page.Name;
            var route = PageDataHandle.PageInfoJsDatas?.routes.data.FirstOrDefault(r => r.id == page.PageID);
            if (route != null) route.name = page.Name;
            SavePages();
        }

        /// <summary>
        /// Inserts a copy of the page after it, with a new id and route and a copy of its web page.
        /// </summary>
        private void CopyPage(int index)
        {
            if (index < 0 || index >= pageList.Count) return;
            var source = pageList[index];
            var copy = (PageInfo)source.Clone();
            string id = Guid.NewGuid().ToString("N");
            copy.PageID = id;
            copy.PageRoute = "/" + id;
            copy.Name = source.Name + "_副本";
            copy.PitSchemeIDs = new List<string>(source.PitSchemeIDs ?? new List<string>());

            var jsData = PageDataHandle.PageInfoJsDatas ?? (PageDataHandle.PageInfoJsDatas = new PageInfoJsData());
            var sourceItem = jsData.pages.FirstOrDefault(p => p.data.payload.pageMetadata.id == source.PageID);
            var item = sourceItem != null ? (PagesItem)sourceItem.Clone() : new PagesItem();
            item.data.payload.pageMetadata.id = id;
            item.data.payload.pageMetadata.name = copy.Name;
            item.data.payload.pageMetadata.path = copy.PageRoute;
            item.config.@params.pageId = id;
            jsData.pages.Insert(Math.Min(jsData.pages.Count, sourceItem != null ? jsData.pages.IndexOf(sourceItem) + 1 : jsData.pages.Count), item);
            jsData.routes.data.Add(new DataItem { id = id, name = copy.Name, path = copy.PageRoute });

            pageList.Insert(index + 1, copy);
            SavePages();
            RefreshPageListControl();
            SetSelectIndex(index + 1);
        }

        /// <summary>
        /// Removes the page and its web page after the user agrees.
        /// </summary>
        private void DeletePage(int index)
        {
            if (index < 0 || index >= pageList.Count) return;
            var page = pageList[index];
            if (MessageBox.Show(this, "确定删除页面“" + page.Name + "”？", Main.ApplicationCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            CloseEditor();
            pageList.RemoveAt(index);
            PageDataHandle.PageInfoJsDatas?.pages.RemoveAll(p => p.data.payload.pageMetadata.id == page.PageID);
            PageDataHandle.PageInfoJsDatas?.routes.data.RemoveAll(r => r.id == page.PageID);
            SavePages();
            RefreshPageListControl();
            if (pageList.Count == 0)
            {
                CurrentIndex = 0;
                PPTWebViewHelper.setPPTUrl(PluginResourceFilePaths.NewPageAddHtmlPath);
            }
            else
            {
                SetSelectIndex(Math.Min(index, pageList.Count - 1));
            }
            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL((int)EnumFuncMenuCode.DeletePage, true);
            });
        }

        /// <summary>
        /// Takes a new thumbnail of the page from the globe as it is now.
        /// </summary>
        private void UpdateThumbnail(int index)
        {
            if (index < 0 || index >= pageList.Count) return;
            var page = pageList[index];
            page.thumbnailImg = null;
            page.ThumbnaiImgPath = SaveGlobePicture("thumbnailsImg", page.PageID);
            SavePages();
            RefreshPageListControl();
            SetSelectIndex(index);
        }

        /// <summary>
        /// Shows the attribute panel of the page on the right.
        /// </summary>
        private void ShowPageAttribute(int index)
        {
            if (index < 0 || index >= pageList.Count) return;
            var bar = Main.DockBarManager[typeof(Control_PageAttribute)];
            if (bar == null)
            {
                bar = Main.DockBarManager.CreateDockBar(DockStyle.Right);
                bar.Title = "页面属性";
                bar.BarBuild(new Control_PageAttribute());
            }
            else
            {
                bar.BarShow();
            }
            (bar.Control as Control_PageAttribute)?.SetPage(pageList[index], () =>
            {
                SavePages();
                RefreshPageListControl();
                SetSelectIndex(index);
            });
        }

        /// <summary>
        /// Leaves the page editor when it is open.
        /// </summary>
        public void CloseEditor()
        {
            PPTEditiorControl.Close();
        }

        /// <summary>
        /// Drops the pages shown, before another project is opened.
        /// </summary>
        public void ClearData()
        {
            CloseEditor();
            CurrentIndex = 0;
            listPages.Items.Clear();
            thumbnails.Images.Clear();
        }

        /// <summary>
        /// Drops from every page the dig schemes that no longer exist in the project.
        /// </summary>
        public void RefreshPagesPitSchemes()
        {
            if (!(GarneVex.Instance.RunAction(null, "DalnoLin.BasePlugin.CtrlActions.OnDigCaseCtrlAction", null) is List<GSOFeatureFolder> schemes))
            {
                return;
            }
            var existing = new HashSet<string>();
            foreach (var scheme in schemes)
            {
                dynamic content = JsonHelp.JsonToObject<object>(scheme?.Description);
                if (content?.Id != null) existing.Add((string)content.Id);
            }
            bool changed = false;
            foreach (var page in pageList)
            {
                if (page.PitSchemeIDs == null) continue;
                changed |= page.PitSchemeIDs.RemoveAll(id => !existing.Contains(id)) > 0;
            }
            if (changed) SavePages();
        }
    }
}
