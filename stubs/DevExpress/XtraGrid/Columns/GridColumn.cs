// Stand-in for DevExpress.XtraGrid.Columns.GridColumn (DevExpress is not served): a view column bound to a data field by FieldName.
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : Component
    {
        private string fieldName = string.Empty;
        private string caption = string.Empty;
        private bool visible;
        private int visibleIndex = -1;
        private int width = 75;
        private int minWidth = 20;
        private int maxWidth;
        private RepositoryItem columnEdit;
        private FixedStyle fixedStyle;
        private DevExpress.Data.ColumnSortOrder sortOrder;
        private readonly OptionsColumn optionsColumn = new OptionsColumn();
        private readonly OptionsColumnFilter optionsFilter = new OptionsColumnFilter();
        private readonly AppearanceObject appearanceCell = new AppearanceObject();
        private readonly AppearanceObject appearanceHeader = new AppearanceObject();
        private readonly GridColumnImageOptions imageOptions = new GridColumnImageOptions();
        private readonly FormatInfo displayFormat = new FormatInfo();

        public GridColumn()
        {
            optionsColumn.Changed += (s, e) => OnChanged();
            appearanceCell.Changed += (s, e) => OnChanged();
            appearanceHeader.Changed += (s, e) => OnChanged();
            displayFormat.Changed += (s, e) => OnChanged();
        }

        /// <summary>The view that holds this column.</summary>
        public ColumnView View { get; internal set; }

        public string Name { get; set; } = string.Empty;

        public object Tag { get; set; }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value ?? string.Empty; OnChanged(); }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnChanged(); }
        }

        /// <summary>The caption shown in the header: Caption, or FieldName when no caption is set.</summary>
        public string GetCaption()
        {
            return string.IsNullOrEmpty(caption) ? fieldName : caption;
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                if (View != null) View.Columns.SetVisibleIndex(this, value ? int.MaxValue : -1);
                else { visible = value; visibleIndex = value ? int.MaxValue : -1; }
                OnChanged();
            }
        }

        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                if (View != null) View.Columns.SetVisibleIndex(this, value);
                else { visibleIndex = value; visible = value >= 0; }
                OnChanged();
            }
        }

        internal void SetVisibleState(bool isVisible, int index)
        {
            visible = isVisible;
            visibleIndex = isVisible ? index : -1;
        }

        internal int RawVisibleIndex { get { return visibleIndex; } }

        /// <summary>Index of the column in its view's Columns collection.</summary>
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

        public int Width
        {
            get { return width; }
            set { width = value; OnChanged(); }
        }

        public int MinWidth
        {
            get { return minWidth; }
            set { minWidth = value; OnChanged(); }
        }

        public int MaxWidth
        {
            get { return maxWidth; }
            set { maxWidth = value; OnChanged(); }
        }

        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set { columnEdit = value; OnChanged(); }
        }

        /// <summary>The editor cells of this column use: ColumnEdit, or a text editor when none is set.</summary>
        public RepositoryItem RealColumnEdit
        {
            // Without a ColumnEdit, this stub always gives a text editor, whatever the field's
            // type. DevExpress picks a default editor by the column's type, such as a check editor
            // for a Boolean field.
            get
            {
                if (columnEdit != null) return columnEdit;
                if (defaultEdit == null) defaultEdit = new RepositoryItemTextEdit();
                return defaultEdit;
            }
        }

        private RepositoryItem defaultEdit;

        /// <summary>Index of the column's field among the data source fields, or -1.</summary>
        public int ColumnHandle
        {
            get { return View == null ? -1 : View.GetColumnHandle(this); }
        }

        /// <summary>Sizes the column to its contents.</summary>
        public void BestFit()
        {
            (View as DevExpress.XtraGrid.Views.Grid.GridView)?.BestFitColumn(this);
        }

        /// <summary>The type of the values of this column's field.</summary>
        public Type ColumnType
        {
            get { return View == null ? typeof(object) : View.GetColumnType(this); }
        }

        public FixedStyle Fixed
        {
            get { return fixedStyle; }
            set { fixedStyle = value; OnChanged(); }
        }

        public DevExpress.Data.ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                sortOrder = value;
                if (View != null) View.OnColumnSortChanged(this);
            }
        }

        internal void SetSortOrderSilently(DevExpress.Data.ColumnSortOrder order)
        {
            sortOrder = order;
        }

        public OptionsColumn OptionsColumn { get { return optionsColumn; } }

        public OptionsColumnFilter OptionsFilter { get { return optionsFilter; } }

        public AppearanceObject AppearanceCell { get { return appearanceCell; } }

        public AppearanceObject AppearanceHeader { get { return appearanceHeader; } }

        public GridColumnImageOptions ImageOptions { get { return imageOptions; } }

        public FormatInfo DisplayFormat { get { return displayFormat; } }

        private void OnChanged()
        {
            View?.OnColumnChanged(this);
        }

        public override string ToString()
        {
            return GetCaption();
        }
    }
}
