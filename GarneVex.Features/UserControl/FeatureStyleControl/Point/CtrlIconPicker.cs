/*
 * Runs an icon picker for a point feature: a small preview beside a drop-down whose popup holds
 * one tab per icon category, plus a trailing add tab. Load rebuilds the tabs from the icon library
 * folders, the user icon folders and a saved XML list of categories (iconDirs), then writes that
 * list back. Every later change (new category, rename, delete, added icons, tab reorder) updates
 * iconDirs and rewrites the same file. The mouse handlers only record state (clickedPage,
 * beDeleteIcon with beRefreshGrid, dragPage), and the menu and drop handlers that run next act on
 * it. Picking an icon sets the preview image and, for a point style, the feature's billboard
 * image.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using GarneVex.Core;
using GarneVex.Features.Class;
using GarneVex.Features.Forms.AdvanceStyle;
using Path = System.IO.Path;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Point
{
    public partial class CtrlIconPicker : XtraUserControl
    {
        /// <summary>
        /// Raised when the popup closes, with this control as sender and the popup's
        /// ClosedEventArgs as the event data.
        /// </summary>
        public event EventHandler AfterPopup;
        /// <summary>
        /// Raised only after an icon file has been loaded into the preview; the sender is the
        /// WinExplorerView that was clicked, not this control.
        /// </summary>
        public event EventHandler AfterIconClick;

        /// <summary>
        /// Stays false while InitTabPages clears and refills the tabs, so any page change raised
        /// during that rebuild is ignored, including one that lands on the add tab.
        /// </summary>
        bool isInit = false;

        //文件夹图片列表
        List<IconTypeInfo> iconDirs = new List<IconTypeInfo>();

        /// <summary>
        /// Set on a right-click on a tab header and read by the rename and delete-category menu
        /// handlers.
        /// </summary>
        XtraTabPage clickedPage = null;
        /// <summary>
        /// Set together with beRefreshGrid on a right-click on a deletable icon; the delete-icon
        /// menu handler removes this row from that grid.
        /// </summary>
        IconInfo beDeleteIcon = null;
        GridControl beRefreshGrid = null;
        /// <summary>
        /// Set on a left press on a header other than the add tab; DragDrop moves this page and
        /// clears it when a drop is cancelled.
        /// </summary>
        XtraTabPage dragPage = null;
        /// <summary>
        /// 当前选择的矢量要素
        /// </summary>
        private Feature _feature;

        /// <summary>
        /// ft may be null; an icon click then only updates the preview and raises AfterIconClick.
        /// </summary>
        public CtrlIconPicker(Feature ft)
        {
            _feature = ft;
            InitializeComponent();
        }
        

        /// <summary>
        /// Exceptions are logged and not rethrown, so a failed load leaves an empty or partial
        /// picker instead of breaking the host form.
        /// </summary>
        private void CtrlIconPicker_Load(object sender, EventArgs e)
        {
            try
            {
                isInit = false;
                InitTabPages();
                isInit = true;
                pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
                ((xtraTabControl1.SelectedTabPage?.Controls?[0] as GridControl)?.MainView as WinExplorerView)?.FocusInvalidRow();
                // Subscribed here rather than in the designer, so AfterPopup only starts firing
                // once Load has reached this point.
                popupContainerEdit1.Closed += PopupContainerEdit1_Closed;
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error("图标选择器初始化异常" + ex.ToString());
            }
        }



        private void PopupContainerEdit1_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            AfterPopup?.Invoke(this, e);
        }

        /// <summary>
        /// The preview image as last set by SetInitImg or by an icon click; the matching file path,
        /// if any, is kept in pictureEdit1.Tag.
        /// </summary>
        public Image Image
        {
            get
            {
                return pictureEdit1.Image;
            }
        }

        /// <summary>
        /// Shows an existing image and keeps its path in the preview's Tag, the same place an icon
        /// click stores the chosen file.
        /// </summary>
        public void SetInitImg(Image img, string imgPath)
        {
            pictureEdit1.Image = img;
            pictureEdit1.Tag = imgPath;
        }

        /// <summary>
        /// Shows an image with no known file; the stored path becomes an empty string.
        /// </summary>
        public void SetInitImg(Image img)
        {
            pictureEdit1.Image = img;
            pictureEdit1.Tag = string.Empty;
        }

        /// <summary>
        /// 初始化标签页
        /// </summary>
        private void InitTabPages()
        {
            // Order matters: saved categories are read first, then library folders each get a tab,
            // then user folders either join a library tab or get their own, and only at the end
            // are pages added in iconDirs order and the list saved.
            try
            {
                xtraTabControl1.TabPages.Clear();

                List<XtraTabPage> tabPages = new List<XtraTabPage>();

                //===读取图标分类信息文件，将图标信息放置在列表中
                if (!File.Exists(ConfigPathCommon.UserMarkIconInfoFile))
                {
                    // With no saved file every category found below is new and is appended in scan
                    // order.
                    iconDirs = new List<IconTypeInfo>();
                }
                else
                {
                    iconDirs = XmlHelper.ReadXml<List<IconTypeInfo>>(ConfigPathCommon.UserMarkIconInfoFile);
                }

                //===扫描本地图标库，没有该分类的增加不可删除的分类，有的话进行提取，并建立对应xtratabpage、grid
                List<DirectoryInfo> applicationIconDir = new DirectoryInfo(ConfigPathCommon.IconLibaryDirPath).GetDirectories().ToList().OrderBy(a => a.Name).ToList();
                // Library folders are visited sorted by name; each becomes a tab whose label is
                // the folder name and whose Name is the folder name plus the 文件夹 suffix.
                foreach (var item in applicationIconDir)
                {
                    var xtraTabPage = CreateTabPage(item.Name, item.Name + "文件夹");

                    // A saved entry is matched by TypeID equal to the folder name; a folder with
                    // no entry gets a new one marked isDefalut, so its tab shows no category menu.
                    IconTypeInfo infor = iconDirs.Where(a => a.TypeID == item.Name)?.ToList().Count > 0 ? iconDirs.Where(a => a.TypeID == item.Name).FirstOrDefault() : null;
                    if (infor == null)
                    {
                        infor = new IconTypeInfo
                        {
                            TypeName = item.Name,
                            TypeID = item.Name,
                            isDefalut = true,
                        };
                        // Appended at the end, so a newly found library folder is placed after the
                        // saved categories in tab order.
                        iconDirs.Add(infor);
                    }
                    else
                    {
                        infor = iconDirs.Where(a => a.TypeID == item.Name)?.FirstOrDefault();
                    }

                    // Page and entry are linked both ways: later handlers read the entry through
                    // page.Tag, and the final loop finds the page through infor.Tag.
                    tabPages.Add(xtraTabPage);
                    xtraTabPage.Tag = infor;
                    infor.Tag = xtraTabPage;

                    // Library icons are created with isCandelete false, so right-clicking them
                    // shows no delete menu.
                    CreateGridControl(xtraTabPage, tabPages.Count, item, false);

                }

                // The user icon folder is optional; without it only library tabs are shown.
                if (Directory.Exists(ConfigPathCommon.UserMarkIconDirPath))
                {
                    var userIconDir = new DirectoryInfo(ConfigPathCommon.UserMarkIconDirPath).GetDirectories().ToList();
                    foreach (var item in userIconDir)
                    {
                        // Saved info is matched by folder name first. Only a user folder with no
                        // saved entry reads Name.txt for its label; if that file is absent the
                        // folder name is used as the label.
                        IconTypeInfo infor = iconDirs.Where(a => a.TypeID == item.Name)?.FirstOrDefault();
                        if (infor == null)
                        {
                            // Used only for a user folder with no saved entry: a defaultType.txt
                            // file in the folder marks the category as isDefalut.
                            infor = new IconTypeInfo();
                            string path = Path.Combine(item.FullName, "defaultType.txt");
                            string namePath = Path.Combine(item.FullName, "Name.txt");
                            string name = File.Exists(namePath) ? File.ReadAllText(namePath) : item.Name;
                            infor.TypeName = name;
                            infor.TypeID = item.Name;
                            if (File.Exists(path))
                            {
                                infor.isDefalut = true;
                            }
                            else
                            {
                                infor.isDefalut = false;
                            }
                            iconDirs.Add(infor);
                        }
                        bool isDefault = false;
                        // A default user folder adds its icons, deletable and newest first, to the
                        // first collected tab whose label equals its TypeName; for example a saved
                        // entry with TypeName X puts the folder's icons into the library tab
                        // labelled X.
                        if (infor.isDefalut == true)
                        {
                            foreach (var xtraTabPage in tabPages)
                            {
                                if (xtraTabPage.Text.Equals(infor.TypeName))
                                {
                                    isDefault = true;
                                    AddIconToPage(item, xtraTabPage, true);
                                    break;
                                }
                            }
                            // If no tab has that label, the entry is demoted to a normal category;
                            // the change is written to the file at the end of this method.
                            if (!isDefault)
                            {
                                infor.isDefalut = false;
                            }
                        }
                        // A folder whose icons were not merged gets its own deletable tab whose
                        // Name is the folder name, which the add, delete and rename handlers later
                        // join to UserMarkIconDirPath.
                        if (!isDefault || infor.isDefalut != true)
                        {
                            var xtraTabPage = CreateTabPage(infor.TypeName, item.Name);
                            tabPages.Add(xtraTabPage);
                            xtraTabPage.Tag = infor;
                            infor.Tag = xtraTabPage;

                            CreateGridControl(xtraTabPage, tabPages.Count, item, true);
                        }

                    }

                }

                //==将已经完成操作的添加到xtratabcontrol中
                foreach (IconTypeInfo w in iconDirs)
                {
                    // Pages are added in iconDirs order, so the order saved after a drag and drop
                    // decides tab order; entries with a null Tag add no page.
                    if (w.Tag != null)
                    {
                        xtraTabControl1.TabPages.Add((XtraTabPage)w.Tag);
                    }
                }
                // The add tab is always last; its string Tag makes every "Tag as IconTypeInfo"
                // read null for it, which keeps it out of the tab context menu.
                xtraTabControl1.TabPages.Add(xtraAddTabPage);
                xtraAddTabPage.Tag = "Add";
                xtraTabControl1.SelectedTabPageIndex = 0;
                // Written back so that new folders, new entries and demoted defaults are
                // remembered on the next load.
                XmlHelper.WriteXml(iconDirs, ConfigPathCommon.UserMarkIconInfoFile);
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// 添加图标到指定的tabpage上
        /// </summary>
        /// <param name="directoryInfo"></param>
        /// <param name="page"></param>
        /// <param name="isCandelete">是否可以删除</param>
        private void AddIconToPage(DirectoryInfo directoryInfo, XtraTabPage page, bool isCandelete)
        {
            // Expects the page's first control to be the GridControl built by CreateGridControl,
            // whose data source is the List<IconInfo> shown in it.
            try
            {
                var iconList = GetIconListByFile(directoryInfo, isCandelete, true);
                var dataSouce = (page.Controls[0] as GridControl).DataSource as List<IconInfo>;
                // Inserting at 1 keeps the add item at index 0 in front; that item is always
                // present because CreateGridControl builds the list with it.
                dataSouce.InsertRange(1, iconList);
                (page.Controls[0] as GridControl).RefreshDataSource();
                ((page.Controls[0] as GridControl).MainView as WinExplorerView).RefreshData();
                ((page.Controls[0] as GridControl).MainView as WinExplorerView).FocusInvalidRow();
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error("图标选择器添加图标异常" + ex.ToString());
            }
        }

        /// <summary>
        /// 切换页面后重置窗口焦点，解决images不更新的问题
        /// 当单击新建页面时，创建一个临时page，然后弹出命名对话框，输入类型相关信息后确认后替换page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Skips the page changes raised while InitTabPages rebuilds the tabs.
            if (!isInit) return;
            // The add tab has no grid, so the count check stops the Controls[0] lookup from
            // running on it.
            if (xtraTabControl1.SelectedTabPage.Controls.Count > 0)
            {
                ((xtraTabControl1.SelectedTabPage.Controls?[0] as GridControl).MainView as WinExplorerView).FocusInvalidRow();
            }
            // Selecting the add tab creates a temporary page and asks for its label; OK makes a
            // folder, an entry and a grid and saves them, while Cancel removes the page and leaves
            // nothing on disk or in iconDirs.
            if (e.Page?.Name == "xtraAddTabPage")
            {
                // No tab name is passed, so the page Name is a new GUID, which also becomes the
                // folder name under UserMarkIconDirPath.
                XtraTabPage page = CreateTabPage(GetPageNewName());
                // Count - 1 is the index of the add tab, so the new page goes just before it.
                xtraTabControl1.TabPages.Insert(xtraTabControl1.TabPages.Count - 1, page);
                // This raises SelectedPageChanged again, but the new page has no controls yet and
                // a GUID name, so that nested call does nothing.
                xtraTabControl1.SelectedTabPage = page;
                FormIconTypeRename typerename = new FormIconTypeRename(page.Text);
                typerename.StartPosition = FormStartPosition.CenterScreen;
                if (typerename.ShowDialog(this) == DialogResult.OK)
                {
                    //xtratabpage名赋值
                    page.Text = typerename.TypeName;
                    //创建对应的文件夹
                    //GUID以n格式进行命名
                    string path = Path.Combine(ConfigPathCommon.UserMarkIconDirPath, page.Name);
                    // Creating a folder that already exists does not throw, so a repeated name is
                    // harmless.
                    Directory.CreateDirectory(path);
                    //将对应数据赋值给label，添加到其中
                    var infor = new IconTypeInfo()
                    {
                        isDefalut = false,
                        TypeName = page.Text,
                        TypeID = page.Name,
                        Tag = page
                    };
                    // Replaces the label string that CreateTabPage stored in Tag; the menu and
                    // drag handlers need the IconTypeInfo here.
                    page.Tag = infor;


                    iconDirs.Add(infor);


                    //添加gridcontrol
                    CreateGridControl(page, xtraTabControl1.TabPages.Count, new DirectoryInfo(path), true);
                    ((page.Controls?[0] as GridControl).MainView as WinExplorerView).FocusInvalidRow();
                    //序列化分类信息
                    XmlHelper.WriteXml(iconDirs, ConfigPathCommon.UserMarkIconInfoFile);
                }
                else
                {
                    // Only the page is removed; iconDirs and the info file are untouched on
                    // cancel.
                    xtraTabControl1.TabPages.Remove(page);
                }

            }
        }
        /// <summary>
        /// Looks at every tab label containing 分类, removes all 分类 from it and parses the rest; for
        /// labels 分类1, 分类3 and 分类A the parsed values are 1 and 3, so the result is 分类4, and with no
        /// parsable label it is 分类1.
        /// </summary>
        private string GetPageNewName()
        {
            string name = string.Empty;
            List<XtraTabPage> xtraTabPages = xtraTabControl1.TabPages.Where(a => a.Text.Contains("分类"))?.ToList();
            if (xtraTabPages == null || xtraTabPages.Count == 0)
            {
                name = "分类1";
            }
            else
            {
                int max = 0;
                foreach (var w in xtraTabPages)
                {
                    int r;
                    if (int.TryParse(w.Text.Replace("分类", ""), out r) && r > max)
                    {
                        max = r;
                    }
                }
                max += 1;
                name = string.Format("分类{0}", max);

            }
            return name;
        }

        /// <summary>
        /// The page Name is tabName, or a new GUID in N format when empty, and is regenerated until
        /// no page already in the tab control has that Name.
        /// </summary>
        private XtraTabPage CreateTabPage(string labelName, string tabName = "")
        {
            string page_name = tabName;
            if (string.IsNullOrEmpty(page_name))
            {
                page_name = Guid.NewGuid().ToString("N");
            }
            // Only pages already in the control are checked; during InitTabPages the control has
            // just been cleared, so folder names are kept as they are.
            while (xtraTabControl1.TabPages.Where(a => a.Name == page_name)?.ToList().Count >= 1)
            {
                page_name = Guid.NewGuid().ToString("N");
            }
            XtraTabPage page = new XtraTabPage()
            {
                Name = page_name,
                Text = labelName,
            };
            // The label is a placeholder Tag; every caller then replaces it with the category's
            // IconTypeInfo.
            page.Tag = labelName;
            return page;
        }
        /// <summary>
        /// Each tab gets its own grid and view; item and image sizes are scaled by the screen
        /// factor, so at 1.5 the image is 48 by 48 pixels, the indents are 18 and the caption
        /// height is 15.
        /// </summary>
        private void CreateGridControl(XtraTabPage page, int count, DirectoryInfo directoryInfo, bool isCandelete)
        {
            float uiScale = WinFormCommonHelper.GetComputerScreenScale();
            GridControl gridcontrol = new GridControl()
            {
                Name = "gridControl" + count,
            };

            // All grids share one tooltip controller; its handler works out which grid is meant
            // from the selected page.
            gridcontrol.ToolTipController = this.toolTipController1;
            //初始化gridview
            WinExplorerView winExplorerView = new WinExplorerView();
            winExplorerView.Appearance.EmptySpace.BackColor = System.Drawing.SystemColors.Control;
            winExplorerView.Appearance.EmptySpace.Options.UseBackColor = true;


            winExplorerView.Columns.Add(new GridColumn() { FieldName = "title" });
            winExplorerView.Columns.Add(new GridColumn() { FieldName = "IconImg" });
            // The large image of each item comes from the IconImg column; the item title comes
            // from the title field set by GetIconListByFile.
            winExplorerView.ColumnSet.ExtraLargeImageColumn = winExplorerView.Columns["IconImg"];
            winExplorerView.GridControl = gridcontrol;
            winExplorerView.Name = "winExplorerView1";
            winExplorerView.OptionsView.Style = WinExplorerViewStyle.ExtraLarge;
            winExplorerView.OptionsViewStyles.ExtraLarge.ContentMargins = new Padding(6);
            winExplorerView.OptionsViewStyles.ExtraLarge.HorizontalIndent = (int)(12 * uiScale);
            winExplorerView.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size((int)(32 * uiScale), (int)(32 * uiScale));
            winExplorerView.OptionsViewStyles.ExtraLarge.VerticalIndent = (int)(12 * uiScale);
            winExplorerView.ViewCaptionHeight = (int)(10 * uiScale);
            // With editing off, a click only raises ItemClick, which drives the pick, add and
            // delete-menu paths.
            winExplorerView.OptionsBehavior.Editable = false;
            gridcontrol.MainView = winExplorerView;
            winExplorerView.ItemClick += winExplorerView1_ItemClick;
            List<IconInfo> iconList = GetIconListByFile(directoryInfo, isCandelete, false);
            gridcontrol.DataSource = iconList;
            gridcontrol.Dock = DockStyle.Fill;
            // Added as the page's first control; AddIconToPage, SelectedPageChanged and the
            // tooltip handler all reach the grid through Controls[0].
            page.Controls.Add(gridcontrol);
            winExplorerView.FocusInvalidRow();
        }


        /// <summary>
        /// 根据指定文件夹获取图片列表
        /// </summary>
        /// <param name="directoryInfo"></param>
        /// <param name="isCanDelete">是否能删除</param>
        /// <param name="insert">如果是true的话表明用户添加的，对图片进行排序</param>
        /// <returns></returns>
        private List<IconInfo> GetIconListByFile(DirectoryInfo directoryInfo, bool isCanDelete, bool insert)
        {
            // With insert false the files follow FileNamesort and an add item is put at index 0;
            // with insert true they are newest first and no add item is added, because the caller
            // inserts them after an existing one.
            var files = directoryInfo.GetFiles().ToList();
            List<IconInfo> iconList = new List<IconInfo>();
            //只取部分图片
            List<string> exType = new List<string> { ".png", ".jpg", ".jpeg", ".gif" };
            if (insert)
            {
                files = files.OrderByDescending(a => a.CreationTime).ToList();
            }
            else
            {
                var nn = files.ToArray();
                Array.Sort(nn, new FileNamesort());
                files = nn.ToList();
            }

            foreach (var i in files)
            {
                // The extension check ignores case, so a file such as "a.PNG" is included.
                if (!exType.Contains(Path.GetExtension(i.Name).ToLowerInvariant()))
                {
                    // Other files in the folder, including the Name.txt and defaultType.txt
                    // markers, are not listed as icons.
                    continue;
                }

                iconList.Add(new IconInfo()
                {
                    CanDelete = isCanDelete,
                    IconPath = i.FullName,
                    title = Path.GetFileNameWithoutExtension(i.FullName),
                });
            }
            // The add item is the only entry with isAdd set; it cannot be deleted and its image is
            // read from the library folder.
            if (!insert)
                iconList.Insert(0, new IconInfo()
                {
                    IconPath = Path.Combine(ConfigPathCommon.IconLibaryDirPath, "添加图标.png"),
                    isAdd = true,
                    CanDelete = false,
                    title = "添加图标"
                });
            return iconList;


        }

        /// <summary>
        /// gridview的点击setvle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void winExplorerView1_ItemClick(object sender, WinExplorerViewItemClickEventArgs e)
        {
            // RowKey is the IconInfo row object; a right-click only opens the delete menu for
            // deletable icons, while a left click either adds icons or picks one.
            WinExplorerView winExplorerView = sender as WinExplorerView;
            IconInfo iconInfo = e.ItemInfo.Row.RowKey as IconInfo;
            var isAdd = iconInfo.isAdd;

            //右键时出现菜单
            if (e.MouseInfo.Button == MouseButtons.Right)
            {
                if (iconInfo.CanDelete)
                {
                    beDeleteIcon = iconInfo;
                    beRefreshGrid = winExplorerView.GridControl;
                    contextIconItemMenuStrip.Show(System.Windows.Forms.Cursor.Position);
                }
            }
            else
            {
                if (isAdd)
                {
                    // The folder used is the selected page's Name; on a library tab labelled X
                    // this is X文件夹 under the user folder, whose new entry with TypeName X and
                    // isDefalut set makes InitTabPages merge those icons back into tab X on the
                    // next load.
                    SelectImgToAdd(sender, xtraTabControl1.SelectedTabPage.Name, (xtraTabControl1.SelectedTabPage.Tag as IconTypeInfo).isDefalut);

                }
                else
                {
                    string iconPath = (e.ItemInfo.Row.RowKey as IconInfo).IconPath;
                    // An empty or missing path changes nothing, but the globe is still refreshed
                    // below.
                    if (!string.IsNullOrEmpty(iconPath) && File.Exists(iconPath))
                    {
                        // The image is loaded from an in-memory copy, so the file is not kept
                        // open. The same Image instance is shared by the preview and the
                        // feature's billboard symbol.
                        Image _img = Image.FromStream(new MemoryStream(File.ReadAllBytes(iconPath)));
                        pictureEdit1.Image = _img;
                        pictureEdit1.Tag = iconPath;
                        if (_feature != null)
                        {
                            var style = _feature.Style as PointStyle;
                            if (style != null)
                            {
                                if (style.BillboardSymbol == null)
                                {
                                    // A billboard symbol is created only when the style is a
                                    // PointStyle and has none yet.
                                    style.BillboardSymbol = new BillboardSymbol();
                                }
                                style.BillboardSymbol.Image = _img;
                            }
                        }
                        AfterIconClick?.Invoke(sender, EventArgs.Empty);
                    }
                }
                // Runs for every left click, including the add item and a missing file.
                VelviVio.Instance.MainForm.GlobeControl.Refresh();
            }
        }

        private void SelectImgToAdd(object sender, string dirName, bool isDefaultType)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The list is the view's data source, so rows inserted into it appear after
            // RefreshData.
            var datasouce = (sender as WinExplorerView).DataSource as List<IconInfo>;
            openFileDialog.Multiselect = true;
            openFileDialog.Filter = "(图片)|*.png;*.jpg;*.jpeg;*.gif";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string collectName = Path.Combine(ConfigPathCommon.UserMarkIconDirPath, dirName);
                if (!Directory.Exists(collectName))
                {
                    Directory.CreateDirectory(collectName);
                }

                // An entry is created if none has this folder's TypeID, with the selected tab's
                // label and the caller's isDefalut; this is what lets a library tab's added icons
                // find their tab again on reload.
                var typeInfo = iconDirs.Where(a => a.TypeID.Equals(dirName))?.FirstOrDefault();
                if (typeInfo == null)
                {
                    typeInfo = new IconTypeInfo()
                    {
                        TypeID = dirName,
                        TypeName = xtraTabControl1.SelectedTabPage.Text,
                        isDefalut = isDefaultType
                    };
                    iconDirs.Add(typeInfo);
                }


                for (var i = 0; i < openFileDialog.FileNames.Length; i++)
                {
                    FileInfo f = new FileInfo(openFileDialog.FileNames[i]);
                    // The limit is 1024 * 500 = 512000 bytes; a larger file is skipped with a
                    // warning while the other selected files are still copied.
                    if (f.Length > 1024 * 500)
                    {
                        VelviVio.Instance.MainForm.Output("提示:图标体积太大\r\n请选择500k以以内的图片!", Core.InfoType.Warning);
                        continue;
                    }
                    // Each copy gets a new GUID name with the source extension, so copies never
                    // collide and the title shown is that GUID.
                    var newFile = Path.Combine(collectName, Guid.NewGuid().ToString("N") + Path.GetExtension(openFileDialog.FileNames[i]));
                    File.Copy(openFileDialog.FileNames[i], newFile);


                    // Each copy goes in right after the add item, so the last selected file ends
                    // up first; picking a then b gives add, b, a, which matches the newest-first
                    // order used when the folder is loaded again.
                    datasouce.Insert(1, new IconInfo()
                    {
                        IconPath = newFile,
                        title = Path.GetFileNameWithoutExtension(newFile),
                        CanDelete = true
                    });

                }
                (sender as WinExplorerView).RefreshData();
                // The info file is saved even when every selected file was skipped.
                XmlHelper.WriteXml(iconDirs, ConfigPathCommon.UserMarkIconInfoFile);

            }

        }

        #region 右键菜单相关
        /// <summary>
        /// 重命名选中的页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 重命名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // clickedPage comes from MouseUp, which only shows this menu for categories whose
            // isDefalut is false.
            if (clickedPage == null) return;

            FormIconTypeRename typerename = new FormIconTypeRename(clickedPage.Text);
            typerename.StartPosition = FormStartPosition.CenterScreen;
            if (typerename.ShowDialog(this) == DialogResult.OK)
            {


                //xtratabpage名赋值
                clickedPage.Text = typerename.TypeName;
                //修改文件分类信息文件
                var infor = iconDirs.Where(a => a.TypeID == (clickedPage.Tag as IconTypeInfo).TypeID)?.FirstOrDefault();
                // Only the label and the saved TypeName change; the page Name and its folder on
                // disk keep their names.
                if (infor != null)
                {
                    infor.TypeName = clickedPage.Text;
                }
                XmlHelper.WriteXml(iconDirs, ConfigPathCommon.UserMarkIconInfoFile);
            }

        }

        private void xtraTabControl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Only header hits are used; the add tab's string Tag and the library tabs'
                // isDefalut value both keep the menu from showing for them.
                XtraTabControl tempTab = (XtraTabControl)sender;//触发事件发送对象  
                var ptr = tempTab.CalcHitInfo(e.Location);
                if (ptr?.HitTest == DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader)
                {
                    clickedPage = ptr.Page;
                    if ((clickedPage.Tag as IconTypeInfo)?.isDefalut == false)
                    {
                        contextTabItemMenuStrip.Show(System.Windows.Forms.Cursor.Position);
                    }

                }
            }

        }

        /// <summary>
        /// 删除分类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 删除分类ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The path comes from the page Name, which for user tabs is the folder name used when
            // the tab was made.
            if (clickedPage == null) return;

            DialogResult dialogResult = XtraMessageBox.Show("是否删除该图标分类，删除后将清空该分类内\r\n所有图标", "提示", MessageBoxButtons.OKCancel);
            if (dialogResult == DialogResult.OK)
            {
                string path = Path.Combine(ConfigPathCommon.UserMarkIconDirPath, clickedPage.Name);
                if (Directory.Exists(path))
                {
                    // FileHelper.DeleteFiles is called on the category folder only when it exists.
                    FileHelper.DeleteFiles(path);
                }
                xtraTabControl1.TabPages.Remove(clickedPage);
                // Removed by reference through the page's Tag, then the list is saved without it.
                iconDirs.Remove(clickedPage.Tag as IconTypeInfo);
                XmlHelper.WriteXml(iconDirs, ConfigPathCommon.UserMarkIconInfoFile);

            }

        }
        /// <summary>
        /// 删除指定图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 删除图标ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only deletable icons reach here, since the right-click path sets beDeleteIcon only
            // when CanDelete is true; the row is removed and the grid refreshed before the file is
            // deleted.
            if (beDeleteIcon != null)
            {
                //删除图书库指定的图片，
                (beRefreshGrid.DataSource as List<IconInfo>).Remove(beDeleteIcon);
                beRefreshGrid.RefreshDataSource();
                //刷新指定的gridview
                (beRefreshGrid.MainView as WinExplorerView).RefreshData();
                //删除图标文件
                File.Delete(beDeleteIcon.IconPath);
            }
        }

        #endregion
        #region 分类页拖拽事件
        //拖放完成事件
        private void xtraTabControl1_DragDrop(object sender, DragEventArgs e)
        {
            // DragEnter always sets Copy, so dragPage is the real guard; e.X and e.Y are screen
            // coordinates and are converted before the hit test.
            if (dragPage != null && e.Effect == DragDropEffects.Copy)
            {
                var hitInfo = xtraTabControl1.CalcHitInfo(xtraTabControl1.PointToClient(new System.Drawing.Point(e.X, e.Y)));
                if (hitInfo?.HitTest == DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader)
                {
                    var tartgetPage = hitInfo.Page;
                    // Dropping on the add tab cancels the move, so the add tab stays last.
                    if (tartgetPage?.Name == "xtraAddTabPage")
                    {
                        dragPage = null;
                        return;
                    }
                    //如果是同一个page，取消操作
                    if (xtraTabControl1.TabPages.IndexOf(tartgetPage) == xtraTabControl1.TabPages.IndexOf(dragPage))
                    {
                        dragPage = null;
                        return;
                    }

                    // The target index is read before removal; with tabs A, B, C, D and the add
                    // tab, dragging A onto C gives index 2 and the order B, C, A, D, and dragging
                    // D onto A gives D, A, B, C.
                    var nextindex = xtraTabControl1.TabPages.IndexOf(tartgetPage);
                    xtraTabControl1.TabPages.Remove(dragPage);
                    xtraTabControl1.TabPages.Insert(nextindex, dragPage);
                    //交换图标文件夹次序
                    iconDirs.Remove((IconTypeInfo)dragPage.Tag);

                    if (iconDirs.Count > nextindex)
                    {
                        iconDirs.Insert(nextindex, (IconTypeInfo)dragPage.Tag);
                    }
                    else
                    {
                        iconDirs.Add((IconTypeInfo)dragPage.Tag);
                    }

                    XmlHelper.WriteXml(iconDirs, ConfigPathCommon.UserMarkIconInfoFile);
                }
                else
                {
                    // A drop outside any header clears the drag.
                    dragPage = null;
                }
            }
        }

        private void xtraTabControl1_DragEnter(object sender, DragEventArgs e)
        {

            // Any dragged data is accepted as a copy; DragDrop checks dragPage to make sure the
            // drag came from a tab header.
            e.Effect = DragDropEffects.Copy;


        }
        //鼠标按下事件
        private void xtraTabControl1_MouseDown(object sender, MouseEventArgs e)
        {


            // DoDragDrop does not return until the drag ends; a drop back on the same header is
            // ignored by DragDrop.
            if (e.Button == MouseButtons.Left)
            {
                var hitInfo = (sender as XtraTabControl).CalcHitInfo(e.Location);
                if (hitInfo?.HitTest == DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader)
                {
                    // The add tab is never dragged, which keeps it at the end.
                    if (hitInfo.Page.Name == "xtraAddTabPage")
                    {
                        dragPage = null;
                    }
                    else
                    {
                        dragPage = hitInfo.Page;
                        xtraTabControl1.DoDragDrop(dragPage, DragDropEffects.Copy);
                    }

                }
            }
        }
        #endregion

        #region 添加tooltips
        /// <summary>
        /// Shows the hovered icon's file name without extension; for copied icons this is their
        /// GUID name.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // The add tab has no grid to ask.
            if (xtraTabControl1.SelectedTabPage == xtraAddTabPage)
            {
                return;
            }
            var gControl = (xtraTabControl1.SelectedTabPage.Controls[0] as GridControl);
            var view = gControl?.MainView;
            var dataSouce = (gControl).DataSource as List<IconInfo>;
            if (view == null) return;
            // Only the selected page's grid gets tooltips, since all grids share this controller.
            if (e.SelectedControl != gControl) return;
            DevExpress.Utils.ToolTipControlInfo toolTipControlInfo = null;
            var winview = gControl.GetViewAt(e.ControlMousePosition) as WinExplorerView;
            if (winview == null)
            {
                return;
            }
            var hit = winview.CalcHitInfo(e.ControlMousePosition);
            if (hit.HitTest == DevExpress.XtraGrid.Views.WinExplorer.ViewInfo.WinExplorerViewHitTest.RowCell)
            {
                // A key made from the hit test and row handle, such as RowCell3, gives each item
                // its own tooltip, so moving to another icon updates the text.
                var objectInfo = hit.HitTest.ToString() + hit.RowHandle.ToString();
                toolTipControlInfo = new DevExpress.Utils.ToolTipControlInfo(objectInfo, string.Empty);
                toolTipControlInfo.SuperTip = new DevExpress.Utils.SuperToolTip();
                DevExpress.Utils.ToolTipItem tipItem = new DevExpress.Utils.ToolTipItem();
                toolTipControlInfo.SuperTip.Items.Add(tipItem);
                // The row handle is used directly as the index into the data source list.
                var content = Path.GetFileNameWithoutExtension(dataSouce[hit.RowHandle].IconPath);
                tipItem.Text = content;
            }
            if (toolTipControlInfo != null) e.Info = toolTipControlInfo;
        }
        #endregion

    }
}
