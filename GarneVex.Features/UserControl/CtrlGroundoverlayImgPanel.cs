/*
 * Shows a tabbed gallery of ground-overlay images read from a JSON library file, and lets the user
 * pick one by click, by drag, or by choosing a local file. On first load the library is parsed,
 * its categories and images are sorted, and each category becomes a tab holding a WinExplorer grid
 * whose items point to image files that exist on disk. Clicks and drags both end in the same
 * pattern: the Selected* properties are updated and then ImageSelected or ImageDragBegin is
 * raised. The search box filters every tab at once against each page's unfiltered item list kept
 * in _categoryPages.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Features.Class;

namespace GarneVex.Features.UserControl
{ 
    public partial class CtrlGroundoverlayImgPanel : XtraUserControl
    {
        /// <summary>
        /// 50 × 1024 × 1024 = 52,428,800 bytes; the check uses "&gt;", so a file of exactly this
        /// size is still accepted.
        /// </summary>
        private const long MaxImageBytes = 50L * 1024L * 1024L;

        /// <summary>
        /// Set by the first Load so that later Load events do not rebuild the tabs; ReloadLibrary
        /// bypasses this guard.
        /// </summary>
        private bool _loaded = false;

        private bool _enableDragBegin = false;
        /// <summary>
        /// Set once a press has moved far enough to count as a drag, and read by ItemClick to
        /// suppress the click that follows that drag; only the next MouseDown clears it.
        /// </summary>
        private bool _dragStarted = false;
        /// <summary>
        /// Item under the left-button press, kept only while a drag may still begin; cleared when
        /// the drag starts or the button is released.
        /// </summary>
        private GroundOverlayImgItem _pressItem = null;
        private System.Drawing.Point _pressPoint;

        public event EventHandler<GroundOverlayImgSelectedEventArgs> ImageSelected;
        public event EventHandler<GroundOverlayImgSelectedEventArgs> ImageDragBegin;

        /// <summary>
        /// When false, MouseDown records no press, so ImageDragBegin is never raised and item
        /// clicks still raise ImageSelected.
        /// </summary>
        public bool EnableDragBegin
        {
            get { return _enableDragBegin; }
            set { _enableDragBegin = value; }
        }

        /// <summary>
        /// These four are overwritten by each selection or drag before the matching event fires, so
        /// handlers may read them or the event args interchangeably.
        /// </summary>
        public string SelectedFilePath { get; private set; }
        public string SelectedLibraryName { get; private set; }
        public int SelectedId { get; private set; }
        public Image SelectedImage { get; private set; }

        /// <summary>
        /// One entry per tab actually created, in tab order; search filtering walks this list
        /// rather than the tab pages.
        /// </summary>
        private readonly List<CategoryPageData> _categoryPages = new List<CategoryPageData>();

        public CtrlGroundoverlayImgPanel()
        {
            InitializeComponent();
        }

        private void CtrlGroundoverlayImgPanel_Load(object sender, EventArgs e)
        {
            if (_loaded)
            {
                return;
            }

            _loaded = true;
            LoadFromLibrary();
        }

        public void ReloadLibrary() 
        {
            LoadFromLibrary();
        }

        /// <summary>
        /// Clearing the tabs and _categoryPages first lets a reload replace the gallery instead of
        /// appending to it; any exception is logged and swallowed, so tabs built before the failure
        /// stay visible.
        /// </summary>
        private void LoadFromLibrary()
        {
            try
            {
                xtraTabControl1.TabPages.Clear();
                _categoryPages.Clear();

                string jsonPath = ConfigPathCommon.GroundOverlayImgLibJsonPath;
                string rootDir = ConfigPathCommon.GroundOverlayImgLibDirPath;

                // A missing list file only logs a warning and leaves the panel with no tabs.
                if (!File.Exists(jsonPath))
                {
                    VelviVio.Instance?.LogManager?.Logger?.Warn("地面贴图清单不存在: " + jsonPath);
                    return;
                }

                ImageResourceLibrary library = JsonHelp.Readjson<ImageResourceLibrary>(jsonPath);
                if (library == null || library.categories == null || library.categories.Count == 0)
                {
                    return;
                }

                //大分类页
                List<ImageResourceCategory> categories = new List<ImageResourceCategory>(library.categories);
                // Sorts a copy, so the deserialized library keeps its original order.
                categories.Sort(CompareCategorySort);

                // The screen scale is read once and passed to every grid so that all tabs use the
                // same item sizes.
                float scale = WinFormCommonHelper.GetComputerScreenScale(); 

                for (int i = 0; i < categories.Count; i++)
                {
                    ImageResourceCategory category = categories[i];
                    // Categories without a folder name are skipped, so the loop index i can skip
                    // numbers; it still keeps grid and view names unique.
                    if (category == null || string.IsNullOrEmpty(category.folderName))
                    {
                        continue;
                    }

                    XtraTabPage page = new XtraTabPage();
                    page.Name = "tab_" + category.id.ToString();
                    page.Text = string.IsNullOrEmpty(category.displayName) ? category.folderName : category.displayName;
                    page.Tag = category;

                    // Only images whose files exist end up in items, so an empty list gives a tab
                    // with no items.
                    List<GroundOverlayImgItem> items = BuildImageItems(rootDir, category);

                    GridControl grid = CreateGridControl(i, items, scale);
                    page.Controls.Add(grid);
                    xtraTabControl1.TabPages.Add(page); 
                    // AllItems is a separate copy of the item list, because filtering later
                    // replaces the grid's DataSource and needs the full list to filter from.
                    _categoryPages.Add(new CategoryPageData { Page = page, Grid = grid, AllItems = new List<GroundOverlayImgItem>(items) });
                }

                if (xtraTabControl1.TabPages.Count > 0)
                {
                    xtraTabControl1.SelectedTabPageIndex = 0;
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error("地面贴图面板加载异常" + ex.ToString());
            }
        }

        /// <summary>
        /// Null entries sort after all real ones; otherwise ascending sortOrder, then ascending id.
        /// For example, sortOrder 1 comes before sortOrder 2, and two entries with sortOrder 3 and
        /// ids 5 and 2 are ordered id 2 first.
        /// </summary>
        private int CompareCategorySort(ImageResourceCategory a, ImageResourceCategory b)
        {
            if (a == null && b == null) return 0;
            if (a == null) return 1;
            if (b == null) return -1;

            int t = a.sortOrder.CompareTo(b.sortOrder);
            if (t != 0) return t;
            return a.id.CompareTo(b.id);
        }

        /// <summary>
        /// Same ordering rule as CompareCategorySort, applied to the images within one category.
        /// </summary>
        private int CompareImageSort(ImageResourceItem a, ImageResourceItem b)
        {
            if (a == null && b == null) return 0;
            if (a == null) return 1;
            if (b == null) return -1;

            int t = a.sortOrder.CompareTo(b.sortOrder);
            if (t != 0) return t;  
            return a.id.CompareTo(b.id);
        }

        private List<GroundOverlayImgItem> BuildImageItems(string rootDir, ImageResourceCategory category)
        {
            List<GroundOverlayImgItem> list = new List<GroundOverlayImgItem>();
            if (category.images == null)
            {
                return list;
            }

            // Image files are looked up as rootDir/folderName/fileName.
            string categoryDir = Path.Combine(rootDir, category.folderName);

            List<ImageResourceItem> images = new List<ImageResourceItem>(category.images);
            images.Sort(CompareImageSort);        

            for (int i = 0; i < images.Count; i++)
            {
                ImageResourceItem item = images[i];
                if (item == null || string.IsNullOrEmpty(item.fileName))
                {
                    continue;
                }

                string imagePath = Path.Combine(categoryDir, item.fileName);
                if (!File.Exists(imagePath))
                {
                    continue;
                }

                // Falls back to the file name without its extension, e.g. "stone_01.png" becomes
                // "stone_01", so search and tooltips always have a name.
                string libraryName = string.IsNullOrEmpty(item.libraryName) ? Path.GetFileNameWithoutExtension(item.fileName) : item.libraryName;

                list.Add(new GroundOverlayImgItem
                {
                    Id = item.id,
                    FileName = item.fileName,
                    LibraryName = libraryName,
                    FilePath = imagePath,
                    SortOrder = item.sortOrder
                });
            }

            return list;
        }

        /// <summary>
        /// Builds one grid per category, shows it as extra-large WinExplorer tiles with IconImg as
        /// the picture, and wires the click and drag handlers that all grids share.
        /// </summary>
        private GridControl CreateGridControl(int index, List<GroundOverlayImgItem> items, float scale)
        {
            GridControl grid = new GridControl();
            grid.Name = "gridOverlayImg" + index.ToString();
            grid.Dock = DockStyle.Fill;
            grid.ToolTipController = toolTipController1;

            DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView view = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            view.Appearance.EmptySpace.BackColor = System.Drawing.SystemColors.Control;
            view.Appearance.EmptySpace.Options.UseBackColor = true;

            view.Columns.Add(new GridColumn() { FieldName = "LibraryName" });
            view.Columns.Add(new GridColumn() { FieldName = "IconImg" });
            view.ColumnSet.ExtraLargeImageColumn = view.Columns["IconImg"];

            view.GridControl = grid;
            view.Name = "winExplorerView" + index.ToString();
            view.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.ExtraLarge;

            view.OptionsViewStyles.ExtraLarge.ContentMargins = new System.Windows.Forms.Padding(8);
            // Pixel sizes are multiplied by the screen scale and truncated by the int cast; at
            // scale 1.25 the image becomes 65×65 and the indents 15, and at 1.5 the image becomes
            // 78×78 and the indents 18.
            view.OptionsViewStyles.ExtraLarge.HorizontalIndent = (int)(12 * scale);

            view.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size((int)(52 * scale), (int)(52 * scale));
            view.OptionsViewStyles.ExtraLarge.VerticalIndent = (int)(12 * scale);
            view.ViewCaptionHeight = (int)(10 * scale);
            // With editing off, a click only raises ItemClick and never opens an in-place editor.
            view.OptionsBehavior.Editable = false;

            view.ItemClick += WinExplorerView_ItemClick;
            view.MouseDown += WinExplorerView_MouseDown;
            view.MouseMove += WinExplorerView_MouseMove;
            view.MouseUp += WinExplorerView_MouseUp;

            grid.MainView = view;
            grid.DataSource = items;

            // Moves focus to an invalid row, so no tile appears selected when the grid first
            // shows.
            view.FocusInvalidRow();
            return grid;
        }

        private void WinExplorerView_MouseDown(object sender, MouseEventArgs e)
        {
            // Resets the drag state on every press, even when dragging is off, so a drag that
            // finished earlier can't suppress later clicks.
            _dragStarted = false;
            _pressItem = null;
            if (!_enableDragBegin)
            {
                return;
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            WinExplorerView view = sender as WinExplorerView;
            if (view == null)
            {
                return;
            }

            // Only a press on an item's text or image records a candidate; a press on empty space
            // or padding records nothing, so no drag can start from it.
            GroundOverlayImgItem item = HitImgItem(view, e.Location);
            if (item == null)
            {
                return;
            }
            _pressItem = item;
            _pressPoint = e.Location;
        }

        private void WinExplorerView_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_enableDragBegin)
            {
                return;
            }
            if (_pressItem == null)
            {
                return;
            }
            if (_dragStarted)
            {
                return;
            }

            // Checks that the left button is still held; a move without it means the press ended
            // outside the view's MouseUp.
            if ((e.Button & MouseButtons.Left) == 0)
            {
                return;
            }

            Size dragSize = SystemInformation.DragSize;
            // A drag begins only when the pointer has moved at least the system drag size along
            // either axis. If DragSize were 4×4, a move of 3 px across and 2 px down returns here,
            // while 4 px across starts the drag.
            if (Math.Abs(e.X - _pressPoint.X) < dragSize.Width && Math.Abs(e.Y - _pressPoint.Y) < dragSize.Height)
            {
                return;
            }

            _dragStarted = true;

            // The press item is cleared before the event is raised, and _dragStarted is set, so
            // each press raises ImageDragBegin at most once.
            GroundOverlayImgItem dragItem = _pressItem;
            _pressItem = null;
            RaiseImageDragBegin(dragItem.Id, dragItem.LibraryName, dragItem.FilePath, dragItem.IconImg);
        }

        private void WinExplorerView_MouseUp(object sender, MouseEventArgs e)
        {
            _pressItem = null;
        }

        /// <summary>
        /// Returns the bound GroundOverlayImgItem only when the point lies on an item's text or
        /// image; any other hit area gives null.
        /// </summary>
        private GroundOverlayImgItem HitImgItem(DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView view, System.Drawing.Point location)
        {
            WinExplorerViewHitInfo hit = view.CalcHitInfo(location);
            if (hit == null || hit.ItemInfo == null)
            {
                return null;
            }

            if (hit.HitTest != WinExplorerViewHitTest.ItemText && hit.HitTest != WinExplorerViewHitTest.ItemImage)
            {
                return null;
            }

            return hit.ItemInfo.Row.RowKey as GroundOverlayImgItem;
        }

        private void WinExplorerView_ItemClick(object sender, DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemClickEventArgs e)
        {
            if (e.MouseInfo.Button != MouseButtons.Left)
            {
                return;
            }

            // A press that became a drag also ends in ItemClick, and this check stops it from
            // raising a selection as well.
            if (_dragStarted)
            {
                return;
            }

            GroundOverlayImgItem item = e.ItemInfo.Row.RowKey as GroundOverlayImgItem;
            if (item == null)
            {
                return;
            }

            // Library picks pass the item's own IconImg as the image, whereas local files pass a
            // freshly decoded bitmap.
            RaiseImageSelected(item.Id, item.LibraryName, item.FilePath, item.IconImg);
        }
        private void simpleButtonLocal_Click(object sender, EventArgs e)
        {
      
            // Closes the popup that hosts this panel, if there is one, before the modal file
            // dialog opens.
            HideHostPopup();

            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "图片|*.jpg;*.jpeg;*.png;*.bmp;"; 
                dlg.Multiselect = false;

                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                string path = dlg.FileName;
                // Messages go to the main form's output only when a main form exists; otherwise
                // the checks below just return.
                IFormMain console = VelviVio.Instance != null ? VelviVio.Instance.MainForm : null;
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    if (console != null)
                         console.Output($"无法访问文件：{path}", InfoType.Error);
                    return;
                }

                FileInfo fi = new FileInfo(path);
                // Oversized files are refused with a warning and never read.
                if (fi.Length > MaxImageBytes)
                {
                    if (console != null) 
                          console.Output("最大支持50MB图片", InfoType.Warn);
                    return;
                }

                string libraryName = Path.GetFileNameWithoutExtension(path);

                // 先读字节再 FromStream，避免文件被 GDI+ 长期占用；复制为新位图以脱离 stream 生命周期
                Image image = null;
                try
                {
                    byte[] bytes = File.ReadAllBytes(path);
                    using (MemoryStream ms = new MemoryStream(bytes))
                    {
                        using (Image tmp = Image.FromStream(ms))
                        {
                            image = new Bitmap(tmp);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Decoding failures are logged and reported, and no event is raised, so the
                    // previous selection stays in the Selected* properties.
                    VelviVio.Instance?.LogManager?.Logger?.Error("选择本地贴图失败" + ex.ToString());
                    if (console != null) 
                         console.Output($"图片加载失败，请重新选择图片。", InfoType.Warn);
                    return;
                }

                // Local files use id 0 and take their name from the file name without its
                // extension.
                RaiseImageSelected(0, libraryName, path, image);
            }
        }

        /// <summary>
        /// Walks up the parent chain and hides only the nearest PopupControlContainer; if there is
        /// none, nothing happens.
        /// </summary>
        private void HideHostPopup()
        {
            Control c = this;
            while (c != null)
            {
                PopupControlContainer pcc = c as PopupControlContainer;
                if (pcc != null)
                {
                    pcc.HidePopup();
                    return;
                }

                c = c.Parent;
            }
        }

        private void RaiseImageSelected(int id, string libraryName, string filePath, Image image)
        {
            SelectedId = id;

            SelectedLibraryName = libraryName;
            SelectedFilePath = filePath;
            SelectedImage = image;

            // The handler is copied to a local first, so a subscriber detaching between the null
            // check and the call can't cause a null invocation.
            EventHandler<GroundOverlayImgSelectedEventArgs> handler = ImageSelected;
            if (handler != null)
            {
                handler(this, new GroundOverlayImgSelectedEventArgs
                {
                    Id = id,
                    LibraryName = libraryName,
                    FilePath = filePath,
                    Image = image
                });

            }
        }

        /// <summary>
        /// Same as RaiseImageSelected but raises ImageDragBegin, so a drag also counts as the
        /// current selection.
        /// </summary>
        private void RaiseImageDragBegin(int id, string libraryName, string filePath, System.Drawing.Image image)
        {
            SelectedId = id;

            SelectedLibraryName = libraryName;
            SelectedFilePath = filePath;
            SelectedImage = image;

            EventHandler<GroundOverlayImgSelectedEventArgs> handler = ImageDragBegin;
            if (handler != null)
            {
                handler(this, new GroundOverlayImgSelectedEventArgs
                {
                    Id = id, 
                    LibraryName = libraryName,
                    FilePath = filePath,
                    Image = image
                });
            }
        }
        private void searchControl1_EditValueChanged(object sender, EventArgs e)
        {
            // A null text is treated as empty and surrounding spaces are trimmed, so an all-space
            // query shows every item.
            string keyword = searchControl1.Text;
            if (keyword != null) keyword = keyword.Trim();
            else keyword = string.Empty;

            // Filters every tab, not just the visible one, so switching tabs shows results that
            // already match the query.
            for (int i = 0; i < _categoryPages.Count; i++)
            {
                CategoryPageData data = _categoryPages[i];
                List<GroundOverlayImgItem> filtered = FilterItems(data.AllItems, keyword);
                data.Grid.DataSource = filtered;
                data.Grid.RefreshDataSource();

                WinExplorerView view = data.Grid.MainView as WinExplorerView;
                if (view != null)
                {
                    view.RefreshData();
                    // Clears focus again after rebinding, just as CreateGridControl does for a new
                    // grid.
                    view.FocusInvalidRow();
                }
            }
        }

        /// <summary>
        /// An empty keyword returns a copy of all items; otherwise an item matches when its
        /// LibraryName or FileName contains the keyword, ignoring case, so "grass" matches
        /// "Grass_01.png". Null items are dropped.
        /// </summary>
        private List<GroundOverlayImgItem> FilterItems(List<GroundOverlayImgItem> source, string keyword)
        {
            if (string.IsNullOrEmpty(keyword))
            {
                return new List<GroundOverlayImgItem>(source);
            }

            List<GroundOverlayImgItem> list = new List<GroundOverlayImgItem>();
            for (int i = 0; i < source.Count; i++)
            {
                GroundOverlayImgItem item = source[i];
                if (item == null)
                {
                    continue;
                }

                if ((!string.IsNullOrEmpty(item.LibraryName) && item.LibraryName.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0) ||
                    (!string.IsNullOrEmpty(item.FileName) && item.FileName.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Links a tab to its grid and to the unfiltered items that search filters from.
        /// </summary>
        private sealed class CategoryPageData
        {
            public XtraTabPage Page;
            public GridControl Grid;
            public List<GroundOverlayImgItem> AllItems;
        }

        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Relies on the grid being the only control on each tab page, so Controls[0] is that
            // page's grid.
            if (xtraTabControl1.SelectedTabPage == null || xtraTabControl1.SelectedTabPage.Controls.Count == 0)
            {
                return;
            }

            GridControl gridControl = xtraTabControl1.SelectedTabPage.Controls[0] as GridControl;
            if (gridControl == null || e.SelectedControl != gridControl)
            {
                return;
            }

            // This is the filtered list currently bound to the grid, so row handles below index
            // into what is shown.
            List<GroundOverlayImgItem> items = gridControl.DataSource as List<GroundOverlayImgItem>;
            if (items == null)
            {
                return;
            }

            WinExplorerView view = gridControl.GetViewAt(e.ControlMousePosition) as WinExplorerView;
            if (view == null)
            {
                return;
            }

            WinExplorerViewHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);

            // Tooltips appear only over an item's caption text, not over its image.
            if (hitInfo.HitTest != WinExplorerViewHitTest.ItemText)
            {
                return;
            }
            // Guards against handles outside the bound list, such as negative handles for areas
            // that aren't rows.
            if (hitInfo.RowHandle < 0 || hitInfo.RowHandle >= items.Count)
            {
                return;
            }

            GroundOverlayImgItem imgItem = items[hitInfo.RowHandle];
            if (imgItem == null)
            {
                return;
            }

            // The key combines the hit area and the row handle, so each item gets its own tooltip
            // and moving to another item shows a new one.
            object id = hitInfo.HitTest.ToString() + hitInfo.RowHandle.ToString();
            ToolTipControlInfo toolTipInfo = new ToolTipControlInfo(id, string.Empty);
            toolTipInfo.SuperTip = new SuperToolTip();

            ToolTipItem toolTipItem1 = new ToolTipItem();
            toolTipItem1.Text = imgItem.LibraryName;

            toolTipInfo.SuperTip.Items.Add(toolTipItem1);
            e.Info = toolTipInfo;
        }

   
        /// <summary>
        /// Cancelling every addition keeps the search box from saving past queries.
        /// </summary>
        private void SearchControl1_AddingMRUItem(object sender, DevExpress.XtraEditors.Controls.AddingMRUItemEventArgs e)
        {
            e.Cancel = true;
        }
    }
}
