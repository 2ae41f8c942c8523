/*
 * Holds a list of images for one GSOFeature, lets the user edit it in a DevExpress WinExplorer
 * grid, and writes it back into the feature's HTML description as a row of img tags.
 * AnalysisDescription reads the img sources from the body of HtmlDoc into Images and OrginImages.
 * The grid is bound directly to Images, and its add, clear, delete and drag-reorder actions all
 * change that list. The Orginanize, Update and GetUpdate methods rebuild Description from Images
 * through HtmlStr. For display, BeforePopUpShow loads a page into bubbleBrowser, and BubbleLoaded
 * then hands the image paths to that page's setPic script.
 */
using System;
using System.Collections.Generic;
using CefSharp;
using DalnoLin.Feature.Class.PopupContent.Class;
using GeoScene.Data;
using GarneVex.CommonTools;
using DalnoLin.Feature.UserControl.PopUpContent;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;
using DevExpress.XtraEditors;
using AngleSharp;
using AngleSharp.Dom;
using IElement = AngleSharp.Dom.IElement;
using DalnoLin.Core.Scene.FeatureAnalysis;
using System.Linq;
using DalnoLin.Core;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using System.Drawing;
using DalnoLin.Core.Scene;

namespace DalnoLin.Feature.Class.PopupContent
{
    /// <summary>
    /// Popup content kind that shows several pictures; Images is the working list that every
    /// editing action and every description builder reads.
    /// </summary>
    class MultipleImages : BasePopUpContent
    {
        /// <summary>
        /// Raised after the grid's row count changes, but only once Init has wired the
        /// RowCountChanged handler.
        /// </summary>
        public event EventHandler ContentChanged;
        /// <summary>
        /// Created on first access of TopRightControl and reused afterwards, so its handlers are
        /// subscribed exactly once.
        /// </summary>
        private Control _topRightControl;
        /// <summary>
        /// Stays null until InitGridControl runs from BubbleControl, Init or AnalysisDescription,
        /// and Dispoise sets it back to null; the toolbar handlers use it without a null check, so
        /// they assume the grid already exists.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl;

        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView winExplorerView;
        /// <summary>
        /// Both lists start empty, so HasContent is false until images are parsed or added.
        /// </summary>
        public MultipleImages(GSOFeature feature):base(feature)
        {
            Images = new List<ImageIcon>();
            OrginImages = new List<ImageIcon>();
        }

        public override int Index
        {
            get
            {
                return 1;
            }
        }

        public override string Name
        {
            get
            {
                return "图片";
            }
        }

        public override string Identificatiom
        {
            get
            {
                return "MultipleImages";
            }
        }

        //创建此弹窗时，应该先创建对象，其内容项的临时集合
        public List<ImageIcon> Images { get; set; }

        //用于补充初始的弹窗数据项集合
        public List<ImageIcon> OrginImages { get; set; }

        /// <summary>
        /// Counts the working list Images, not OrginImages, so clearing in the editor makes the
        /// content count as empty.
        /// </summary>
        public override bool HasContent
        {
            get { return Images.Count > 0; }
        }

        public override Control TopRightControl 
        {
            get 
            {
                if (_topRightControl == null)
                {
                    CtrlSelectAndClear c = new CtrlSelectAndClear();
                    c.ClearAll += Ctrl_ClearAll;
                    c.SelectFile += Ctrl_SelectFile;
                    _topRightControl = c;
                }
                return _topRightControl;
            }
        }

        /// <summary>
        /// Each chosen file is loaded with ImgHelper.FromFile and appended to the end of Images,
        /// keeping the bare file name as Name and the full path as FilePath; a cancelled dialog
        /// changes nothing.
        /// </summary>
        private void Ctrl_SelectFile(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "选择图片文件";
            openFileDialog.Filter = "图片文件|*.jpg;*.jpeg;*.png";
            openFileDialog.Multiselect = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string[] files = openFileDialog.FileNames;
                foreach (var file in files)
                {
                    System.Drawing.Image img = ImgHelper.FromFile(file);
                    Images.Add(new ImageIcon(img, Path.GetFileName(file), file));
                }
                // Needed because a plain List gives the grid no change notification, so new items
                // would not appear without it.
                gridControl.RefreshDataSource();
            }
        }

        private void Ctrl_ClearAll(object sender, EventArgs e)
        {
            // The confirmation prompt only appears when there is something to remove; with an
            // empty list the click does nothing.
            if (Images.Count > 0)
            {
                var r = XtraMessageBox.Show(gridControl, "是否清除所有照片？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (r == DialogResult.OK)
                {
                    // Only the working list is emptied; OrginImages keeps the parsed items, so
                    // Clear() can still bring them back.
                    Images.Clear();
                    gridControl.RefreshDataSource();
                }
            }
        }

        /// <summary>
        /// A new list is built on every call; the first and last entries carry 0 by 0, and the
        /// three fixed sizes are all 16:9.
        /// </summary>
        public override List<WindowSize> WindowSizes
        {
            get 
            {
                return new List<WindowSize>()
                {
                    new WindowSize(){ Name = "自适应", Height = 0, Width = 0},
                    new WindowSize(){ Name = "小窗口(480*270)",Height = 270,Width = 480},
                    new WindowSize(){ Name = "中窗口(800*450)",Height = 450,Width = 800},
                    new WindowSize(){ Name = "大窗口(1200*675)",Height = 675,Width = 1200},
                    new WindowSize(){ Name = "自定义",Height = 0,Width = 0},
                };
            }
        }

        public override Control BubbleControl
        {
            get
            {
                if (gridControl == null)
                {
                    InitGridControl();
                }
                return gridControl;
            }
        }

        /// <summary>
        /// Builds the editing grid: a single column bound to the Img property serves every view
        /// style, items can be multi-selected and dragged, and each item gets a delete button.
        /// </summary>
        private void InitGridControl()
        {
            //构建编辑界面
            gridControl = new DevExpress.XtraGrid.GridControl();

            //设置gridControl支持拖放
            gridControl.AllowDrop = true;
            gridControl.DragOver += GridControl_DragOver;
            gridControl.DragDrop += GridControl_DragDrop;

            gridControl.Dock = DockStyle.Fill;
            this.winExplorerView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            gridControl.MainView = winExplorerView;
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { winExplorerView });

            winExplorerView.GridControl = this.gridControl;
            winExplorerView.ItemDrag += WinExplorerView_ItemDrag;

            winExplorerView.OptionsBehavior.Editable = true;
            winExplorerView.OptionsSelection.AllowMarqueeSelection = true;
            winExplorerView.OptionsSelection.ItemSelectionMode = IconItemSelectionMode.Click;
            winExplorerView.OptionsSelection.MultiSelect = true;
            winExplorerView.OptionsView.ImageLayoutMode = ImageLayoutMode.Stretch;
            winExplorerView.OptionsView.Style = WinExplorerViewStyle.ExtraLarge;
            winExplorerView.OptionsView.ContentHorizontalAlignment = HorzAlignment.Center;
            winExplorerView.OptionsView.ShowViewCaption = false;
            winExplorerView.OptionsView.ShowDropMark = true;
            winExplorerView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            winExplorerView.OptionsBehavior.EnableSmoothScrolling = false;//禁止平滑滚动，确保flowlayout实时调整布局

            DevExpress.XtraGrid.Columns.GridColumn column = new DevExpress.XtraGrid.Columns.GridColumn();
            column.Caption = "columnImage";
            column.FieldName = "Img";
            column.Name = "columnImage";
            column.Visible = true;
            column.VisibleIndex = 0;

            // Thumbnails are loaded synchronously and not cached, so each redraw takes them from
            // the current Img objects.
            winExplorerView.OptionsImageLoad.AsyncLoad = false;
            winExplorerView.OptionsImageLoad.CacheThumbnails = false;

            winExplorerView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { column });
            // The same column is assigned to all four size styles, so the picture shows whichever
            // style is active.
            winExplorerView.ColumnSet.ExtraLargeImageColumn = column;
            winExplorerView.ColumnSet.LargeImageColumn = column;
            winExplorerView.ColumnSet.MediumImageColumn = column;
            winExplorerView.ColumnSet.SmallImageColumn = column;

            // Delete button drawn in the far end of the top panel of each item, with Auto
            // visibility; its click is handled by ContextButton_Click.
            ContextButton btnDelete = new ContextButton();
            btnDelete.AlignmentOptions.Panel = ContextItemPanel.Top;
            btnDelete.AlignmentOptions.Position = ContextItemPosition.Far;
            btnDelete.ImageOptionsCollection.ItemNormal.Image = Properties.Resources.cancel_circle_Gray;
            btnDelete.Name = "btnPageDelete";
            btnDelete.ToolTip = "删除";
            btnDelete.Visibility = ContextItemVisibility.Auto;
            btnDelete.Click += ContextButton_Click;
            winExplorerView.ContextButtons.Add(btnDelete);

            // The data source is the Images list itself, so any change to Images shows in the grid
            // after RefreshDataSource.
            gridControl.DataSource = this.Images;
        }

        /// <summary>
        /// Moves the dragged items next to the hovered item, using row handles directly as indexes
        /// into Images. Example with [A,B,C,D], B selected and dropped Before D: to is 3, a copy B'
        /// goes in at 3 giving [A,B,C,B',D], then B is removed giving [A,C,B',D]. Dropped After C
        /// instead, B' goes in at 3 and the result is [A,C,B',D] too.
        /// </summary>
        private void GridControl_DragDrop(object sender, DragEventArgs e)
        {
            WinExplorerViewDragItemInfo info = winExplorerView.GetDragItemInfo();

            //当darg在Item之外时，不用处理
            if (info.DragPosition == WinExplorerViewDragPosition.None)
            {
                return;
            }

            // GridControl_DragOver accepts a move only when exactly one row is selected, so on a
            // drop this list normally holds one handle.
            var selectedRows = winExplorerView.GetSelectedRows().ToList();
            //目标位置
            int to = info.HoveredItemInfo.Row.RowHandle;
            //目标位置即为选中项时，不处理
            if (to == selectedRows[0])
            {
                return;
            }

            var removeItems = new List<ImageIcon>();
            for (int i = selectedRows.Count - 1; i >= 0; i--)
            {
                var index = selectedRows[i];
                ImageIcon obj = winExplorerView.GetRow(index) as ImageIcon;
                // A new ImageIcon with a cloned image is inserted, so removing the original object
                // by reference afterwards cannot also remove the inserted copy.
                ImageIcon nObj = new ImageIcon(obj.Img.Clone() as System.Drawing.Image, obj.Name, obj.FilePath);
                if (info.DragPosition == WinExplorerViewDragPosition.Before)
                {
                    Images.Insert(to, nObj);
                }
                else if (info.DragPosition == WinExplorerViewDragPosition.After)
                {
                    Images.Insert(to + 1, nObj);
                }
                removeItems.Add(obj);
            }
            // Removal waits until the loop ends so the insert positions are still computed against
            // the unchanged list.
            removeItems.ForEach(s => Images.Remove(s));
            //更新数据源
            gridControl.RefreshDataSource();
        }

        /// <summary>
        /// Refuses file drops from outside (Explorer files) and allows an internal move only when
        /// exactly one row is selected.
        /// </summary>
        private void GridControl_DragOver(object sender, DragEventArgs e)
        {
            object obj = e.Data.GetData(DataFormats.FileDrop);
            if (obj != null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            //取得选择的列的RowHandle集合
            e.Effect = DragDropEffects.Move;
            List<int> selectedRowHandles = winExplorerView.GetSelectedRows().ToList();
            if (selectedRowHandles.Count != 1)
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Starts the drag with the selected row handles as payload; GridControl_DragDrop ignores
        /// that payload and reads the selection again.
        /// </summary>
        private void WinExplorerView_ItemDrag(object sender, WinExplorerViewDragEventArgs e)
        {
            int[] rows = e.Items;
            gridControl.DoDragDrop(rows, DragDropEffects.Move);
        }

        /// <summary>
        /// The context item's DataItem is cast to a row handle; DeleteRow removes the matching
        /// entry from the bound Images list, which raises RowCountChanged.
        /// </summary>
        private void ContextButton_Click(object sender, ContextItemClickEventArgs e)
        {
            var index = (int)e.DataItem;
            winExplorerView.DeleteRow(index);
        }

        /// <summary>
        /// 设置界面和数据绑定
        /// </summary>
        public void Init()
        {
            // The grid may already exist from BubbleControl or AnalysisDescription; only the view
            // reference is checked here.
            if (winExplorerView == null)
            {
                InitGridControl();
            }
            //事件绑定
            winExplorerView.RowCountChanged -= WinExplorerView_RowCountChanged;
            // Removing the handler just before adding it keeps exactly one subscription even if
            // Init is called several times.
            winExplorerView.RowCountChanged += WinExplorerView_RowCountChanged;
        }

        /// <summary>
        /// Resizes the thumbnails first, then lets listeners react to the new item count.
        /// </summary>
        private void WinExplorerView_RowCountChanged(object sender, EventArgs e)
        {
            SetImageSize();
            ContentChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Width and height maxima are taken separately, so they may come from different images; an
        /// empty list yields (0, 0).
        /// </summary>
        public Tuple<double, double> GetMaxSize()
        {
            int maxWidth = 0, maxHeight = 0;
            foreach (ImageIcon icon in Images)
            {
                if (icon.Img.Width > maxWidth)
                    maxWidth = icon.Img.Width;
                if (icon.Img.Height > maxHeight)
                    maxHeight = icon.Img.Height;
            }
            return new Tuple<double, double>(maxWidth, maxHeight);
        }

        /// <summary>
        /// One image is shown at 360 by 220 and several at 180 by 88; with zero images the previous
        /// size is kept.
        /// </summary>
        private void SetImageSize()
        {
            if (winExplorerView != null)
            {
                if (Images.Count == 1)
                {
                    winExplorerView.OptionsViewStyles.ExtraLarge.ImageSize = new Size(360, 220);
                }
                else if (Images.Count > 1)
                {
                    winExplorerView.OptionsViewStyles.ExtraLarge.ImageSize = new Size(180, 88);
                }
            }
        }

        /// <summary>
        /// Scales a size to fit within 70% of the screen that holds the main form, keeping the
        /// aspect ratio. On a 1920 by 1080 screen the limits are 1344 by 756: 4000 by 3000 becomes
        /// 1008 by 756, and 3000 by 500 becomes 1344 by 224. Sizes with a zero or negative side
        /// come back unchanged apart from truncation to int.
        /// </summary>
        public Tuple<int, int> GetFormWH(double w, double h)
        {
            Form form = GarneVex.Instance.MainForm as Form;
            Screen s = Screen.FromControl(form);
            double sh = s.Bounds.Height * 0.7;
            double sw = s.Bounds.Width * 0.7;

            if (w > 0 && h > 0)
            {
                if (h > sh)
                {
                    w = w / h * sh;
                    h = sh;

                    // After fitting the height, the width can still be too wide for very wide
                    // images, so it is checked a second time.
                    if (w > sw)
                    {
                        h = h / w * sw;
                        w = sw;
                    }
                }
                else if (h < sh && w > sw)
                {
                    h = h / w * sw;
                    w = sw;
                }
            }
            return new Tuple<int,int>((int)w, (int)h);
        }


        /// <summary>
        /// Parses the src attribute of each direct child element of body, resolves it with
        /// GetFullName, and loads only files that exist; missing files are skipped silently. Images
        /// is not cleared here, so the parsed items are appended to whatever it holds; the callers
        /// in this class call it only when Images is empty.
        /// </summary>
        public override void AnalysisDescription()
        {
            OrginImages.Clear();
            var node = HtmlDoc.QuerySelector("body");
            foreach (var childNode in node.ChildNodes)
            {
                // Text and comment nodes between the tags fail this cast and are skipped.
                IElement e = childNode as IElement;
                if (e != null)
                {
                    string src = e.GetAttribute("src");
                    src = this.GetFullName(src);
                    //添加项目数据
                    if (File.Exists(src))
                    {
                        System.Drawing.Image image = ImgHelper.FromFile(src);

                        ImageIcon icon = new ImageIcon(image, Path.GetFileName(src), src);

                        // The same ImageIcon instance goes into both lists, so Clear() later
                        // restores these very objects.
                        Images.Add(icon);
                        OrginImages.Add(icon);
                    }
                }
            }

            // The grid is created here so that a later BubbleControl call returns a grid already
            // bound to the parsed images.
            if (gridControl == null)
            {
                InitGridControl();
            }
        }

        public override void LoadDescription()
        {
        }

        /// <summary>
        /// Each distinct FilePath is turned into a relative path by GetRelPath with "pic" only
        /// once, and repeats reuse the cached result; empty results are left out of the HTML. With
        /// no images, Description becomes empty and the window parameters are left untouched.
        /// </summary>
        public override void OrginanizeDescription(int width, int height, string windowSizeName)
        {
            if (Images.Count > 0)
            {
                var dicImgs = new Dictionary<string, string>();

                //处理描述文件
                string imgHtml = "";
                foreach (var image in Images)
                {
                    string src = "";
                    if (!dicImgs.ContainsKey(image.FilePath))
                    {
                        src = GetRelPath(image.FilePath, "pic");
                        dicImgs.Add(image.FilePath, src);
                    }
                    else
                    {
                        src = dicImgs[image.FilePath];
                    }
                    if (!string.IsNullOrEmpty(src))
                        imgHtml += "<img src=\"" + src + "\" />";
                }
                Description = string.Format(HtmlStr, imgHtml);
                SetWindowParams(width, height, windowSizeName);
            }
            else
            {
                Description = string.Empty;
            }
        }

        /// <summary>
        /// Replaces Images with the given files and writes their paths into the description
        /// unchanged. The window is sized from the first file alone, fitted by GetFormWH, and 30 is
        /// added to the height. urls must hold at least one entry, because urls[0] is read first.
        /// </summary>
        public void PackageDesc(List<string> urls, string windowSizeName = null)
        {
            var temp = ImgHelper.FromFile(urls[0]);
            Images.Clear();
            foreach (var url in urls)
            {
                var img = ImgHelper.FromFile(url);
                Images.Add(new ImageIcon(img, System.IO.Path.GetFileName(url), url));
            }
            string imgHtml = "";
            foreach (var image in Images)
            {
                string src = image.FilePath;
                imgHtml += "<img src=\"" + src + "\" />";
            }
            Description = string.Format(HtmlStr, imgHtml);
            var wh = GetFormWH(temp.Width, temp.Height);
            SetWindowParams(wh.Item1, wh.Item2 + 30, windowSizeName);
        }

        /// <summary>
        /// Returns the file path of every image, parsing the description first when the list is
        /// empty.
        /// </summary>
        public override List<string> GetResources()
        {
            if (Images.Count == 0)
            {
                AnalysisDescription();
            }

            return Images.Select(img => img.FilePath).ToList();
        }

        /// <summary>
        /// Each path is mapped through func; with a null func every src becomes empty. Window
        /// parameters come from DicParams, which is parsed from the feature on first need, and the
        /// result is written to Feature.Description.
        /// </summary>
        public override void UpdateDescResource(Func<string, string> func)
        {
            if (Images.Count == 0)
            {
                AnalysisDescription();
            }

            string imgHtml = "";
            foreach (var image in Images)
            {
                string src = func?.Invoke(image.FilePath);
                imgHtml += "<img src=\"" + src + "\" />";
            }
            if (DicParams == null)
            {
                DicParams = PopUpContentFactory.AnalzeHtml(Feature);
            }
            Description = string.Format(HtmlStr, imgHtml);
            SetWindowParams(DicParams.Width, DicParams.Height, DicParams.WindowSizeName);
            Feature.Description = Description;
        }

        /// <summary>
        /// Disposes the grid and empties Images; OrginImages keeps its items.
        /// </summary>
        public override void Dispoise()
        {
            base.Dispoise();
            gridControl?.Dispose();
            gridControl = null;
            Images.Clear();
        }

        /// <summary>
        /// Restores the working list to the parsed originals, which are the same instances; the
        /// grid is not refreshed here.
        /// </summary>
        public override void Clear()
        {
            Images.Clear();
            foreach (var img in OrginImages)
            {
                Images.Add(img);
            }
        }

        /// <summary>
        /// Must run before BubbleLoaded: it makes sure the browser exists and Images is filled,
        /// then starts loading the page whose load completion calls BubbleLoaded.
        /// </summary>
        public override void BeforePopUpShow()
        {
            if (bubbleBrowser == null)
            {
                BubbleCtl();
            }
            if (Images.Count == 0)
            {
                AnalysisDescription();
            }

            // Path.Combine with a single argument returns that path as it is.
            string page = System.IO.Path.Combine(ConfigPathCommon.MultipleImagesPath);
            bubbleBrowser.Load(page);
        }

        /// <summary>
        /// Encodes each path in Images order with PopUpContentFactory.EncodeFilePath and passes
        /// them as a JSON array to the page's setPic function.
        /// </summary>
        public override void BubbleLoaded()
        {
            var srcs = Images.Select(o => o.FilePath).ToList();
            srcs = srcs.Select(a => PopUpContentFactory.EncodeFilePath(a)).ToList();
            var data = srcs.ToArray();

            bubbleBrowser.GetMainFrame().ExecuteJavaScriptAsync("setPic(" + JsonHelp.ObjectToJson(data) + ")");
        }

        /// <summary>
        /// Uses the given strings as img sources exactly as they are, without copying files; an
        /// empty list leaves Description and the feature unchanged.
        /// </summary>
        public override void UpdateDescWithOutCopy(List<string> descresources)
        {
            if (descresources.Count > 0)
            {
                string imgHtml = "";
                foreach (var src in descresources)
                {
                    imgHtml += "<img src=\"" + src + "\" />";
                }
                if (DicParams == null)
                {
                    DicParams = PopUpContentFactory.AnalzeHtml(Feature);
                }
                Description = string.Format(HtmlStr, imgHtml);
                SetWindowParams(DicParams.Width, DicParams.Height, DicParams.WindowSizeName);
                Feature.Description = Description;
            }
        }

        /// <summary>
        /// 针对特殊的文件性描述，保持文件类型，复制目标到目标文件夹，并且更新路径
        /// </summary>
        /// <param name="layerPath"></param>
        /// <param name="targetDir"></param>
        /// <returns></returns>
        public override List<FeatureArchiveFile> GetUpdateDescResource(string layerPath, string targetDir)
        {
            // Plans the copies without copying anything: each returned entry pairs a source file
            // with the target path it should get, and the description already points at those
            // targets.
            List<FeatureArchiveFile> archiveFiles = new List<FeatureArchiveFile>();
            if (Images.Count > 0)
            {
                if (DicParams == null)
                {
                    DicParams = PopUpContentFactory.AnalzeHtml(Feature);
                }
                // With no target folder given, a sibling folder of the layer file is used, named
                // after the file without its extension plus "_Resc"; for example, roads.lyr leads
                // to roads_Resc. layerPath must then be set.
                if (string.IsNullOrEmpty(targetDir))
                    targetDir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(layerPath), System.IO.Path.GetFileNameWithoutExtension(layerPath) + "_Resc");
                if (!System.IO.Directory.Exists(targetDir))
                {
                    System.IO.Directory.CreateDirectory(targetDir);
                }

                string imgHtml = "";
                foreach (var image in Images)
                {
                    string fp = image.FilePath;
                    if (System.IO.File.Exists(fp))
                    {
                        string fileName = System.IO.Path.GetFileName(fp);
                        string newPath = System.IO.Path.Combine(targetDir, fileName);
                        // Another planned entry already claims this target for a different source,
                        // for example a/x.jpg and b/x.jpg, so GetReNmae is applied until the name
                        // is free; the same source listed twice reuses its first target.
                        while (archiveFiles.Any(a => string.Equals(a.NewPath, newPath, StringComparison.OrdinalIgnoreCase) && a.ResourcePath != fp))
                        {
                            newPath = GetReNmae(newPath, 1);
                        }
                        // An existing file with the same MD5 is reused without adding an entry; a
                        // differing one gets a new name through GetReNmae.
                        if (System.IO.File.Exists(newPath))
                        {
                            string cmd5 = FileHelper.GetMD5HashFromFile(fp);
                            string dmd5 = FileHelper.GetMD5HashFromFile(newPath);
                            if (cmd5 != dmd5)
                            {
                                newPath = GetReNmae(newPath, 1);
                                archiveFiles.Add(new FeatureArchiveFile() { NewPath = newPath, ResourcePath = fp });
                            }
                        }
                        else
                        {
                            archiveFiles.Add(new FeatureArchiveFile() { NewPath = newPath, ResourcePath = fp });
                        }
                        string src = newPath;
                        // With a layer path, the src is made relative to the layer's folder;
                        // otherwise the absolute target path is written.
                        if (!string.IsNullOrEmpty(layerPath))
                        {
                            src = PathWrap.GetRelativePath(System.IO.Path.GetDirectoryName(layerPath), newPath);
                        }
                        imgHtml += "<img src=\"" + src + "\" />";
                    }
                }
                Description = string.Format(HtmlStr, imgHtml);
                SetWindowParams(DicParams.Width, DicParams.Height, DicParams.WindowSizeName);
                Feature.Description = Description;
            }
            return archiveFiles;
        }

        /// <summary>
        /// Does the same as GetUpdateDescResource but copies the files at once, overwriting; it has
        /// no check for name clashes within the batch. Images whose source file no longer exists
        /// are left out of the new description.
        /// </summary>
        public override void UpdateDescResource(string layerPath, string targetDir)
        {
            if (Images.Count > 0)
            {
                if (DicParams == null)
                {
                    DicParams = PopUpContentFactory.AnalzeHtml(Feature);
                }
                if (string.IsNullOrEmpty(targetDir))
                    targetDir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(layerPath), System.IO.Path.GetFileNameWithoutExtension(layerPath) + "_Resc");
                if (!System.IO.Directory.Exists(targetDir))
                {
                    System.IO.Directory.CreateDirectory(targetDir);
                }

                string imgHtml = "";
                foreach (var image in Images)
                {
                    string fp = image.FilePath;
                    if (System.IO.File.Exists(fp))
                    {
                        string fileName = System.IO.Path.GetFileName(fp);
                        string newPath = System.IO.Path.Combine(targetDir, fileName);
                        if (System.IO.File.Exists(newPath))
                        {
                            string cmd5 = FileHelper.GetMD5HashFromFile(fp);
                            string dmd5 = FileHelper.GetMD5HashFromFile(newPath);
                            if (cmd5 != dmd5)
                            {
                                newPath = GetReNmae(newPath, 1);
                                File.Copy(fp, newPath, true);
                            }
                        }
                        else
                        {
                            File.Copy(fp, newPath, true);
                        }
                        string src = newPath;
                        if (!string.IsNullOrEmpty(layerPath))
                        {
                            src = PathWrap.GetRelativePath(System.IO.Path.GetDirectoryName(layerPath), newPath);
                        }
                        imgHtml += "<img src=\"" + src + "\" />";
                    }
                }
                Description = string.Format(HtmlStr, imgHtml);
                SetWindowParams(DicParams.Width, DicParams.Height, DicParams.WindowSizeName);
                Feature.Description = Description;
            }
        }
    }

    /// <summary>
    /// Row object for the grid; the image column reads the Img property by name, so renaming it
    /// would break the binding.
    /// </summary>
    class ImageIcon
    {
        public ImageIcon(System.Drawing.Image img, string name, string filePath)
        {
            this.Img = img;
            this.Name = name;
            this.FilePath = filePath;
        }
        public System.Drawing.Image Img { get; set; }
        //文件名，预览时可以显示该名称，并且该名称与文件路径对应，避免多次从文件路径中提取文件名
        public string Name { get; set; }
        /// <summary>
        /// Full source path; it serves as the key for deduplication and is the value written into
        /// the generated HTML.
        /// </summary>
        public string FilePath { get; set; }
    }
}
