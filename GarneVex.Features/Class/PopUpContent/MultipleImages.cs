/*
 * Holds the image list of an image popup and keeps it in step with an editable WinExplorerView
 * grid, the HTML Description made of img tags, and a browser page. AnalysisDescription exports
 * each attached image named in the body into LayerCachPath and adds the same ImageIcon objects to
 * Imgs and OrginImgs. The grid is bound to Imgs itself, so every handler that changes the list
 * refreshes it. OrginanizeDescription writes the list back as tags and attachments, and Clear
 * restores Imgs from OrginImgs. BeforePopUpShow and BubbleLoaded hand the file paths to the
 * browser page.
 */
using AngleSharp.Dom;
using IElement = AngleSharp.Dom.IElement;
using CefSharp;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Features.Class;
using GarneVex.Features.UserControl;
using Path = System.IO.Path;

namespace GarneVex.Features.Class.PopupContent
{
    class MultipleImages : BasePopUpContent
    {
        private Control _topRightControl;
        private WinExplorerView winExplorerView;
        private GridControl gridControl;

        public MultipleImages(Feature feature) : base(feature)
        {
            Imgs = new List<ImageIcon>();
            OrginImgs = new List<ImageIcon>();
        }

        /// <summary>
        /// Raised by WinExplorerView_RowCountChanged whenever the grid's row count changes, once
        /// Init has hooked that handler.
        /// </summary>
        public event EventHandler ImageContentChanged;

        public override int Index => 1;

        public override string Name => "图片";

        public override string Identificatiom => "MultipleImages";

        public override bool HasContent => Imgs.Count > 0;

        public override Control TopRightControl
        {
            get
            {
                if (this._topRightControl == null)
                {
                    var ctrl = new CtrlSelectAndClear();
                    ctrl.ClearAll += this.Ctrl_ClearAll;
                    ctrl.SelectFile += this.Ctrl_SelectFile;
                    this._topRightControl = ctrl;
                }
                return this._topRightControl;
            }
        }

        private void Ctrl_SelectFile(object sender, EventArgs e)
        {
            var fileDialog = new System.Windows.Forms.OpenFileDialog();
            fileDialog.Title = "选择图片文件";
            fileDialog.Filter = "图片文件|*.jpg;*.jpeg;*.png";
            fileDialog.Multiselect = true;

            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var filePaths = fileDialog.FileNames;
                foreach (var item in filePaths)
                {
                    var img = ImgHelper.FromFile(item);
                    // New files get an empty origin path, so ImageIcon falls back to the chosen
                    // local path as OrginFilePath, and that path is later written into the
                    // description.
                    Imgs.Add(new ImageIcon(img, Path.GetFileName(item), item, ""));
                }

                // Imgs is a plain List, which raises no change notifications, so the grid needs an
                // explicit refresh after each change.
                this.gridControl.RefreshDataSource();
            }

        }

        private void Ctrl_ClearAll(object sender, EventArgs e)
        {
            // Confirmation is asked only when there is something to clear.
            if (Imgs.Count > 0)
            {
                var rst = XtraMessageBox.Show(this.gridControl, "是否清除所有照片？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (rst == DialogResult.OK)
                {
                    Imgs.Clear();
                    this.gridControl.RefreshDataSource();
                }
            }
        }



        /// <summary>
        /// A new list is built on each read with five presets: the first and last carry 0x0, and
        /// the three in between are 480x270, 800x450 and 1200x675.
        /// </summary>
        public override List<WindowSize> WindowSizes
        {
            get
            {
                return new List<WindowSize>
                        {
                            new WindowSize
                            {
                                Name="自适应",
                                Height=0,
                                Width=0
                            },
                            new WindowSize
                            {
                                Name="小窗口(480*270)",
                                Height=270,
                                Width=480
                            },
                            new WindowSize
                            {
                                Name="中窗口(800*450)",
                                Height=450,
                                Width=800
                            },
                            new WindowSize
                            {
                                Name="大窗口(1200*675)",
                                Height=675,
                                Width=1200
                            },
                            new WindowSize
                            {
                                Name="自定义",
                                Height=0,
                                Width=0
                            }
                        };
            }
        }

        public override Control BubbleControl
        {
            get
            {
                if (this.gridControl == null)
                {
                    this.InitGridControl();
                }
                return this.gridControl;
            }
        }

        /// <summary>
        /// Builds the grid lazily, on the first call from BubbleControl, Init or
        /// AnalysisDescription.
        /// </summary>
        private void InitGridControl()
        {
           
            this.gridControl = new GridControl();
            this.gridControl.AllowDrop = true;
            this.gridControl.DragOver += GridControl_DragOver;
            this.gridControl.DragDrop += GridControl_DragDrop;
            this.gridControl.Dock = DockStyle.Fill;

            this.winExplorerView = new WinExplorerView();
            this.gridControl.MainView = this.winExplorerView;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
                {       this.winExplorerView});

            this.winExplorerView.GridControl = this.gridControl;
            this.winExplorerView.ItemDrag += this.WinExplorerView_ItemDrag;

            this.winExplorerView.OptionsBehavior.Editable = true;
            this.winExplorerView.OptionsSelection.AllowMarqueeSelection = true;
            this.winExplorerView.OptionsSelection.ItemSelectionMode = IconItemSelectionMode.Click;
            this.winExplorerView.OptionsSelection.MultiSelect = true;
            this.winExplorerView.OptionsView.ImageLayoutMode = DevExpress.Utils.Drawing.ImageLayoutMode.ZoomInside;
            this.winExplorerView.OptionsView.Style = WinExplorerViewStyle.ExtraLarge;
            this.winExplorerView.OptionsView.ContentHorizontalAlignment = HorzAlignment.Center;
            this.winExplorerView.OptionsView.ShowViewCaption = false;
            this.winExplorerView.OptionsView.ShowDropMark = true;
            this.winExplorerView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.winExplorerView.OptionsBehavior.EnableSmoothScrolling = false;

            var colImg = new GridColumn();
            colImg.Caption = "columnImage";
            // Binds to ImageIcon.Img; the same column serves all four image sizes, so every view
            // style shows the picture.
            colImg.FieldName = "Img";
            colImg.Name = "columnImage";
            colImg.Visible = true;
            colImg.VisibleIndex = 0;
            // Images are loaded synchronously and are not cached as thumbnails.
            this.winExplorerView.OptionsImageLoad.AsyncLoad = false;
            this.winExplorerView.OptionsImageLoad.CacheThumbnails = false;
            this.winExplorerView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[]{
                colImg   });
            this.winExplorerView.ColumnSet.ExtraLargeImageColumn = colImg;
            this.winExplorerView.ColumnSet.LargeImageColumn = colImg;
            this.winExplorerView.ColumnSet.MediumImageColumn = colImg;
            this.winExplorerView.ColumnSet.SmallImageColumn = colImg;

            // Adds a delete button, drawn at the bottom right of an item while the pointer is over
            // it.
            var contextButton = new ContextButton();
            contextButton.AlignmentOptions.Panel = DevExpress.Utils.ContextItemPanel.Item;
            contextButton.AlignmentOptions.Position = DevExpress.Utils.ContextItemPosition.BottomRight;
            contextButton.ImageOptionsCollection.ItemNormal.Image = Properties.Resources.cancel_circle_Gray;
            contextButton.Name = "btnPageDelete";
            contextButton.ToolTip = "删除";
            contextButton.Visibility = DevExpress.Utils.ContextItemVisibility.OnItemOver;
            contextButton.Click += this.ContextButton_Click;
            this.winExplorerView.ContextButtons.Add(contextButton);

            // Binds the list object itself, so later changes to Imgs appear after
            // RefreshDataSource.
            this.gridControl.DataSource = Imgs;
        }

        private void GridControl_DragDrop(object sender, DragEventArgs e)
        {
            //拖动对象的信息，由 WinExplorerView 返回
            WinExplorerViewDragItemInfo dragInfo = this.winExplorerView.GetDragItemInfo();
            // A drop with no before or after position relative to an item is ignored.
            if (dragInfo.DragPosition == WinExplorerViewDragPosition.None)
            {

                return;
            }
            //  选择的部分需要删除
            List<int> SelectedRowsList = this.winExplorerView.GetSelectedRows().ToList();
            // Row handles are used directly as indexes into Imgs, and dropping onto the first
            // selected item does nothing.
            int row = dragInfo.HoveredItemInfo.Row.RowHandle;

            if (row == SelectedRowsList[0])
            {

                return;
            }

            // Copies are inserted first and the originals removed afterwards by reference; because
            // each clone is a separate object, Remove only hits the original. Walking the
            // selection backwards keeps its order. For example, with Imgs 0 to 5 and rows 1 and 2
            // dropped before row 4, the copy of 2 goes in at 4, then the copy of 1 goes in at 4
            // and pushes it to 5. Removing the originals leaves 0, 3, copy 1, copy 2, 4, 5.
            List<ImageIcon> deleteItems = new List<ImageIcon>();
            //此处，为了数据集一致性，逆向遍历拿到的真实数据进行拖动移除操作
            for (int i = SelectedRowsList.Count - 1; i >= 0; i--)
            {
                var rowHandle = SelectedRowsList[i];
                ImageIcon item = winExplorerView.GetRow(rowHandle) as ImageIcon;
                ImageIcon newIMG = new ImageIcon(item.Img.Clone() as Image, item.Name, item.FilePath, item.OrginFilePath);

                if (dragInfo.DragPosition == WinExplorerViewDragPosition.Before)
                {
                    this.Imgs.Insert(row, newIMG);
                }
                else if (dragInfo.DragPosition == WinExplorerViewDragPosition.After)
                {
                    this.Imgs.Insert(row + 1, newIMG);
                }
                deleteItems.Add(item);//删除要在遍历外
            }
            deleteItems.ForEach(t => this.Imgs.Remove(t));
            this.gridControl.RefreshDataSource();
        }

        private void GridControl_DragOver(object sender, DragEventArgs e)
        {
            // File drops from outside are refused, and an internal move is accepted only when
            // exactly one item is selected.
            var val = e.Data.GetData(DataFormats.FileDrop);
            if (val != null)
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.Move;

                List<int> SelectedRowsList = this.winExplorerView.GetSelectedRows().ToList();

                if (SelectedRowsList.Count != 1)
                {
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }

        private void WinExplorerView_ItemDrag(object sender, WinExplorerViewDragEventArgs e)
        {
            var Rows = e.Items;
            // Starts the internal drag with the dragged items as data. That data carries no
            // FileDrop format, so DragOver can allow Move.
            this.gridControl.DoDragDrop(Rows, System.Windows.Forms.DragDropEffects.Move);
        }

        

        private void ContextButton_Click(object sender, DevExpress.Utils.ContextItemClickEventArgs e)
        {
            // DataItem carries the row handle of the item whose button was clicked, and DeleteRow
            // removes that row through the view bound to Imgs.
            var selectedRowHandle = (int)e.DataItem;
            this.winExplorerView.DeleteRow(selectedRowHandle);
        }

        public void Init()
        {
            if (this.winExplorerView == null)
            {
                this.InitGridControl();
            }

            // Unhooking before hooking keeps repeated Init calls from attaching the handler twice.
            this.winExplorerView.RowCountChanged -= WinExplorerView_RowCountChanged;
            this.winExplorerView.RowCountChanged += WinExplorerView_RowCountChanged;
        }

        private void WinExplorerView_RowCountChanged(object sender, EventArgs e)
        {
            SetImageSize();
            this.ImageContentChanged?.Invoke(this, EventArgs.Empty);
        }



        /// <summary>
        /// Width and height are maximised independently, so they may come from different images; an
        /// empty list gives (0, 0).
        /// </summary>
        public Tuple<double, double> GetMaxSize()
        {
            int maxWidth = 0;
            int maxHeight = 0;
            foreach (var item in Imgs)
            {
                if (item.Img.Width > maxWidth) maxWidth = item.Img.Width;
                if (item.Img.Height > maxHeight) maxHeight = item.Img.Height;
            }

            return new Tuple<double, double>(maxWidth, maxHeight);
        }

        private void SetImageSize()
        {
            if (this.winExplorerView != null)
            {
                // One image gets 360x220 thumbnails and several get 180x88; an empty list keeps
                // the last size set.
                if (Imgs.Count == 1)
                {
                    this.winExplorerView.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size(360, 220);
                }
                else if (Imgs.Count > 1)
                {
                    this.winExplorerView.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size(180, 88);
                }
            }
        }

        /// <summary>
        /// Fits a size into 70 percent of the screen that holds the main form, keeping the aspect
        /// ratio. On a 1920x1080 screen the limits are 1344x756, so 4000x3000 becomes 1008x756 and
        /// 3000x600 becomes 1344x268. A height exactly at the limit, or a side of zero or less,
        /// passes through unchanged apart from truncation to int.
        /// </summary>
        public Tuple<int,int> GetFormWH(double w, double h)
        {
            var popUp = VelviVio.Instance.MainForm as Form;
            var screen = Screen.FromControl(popUp);

            var height = screen.Bounds.Height * 0.7;
            var width = screen.Bounds.Width * 0.7;
            if (w > 0 && h > 0)
            {
                if (h > height)
                {
                    w = w / h * height;
                    h = height;
                    if (w > width)
                    {
                        h = h / w * width;
                        w = width;
                    }
                }
                else if (h < height)
                {
                    if (w > width)
                    {
                        h = h / w * width;
                        w = width;
                    }
                }
            }

            return new Tuple<int, int>((int)w,(int)h);
        }

        public List<ImageIcon> Imgs { get; set; }

        public List<ImageIcon> OrginImgs { get; set; }

        public override void AnalysisDescription()
        {
            // Collects export failures so that one warning appears after the loop, not one per
            // image.
            var hasErroe = false;
            var node = this.HtmlDoc.QuerySelector("body");
            // OrginImgs is reset here but Imgs is only appended to; BeforePopUpShow calls this
            // method only while Imgs is empty.
            OrginImgs.Clear();
            foreach (var item in node.ChildNodes)
            {
                var element = item as IElement;
                if (element != null)
                {
                    var filePath = element.GetAttribute("src");
                    filePath = this.GetFullName(filePath);

                    // Only children whose resolved src is a registered attachment are loaded; all
                    // other children are skipped.
                    if (this.TxAttachmentFiles.ContainsKey(filePath))
                    {
                        var writePath = Path.Combine(this.LayerCachPath, Path.GetFileName(filePath));
                        if (!File.Exists(writePath))
                        {
                            var success = this.ExportFile(filePath, writePath, false);
                            if (!success)
                            {
                                hasErroe=true;
                            }
                        }

                        var img = ImgHelper.FromFile(writePath);
                        // The icon keeps the cache path for display and the attachment key as
                        // OrginFilePath. Imgs and OrginImgs hold this same instance.
                        var icon = new ImageIcon(img, Path.GetFileName(writePath), writePath, filePath);
                        Imgs.Add(icon);
                        OrginImgs.Add(icon);
                    }
                }
            }
            if (hasErroe)
                DevExpress.XtraEditors.XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, "加载失败！请点击“帮助”--“联系我们”联系产品技术支持！", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

            if (this.gridControl == null)
            {
                this.InitGridControl();
            }
        }

        public override void LoadDescription()
        {
        }

        public override void OrginanizeDescription(int width, int height, string windowSizeName)
        {
            if (Imgs.Count > 0)
            {
                this.TxAttachmentFiles.Clear();
                var images = "";
                foreach (var item in Imgs)
                {
                    // Tags use OrginFilePath, which is the attachment key for loaded images and
                    // the chosen local path for new ones. The attachment map is rebuilt from the
                    // same values without duplicates.
                    var fileName = item.OrginFilePath;
                    if (!string.IsNullOrEmpty(fileName))
                        images += $"<img src=\"{fileName}\" />";
                    if (!TxAttachmentFiles.ContainsKey(fileName))
                        TxAttachmentFiles.Add(fileName, fileName);
                }
                this.Description = string.Format(this.HtmlStr, images);

                this.SetWindowParams(width, height, windowSizeName);
            }
            else
            {
                // An empty list clears Description and leaves the window settings as they were.
                this.Description = string.Empty;
            }
        }

        

        public override void Dispoise()
        {
            base.Dispoise();
            // The grid is rebuilt on the next BubbleControl, Init or AnalysisDescription call.
            this.gridControl?.Dispose();
            this.gridControl = null;
            Imgs.Clear();
        }

        public override void Clear()
        {
            // Restores the list as parsed, holding the same icon instances; the grid is not
            // refreshed here.
            Imgs.Clear();
            foreach (var item in OrginImgs)
            {
                Imgs.Add(item);
            }
        }

        public override void BeforePopUpShow()
        {
            if (Imgs.Count == 0)
            {
                this.AnalysisDescription();
            }
            // Path.Combine with a single argument returns it unchanged, so this loads the fixed
            // page that BubbleLoaded then fills.
            var url = Path.Combine(ConfigPathCommon.MultipleImagesPath);
            bubbleBrowser.Load(url);
        }

        public override void BubbleLoaded()
        {
            // Sends the display paths, which are cached copies or chosen files, through
            // EncodeFilePath and passes them as a JSON array to the page's setPic function.
            var urls = Imgs.Select(o => o.FilePath).ToList();
            urls = urls.Select(a => EncodeFilePath(a)).ToList();
            var jsString = urls.ToArray();
            bubbleBrowser.GetMainFrame().ExecuteJavaScriptAsync($"setPic({JsonHelp.ObjectToJson(jsString)})");
        }

        internal void PackageDesc(List<string> urls, string windowSizeName = null)
        {
            // Only the first URL sets the window size. Every URL, including the first, is loaded
            // again into a fresh Imgs list with itself as the origin path.
            var img = ImgHelper.FromFile(urls[0]);

            Imgs.Clear();
            foreach (var item in urls)
            {
                var targetImg = ImgHelper.FromFile(item);
                Imgs.Add(new ImageIcon(targetImg, Path.GetFileName(item), item, item));
            }

            var images = "";
            foreach (var item in Imgs)
            {
                var fileName = item.FilePath;
                images += $"<img src=\"{fileName}\" />";
            }
            this.Description = string.Format(this.HtmlStr, images);
            if (img != null)
            {
                // Sizes the window to the first image as fitted by GetFormWH, plus 30 pixels of
                // height, through the main form's InvokeTask.
                VelviVio.Instance.MainForm.InvokeTask(new Action(() =>
                {
                    var item = this.GetFormWH(img.Width, img.Height);
                    this.SetWindowParams(item.Item1, item.Item2 + 30, windowSizeName);
                }));
            }
            else
            {
                // Without an image, the 800x450 preset is used.
                this.SetWindowParams(800, 450, "中窗口(800*450)");
            }
            // Copies the built description onto the feature itself.
            this.Fture.Description = this.Description;
        }





    }



    class ImageIcon
    {
        /// <summary>
        /// Name is the display name, FilePath is where the picture is read from, and OrginFilePath
        /// is the value written into the description. A null or empty orginPath falls back to
        /// FilePath.
        /// </summary>
        public ImageIcon(Image img, string name, string filePath, string orginPath = "")
        {
            Img = img;
            Name = name;
            FilePath = filePath;

            if (string.IsNullOrEmpty(orginPath))
            {
                orginPath = FilePath;
            }

            OrginFilePath = orginPath;
        }

        public Image Img { get; set; }

        public string Name { get; set; }

        public string FilePath { get; set; }


        public string OrginFilePath { get; set; }



    }


}
