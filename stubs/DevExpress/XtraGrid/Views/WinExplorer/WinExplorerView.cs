// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView (DevExpress is not served): an icon view of the grid's rows, shown by a ListView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerView : ColumnView
    {
        private readonly ListView listView;
        private readonly ImageList imageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        private readonly WinExplorerViewColumns columnSet;
        private readonly WinExplorerViewOptionsView optionsView = new WinExplorerViewOptionsView();
        private readonly WinExplorerViewOptionsViewStyles optionsViewStyles = new WinExplorerViewOptionsViewStyles();
        private readonly WinExplorerViewOptionsImageLoad optionsImageLoad = new WinExplorerViewOptionsImageLoad();
        private readonly WinExplorerViewAppearances appearance = new WinExplorerViewAppearances();
        private readonly DevExpress.Utils.ContextItemCollection contextButtons = new DevExpress.Utils.ContextItemCollection();
        private bool syncing;

        public WinExplorerView()
        {
            columnSet = new WinExplorerViewColumns(this);
            listView = new ListView
            {
                View = View.LargeIcon,
                LargeImageList = imageList,
                SmallImageList = imageList,
                HideSelection = false,
                MultiSelect = false,
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                ShowGroups = false,
            };
            HookHostEvents(listView);
            listView.SelectedIndexChanged += ListView_SelectedIndexChanged;
            listView.MouseClick += ListView_MouseClick;
            listView.ItemDrag += ListView_ItemDrag;
            optionsView.Changed += (s, e) => OnLayoutChanged();
            optionsViewStyles.Changed += (s, e) => OnLayoutChanged();
            appearance.Changed += (s, e) => OnLayoutChanged();
        }

        internal override Control HostControl { get { return listView; } }

        public WinExplorerViewColumns ColumnSet { get { return columnSet; } }

        public WinExplorerViewOptionsView OptionsView { get { return optionsView; } }

        public WinExplorerViewOptionsViewStyles OptionsViewStyles { get { return optionsViewStyles; } }

        public WinExplorerViewOptionsImageLoad OptionsImageLoad { get { return optionsImageLoad; } }

        public WinExplorerViewAppearances Appearance { get { return appearance; } }

        public DevExpress.Utils.ContextItemCollection ContextButtons { get { return contextButtons; } }

        public int ViewCaptionHeight { get; set; } = -1;

        public string ViewCaption { get; set; } = string.Empty;

        public event WinExplorerViewItemClickEventHandler ItemClick;
        public event WinExplorerViewItemClickEventHandler ItemDoubleClick;
        public event WinExplorerViewDragEventHandler ItemDrag;
        public event WinExplorerViewCustomDrawGroupItemEventHandler CustomDrawGroupItem;

        private WinExplorerViewStyleOptions CurrentStyle
        {
            get
            {
                switch (optionsView.Style)
                {
                    case WinExplorerViewStyle.Large: return optionsViewStyles.Large;
                    case WinExplorerViewStyle.Medium: return optionsViewStyles.Medium;
                    case WinExplorerViewStyle.Small: return optionsViewStyles.Small;
                    case WinExplorerViewStyle.List: return optionsViewStyles.List;
                    case WinExplorerViewStyle.Tiles: return optionsViewStyles.Tiles;
                    case WinExplorerViewStyle.Content: return optionsViewStyles.Content;
                    default: return optionsViewStyles.ExtraLarge;
                }
            }
        }

        private GridColumn CurrentImageColumn
        {
            get
            {
                switch (optionsView.Style)
                {
                    case WinExplorerViewStyle.Large: return columnSet.LargeImageColumn ?? columnSet.ExtraLargeImageColumn;
                    case WinExplorerViewStyle.Medium:
                    case WinExplorerViewStyle.Tiles:
                    case WinExplorerViewStyle.Content: return columnSet.MediumImageColumn ?? columnSet.LargeImageColumn ?? columnSet.ExtraLargeImageColumn;
                    case WinExplorerViewStyle.Small:
                    case WinExplorerViewStyle.List: return columnSet.SmallImageColumn ?? columnSet.MediumImageColumn ?? columnSet.LargeImageColumn;
                    default: return columnSet.ExtraLargeImageColumn ?? columnSet.LargeImageColumn;
                }
            }
        }

        internal override void OnLayoutChanged()
        {
            if (IsLockUpdate || listView == null) return;
            listView.MultiSelect = OptionsSelection.MultiSelect;
            listView.View = optionsView.Style == WinExplorerViewStyle.List ? View.List
                : optionsView.Style == WinExplorerViewStyle.Small ? View.SmallIcon
                : optionsView.Style == WinExplorerViewStyle.Tiles || optionsView.Style == WinExplorerViewStyle.Content ? View.Tile : View.LargeIcon;
            if (appearance.EmptySpace.Options.UseBackColor && !appearance.EmptySpace.BackColor.IsEmpty) listView.BackColor = appearance.EmptySpace.BackColor;
            listView.AllowDrop = OptionsBehavior.Editable && optionsView.ShowDropMark;
            OnRowsRebuilt();
        }

        internal override void OnRowsRebuilt()
        {
            if (listView == null) return;
            syncing = true;
            try
            {
                listView.BeginUpdate();
                listView.Items.Clear();
                listView.Groups.Clear();
                var oldImages = imageList.Images.Cast<Image>().ToList();
                imageList.Images.Clear();
                foreach (var img in oldImages) img.Dispose();
                Size size = CurrentStyle.ImageSize;
                imageList.ImageSize = new Size(Math.Max(1, Math.Min(256, size.Width)), Math.Max(1, Math.Min(256, size.Height)));
                if (listView.View == View.Tile) listView.TileSize = new Size(imageList.ImageSize.Width + 160, imageList.ImageSize.Height + 8);
                GridColumn imageColumn = CurrentImageColumn;
                // An image column is never shown as an item's text.
                GridColumn textColumn = columnSet.TextColumn ?? Columns.VisibleColumns.FirstOrDefault(c => c != imageColumn);
                GridColumn groupColumn = columnSet.GroupColumn;
                listView.ShowGroups = groupColumn != null;
                var groups = new Dictionary<string, ListViewGroup>();
                for (int h = 0; h < RowCount; h++)
                {
                    var item = new ListViewItem(textColumn == null ? string.Empty : GetDisplayText(h, textColumn, GetRowCellValue(h, textColumn))) { Tag = h };
                    if (columnSet.DescriptionColumn != null) item.ToolTipText = Convert.ToString(GetRowCellValue(h, columnSet.DescriptionColumn));
                    if (imageColumn != null)
                    {
                        Image image = ToImage(GetRowCellValue(h, imageColumn));
                        if (image != null)
                        {
                            imageList.Images.Add(Fit(image, imageList.ImageSize));
                            item.ImageIndex = imageList.Images.Count - 1;
                        }
                    }
                    if (groupColumn != null)
                    {
                        string key = Convert.ToString(GetRowCellValue(h, groupColumn)) ?? string.Empty;
                        ListViewGroup group;
                        if (!groups.TryGetValue(key, out group))
                        {
                            string header = GetDisplayText(h, groupColumn, GetRowCellValue(h, groupColumn));
                            if (CustomDrawGroupItem != null)
                            {
                                var e = new WinExplorerViewCustomDrawGroupItemEventArgs(new WinExplorerItemViewInfo(h, GetRow(h), Rectangle.Empty), header);
                                CustomDrawGroupItem(this, e);
                                header = e.DisplayText;
                            }
                            group = new ListViewGroup(key, header);
                            groups[key] = group;
                            listView.Groups.Add(group);
                        }
                        item.Group = group;
                    }
                    listView.Items.Add(item);
                }
                listView.EndUpdate();
            }
            finally
            {
                syncing = false;
            }
            OnFocusedCellChangedByCode();
        }

        private static Image ToImage(object value)
        {
            if (value is Image img) return img;
            try
            {
                if (value is byte[] bytes && bytes.Length > 0) return Image.FromStream(new MemoryStream(bytes));
                if (value is string path && path.Length > 0 && File.Exists(path))
                {
                    using (var fs = File.OpenRead(path)) return new Bitmap(Image.FromStream(fs));
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is IOException || ex is OutOfMemoryException)
            {
            }
            return null;
        }

        /// <summary>The image scaled to fit the box, keeping its proportions.</summary>
        private static Image Fit(Image image, Size box)
        {
            var bmp = new Bitmap(box.Width, box.Height);
            using (var g = Graphics.FromImage(bmp))
            {
                double scale = Math.Min((double)box.Width / Math.Max(1, image.Width), (double)box.Height / Math.Max(1, image.Height));
                int w = Math.Max(1, (int)(image.Width * scale)), h = Math.Max(1, (int)(image.Height * scale));
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, (box.Width - w) / 2, (box.Height - h) / 2, w, h);
            }
            return bmp;
        }

        internal override void OnRowsChanged()
        {
            OnRowsRebuilt();
        }

        internal override void OnFocusedCellChangedByCode()
        {
            if (listView == null) return;
            syncing = true;
            try
            {
                int h = FocusedRowHandle;
                if (h >= 0 && h < listView.Items.Count)
                {
                    var item = listView.Items[h];
                    if (!OptionsSelection.MultiSelect) listView.SelectedItems.Clear();
                    item.Selected = true;
                    item.Focused = true;
                    // A list not shown (a grid filled on a worker thread, as 项目打包's does) has nothing to scroll.
                    if (listView.IsHandleCreated) item.EnsureVisible();
                }
                else
                {
                    listView.SelectedItems.Clear();
                    if (listView.FocusedItem != null) listView.FocusedItem.Focused = false;
                }
            }
            finally
            {
                syncing = false;
            }
        }

        private void ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            var focused = listView.FocusedItem != null && listView.FocusedItem.Selected ? listView.FocusedItem : listView.SelectedItems.Cast<ListViewItem>().FirstOrDefault();
            SetFocusedRowCore(focused != null ? (int)focused.Tag : GridControl.InvalidRowHandle, true);
            RaiseSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        private void ListView_MouseClick(object sender, MouseEventArgs e)
        {
            var item = listView.GetItemAt(e.X, e.Y);
            if (item == null) return;
            int h = (int)item.Tag;
            if (FocusedRowHandle != h) SetFocusedRowCore(h, true);
            ItemClick?.Invoke(this, new WinExplorerViewItemClickEventArgs(ItemInfoOf(item), e));
        }

        private void ListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ItemDrag?.Invoke(this, new WinExplorerViewDragEventArgs(GetSelectedRows()));
        }

        private WinExplorerItemViewInfo ItemInfoOf(ListViewItem item)
        {
            int h = (int)item.Tag;
            return new WinExplorerItemViewInfo(h, GetRow(h), item.Bounds);
        }

        /// <summary>What of the view lies under the point (client coordinates of the grid).</summary>
        public WinExplorerViewHitInfo CalcHitInfo(Point point)
        {
            var info = new WinExplorerViewHitInfo { HitPoint = point };
            var ht = listView.HitTest(point);
            if (ht.Item == null)
            {
                info.HitTest = listView.ClientRectangle.Contains(point) ? WinExplorerViewHitTest.EmptySpace : WinExplorerViewHitTest.None;
                return info;
            }
            info.ItemInfo = ItemInfoOf(ht.Item);
            info.RowHandle = info.ItemInfo.Row.RowHandle;
            Rectangle icon = ht.Item.GetBounds(ItemBoundsPortion.Icon);
            Rectangle label = ht.Item.GetBounds(ItemBoundsPortion.Label);
            info.HitTest = icon.Contains(point) ? WinExplorerViewHitTest.ItemImage : label.Contains(point) ? WinExplorerViewHitTest.ItemText : WinExplorerViewHitTest.Item;
            return info;
        }

        public WinExplorerViewHitInfo CalcHitInfo(int x, int y)
        {
            return CalcHitInfo(new Point(x, y));
        }

        /// <summary>The item under the mouse during a drag and whether a drop goes before or after it.</summary>
        public WinExplorerViewDragItemInfo GetDragItemInfo()
        {
            Point p = listView.PointToClient(Control.MousePosition);
            var item = listView.GetItemAt(p.X, p.Y);
            if (item == null) return new WinExplorerViewDragItemInfo(null, WinExplorerViewDragPosition.None);
            var bounds = item.Bounds;
            var pos = p.X < bounds.Left + bounds.Width / 2 ? WinExplorerViewDragPosition.Before : WinExplorerViewDragPosition.After;
            return new WinExplorerViewDragItemInfo(ItemInfoOf(item), pos);
        }

        public override int[] GetSelectedRows()
        {
            return listView.SelectedItems.Cast<ListViewItem>().Select(i => (int)i.Tag).OrderBy(h => h).ToArray();
        }

        public override void SelectRow(int rowHandle)
        {
            if (rowHandle >= 0 && rowHandle < listView.Items.Count) listView.Items[rowHandle].Selected = true;
        }

        public override void UnselectRow(int rowHandle)
        {
            if (rowHandle >= 0 && rowHandle < listView.Items.Count) listView.Items[rowHandle].Selected = false;
        }

        public override void ClearSelection()
        {
            listView.SelectedItems.Clear();
        }

        public override void ShowEditor()
        {
            int h = FocusedRowHandle;
            if (h >= 0 && h < listView.Items.Count && OptionsBehavior.Editable && RaiseShowingEditor())
            {
                listView.LabelEdit = true;
                listView.Items[h].BeginEdit();
                RaiseShownEditor();
            }
        }

        public override void HideEditor()
        {
            listView.LabelEdit = false;
            RaiseHiddenEditor();
        }
    }
}
