// Stand-in for DevExpress.XtraTreeList.Columns.TreeListColumn (DevExpress is not served): a TreeList column showing a field of the nodes.
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : System.ComponentModel.Component
    {
        private string fieldName = string.Empty;
        private string caption = string.Empty;
        private bool visible;
        private int visibleIndex = -1;
        private int width = 100;
        private int minWidth = 20;
        private RepositoryItem columnEdit;
        private RepositoryItem defaultEdit;

        public TreeListColumn()
        {
            OptionsColumn.Changed += (s, e) => OnChanged();
            AppearanceCell.Changed += (s, e) => OnChanged();
        }

        public TreeList TreeList { get; internal set; }

        public string Name { get; set; } = string.Empty;

        public object Tag { get; set; }

        public string FieldName { get { return fieldName; } set { fieldName = value ?? string.Empty; OnChanged(); } }

        public string Caption { get { return caption; } set { caption = value ?? string.Empty; OnChanged(); } }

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
                if (TreeList != null) TreeList.Columns.SetVisibleIndex(this, value ? int.MaxValue : -1);
                else { visible = value; visibleIndex = value ? int.MaxValue : -1; }
                OnChanged();
            }
        }

        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                if (TreeList != null) TreeList.Columns.SetVisibleIndex(this, value);
                else { visibleIndex = value; visible = value >= 0; }
                OnChanged();
            }
        }

        internal int RawVisibleIndex { get { return visibleIndex; } }

        internal void SetVisibleState(bool isVisible, int index)
        {
            visible = isVisible;
            visibleIndex = isVisible ? index : -1;
        }

        public int AbsoluteIndex { get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); } }

        public int Width { get { return width; } set { width = value; OnChanged(); } }

        public int MinWidth { get { return minWidth; } set { minWidth = value; OnChanged(); } }

        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; OnChanged(); } }

        /// <summary>The editor of the column's cells: ColumnEdit, or a text editor when none is set.</summary>
        public RepositoryItem RealColumnEdit
        {
            get
            {
                if (columnEdit != null) return columnEdit;
                // ColumnType is never consulted here: every column without a ColumnEdit gets a
                // text editor, while DevExpress picks its default editor from the column's data
                // type.
                if (defaultEdit == null) defaultEdit = new RepositoryItemTextEdit();
                return defaultEdit;
            }
        }

        public Type ColumnType { get; set; } = typeof(object);

        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

        public FormatInfo Format { get; } = new FormatInfo();

        public void BestFit()
        {
            TreeList?.BestFitColumn(this);
        }

        private void OnChanged()
        {
            TreeList?.OnColumnsChanged();
        }

        public override string ToString()
        {
            return GetCaption();
        }
    }
}
