/*
 * Lets the user pick a marker icon for the manager's current feature: a small preview sits beside
 * a drop-down whose popup holds one tab per icon category, each tab a grid of icon tiles.
 * Categories come from the built-in icon library folders and from user icon folders, merged with a
 * saved list of IconTypeInfo entries that keeps display names, default flags and tab order. The
 * tabs are rebuilt on Load and each time the popup opens, and the list is written back to the XML
 * file after each change. Clicking a tile writes its path into the feature's marker style,
 * switching between a dynamic and a plain marker geometry when a .gif is involved. The first tile
 * of each grid adds pictures to the category, and right-click menus and header dragging rename,
 * delete and reorder user categories.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using GeoScene.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using DalnoLin.Core;
using DalnoLin.Core.Scene.FeatureAnalysis;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Forms.AdvanceStyle;

namespace DalnoLin.Feature.UserControl.FeatureStyleControl.Point
{
    public partial class CtrlIconPicker : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// A copy of the manager's current feature, taken on each Load before any icon is applied.
        /// </summary>
        private GSOFeature oldFeature;

        /// <summary>
        /// Supplies CurGSOFeature, whose marker style gives the initial preview and is changed when
        /// a tile is clicked.
        /// </summary>
        private BaseGeometryStyleManager _manager;

        /// <summary>
        /// False while InitTabPages clears and refills the tabs, so SelectedPageChanged ignores
        /// selection changes made during that rebuild instead of treating the add page as a request
        /// for a new category.
        /// </summary>
        private bool isInit = false;

        /// <summary>
        /// The tab header last right-clicked, read by the rename and delete-category menu items;
        /// the menu is only shown for non-default categories.
        /// </summary>
        private XtraTabPage clickedPage = null;

        /// <summary>
        /// 右键删除的图标
        /// </summary>
        IconInfo beDeleteIcon = null;
        /// <summary>
        /// Set together with beDeleteIcon when a deletable tile is right-clicked, so the
        /// delete-icon menu item knows which grid's list to remove the icon from and refresh.
        /// </summary>
        GridControl beRefreshGrid = null;
        /// <summary>
        /// 当前图标库维护类型列表
        /// </summary>
        private List<IconTypeInfo> iconDirs = new List<IconTypeInfo>();
        /// <summary>
        /// 拖拽移动的页
        /// </summary>
        XtraTabPage dragPage = null;

        /// <summary>
        /// Only stores the manager; tabs are built later, on Load and before each popup.
        /// </summary>
        public CtrlIconPicker(BaseGeometryStyleManager manager)
        {
            _manager = manager;
            InitializeComponent();
        }
        /// <summary>
        /// Builds the tabs once, sets up the preview and hooks the popup events; any exception is
        /// logged and leaves the control partly set up.
        /// </summary>
        private void CtrlIconPicker_Load(object sender, EventArgs e)
        {
            try
            {
                // Cloned here, before the user changes anything through this control.
                oldFeature = _manager.CurGSOFeature.Clone();
                isInit = false;
                // isInit is held false around the rebuild so the selection changes it causes are
                // ignored.
                InitTabPages();
                isInit = true;
                pictureEdit1.Properties.SizeMode = PictureSizeMode.Stretch;
                // The grid is always the first control on a category page; focusing an invalid row
                // leaves no tile shown as selected.
                var selectGrid = xtraTabControl1.SelectedTabPage?.Controls[0] as GridControl;
                (selectGrid?.MainView as WinExplorerView)?.FocusInvalidRow();
                // Subscribed here rather than in the designer; from now on every popup opening
                // rebuilds the tabs.
                popupContainerEdit1.BeforePopup += PopupContainerEdit1_BeforePopup;
                popupContainerEdit1.Closed += PopupContainerEdit1_Closed;

                // The preview starts from the icon already on the feature's marker style.
                // File.Exists returns false for null, so a missing feature, a non-marker style or
                // an unset path leaves the preview empty.
                var initImgPath = (_manager.CurGSOFeature?.Geometry.Style as GSOMarkerStyle3D)?.IconPath;
                if (File.Exists(initImgPath))
                {
                    pictureEdit1.Image = ImgHelper.FromFileIgnoreGif(initImgPath);
                    // The preview's Tag always holds the path of the image it shows.
                    pictureEdit1.Tag = initImgPath;
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error("图标选择器初始化异常" + ex);
            }
        }
        /// <summary>
        /// Raised when the popup closes, passing the popup's ClosedEventArgs as the event data.
        /// </summary>
        public event EventHandler AfterPopup;
        private void PopupContainerEdit1_Closed(object sender, ClosedEventArgs e)
        {
            AfterPopup?.Invoke(this, e);
        }

        /// <summary>
        /// Rebuilding before each popup picks up folders, files and saved entries that changed
        /// since the last time; errors are logged and the popup still opens.
        /// </summary>
        private void PopupContainerEdit1_BeforePopup(object sender, EventArgs e)
        {
            try
            {
                isInit = false;
                InitTabPages();
                isInit = true;
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error("图标选择器初始化异常" + ex);
            }
        }
        /// <summary>
        /// Sets the preview image and path from outside without touching the feature's style.
        /// </summary>
        public void SetInitImg(Image img, string imgPath)
        {
            pictureEdit1.Image = img;
            pictureEdit1.Tag = imgPath;
        }
        /// <summary>
        /// Rebuilds every tab from disk. Library folders become default pages sorted by name; each
        /// user folder then either adds its icons to a default page with the same label or gets its
        /// own page. Pages are added to the control in the order of iconDirs, so the saved list's
        /// order is the tab order, and only entries whose Tag holds a page get a tab. The add page
        /// always ends the strip, and the list, including new entries, is written back.
        /// </summary>
        private void InitTabPages()
        {
            try
            {
                xtraTabControl1.TabPages.Clear();
                List<XtraTabPage> pageList = new List<XtraTabPage>();
                // Without a saved file every folder below gets a fresh entry.
                if (!File.Exists(ConfigPathCommon.UserMarkIconInfoFile))
                {
                    iconDirs = new List<IconTypeInfo>();
                }
                else
                {
                    iconDirs = XmlHelper.ReadXml<List<IconTypeInfo>>(ConfigPathCommon.UserMarkIconInfoFile);
                }
                // Each library folder's name serves as label and TypeID. The page name is the
                // folder name with 文件夹 appended; during this rebuild the control's tab collection
                // is still empty, so CreateTabPage keeps that name instead of replacing it with a
                // GUID.
                var dirInfos = new DirectoryInfo(ConfigPathCommon.IconLibaryDirPath).GetDirectories().ToList().OrderBy(a => a.Name).ToList();//图标库分类列表
                foreach (var item in dirInfos)
                {
                    XtraTabPage page = CreateTabPage(item.Name, item.Name + "文件夹");
                    // A saved entry with a matching TypeID is reused; otherwise a default entry
                    // named after the folder is created and added. Either way the page label stays
                    // the folder name, not the saved TypeName.
                    var iconTypeInfo = iconDirs.Where(a => a.TypeID == item.Name)?.ToList()?.Count <= 0 ? new IconTypeInfo() { TypeName = item.Name, TypeID = item.Name, isDefalut = true } : iconDirs.Where(a => a.TypeID == item.Name)?.FirstOrDefault();
                    if (iconDirs.Where(a => a.TypeID == item.Name)?.ToList()?.Count <= 0)
                    {
                        iconDirs.Add(iconTypeInfo);
                    }
                    pageList.Add(page);
                    // Page and entry point at each other: pages find their entry through Tag, and
                    // the final loop finds each page through the entry's Tag.
                    page.Tag = iconTypeInfo;
                    iconTypeInfo.Tag = page;
                    // Library icons are created with CanDelete false, so right-clicking them shows
                    // no menu; pageList.Count gives each grid a distinct name.
                    CreateGridControl(page, pageList.Count, item, false);
                }
                // User folders are taken in the order GetDirectories returns, unsorted, and only
                // if the user icon directory exists.
                if (Directory.Exists(ConfigPathCommon.UserMarkIconDirPath))
                {
                    var iconDirectoryInfos = new DirectoryInfo(ConfigPathCommon.UserMarkIconDirPath).GetDirectories().ToList();//用户图标文件夹
                    foreach (var item in iconDirectoryInfos)
                    {
                        // A user folder with no saved entry is read from its folder. Its label comes
                        // from Name.txt (the folder name if that file is absent), and the folder is a
                        // default type only if defaultType.txt exists.
                        var customInfo = iconDirs.Where(a => a.TypeID == item.Name)?.FirstOrDefault();
                        // Only folders without a saved entry are described from the files inside
                        // them; an existing entry keeps its saved name and flag.
                        if (customInfo == null)
                        {
                            customInfo = new IconTypeInfo();
                            var defalutTypeTxtPath = Path.Combine(item.FullName, "defaultType.txt");
                            var nameTxtPath = Path.Combine(item.FullName, "Name.txt");
                            var typeName = File.Exists(nameTxtPath) ? File.ReadAllText(nameTxtPath) : item.Name;
                            customInfo.TypeName = typeName;
                            customInfo.TypeID = item.Name;
                            if (File.Exists(defalutTypeTxtPath))
                            {
                                customInfo.isDefalut = true;
                            }
                            else
                            {
                                customInfo.isDefalut = false;
                            }
                            iconDirs.Add(customInfo);
                        }
                        var IsFindSameTypePage = false;
                        // A default user type is merged into the first page in pageList whose
                        // label equals its TypeName. For example, a folder whose entry is default
                        // with TypeName "X" adds its icons, deletable, to the library page "X" and
                        // gets no tab of its own, since this run does not set its Tag.
                        if (customInfo.isDefalut)
                        {
                            foreach (var customPage in pageList)
                            {
                                if (customPage.Text.Equals(customInfo.TypeName))
                                {
                                    IsFindSameTypePage = true;
                                    AddIconToPage(item, customPage, true);
                                    break;
                                }
                            }
                            // With no page to merge into, the type is turned into an ordinary user
                            // category, which then shows the rename and delete menu.
                            if (!IsFindSameTypePage)
                            {
                                customInfo.isDefalut = false;
                            }
                        }
                        if (!IsFindSameTypePage || !customInfo.isDefalut)
                        {
                            // The page name is the user folder name, which later code uses as the
                            // folder to copy icons into or delete from.
                            XtraTabPage customPage = CreateTabPage(customInfo.TypeName, item.Name);
                            pageList.Add(customPage);
                            customPage.Tag = customInfo;
                            customInfo.Tag = customPage;
                            CreateGridControl(customPage, pageList.Count, item, true);
                        }
                    }
                }
                // Tabs are added in saved-list order, not folder order; this is how a drag reorder
                // survives a rebuild.
                foreach (var item in iconDirs)
                {
                    if (item.Tag != null)
                    {
                        xtraTabControl1.TabPages.Add(item.Tag as XtraTabPage);
                    }
                }
                xtraTabControl1.TabPages.Add(xtraAddTabPage);
                // The add page's Tag is a string, not an IconTypeInfo, so code casting Tag with as
                // sees null for it.
                xtraAddTabPage.Tag = "Add";
                xtraTabControl1.SelectedTabPageIndex = 0;
                // Persists entries created during this rebuild and any flags cleared above.
                XmlHelper.WriteXml(iconDirs, ConfigPathCommon.UserMarkIconInfoFile);
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }
        /// <summary>
        /// 添加图标进TabPage容器
        /// </summary>
        /// <param name="directoryInfo"></param>
        /// <param name="page"></param>
        private void AddIconToPage(DirectoryInfo directoryInfo, XtraTabPage page, bool isCandelete)
        {
            try
            {
                // Files are read newest first and without an add tile, then inserted at index 1,
                // right after the grid's add tile. For example [add, a, b] plus [x, y] becomes
                // [add, x, y, a, b].
                var iconInfos = GetIconListByFile(directoryInfo, isCandelete, true);
                var list = (((page.Controls[0] as GridControl).DataSource) as List<IconInfo>);
                list.InsertRange(1, iconInfos);
                (page.Controls[0] as GridControl).RefreshDataSource();
                ((page.Controls[0] as GridControl).MainView as WinExplorerView).RefreshData();
                ((page.Controls[0] as GridControl).MainView as WinExplorerView).FocusInvalidRow();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error("图标选择器添加图标异常" + ex);
            }
        }

        /// <summary>
        /// Besides refocusing the new page's grid, selecting the add page creates a category: a new
        /// page is inserted just before the add page and selected (which re-enters this handler
        /// harmlessly), then named through a dialog.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Ignored during rebuilds, when pages are cleared, re-added and reselected.
            if (isInit == false) return;
            if (xtraTabControl1.SelectedTabPage.Controls.Count > 0)
            {
                ((xtraTabControl1.SelectedTabPage.Controls?[0] as GridControl).MainView as WinExplorerView)?.FocusInvalidRow();
            }
            if (e.Page?.Name == "xtraAddTabPage")
            {
                // No tab name is passed, so the page name is a new 32-digit GUID string, which
                // becomes the new folder name and the entry's TypeID.
                XtraTabPage page = CreateTabPage(GetPageNewName());
                xtraTabControl1.TabPages.Insert(xtraTabControl1.TabPages.Count - 1, page);
                xtraTabControl1.SelectedTabPage = page;
                FormIconTypeRename rename = new FormIconTypeRename(page.Text);
                rename.StartPosition = FormStartPosition.CenterScreen;
                if (rename.ShowDialog(this) == DialogResult.OK)
                {
                    page.Text = rename.TypeName;
                    // The empty folder is created now so the grid can be built from it and the
                    // next rebuild finds it and matches it to this entry by TypeID.
                    var neeDirPath = Path.Combine(ConfigPathCommon.UserMarkIconDirPath, page.Name);
                    Directory.CreateDirectory(neeDirPath);
                    var typeInfo = new IconTypeInfo() { isDefalut = false, TypeName = page.Text, TypeID = page.Name, Tag = page };
                    page.Tag = typeInfo;
                    iconDirs.Add(typeInfo);
                    // The tab count gives the grid a name suffix distinct from earlier grids.
                    CreateGridControl(page, xtraTabControl1.TabPages.Count, new DirectoryInfo(neeDirPath), true);
                    ((page.Controls?[0] as GridControl).MainView as WinExplorerView)?.FocusInvalidRow();
                    XmlHelper.WriteXml(iconDirs, ConfigPathCommon.UserMarkIconInfoFile);
                    return;
                }
                else
                {
                    // On cancel nothing was written to disk or to iconDirs, so removing the page
                    // undoes everything.
                    xtraTabControl1.TabPages.Remove(page);
                    return;
                }
            }
        }
        /// <summary>
        /// 获取下一个页名
        /// </summary>
        private string GetPageNewName()
        {
            // Finds the highest number N among labels containing 分类 whose remainder parses as an
            // integer and returns 分类N+1. For example labels 分类1, 分类3 and 我的分类 give 分类4, since 我的
            // does not parse; with no matching or parseable label the result is 分类1.
            string str = string.Empty;
            var customPageList = xtraTabControl1.TabPages.Where(a => a.Text.Contains("分类"))?.ToList();
            if (customPageList == null || customPageList.Count == 0)
            {
                str = "分类1";
            }
            else
            {
                int maxType = 0;
                foreach (var item in customPageList)
                {
                    if (int.TryParse(item.Text.Replace("分类", ""), out var curType) && curType > maxType)
                    {
                        maxType = curType;
                    }
                }
                str = $"分类{++maxType}";
            }
            return str;
        }
        /// <summary>
        /// Returns a page whose name is unique among the control's current tabs, drawing new GUIDs
        /// until none clashes. Tag starts as the label string; callers that attach an IconTypeInfo
        /// overwrite it.
        /// </summary>
        private XtraTabPage CreateTabPage(string labelName, string tabName = "")
        {
            if (string.IsNullOrEmpty(tabName))
            {
                tabName = Guid.NewGuid().ToString("N");
            }
            while (xtraTabControl1.TabPages.Where(a => a.Name == tabName)?.ToList()?.Count >= 1)
            {
                tabName = Guid.NewGuid().ToString("N");
            }
            var tabPage = new XtraTabPage()
            {
                Name = tabName,
                Text = labelName
            };
            tabPage.Tag = labelName;
            return tabPage;
        }
        /// <summary>
        /// Builds the page's grid as its only control, so other code can reach it as Controls[0].
        /// The data source is the List&lt;IconInfo&gt; object itself; adding and deleting icons
        /// change that list in place and then refresh the view.
        /// </summary>
        private void CreateGridControl(XtraTabPage page, int count, DirectoryInfo directoryInfo, bool isCandelete)
        {
            var grid = new DevExpress.XtraGrid.GridControl()
            {
                Name = "gridControl" + count
            };
            // One tooltip controller serves every grid; its handler decides which grid the mouse
            // is over.
            grid.ToolTipController = toolTipController1;
            var explorerView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            explorerView.Appearance.EmptySpace.BackColor = System.Drawing.SystemColors.Control;
            explorerView.Appearance.EmptySpace.Options.UseBackColor = true;
            explorerView.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = "title" });
            explorerView.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = "IconImg" });
            // Tiles show the IconImg field as a 46 by 46 image with the title under it.
            explorerView.ColumnSet.ExtraLargeImageColumn = explorerView.Columns["IconImg"];
            explorerView.GridControl = grid;
            explorerView.Name = "winExplorerView1";
            explorerView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.ExtraLarge;
            explorerView.OptionsViewStyles.ExtraLarge.ContentMargins = new System.Windows.Forms.Padding(6);
            explorerView.OptionsViewStyles.ExtraLarge.HorizontalIndent = 18;
            explorerView.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size(46, 46);
            explorerView.OptionsViewStyles.ExtraLarge.VerticalIndent = 18;
            explorerView.ViewCaptionHeight = 10;
            explorerView.OptionsBehavior.Editable = false;
            grid.MainView = explorerView;
            explorerView.ItemClick += winExplorerView1_ItemClick;
            // Built with the add tile first, so index 0 is always the add entry and new icons go
            // in at index 1.
            var iconList = GetIconListByFile(directoryInfo, isCandelete, false);
            grid.DataSource = iconList;
            grid.Dock = DockStyle.Fill;
            page.Controls.Add(grid);
            explorerView.FocusInvalidRow();
        }
        /// <summary>
        /// 获取某一文件夹目录下图标集合
        /// </summary>
        /// <param name="directoryInfo">文件夹</param>
        private List<IconInfo> GetIconListByFile(DirectoryInfo directoryInfo, bool isCanDelete, bool insert)
        {
            // Lists the folder's picture files as tiles. When insert is false the files are
            // ordered by the FileNamesort comparer and an add tile pointing at 添加图标.png in the
            // library folder is put first; when true they are ordered newest first and no add tile
            // is made.
            var fileInfos = directoryInfo.GetFiles().ToList();
            List<IconInfo> iconList = new List<IconInfo>();
            var imgExtension = new List<string>() { ".png", ".jpg", ".jpeg", ".gif" };
            if (insert)
            {
                fileInfos = fileInfos.OrderByDescending(a => a.CreationTime).ToList();
            }
            else
            {
                var sortFileInfos = fileInfos.ToArray();
                Array.Sort(sortFileInfos, new FileNamesort());
                fileInfos = sortFileInfos.ToList();
            }
            foreach (var file in fileInfos)
            {
                // The extension check is case-insensitive, so A.PNG is accepted while a .bmp file
                // is skipped.
                if (imgExtension.Contains(Path.GetExtension(file.Name).ToLowerInvariant()) == false)
                {
                    continue;
                }
                var iconInfo = new IconInfo
                {
                    CanDelete = isCanDelete,
                    IconPath = file.FullName,
                    title = Path.GetFileNameWithoutExtension(file.FullName)
                };
                iconList.Add(iconInfo);
            }
            if (!insert)
                iconList.Insert(0, new IconInfo { IconPath = Path.Combine(ConfigPathCommon.IconLibaryDirPath, "添加图标.png"), isAdd = true, CanDelete = false, title = "添加图标" });
            return iconList;
        }
        /// <summary>
        /// A right click on a deletable tile opens the delete-icon menu; the add tile has CanDelete
        /// false and opens nothing. A left click either adds pictures or applies the clicked icon
        /// to the feature.
        /// </summary>
        private void winExplorerView1_ItemClick(object sender, WinExplorerViewItemClickEventArgs e)
        {
            WinExplorerView view = sender as WinExplorerView;
            var clickedItem = e.ItemInfo.Row.RowKey as IconInfo;
            var isAdd = clickedItem.isAdd;
            if (e.MouseInfo.Button == MouseButtons.Right)
            {
                if (clickedItem.CanDelete)
                {
                    beDeleteIcon = clickedItem;
                    beRefreshGrid = view.GridControl;
                    contextIconItemMenuStrip.Show(Cursor.Position);
                }
            }
            else
            {
                if (isAdd)
                {
                    // The page name is the folder the picked files are copied into, and the page's
                    // default flag goes into a new entry if one is needed.
                    SelectImgToAdd(sender, xtraTabControl1.SelectedTabPage.Name, (xtraTabControl1.SelectedTabPage.Tag as IconTypeInfo).isDefalut);
                }
                else
                {
                    var imgPath = (e.ItemInfo.Row.RowKey as IconInfo).IconPath;
                    if (!string.IsNullOrEmpty(imgPath) && File.Exists(imgPath))
                    {
                        if (_manager.CurGSOFeature != null)
                        {
                            // A .gif icon needs a dynamic marker geometry and any other image a
                            // plain marker. When the current geometry is already of the needed
                            // type only the style's IconPath changes; otherwise a new geometry
                            // copies position, style, name, text and altitude mode, gets the new
                            // path, and replaces the old one through FeatureMethEx.ChangeGeometry.
                            if (Path.GetExtension(imgPath).Equals(".gif"))
                            {
                                if (_manager.CurGSOFeature.Geometry.Type == enumGSOGeometryType.enumGSOGeoDynamicMarker)
                                {
                                    (_manager.CurGSOFeature.Geometry.Style as GSOMarkerStyle3D).IconPath = imgPath;

                                }
                                else
                                {
                                    GSOGeoDynamicMarker curMarker = new GSOGeoDynamicMarker();
                                    curMarker.Position = (_manager.CurGSOFeature.Geometry as GSOGeoMarker).Position;
                                    curMarker.Style = (_manager.CurGSOFeature.Geometry as GSOGeoMarker).Style;
                                    (curMarker.Style as GSOMarkerStyle3D).IconPath = imgPath;
                                    curMarker.Name = (_manager.CurGSOFeature.Geometry as GSOGeoMarker).Name;
                                    curMarker.Text = (_manager.CurGSOFeature.Geometry as GSOGeoMarker).Text;
                                    curMarker.AltitudeMode = _manager.CurGSOFeature.Geometry.AltitudeMode;
                                    // The new dynamic marker is started before it replaces the
                                    // feature's geometry.
                                    curMarker.Play();
                                    FeatureMethEx.ChangeGeometry(_manager.CurGSOFeature, curMarker);
                                }
                            }
                            else
                            {
                                if (_manager.CurGSOFeature.Geometry.Type == enumGSOGeometryType.enumGSOGeoDynamicMarker)
                                {
                                    GSOGeoMarker curMarker = new GSOGeoMarker();
                                    curMarker.Position = (_manager.CurGSOFeature.Geometry as GSOGeoMarker).Position;
                                    curMarker.Style = (_manager.CurGSOFeature.Geometry as GSOGeoMarker).Style;
                                    (curMarker.Style as GSOMarkerStyle3D).IconPath = imgPath;
                                    curMarker.Name = (_manager.CurGSOFeature.Geometry as GSOGeoMarker).Name;
                                    curMarker.Text = (_manager.CurGSOFeature.Geometry as GSOGeoMarker).Text;
                                    curMarker.AltitudeMode = _manager.CurGSOFeature.Geometry.AltitudeMode;
                                    FeatureMethEx.ChangeGeometry(_manager.CurGSOFeature, curMarker);
                                }
                                else
                                {
                                    (_manager.CurGSOFeature.Geometry.Style as GSOMarkerStyle3D).IconPath = imgPath;
                                }
                            }
                            // The preview follows the icon only when it was applied to a feature.
                            pictureEdit1.Image = ImgHelper.FromFileIgnoreGif(imgPath);
                            pictureEdit1.Tag = imgPath;
                        }

                    }
                }
                // The globe is redrawn after every left click, including clicks on the add tile.
                GarneVex.Instance.MainForm.GlobeControl.Refresh();
            }
        }
        /// <summary>
        /// Lets the user choose picture files and copies each into the category's user folder under
        /// a new GUID name. For a library page, dirName is the folder name plus 文件夹, so a new entry
        /// with that TypeID, the page label and isDefalut true is saved; on the next rebuild that
        /// user folder is merged back into the library page with the same label.
        /// </summary>
        private void SelectImgToAdd(object sender, string dirName, bool isDefaultType)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            var iconList = (sender as WinExplorerView).DataSource as List<IconInfo>;
            openFile.Multiselect = true;
            openFile.Filter = "(图片)|*.png;*.jpg;*.jpeg;*.gif";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                var directoryPath = Path.Combine(ConfigPathCommon.UserMarkIconDirPath, dirName);
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }
                var type = iconDirs.Where(a => a.TypeID.Equals(dirName))?.FirstOrDefault();
                if (type == null)
                {
                    type = new IconTypeInfo()
                    {
                        TypeID = dirName,
                        TypeName = xtraTabControl1.SelectedTabPage.Text,
                        isDefalut = isDefaultType
                    };
                    iconDirs.Add(type);
                }
                for (var i = 0; i < openFile.FileNames.Length; i++)
                {

                    // The limit is 512 * 1000 = 512,000 bytes; a 600,000-byte file is skipped with
                    // a warning and the remaining files are still copied.
                    if (new FileInfo(openFile.FileNames[i]).Length > 512 * 1000)
                    {
                        GarneVex.Instance.MainForm.Output("提示:图标体积太大\r\n请选择500k以以内的图片!", InfoType.Warning);
                        continue;
                    }
                    // The copy gets a GUID file name with the original extension, so the tile
                    // title is that GUID rather than the source name.
                    var targetPath = Path.Combine(directoryPath, (Guid.NewGuid().ToString("N") + Path.GetExtension(openFile.FileNames[i])));
                    File.Copy(openFile.FileNames[i], targetPath);
                    // Each copy goes in right after the add tile, so picking a then b gives [add,
                    // b, a, ...].
                    iconList.Insert(1, new IconInfo { IconPath = targetPath, title = Path.GetFileNameWithoutExtension(targetPath), CanDelete = true });
                }
                (sender as WinExplorerView).GridControl.DataSource = iconList;
                (sender as WinExplorerView).RefreshData();
                // Saves the list, including an entry created above.
                XmlHelper.WriteXml(iconDirs, ConfigPathCommon.UserMarkIconInfoFile);
            }
        }
        /// <summary>
        /// Changes only the page label and the saved entry's TypeName; the folder, TypeID and page
        /// name stay as they are.
        /// </summary>
        private void 重命名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (clickedPage == null) return;
            FormIconTypeRename rename = new FormIconTypeRename(clickedPage.Text);
            rename.StartPosition = FormStartPosition.CenterScreen;
            if (rename.ShowDialog(this) == DialogResult.OK)
            {
                clickedPage.Text = rename.TypeName;

                var iconType = iconDirs.Where(a => a.TypeID == (clickedPage.Tag as IconTypeInfo).TypeID)?.FirstOrDefault();
                if (iconType != null)
                {
                    iconType.TypeName = clickedPage.Text;
                }
                XmlHelper.WriteXml(iconDirs, ConfigPathCommon.UserMarkIconInfoFile);
                return;
            }
        }

        /// <summary>
        /// A right click on a header records the page, but the menu is shown only when its Tag is
        /// an IconTypeInfo with isDefalut false; library pages, merged types and the add page get
        /// none.
        /// </summary>
        private void xtraTabControl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var si = (sender as XtraTabControl).CalcHitInfo(e.Location);
                if (si?.HitTest == XtraTabHitTest.PageHeader)
                {
                    clickedPage = si.Page;
                    if ((clickedPage.Tag as IconTypeInfo)?.isDefalut == false)
                    {
                        contextTabItemMenuStrip.Show(Cursor.Position);
                    }
                }
            }
        }


        /// <summary>
        /// After confirmation, passes the category's user folder to FileHelper.DeleteFiles, then
        /// removes the tab and its entry and saves the list.
        /// </summary>
        private void 删除分类ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (clickedPage == null) return;
            var result = DevExpress.XtraEditors.XtraMessageBox.Show("是否删除该图标分类，删除后将清空该分类内\r\n所有图标", "图标", MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                var chlidPath = Path.Combine(ConfigPathCommon.UserMarkIconDirPath, clickedPage.Name);
                if (Directory.Exists(chlidPath))
                    FileHelper.DeleteFiles(chlidPath);
                xtraTabControl1.TabPages.Remove(clickedPage);
                iconDirs.Remove((IconTypeInfo)clickedPage.Tag);
                XmlHelper.WriteXml(iconDirs, ConfigPathCommon.UserMarkIconInfoFile);
            }
        }

        /// <summary>
        /// Removes the right-clicked icon from the list behind its grid, refreshes the grid, then
        /// deletes the icon's file.
        /// </summary>
        private void 删除图标ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (beDeleteIcon != null)
            {
                ((beRefreshGrid.DataSource as List<IconInfo>)).Remove(beDeleteIcon);
                beRefreshGrid.RefreshDataSource();
                (beRefreshGrid.MainView as WinExplorerView)?.RefreshData();
                File.Delete(beDeleteIcon.IconPath);
            }
        }

        /// <summary>
        /// Moves the dragged tab to the position of the header it is dropped on, then moves its
        /// entry in iconDirs to the same index, or to the end if the list is shorter. For example
        /// tabs [A, B, C, D, +] with B dropped on D: targetIndex is 3, removing B gives [A, C, D,
        /// +], inserting gives [A, C, D, B, +].
        /// </summary>
        private void xtraTabControl1_DragDrop(object sender, DragEventArgs e)
        {
            if (dragPage != null)
            {
                if (e.Effect == DragDropEffects.Copy)
                {
                    var si = xtraTabControl1.CalcHitInfo(xtraTabControl1.PointToClient(new System.Drawing.Point(e.X, e.Y)));
                    if (si?.HitTest == XtraTabHitTest.PageHeader)
                    {
                        var targetPage = si.Page;
                        // Dropping on the add page or on the dragged page itself cancels the move.
                        if (targetPage?.Name == "xtraAddTabPage")
                        {
                            dragPage = null;
                            return;
                        }
                        if (xtraTabControl1.TabPages.IndexOf(targetPage) == xtraTabControl1.TabPages.IndexOf(dragPage))
                        {
                            dragPage = null;
                            return;
                        }
                        var targetIndex = xtraTabControl1.TabPages.IndexOf(targetPage);
                        xtraTabControl1.TabPages.Remove(dragPage);
                        xtraTabControl1.TabPages.Insert(targetIndex, dragPage);
                        iconDirs.Remove((IconTypeInfo)dragPage.Tag);
                        if (iconDirs.Count > targetIndex)
                        {
                            iconDirs.Insert(targetIndex, (IconTypeInfo)dragPage.Tag);
                        }
                        else
                        {
                            iconDirs.Add((IconTypeInfo)dragPage.Tag);
                        }
                        // Saving the new order is what makes rebuilds show the tabs in this order.
                        XmlHelper.WriteXml(iconDirs, ConfigPathCommon.UserMarkIconInfoFile);
                    }
                    else
                    {
                        dragPage = null;
                    }
                }
            }
        }

        /// <summary>
        /// Every drag entering the tabs is accepted as Copy, which DragDrop requires; the dropped
        /// data is not read, DragDrop uses dragPage instead.
        /// </summary>
        private void xtraTabControl1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// A left press on a category header records it and starts the drag; a press on the add
        /// page's header clears dragPage so it cannot be moved.
        /// </summary>
        private void xtraTabControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var si = (sender as XtraTabControl).CalcHitInfo(e.Location);
                if (si?.HitTest == XtraTabHitTest.PageHeader)
                {
                    if (si.Page.Name == "xtraAddTabPage") { dragPage = null; return; }
                    dragPage = si.Page;
                    xtraTabControl1.DoDragDrop(dragPage, DragDropEffects.Copy);
                }
            }
        }

        /// <summary>
        /// Shows the file name of the tile under the mouse in the selected page's grid, using the
        /// row handle directly as the index into the grid's data source list.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (xtraTabControl1.SelectedTabPage == xtraAddTabPage)//添加页无需使用ToolTip
            {
                return;
            }
            var grid = (xtraTabControl1.SelectedTabPage.Controls[0] as GridControl);
            var view = grid?.MainView;
            var datasource = grid.DataSource as List<IconInfo>;
            if (view == null) { return; }
            // The controller is shared by all grids, so events for grids other than the visible
            // one are ignored.
            if (e.SelectedControl != grid) { return; }
            ToolTipControlInfo info = null;
            WinExplorerView expView = grid.GetViewAt(e.ControlMousePosition) as WinExplorerView;
            if (expView == null) { return; }
            WinExplorerViewHitInfo hitInfo = expView.CalcHitInfo(e.ControlMousePosition);
            if (hitInfo.HitTest == WinExplorerViewHitTest.Tile)
            {
                // The key joins the hit type and row handle, such as Tile3, so each tile counts as
                // a separate tooltip object and the text changes when the mouse moves to another
                // tile.
                object tooltipKey = hitInfo.HitTest.ToString() + hitInfo.RowHandle.ToString();
                info = new ToolTipControlInfo(tooltipKey, string.Empty);
                info.SuperTip = new SuperToolTip();
                ToolTipItem item = new ToolTipItem();
                info.SuperTip.Items.Add(item);

                var title = System.IO.Path.GetFileNameWithoutExtension(datasource[hitInfo.RowHandle].IconPath);
                item.Text = title;


            }
            if (info != null) e.Info = info;
        }
    }
}
