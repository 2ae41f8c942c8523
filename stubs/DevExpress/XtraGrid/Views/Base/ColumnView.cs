// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnView (DevExpress is not served): rows of the grid's data source, columns, focus, sorting and cell values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class ColumnView : BaseView
    {
        private readonly GridColumnCollection columns;
        private readonly GridColumnSortInfoCollection sortInfo;
        private readonly ColumnViewOptionsBehavior optionsBehavior = new ColumnViewOptionsBehavior();
        private readonly ColumnViewOptionsSelection optionsSelection = new ColumnViewOptionsSelection();
        private readonly ColumnViewOptionsFilter optionsFilter = new ColumnViewOptionsFilter();
        private readonly ColumnViewOptionsFind optionsFind = new ColumnViewOptionsFind();
        private IList list;
        private IBindingList boundList;
        private PropertyDescriptorCollection properties;
        private List<int> order = new List<int>();
        private int focusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn focusedColumn;
        private int lastRowCount;
        private bool inListChanged;

        protected ColumnView()
        {
            columns = new GridColumnCollection(this);
            sortInfo = new GridColumnSortInfoCollection(this);
            optionsBehavior.Changed += (s, e) => OnLayoutChanged();
            optionsSelection.Changed += (s, e) => OnLayoutChanged();
        }

        public GridColumnCollection Columns { get { return columns; } }

        public GridColumnSortInfoCollection SortInfo { get { return sortInfo; } }

        public ColumnViewOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }

        public ColumnViewOptionsSelection OptionsSelection { get { return optionsSelection; } }

        public ColumnViewOptionsFilter OptionsFilter { get { return optionsFilter; } }

        public ColumnViewOptionsFind OptionsFind { get { return optionsFind; } }

        /// <summary>Number of data rows the view shows.</summary>
        public int RowCount { get { return order.Count; } }

        /// <summary>
        /// In this stub no group rows are ever built, so RowCount and DataRowCount are the same
        /// count of data rows. GroupCount is only stored and relaid out. In DevExpress, the rows
        /// are grouped by the first GroupCount sort columns, and RowCount also counts the group
        /// rows.
        /// </summary>
        public int DataRowCount { get { return order.Count; } }

        private int groupCount;

        /// <summary>How many of the first sort columns group the rows (kept as set; 0 when none).</summary>
        public int GroupCount { get { return groupCount; } set { groupCount = Math.Max(0, value); OnLayoutChanged(); } }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedRowObjectChangedEventHandler FocusedRowObjectChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event SelectionChangedEventHandler SelectionChanged;
        public event EventHandler RowCountChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event EventHandler ColumnFilterChanged;

        #region data

        /// <summary>Reads the grid's data source again and shows its rows.</summary>
        public override void RefreshData()
        {
            object oldRow = GetFocusedRow();
            int oldHandle = focusedRowHandle;
            BindList();
            BuildOrder();
            int count = order.Count;
            OnRowsRebuilt();
            if (count == 0)
            {
                SetFocusedRowCore(GridControl.InvalidRowHandle, false);
            }
            else
            {
                int handle = oldRow != null ? GetRowHandleOfRow(oldRow) : -1;
                if (handle < 0) handle = oldHandle >= 0 && oldHandle < count ? oldHandle : 0;
                SetFocusedRowCore(handle, false, oldHandle != handle || !ReferenceEquals(oldRow, GetRow(handle)));
            }
            if (count != lastRowCount)
            {
                lastRowCount = count;
                RowCountChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void BindList()
        {
            if (boundList != null) boundList.ListChanged -= BoundList_ListChanged;
            boundList = null;
            object source = DataSource;
            string member = GridControl?.DataMember ?? string.Empty;
            list = null;
            properties = null;
            if (source == null) return;
            try
            {
                list = ListBindingHelper.GetList(source, member) as IList;
            }
            catch (ArgumentException)
            {
                list = null;
            }
            if (list == null && source is IEnumerable en && !(source is string))
                list = en.Cast<object>().ToList();
            if (list == null) return;
            properties = ListBindingHelper.GetListItemProperties(list);
            boundList = list as IBindingList;
            if (boundList != null) boundList.ListChanged += BoundList_ListChanged;
            if (columns.Count == 0 && optionsBehavior.AutoPopulateColumns) PopulateColumnsCore();
        }

        private void BoundList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (inListChanged || IsLockUpdate) return;
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                OnRowsChanged();
                return;
            }
            inListChanged = true;
            try
            {
                if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                    || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                    properties = ListBindingHelper.GetListItemProperties(list);
                var control = HostControl;
                if (control != null && control.InvokeRequired) control.BeginInvoke(new Action(RefreshData));
                else RefreshData();
            }
            finally
            {
                inListChanged = false;
            }
        }

        /// <summary>
        /// In this stub, rows are only dropped when they are deleted or detached, and then sorted.
        /// No column filter or find text is applied, and ColumnFilterChanged is never raised.
        /// DevExpress hides rows that fail the active filter and raises that event when the filter
        /// changes.
        /// </summary>
        private void BuildOrder()
        {
            var result = new List<int>();
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] is DataRowView drv && (drv.Row.RowState == DataRowState.Deleted || drv.Row.RowState == DataRowState.Detached) && !drv.IsNew)
                        continue;
                    result.Add(i);
                }
                var sorts = sortInfo.Where(s => s.Column != null && s.SortOrder != ColumnSortOrder.None).ToList();
                if (sorts.Count > 0)
                {
                    var keyed = result.Select(i => new { Index = i, Keys = sorts.Select(s => GetListValue(i, s.Column)).ToArray() }).ToList();
                    keyed.Sort((a, b) =>
                    {
                        for (int k = 0; k < sorts.Count; k++)
                        {
                            int c = CompareValues(a.Keys[k], b.Keys[k]);
                            if (sorts[k].SortOrder == ColumnSortOrder.Descending) c = -c;
                            if (c != 0) return c;
                        }
                        return a.Index.CompareTo(b.Index);
                    });
                    result = keyed.Select(k => k.Index).ToList();
                }
            }
            order = result;
        }

        private static int CompareValues(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null) return b == null ? 0 : -1;
            if (b == null) return 1;
            if (a.GetType() == b.GetType() && a is IComparable ca) return ca.CompareTo(b);
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        private static bool IsNumber(object o)
        {
            return o is int || o is long || o is short || o is byte || o is double || o is float || o is decimal || o is uint || o is ulong || o is ushort || o is sbyte;
        }

        /// <summary>Creates a visible column for each field of the data source.</summary>
        public void PopulateColumns()
        {
            if (list == null) BindList();
            columns.Clear();
            PopulateColumnsCore();
            OnLayoutChanged();
        }

        public void PopulateColumns(object dataSource)
        {
            var props = ListBindingHelper.GetListItemProperties(dataSource);
            columns.Clear();
            AddColumns(props);
            OnLayoutChanged();
        }

        private void PopulateColumnsCore()
        {
            if (properties != null) AddColumns(properties);
        }

        private void AddColumns(PropertyDescriptorCollection props)
        {
            var created = new List<GridColumn>();
            foreach (PropertyDescriptor pd in props)
            {
                if (!pd.IsBrowsable || typeof(IList).IsAssignableFrom(pd.PropertyType) && pd.PropertyType != typeof(byte[])) continue;
                var column = new GridColumn { FieldName = pd.Name, Caption = pd.DisplayName ?? pd.Name, Name = "col" + pd.Name };
                created.Add(column);
            }
            columns.AddRange(created.ToArray());
            foreach (var column in created) column.Visible = true;
        }

        private PropertyDescriptor FindProperty(string fieldName)
        {
            if (properties == null || string.IsNullOrEmpty(fieldName)) return null;
            return properties.Find(fieldName, false) ?? properties.Find(fieldName, true);
        }

        /// <summary>The type of a column's field, or object when the data source has no such field.</summary>
        internal Type GetColumnType(GridColumn column)
        {
            if (properties == null) BindList();
            var pd = FindProperty(column.FieldName);
            if (pd == null) return typeof(object);
            return Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
        }

        internal int GetColumnHandle(GridColumn column)
        {
            if (properties == null) BindList();
            if (properties == null) return -1;
            for (int i = 0; i < properties.Count; i++)
                if (properties[i].Name == column.FieldName) return i;
            return -1;
        }

        private object GetListValue(int listIndex, GridColumn column)
        {
            if (list == null || listIndex < 0 || listIndex >= list.Count || column == null) return null;
            var pd = FindProperty(column.FieldName);
            object row = list[listIndex];
            if (pd != null) return pd.GetValue(row);
            return GetUnboundValue(row, column);
        }

        private readonly Dictionary<object, Dictionary<GridColumn, object>> unboundValues = new Dictionary<object, Dictionary<GridColumn, object>>();

        private object GetUnboundValue(object row, GridColumn column)
        {
            if (row == null) return null;
            Dictionary<GridColumn, object> values;
            object value;
            return unboundValues.TryGetValue(row, out values) && values.TryGetValue(column, out value) ? value : null;
        }

        private void SetUnboundValue(object row, GridColumn column, object value)
        {
            if (row == null) return;
            Dictionary<GridColumn, object> values;
            if (!unboundValues.TryGetValue(row, out values)) unboundValues[row] = values = new Dictionary<GridColumn, object>();
            values[column] = value;
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < order.Count;
        }

        public bool IsDataRow(int rowHandle)
        {
            return IsValidRowHandle(rowHandle);
        }

        public object GetRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle) || list == null) return null;
            int index = order[rowHandle];
            return index < list.Count ? list[index] : null;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            return (GetRow(rowHandle) as DataRowView)?.Row;
        }

        /// <summary>The index in the data source of the row with the handle, or -1.</summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? order[rowHandle] : -1;
        }

        /// <summary>The handle of the row at the index in the data source.</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            int handle = order.IndexOf(dataSourceIndex);
            return handle < 0 ? GridControl.InvalidRowHandle : handle;
        }

        private int GetRowHandleOfRow(object row)
        {
            if (list == null || row == null) return -1;
            for (int h = 0; h < order.Count; h++)
            {
                object r = list[order[h]];
                if (ReferenceEquals(r, row) || r is DataRowView a && row is DataRowView b && a.Row == b.Row) return h;
            }
            return -1;
        }

        /// <summary>The handle of the row that holds the object, or InvalidRowHandle.</summary>
        public int FindRow(object row)
        {
            int h = GetRowHandleOfRow(row);
            return h < 0 ? GridControl.InvalidRowHandle : h;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return IsValidRowHandle(rowHandle) ? GetListValue(order[rowHandle], column) : null;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var column = columns.ColumnByFieldName(fieldName);
            if (column != null) return GetRowCellValue(rowHandle, column);
            var pd = FindProperty(fieldName);
            object row = GetRow(rowHandle);
            return pd != null && row != null ? pd.GetValue(row) : null;
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return GetDisplayText(rowHandle, column, GetRowCellValue(rowHandle, column));
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            var column = columns.ColumnByFieldName(fieldName);
            return column == null ? Convert.ToString(GetRowCellValue(rowHandle, fieldName)) : GetRowCellDisplayText(rowHandle, column);
        }

        public object GetFocusedRowCellValue(GridColumn column)
        {
            return GetRowCellValue(focusedRowHandle, column);
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            return GetRowCellValue(focusedRowHandle, fieldName);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValidRowHandle(rowHandle) || column == null) return;
            object row = GetRow(rowHandle);
            var pd = FindProperty(column.FieldName);
            object stored = value;
            if (pd != null)
            {
                if (pd.IsReadOnly) return;
                stored = ConvertValue(value, pd.PropertyType);
                CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, stored));
                inListChanged = true;
                try
                {
                    pd.SetValue(row, stored);
                    if (row is DataRowView drv && drv.IsEdit) drv.EndEdit();
                }
                finally
                {
                    inListChanged = false;
                }
            }
            else
            {
                CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
                SetUnboundValue(row, column, value);
            }
            OnRowsChanged();
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, stored));
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            SetRowCellValue(rowHandle, columns.ColumnByFieldName(fieldName), value);
        }

        public void SetFocusedRowCellValue(GridColumn column, object value)
        {
            SetRowCellValue(focusedRowHandle, column, value);
        }

        public void SetFocusedRowCellValue(string fieldName, object value)
        {
            SetRowCellValue(focusedRowHandle, fieldName, value);
        }

        private static object ConvertValue(object value, Type type)
        {
            if (value == null || value is DBNull)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? (value is DBNull && type == typeof(object) ? value : Activator.CreateInstance(type)) : (type == typeof(object) ? value : null);
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return value;
            try
            {
                if (target.IsEnum) return value is string s ? Enum.Parse(target, s) : Enum.ToObject(target, value);
                return Convert.ChangeType(value, target, System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return value;
            }
        }

        /// <summary>The text a cell shows: the column's format, then CustomColumnDisplayText.</summary>
        internal string GetDisplayText(int rowHandle, GridColumn column, object value)
        {
            string text = column.DisplayFormat.GetDisplayText(value);
            if (value is bool b && column.DisplayFormat.FormatString.Length == 0) text = b ? "True" : "False";
            if (CustomColumnDisplayText != null)
            {
                var e = new CustomColumnDisplayTextEventArgs(column, value, text, GetDataSourceRowIndex(rowHandle), rowHandle);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        internal bool HasCustomDisplayText { get { return CustomColumnDisplayText != null; } }

        public void DeleteRow(int rowHandle)
        {
            DeleteRows(new[] { rowHandle });
        }

        public virtual void DeleteSelectedRows()
        {
            DeleteRows(GetSelectedRows());
        }

        private void DeleteRows(IEnumerable<int> handles)
        {
            var indexes = handles.Where(IsValidRowHandle).Select(h => order[h]).Distinct().OrderByDescending(i => i).ToList();
            if (indexes.Count == 0 || list == null) return;
            inListChanged = true;
            try
            {
                foreach (int i in indexes)
                {
                    if (list[i] is DataRowView drv) drv.Delete();
                    else if (!list.IsFixedSize && !list.IsReadOnly) list.RemoveAt(i);
                }
            }
            finally
            {
                inListChanged = false;
            }
            RefreshData();
        }

        /// <summary>Adds a new row to the data source and focuses it.</summary>
        public virtual void AddNewRow()
        {
            if (list == null) BindList();
            if (list == null) return;
            inListChanged = true;
            object added = null;
            try
            {
                if (list is IBindingList bl && bl.AllowNew)
                {
                    added = bl.AddNew();
                    if (added is DataRowView drv) drv.EndEdit();
                }
                else if (!list.IsFixedSize && !list.IsReadOnly)
                {
                    Type itemType = ListBindingHelper.GetListItemType(list);
                    if (itemType != null && itemType.GetConstructor(Type.EmptyTypes) != null)
                    {
                        added = Activator.CreateInstance(itemType);
                        list.Add(added);
                    }
                }
            }
            finally
            {
                inListChanged = false;
            }
            RefreshData();
            if (added != null) FocusedRowHandle = FindRow(added);
        }

        #endregion

        #region sorting

        internal void OnColumnSortChanged(GridColumn column)
        {
            var existing = sortInfo.FirstOrDefault(s => s.Column == column);
            if (existing != null) sortInfo.Remove(existing);
            if (column.SortOrder != ColumnSortOrder.None) sortInfo.Insert(0, new GridColumnSortInfo(column, column.SortOrder));
        }

        internal void OnSortInfoChanged()
        {
            foreach (var c in columns) c.SetSortOrderSilently(ColumnSortOrder.None);
            foreach (var s in sortInfo) s.Column?.SetSortOrderSilently(s.SortOrder);
            if (!IsLockUpdate) RefreshData();
        }

        public void ClearSorting()
        {
            sortInfo.Clear();
        }

        #endregion

        #region focus

        public override int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set { SetFocusedRowCore(IsValidRowHandle(value) ? value : (order.Count > 0 && value >= order.Count ? order.Count - 1 : GridControl.InvalidRowHandle), false); }
        }

        public object FocusedRowObject { get { return GetRow(focusedRowHandle); } }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set
            {
                focusedColumn = value;
                OnFocusedCellChangedByCode();
            }
        }

        internal void SetFocusedColumnFromUi(GridColumn column)
        {
            focusedColumn = column;
        }

        /// <summary>Moves the focus to a row; fromUi tells the host control already shows it.</summary>
        internal void SetFocusedRowCore(int handle, bool fromUi, bool force = false)
        {
            int prev = focusedRowHandle;
            focusedRowHandle = handle;
            if (!fromUi) OnFocusedCellChangedByCode();
            if (prev != handle || force)
            {
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, handle));
                FocusedRowObjectChanged?.Invoke(this, new FocusedRowObjectChangedEventArgs(handle, GetRow(handle)));
            }
        }

        public void FocusInvalidRow()
        {
            SetFocusedRowCore(GridControl.InvalidRowHandle, false);
        }

        public object GetFocusedRow()
        {
            return GetRow(focusedRowHandle);
        }

        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(focusedRowHandle);
        }

        public int GetFocusedDataSourceRowIndex()
        {
            return GetDataSourceRowIndex(focusedRowHandle);
        }

        public string GetFocusedDisplayText()
        {
            return focusedColumn == null ? string.Empty : GetRowCellDisplayText(focusedRowHandle, focusedColumn);
        }

        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = order.Count - 1; }
        public void MoveNext() { if (focusedRowHandle + 1 < order.Count) FocusedRowHandle = focusedRowHandle + 1; }
        public void MovePrev() { if (focusedRowHandle > 0) FocusedRowHandle = focusedRowHandle - 1; }

        #endregion

        #region selection

        public abstract int[] GetSelectedRows();

        public abstract void SelectRow(int rowHandle);

        public abstract void UnselectRow(int rowHandle);

        public abstract override void ClearSelection();

        public virtual void SelectAll()
        {
            for (int h = 0; h < RowCount; h++) SelectRow(h);
        }

        public bool IsRowSelected(int rowHandle)
        {
            return Array.IndexOf(GetSelectedRows(), rowHandle) >= 0;
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        internal void RaiseSelectionChanged(CollectionChangeAction action, int rowHandle)
        {
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(action, rowHandle));
        }

        #endregion

        #region editing

        public abstract void ShowEditor();

        public virtual void HideEditor() { }

        public virtual void CloseEditor() { }

        public virtual bool PostEditor() { CloseEditor(); return true; }

        public virtual bool ValidateEditor() { CloseEditor(); return true; }

        public virtual void UpdateCurrentRow() { CloseEditor(); }

        internal bool RaiseShowingEditor()
        {
            var e = new CancelEventArgs();
            ShowingEditor?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void RaiseShownEditor() { ShownEditor?.Invoke(this, EventArgs.Empty); }

        internal void RaiseHiddenEditor() { HiddenEditor?.Invoke(this, EventArgs.Empty); }

        internal DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs RaiseValidatingEditor(object value)
        {
            var e = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(value);
            ValidatingEditor?.Invoke(this, e);
            return e;
        }

        /// <summary>True when cells of the column may be edited.</summary>
        internal bool CanEditColumn(GridColumn column)
        {
            return optionsBehavior.Editable && !optionsBehavior.ReadOnly && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly;
        }

        #endregion

        /// <summary>Called after the rows were read again.</summary>
        internal abstract void OnRowsRebuilt();

        /// <summary>Called when values of shown rows changed.</summary>
        internal abstract void OnRowsChanged();

        /// <summary>Shows the focused row and column in the host control.</summary>
        internal abstract void OnFocusedCellChangedByCode();

        internal virtual void OnColumnsChanged()
        {
            OnLayoutChanged();
        }

        internal virtual void OnColumnChanged(GridColumn column)
        {
            OnLayoutChanged();
        }
    }
}
