// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress is not served): a table view of the grid's rows, shown by a virtual-mode DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : ColumnView
    {
        private readonly GridViewDataGrid grid;
        private readonly GridOptionsView optionsView = new GridOptionsView();
        private readonly GridOptionsCustomization optionsCustomization = new GridOptionsCustomization();
        private readonly GridOptionsMenu optionsMenu = new GridOptionsMenu();
        private readonly GridOptionsNavigation optionsNavigation = new GridOptionsNavigation();
        private readonly GridOptionsDetail optionsDetail = new GridOptionsDetail();
        private readonly GridViewAppearances appearance = new GridViewAppearances();
        private int indicatorWidth = -1;
        private int rowHeight = -1;
        private bool syncing;
        private GridColumn editingColumn;

        public GridView()
        {
            grid = new GridViewDataGrid(this);
            HookHostEvents(grid);
            grid.HandleCreated += (s, e) => grid.BeginInvoke(new Action(OnFocusedCellChangedByCode));
            optionsView.Changed += (s, e) => OnLayoutChanged();
            appearance.Changed += (s, e) => OnLayoutChanged();
            OnLayoutChanged();
        }

        public GridView(GridControl grid)
            : this()
        {
            GridControl = grid;
        }

        internal override Control HostControl { get { return grid; } }

        public GridOptionsView OptionsView { get { return optionsView; } }

        public GridOptionsCustomization OptionsCustomization { get { return optionsCustomization; } }

        public GridOptionsMenu OptionsMenu { get { return optionsMenu; } }

        public GridOptionsNavigation OptionsNavigation { get { return optionsNavigation; } }

        public GridOptionsDetail OptionsDetail { get { return optionsDetail; } }

        public GridViewAppearances Appearance { get { return appearance; } }

        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;

        /// <summary>Width of the row indicator column; -1 for the default width.</summary>
        public int IndicatorWidth
        {
            get { return indicatorWidth; }
            set { indicatorWidth = value; OnLayoutChanged(); }
        }

        /// <summary>Height of rows; -1 for the default height.</summary>
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; OnLayoutChanged(); }
        }

        public int DetailHeight { get; set; } = 350;

        public string ViewCaption { get; set; } = string.Empty;

        public event RowClickEventHandler RowClick;
        public event RowCellClickEventHandler RowCellClick;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        /// <summary>The editor control of the cell being edited, when the editor is a DevExpress editor; else null.</summary>
        public DevExpress.XtraEditors.BaseEdit ActiveEditor
        {
            get { return grid.EditingControl as DevExpress.XtraEditors.BaseEdit; }
        }

        public bool IsEditing { get { return grid.IsCurrentCellInEditMode; } }

        #region layout

        internal override void OnLayoutChanged()
        {
            if (IsLockUpdate) return;
            syncing = true;
            try
            {
                grid.SuspendLayout();
                ApplyViewOptions();
                BuildColumns();
                grid.ResumeLayout();
            }
            finally
            {
                syncing = false;
            }
            OnFocusedCellChangedByCode();
        }

        private void ApplyViewOptions()
        {
            grid.RowHeadersVisible = optionsView.ShowIndicator;
            grid.RowHeadersWidth = Math.Max(4, indicatorWidth > 0 ? indicatorWidth : 30);
            grid.ColumnHeadersVisible = optionsView.ShowColumnHeaders;
            grid.AutoSizeColumnsMode = optionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            // Columns that fill the width scroll only up and down: filled columns may come out a pixel too wide, and a horizontal bar shown for that
            // narrows them, hides itself and comes back on every paint.
            grid.ScrollBars = optionsView.ColumnAutoWidth ? ScrollBars.Vertical : ScrollBars.Both;
            bool h = optionsView.ShowHorizontalLines != DefaultBoolean.False;
            bool v = optionsView.ShowVerticalLines != DefaultBoolean.False;
            grid.CellBorderStyle = h && v ? DataGridViewCellBorderStyle.Single : h ? DataGridViewCellBorderStyle.SingleHorizontal : v ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
            if (rowHeight > 0) grid.RowTemplate.Height = rowHeight;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.SelectionMode = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            grid.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            grid.EditMode = OptionsBehavior.EditorShowMode == EditorShowMode.Click || OptionsBehavior.EditorShowMode == EditorShowMode.MouseDown
                ? DataGridViewEditMode.EditOnEnter : DataGridViewEditMode.EditOnKeystrokeOrF2;
            grid.AllowUserToOrderColumns = optionsCustomization.AllowColumnMoving;
            grid.AllowUserToResizeRows = optionsCustomization.AllowRowSizing;
            grid.BackgroundColor = appearance.EmptySpace.Options.UseBackColor && !appearance.EmptySpace.BackColor.IsEmpty ? appearance.EmptySpace.BackColor : SystemColors.Window;
            var header = grid.ColumnHeadersDefaultCellStyle;
            if (appearance.HeaderPanel.Options.UseFont) header.Font = appearance.HeaderPanel.Font;
            if (appearance.HeaderPanel.Options.UseTextOptions || appearance.HeaderPanel.TextOptions.HAlignment != HorzAlignment.Default)
                header.Alignment = ToAlignment(appearance.HeaderPanel.TextOptions.HAlignment, appearance.HeaderPanel.TextOptions.VAlignment);
            var cell = grid.DefaultCellStyle;
            if (appearance.Row.Options.UseFont) cell.Font = appearance.Row.Font;
            if (appearance.Row.Options.UseBackColor) cell.BackColor = appearance.Row.BackColor;
            if (appearance.Row.Options.UseForeColor) cell.ForeColor = appearance.Row.ForeColor;
            if (appearance.FocusedRow.Options.UseBackColor) cell.SelectionBackColor = appearance.FocusedRow.BackColor;
            if (appearance.FocusedRow.Options.UseForeColor) cell.SelectionForeColor = appearance.FocusedRow.ForeColor;
            if (appearance.FocusedRow.Options.UseBackColor && !appearance.FocusedRow.Options.UseForeColor) cell.SelectionForeColor = cell.ForeColor.IsEmpty ? SystemColors.ControlText : cell.ForeColor;
            if (!OptionsSelection.EnableAppearanceFocusedRow && !appearance.FocusedRow.Options.UseBackColor)
            {
                cell.SelectionBackColor = cell.BackColor.IsEmpty ? SystemColors.Window : cell.BackColor;
                cell.SelectionForeColor = cell.ForeColor.IsEmpty ? SystemColors.ControlText : cell.ForeColor;
            }
            if (optionsView.EnableAppearanceEvenRow && appearance.EvenRow.Options.UseBackColor)
                grid.AlternatingRowsDefaultCellStyle.BackColor = appearance.EvenRow.BackColor;
        }

        private static DataGridViewContentAlignment ToAlignment(HorzAlignment h, VertAlignment v)
        {
            int col = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0;
            int row = v == VertAlignment.Top ? 0 : v == VertAlignment.Bottom ? 2 : 1;
            return (DataGridViewContentAlignment)(1 << (row * 4 + col));
        }

        private void BuildColumns()
        {
            var visible = Columns.VisibleColumns;
            bool same = grid.Columns.Count == visible.Count;
            for (int i = 0; same && i < visible.Count; i++)
                same = grid.Columns[i].Tag == visible[i] && grid.Columns[i].GetType() == ColumnKind(visible[i]);
            if (!same)
            {
                grid.Columns.Clear();
                foreach (var column in visible)
                {
                    DataGridViewColumn dc;
                    Type kind = ColumnKind(column);
                    if (kind == typeof(DataGridViewCheckBoxColumn)) dc = new DataGridViewCheckBoxColumn { ThreeState = false };
                    else if (kind == typeof(DataGridViewImageColumn)) dc = new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom, DefaultCellStyle = { NullValue = null } };
                    else dc = new DataGridViewTextBoxColumn();
                    dc.Tag = column;
                    grid.Columns.Add(dc);
                }
                // Clearing the columns also drops the DataGridView's rows; the view's rows are shown again.
                if (grid.Columns.Count > 0 && grid.RowCount != RowCount) grid.RowCount = RowCount;
            }
            for (int i = 0; i < visible.Count; i++) ApplyColumn(grid.Columns[i], visible[i]);
        }

        private static Type ColumnKind(GridColumn column)
        {
            string editName = column.ColumnEdit?.GetType().Name ?? string.Empty;
            if (editName == "RepositoryItemCheckEdit") return typeof(DataGridViewCheckBoxColumn);
            if (editName == "RepositoryItemPictureEdit" || editName == "RepositoryItemImageEdit") return typeof(DataGridViewImageColumn);
            if (column.ColumnEdit == null)
            {
                Type t = column.ColumnType;
                if (t == typeof(bool)) return typeof(DataGridViewCheckBoxColumn);
                if (typeof(Image).IsAssignableFrom(t) || t == typeof(byte[])) return typeof(DataGridViewImageColumn);
            }
            return typeof(DataGridViewTextBoxColumn);
        }

        private void ApplyColumn(DataGridViewColumn dc, GridColumn column)
        {
            dc.Name = string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name;
            dc.HeaderText = column.GetCaption();
            dc.MinimumWidth = Math.Max(2, column.MinWidth);
            // A column fixed to the left keeps its width while the others fill (a frozen column cannot fill).
            bool keepWidth = column.OptionsColumn.FixedWidth || column.Fixed == FixedStyle.Left;
            if (!optionsView.ColumnAutoWidth || keepWidth) dc.Width = Math.Max(dc.MinimumWidth, column.Width);
            dc.FillWeight = Math.Max(1, column.Width);
            dc.AutoSizeMode = keepWidth ? DataGridViewAutoSizeColumnMode.None : DataGridViewAutoSizeColumnMode.NotSet;
            dc.ReadOnly = !CanEditColumn(column);
            dc.Frozen = column.Fixed == FixedStyle.Left;
            dc.SortMode = DataGridViewColumnSortMode.Programmatic;
            dc.HeaderCell.SortGlyphDirection = column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : column.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
            var style = dc.DefaultCellStyle;
            var ac = column.AppearanceCell;
            if (ac.TextOptions.HAlignment != HorzAlignment.Default || ac.TextOptions.VAlignment != VertAlignment.Default)
                style.Alignment = ToAlignment(ac.TextOptions.HAlignment, ac.TextOptions.VAlignment);
            if (ac.Options.UseFont) style.Font = ac.Font;
            if (ac.Options.UseBackColor) style.BackColor = ac.BackColor;
            if (ac.Options.UseForeColor) style.ForeColor = ac.ForeColor;
            var ah = column.AppearanceHeader;
            if (ah.TextOptions.HAlignment != HorzAlignment.Default || ah.TextOptions.VAlignment != VertAlignment.Default)
                dc.HeaderCell.Style.Alignment = ToAlignment(ah.TextOptions.HAlignment, ah.TextOptions.VAlignment);
            if (ah.Options.UseFont) dc.HeaderCell.Style.Font = ah.Font;
        }

        internal override void OnColumnChanged(GridColumn column)
        {
            if (syncing) return;
            OnLayoutChanged();
        }

        internal GridColumn ColumnAt(int index)
        {
            return index >= 0 && index < grid.Columns.Count ? grid.Columns[index].Tag as GridColumn : null;
        }

        private int IndexOfColumn(GridColumn column)
        {
            for (int i = 0; i < grid.Columns.Count; i++)
                if (grid.Columns[i].Tag == column) return i;
            return -1;
        }

        /// <summary>Sizes the columns to their contents.</summary>
        public void BestFitColumns()
        {
            if (grid.Columns.Count == 0) return;
            syncing = true;
            try
            {
                foreach (DataGridViewColumn dc in grid.Columns)
                {
                    int w = PreferredColumnWidth(dc);
                    var column = dc.Tag as GridColumn;
                    if (column == null) continue;
                    if (column.MaxWidth > 0) w = Math.Min(w, column.MaxWidth);
                    column.Width = Math.Max(column.MinWidth, w);
                    if (!optionsView.ColumnAutoWidth) dc.Width = column.Width;
                    dc.FillWeight = Math.Max(1, column.Width);
                }
            }
            finally
            {
                syncing = false;
            }
        }

        internal void BestFitColumn(GridColumn column)
        {
            foreach (DataGridViewColumn dc in grid.Columns)
            {
                if (dc.Tag != column) continue;
                int w = PreferredColumnWidth(dc);
                if (column.MaxWidth > 0) w = Math.Min(w, column.MaxWidth);
                column.Width = Math.Max(column.MinWidth, w);
            }
        }

        public void BestFitColumns(bool fitOnlyVisibleRows)
        {
            BestFitColumns();
        }

        /// <summary>The width that shows a column's header and the text of its first rows (Mono's DataGridView measures no contents).</summary>
        private int PreferredColumnWidth(DataGridViewColumn dc)
        {
            int w = Math.Max(dc.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true), dc.HeaderCell.PreferredSize.Width);
            var column = dc.Tag as GridColumn;
            var font = dc.InheritedStyle.Font ?? grid.Font;
            int rows = optionsView.BestFitMaxRowCount > 0 ? Math.Min(RowCount, optionsView.BestFitMaxRowCount) : RowCount;
            for (int h = 0; column != null && h < rows; h++)
                w = Math.Max(w, TextRenderer.MeasureText(GetRowCellDisplayText(h, column) ?? string.Empty, font).Width + 8);
            return w;
        }

        #endregion

        #region rows and focus

        internal override void OnRowsRebuilt()
        {
            syncing = true;
            try
            {
                if (grid.IsCurrentCellInEditMode) grid.CancelEdit();
                grid.RowCount = 0;
                BuildColumns();
                if (grid.Columns.Count > 0) grid.RowCount = RowCount;
            }
            finally
            {
                syncing = false;
            }
            grid.Invalidate();
        }

        internal override void OnRowsChanged()
        {
            grid.Invalidate();
        }

        internal override void OnFocusedCellChangedByCode()
        {
            if (grid.Columns.Count == 0) return;
            bool old = syncing;
            syncing = true;
            try
            {
                int handle = FocusedRowHandle;
                if (handle >= 0 && handle < grid.RowCount)
                {
                    int col = FocusedColumn != null ? IndexOfColumn(FocusedColumn) : -1;
                    if (col < 0) col = Math.Max(0, grid.CurrentCellAddress.X);
                    if (col >= grid.Columns.Count) col = 0;
                    if (grid.CurrentCellAddress.Y != handle || grid.CurrentCellAddress.X != col)
                    {
                        if (grid.IsCurrentCellInEditMode) grid.EndEdit();
                        grid.CurrentCell = grid[col, handle];
                    }
                    if (!OptionsSelection.MultiSelect)
                    {
                        grid.ClearSelection();
                        grid.Rows[handle].Selected = true;
                    }
                }
                else if (grid.CurrentCell != null)
                {
                    grid.CurrentCell = null;
                    grid.ClearSelection();
                }
            }
            catch (InvalidOperationException)
            {
            }
            finally
            {
                syncing = old;
            }
        }

        internal void OnGridCurrentCellChanged()
        {
            if (syncing) return;
            var cell = grid.CurrentCellAddress;
            // The grid drops its current cell while its handle is made; the user cannot, so keep the view's focus.
            if (cell.Y < 0 && RowCount > 0 && FocusedRowHandle >= 0) return;
            SetFocusedColumnFromUi(ColumnAt(cell.X));
            SetFocusedRowCore(cell.Y >= 0 && cell.Y < RowCount ? cell.Y : GridControl.InvalidRowHandle, true);
        }

        /// <summary>Scrolls so the row can be seen.</summary>
        public void MakeRowVisible(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= grid.RowCount) return;
            if (rowHandle < grid.FirstDisplayedScrollingRowIndex || rowHandle >= grid.FirstDisplayedScrollingRowIndex + grid.DisplayedRowCount(false))
                grid.FirstDisplayedScrollingRowIndex = rowHandle;
        }

        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            MakeRowVisible(rowHandle);
        }

        public int TopRowIndex
        {
            get { return Math.Max(0, grid.FirstDisplayedScrollingRowIndex); }
            set { if (value >= 0 && value < grid.RowCount) grid.FirstDisplayedScrollingRowIndex = value; }
        }

        public void RefreshRow(int rowHandle)
        {
            if (rowHandle >= 0 && rowHandle < grid.RowCount) grid.InvalidateRow(rowHandle);
        }

        public void RefreshRowCell(int rowHandle, GridColumn column)
        {
            int col = IndexOfColumn(column);
            if (col >= 0 && rowHandle >= 0 && rowHandle < grid.RowCount) grid.InvalidateCell(col, rowHandle);
        }

        public void InvalidateRow(int rowHandle)
        {
            RefreshRow(rowHandle);
        }

        #endregion

        #region selection

        public override int[] GetSelectedRows()
        {
            var rows = new SortedSet<int>();
            if (grid.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                foreach (DataGridViewRow r in grid.SelectedRows) rows.Add(r.Index);
            else
                foreach (DataGridViewCell c in grid.SelectedCells) rows.Add(c.RowIndex);
            if (rows.Count == 0 && FocusedRowHandle >= 0 && !OptionsSelection.MultiSelect) rows.Add(FocusedRowHandle);
            return rows.Where(r => r >= 0 && r < RowCount).ToArray();
        }

        public override void SelectRow(int rowHandle)
        {
            if (rowHandle >= 0 && rowHandle < grid.RowCount) grid.Rows[rowHandle].Selected = true;
        }

        public void SelectRows(int startRowHandle, int endRowHandle)
        {
            for (int h = Math.Min(startRowHandle, endRowHandle); h <= Math.Max(startRowHandle, endRowHandle); h++) SelectRow(h);
        }

        public override void UnselectRow(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= grid.RowCount) return;
            grid.Rows[rowHandle].Selected = false;
            foreach (DataGridViewCell c in grid.Rows[rowHandle].Cells) c.Selected = false;
        }

        public override void ClearSelection()
        {
            grid.ClearSelection();
        }

        public override void SelectAll()
        {
            if (OptionsSelection.MultiSelect) grid.SelectAll();
        }

        internal void OnGridSelectionChanged()
        {
            if (!syncing) RaiseSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        #endregion

        #region editing

        public override void ShowEditor()
        {
            if (grid.CurrentCell != null && !grid.CurrentCell.ReadOnly) grid.BeginEdit(true);
        }

        public override void HideEditor()
        {
            if (grid.IsCurrentCellInEditMode) grid.CancelEdit();
            grid.EndEdit();
        }

        public override void CloseEditor()
        {
            if (grid.IsCurrentCellInEditMode) grid.EndEdit();
        }

        internal bool OnCellBeginEdit(int row, int col)
        {
            var column = ColumnAt(col);
            if (column == null || !CanEditColumn(column)) return false;
            if (CustomRowCellEdit != null)
            {
                var e = new CustomRowCellEditEventArgs(row, column, column.ColumnEdit);
                CustomRowCellEdit(this, e);
            }
            if (!RaiseShowingEditor()) return false;
            if (column.ColumnEdit is XtraEditors.Repository.RepositoryItemColorEdit)
            {
                // A colour cell is edited in a colour picker, not as text.
                using (var dialog = new ColorDialog { Color = GetRowCellValue(row, column) is Color c ? c : Color.Empty })
                    if (dialog.ShowDialog(grid.FindForm()) == DialogResult.OK) SetRowCellValue(row, column, dialog.Color);
                return false;
            }
            editingColumn = column;
            return true;
        }

        internal void OnEditingControlShowing()
        {
            RaiseShownEditor();
        }

        internal void OnCellEndEdit()
        {
            editingColumn = null;
            RaiseHiddenEditor();
        }

        internal string OnCellValidating(object formattedValue)
        {
            if (editingColumn == null) return null;
            var e = RaiseValidatingEditor(formattedValue);
            return e.Valid ? null : (string.IsNullOrEmpty(e.ErrorText) ? "Invalid value" : e.ErrorText);
        }

        #endregion

        #region cell values and drawing

        internal object GetCellValueForGrid(int row, int col)
        {
            var column = ColumnAt(col);
            if (column == null) return null;
            object value = GetRowCellValue(row, column);
            var dc = grid.Columns[col];
            if (dc is DataGridViewCheckBoxColumn)
            {
                if (value is bool) return value;
                if (value == null || value is DBNull) return false;
                try { return Convert.ToBoolean(value); } catch (Exception) { return false; }
            }
            if (dc is DataGridViewImageColumn)
            {
                if (value is Image) return value;
                if (value is byte[] bytes && bytes.Length > 0)
                {
                    try { return Image.FromStream(new MemoryStream(bytes)); } catch (ArgumentException) { return null; }
                }
                if (value is string path && path.Length > 0 && File.Exists(path))
                {
                    try { return Image.FromFile(path); } catch (Exception ex) when (ex is OutOfMemoryException || ex is IOException) { return null; }
                }
                return null;
            }
            return value;
        }

        internal void PushCellValue(int row, int col, object value)
        {
            var column = ColumnAt(col);
            if (column == null) return;
            SetRowCellValue(row, column, value);
        }

        internal void FormatCell(DataGridViewCellFormattingEventArgs e)
        {
            var column = ColumnAt(e.ColumnIndex);
            if (column == null || e.RowIndex < 0) return;
            if (!(grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) && !(grid.Columns[e.ColumnIndex] is DataGridViewImageColumn))
            {
                e.Value = GetDisplayText(e.RowIndex, column, GetRowCellValue(e.RowIndex, column));
                // A cell shown as buttons with captions shows the captions of its visible buttons.
                var captions = CellButtonEdit(e.RowIndex, column)?.Buttons.Where(b => b.Visible && b.Caption.Length > 0).Select(b => b.Caption).ToList();
                if (captions != null && captions.Count > 0) e.Value = string.Join(" | ", captions);
                e.FormattingApplied = true;
            }
            if (RowStyle != null)
            {
                var a = new AppearanceObject();
                RowStyle(this, new RowStyleEventArgs(e.RowIndex, a));
                ApplyAppearance(a, e.CellStyle);
            }
            if (RowCellStyle != null)
            {
                var a = new AppearanceObject();
                RowCellStyle(this, new RowCellStyleEventArgs(e.RowIndex, column, GetRowCellValue(e.RowIndex, column), a));
                ApplyAppearance(a, e.CellStyle);
            }
        }

        private static void ApplyAppearance(AppearanceObject a, DataGridViewCellStyle style)
        {
            if (a.Options.UseBackColor && !a.BackColor.IsEmpty) { style.BackColor = a.BackColor; style.SelectionBackColor = ControlPaint.Dark(a.BackColor, 0.1f); }
            if (a.Options.UseForeColor && !a.ForeColor.IsEmpty) { style.ForeColor = a.ForeColor; style.SelectionForeColor = a.ForeColor; }
            var font = a.FontOrNull;
            if (font != null) style.Font = font;
            if (a.TextOptions.HAlignment != HorzAlignment.Default) style.Alignment = ToAlignment(a.TextOptions.HAlignment, a.TextOptions.VAlignment);
        }

        internal void PaintCell(DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0)
            {
                if (CustomDrawRowIndicator == null) return;
                var info = new IndicatorObjectInfoArgs(e.CellBounds, e.RowIndex >= 0 ? IndicatorKind.Row : IndicatorKind.Header) { DisplayText = string.Empty };
                var args = new RowIndicatorCustomDrawEventArgs(new GraphicsCache(e.Graphics), e.RowIndex >= 0 ? e.RowIndex : GridControl.InvalidRowHandle, info);
                CustomDrawRowIndicator(this, args);
                if (args.Handled)
                {
                    e.Handled = true;
                }
                else if (!string.IsNullOrEmpty(info.DisplayText))
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                    TextRenderer.DrawText(e.Graphics, info.DisplayText, info.Appearance.FontOrNull ?? grid.Font, e.CellBounds,
                        info.Appearance.Options.UseForeColor ? info.Appearance.ForeColor : SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                    e.Handled = true;
                }
                return;
            }
            if (e.RowIndex == -1 && e.ColumnIndex >= 0)
            {
                var hc = ColumnAt(e.ColumnIndex);
                if (hc?.ImageOptions.Image != null)
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                    var img = hc.ImageOptions.Image;
                    int size = Math.Min(img.Height, e.CellBounds.Height - 4);
                    var imgRect = new Rectangle(e.CellBounds.X + 3, e.CellBounds.Y + (e.CellBounds.Height - size) / 2, size, size);
                    e.Graphics.DrawImage(img, imgRect);
                    var textRect = Rectangle.FromLTRB(imgRect.Right + 3, e.CellBounds.Top, e.CellBounds.Right - 2, e.CellBounds.Bottom);
                    TextRenderer.DrawText(e.Graphics, hc.GetCaption(), e.CellStyle.Font ?? grid.Font, textRect, e.CellStyle.ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                    e.Handled = true;
                }
                return;
            }
            if (e.Value is Color color && ColumnAt(e.ColumnIndex)?.ColumnEdit is XtraEditors.Repository.RepositoryItemColorEdit)
            {
                // A colour column shows the colour itself.
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
                using (var brush = new SolidBrush(color)) e.Graphics.FillRectangle(brush, Rectangle.Inflate(e.CellBounds, -4, -4));
                e.Handled = true;
                return;
            }
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || CustomDrawCell == null) return;
            var column = ColumnAt(e.ColumnIndex);
            if (column == null) return;
            object value = GetRowCellValue(e.RowIndex, column);
            string text = e.FormattedValue as string ?? GetDisplayText(e.RowIndex, column, value);
            var appearance = new AppearanceObject();
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            appearance.BackColor = selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor;
            appearance.ForeColor = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
            appearance.Options.UseBackColor = false;
            appearance.Options.UseForeColor = false;
            var cargs = new RowCellCustomDrawEventArgs(new GraphicsCache(e.Graphics), e.CellBounds, appearance, e.RowIndex, column, value, text);
            CustomDrawCell(this, cargs);
            if (cargs.Handled)
            {
                e.Handled = true;
                return;
            }
            bool textColumn = grid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn;
            if (appearance.Options.UseBackColor || appearance.Options.UseForeColor || appearance.FontOrNull != null || (textColumn && cargs.DisplayText != text))
            {
                using (var back = new SolidBrush(appearance.BackColor.IsEmpty ? e.CellStyle.BackColor : appearance.BackColor))
                    e.Graphics.FillRectangle(back, e.CellBounds);
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
                if (textColumn)
                {
                    var flags = appearance.TextOptions.GetFlags(StyleToHorz(e.CellStyle.Alignment), VertAlignment.Center, false) | TextFormatFlags.EndEllipsis;
                    var rect = Rectangle.Inflate(e.CellBounds, -3, 0);
                    TextRenderer.DrawText(e.Graphics, cargs.DisplayText ?? string.Empty, appearance.FontOrNull ?? e.CellStyle.Font ?? grid.Font, rect,
                        appearance.ForeColor.IsEmpty ? e.CellStyle.ForeColor : appearance.ForeColor, flags);
                }
                else
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.ContentForeground);
                }
                e.Handled = true;
            }
        }

        private static HorzAlignment StyleToHorz(DataGridViewContentAlignment a)
        {
            int v = (int)a;
            if ((v & 0x222) != 0) return HorzAlignment.Center;
            if ((v & 0x444) != 0) return HorzAlignment.Far;
            return HorzAlignment.Near;
        }

        #endregion

        #region mouse

        /// <summary>What of the view lies under the point (client coordinates of the grid).</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            var info = new GridHitInfo { HitPoint = point };
            var ht = grid.HitTest(point.X, point.Y);
            switch (ht.Type)
            {
                case DataGridViewHitTestType.Cell:
                    info.HitTest = GridHitTest.RowCell;
                    info.RowHandle = ht.RowIndex;
                    info.Column = ColumnAt(ht.ColumnIndex);
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.HitTest = GridHitTest.RowIndicator;
                    info.RowHandle = ht.RowIndex;
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    info.HitTest = GridHitTest.Column;
                    info.Column = ColumnAt(ht.ColumnIndex);
                    break;
                case DataGridViewHitTestType.TopLeftHeader:
                    info.HitTest = GridHitTest.ColumnPanel;
                    break;
                default:
                    info.HitTest = grid.ClientRectangle.Contains(point) ? GridHitTest.EmptyRow : GridHitTest.None;
                    break;
            }
            return info;
        }

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            return CalcHitInfo(new Point(x, y));
        }

        internal void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var location = grid.PointToClient(Control.MousePosition);
            var me = new MouseEventArgs(e.Button, e.Clicks, location.X, location.Y, e.Delta);
            var column = ColumnAt(e.ColumnIndex);
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(me, e.RowIndex, column, column == null ? null : GetRowCellValue(e.RowIndex, column)));
            RowClick?.Invoke(this, new RowClickEventArgs(me, CalcHitInfo(location)));
            if (e.Button == MouseButtons.Left && column != null)
                ClickCellButton(e.RowIndex, column, e.X, grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Width);
        }

        /// <summary>
        /// The button editor of a cell shown as buttons only (its text hidden or not editable): the column's
        /// editor, or the one a CustomRowCellEdit handler picks for the cell; null for other cells.
        /// </summary>
        private XtraEditors.Repository.RepositoryItemButtonEdit CellButtonEdit(int row, GridColumn column)
        {
            XtraEditors.Repository.RepositoryItem item = column.ColumnEdit;
            if (CustomRowCellEdit != null)
            {
                var args = new CustomRowCellEditEventArgs(row, column, item);
                CustomRowCellEdit(this, args);
                item = args.RepositoryItem;
            }
            var edit = item as XtraEditors.Repository.RepositoryItemButtonEdit;
            if (edit == null || edit.GetType() != typeof(XtraEditors.Repository.RepositoryItemButtonEdit)) return null;
            return edit.TextEditStyle == XtraEditors.Controls.TextEditStyles.HideTextEditor
                || edit.TextEditStyle == XtraEditors.Controls.TextEditStyles.DisableTextEditor ? edit : null;
        }

        /// <summary>
        /// A left click on a cell shown as buttons presses the visible button under the pointer (the cell's width
        /// is shared by its visible buttons, the left-placed ones first), when that button is enabled.
        /// </summary>
        private void ClickCellButton(int row, GridColumn column, int x, int width)
        {
            var edit = CellButtonEdit(row, column);
            if (edit == null || width <= 0) return;
            var buttons = edit.Buttons.Where(b => b.Visible).OrderBy(b => b.IsLeft ? 0 : 1).ToList();
            if (buttons.Count == 0) return;
            var button = buttons[Math.Min(buttons.Count - 1, Math.Max(0, x * buttons.Count / width))];
            if (!button.Enabled) return;
            button.RaiseClick();
            edit.RaiseButtonClick(this, new XtraEditors.Controls.ButtonPressedEventArgs(button));
        }

        internal void OnColumnHeaderClick(int col, MouseButtons button)
        {
            var column = ColumnAt(col);
            if (column == null || button != MouseButtons.Left || !optionsCustomization.AllowSort || column.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            var next = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            BeginUpdate();
            SortInfo.Clear();
            EndUpdateSilently();
            column.SortOrder = next;
            OnLayoutChanged();
        }

        private void EndUpdateSilently()
        {
            base.EndUpdate();
        }

        internal void OnMouseUpForMenu(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            var hit = CalcHitInfo(e.Location);
            if (hit.InRow && hit.RowHandle >= 0 && !IsRowSelected(hit.RowHandle) && !hit.InColumn)
                FocusedRowHandle = hit.RowHandle;
            if (PopupMenuShowing == null) return;
            GridMenuType type = hit.InColumn || hit.HitTest == GridHitTest.ColumnPanel ? GridMenuType.Column : hit.InRow ? GridMenuType.Row : GridMenuType.User;
            var menu = new DevExpress.Utils.Menu.DXPopupMenu();
            if (type == GridMenuType.Column && optionsMenu.EnableColumnMenu && hit.Column != null)
                AddColumnMenuItems(menu, hit.Column);
            var args = new PopupMenuShowingEventArgs(type, menu, hit, e.Location);
            PopupMenuShowing(this, args);
            if (args.Allow && args.Menu != null) args.Menu.ShowPopup(grid, e.Location);
        }

        private void AddColumnMenuItems(DevExpress.Utils.Menu.DXPopupMenu menu, GridColumn column)
        {
            if (!optionsCustomization.AllowSort || column.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("升序排列", (s, e) => { ClearSortingSilently(); column.SortOrder = ColumnSortOrder.Ascending; OnLayoutChanged(); }));
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("降序排列", (s, e) => { ClearSortingSilently(); column.SortOrder = ColumnSortOrder.Descending; OnLayoutChanged(); }));
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("清除排序", (s, e) => { ClearSorting(); OnLayoutChanged(); }));
        }

        private void ClearSortingSilently()
        {
            BeginUpdate();
            SortInfo.Clear();
            EndUpdateSilently();
        }

        #endregion
    }
}
