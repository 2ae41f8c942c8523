// Stand-in for DevExpress.XtraGrid.GridControl (DevExpress is not served): a control that shows its DataSource through its MainView (a DataGridView or ListView inside).
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        /// <summary>The handle of no row.</summary>
        public const int InvalidRowHandle = -2147483648;
        public const int NewItemRowHandle = -2147483647;
        public const int AutoFilterRowHandle = -2147483646;

        private object dataSource;
        private string dataMember = string.Empty;
        private BaseView mainView;
        private int initCount;
        private readonly ViewRepositoryCollection viewCollection;
        private readonly DevExpress.XtraEditors.Repository.RepositoryItemCollection repositoryItems = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        private readonly GridControlNavigator embeddedNavigator = new GridControlNavigator();

        public GridControl()
        {
            viewCollection = new ViewRepositoryCollection(this);
            SetStyle(ControlStyles.Selectable, false);
            Size = new Size(400, 200);
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource is BindingSource oldBs) oldBs.ListChanged -= BindingSource_ListChanged;
                dataSource = value;
                if (dataSource is BindingSource bs) bs.ListChanged += BindingSource_ListChanged;
                if (initCount == 0) mainView?.OnDataSourceChanged();
                DataSourceChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void BindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset && initCount == 0) mainView?.RefreshData();
        }

        public event EventHandler DataSourceChanged;

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? string.Empty; if (initCount == 0) mainView?.OnDataSourceChanged(); }
        }

        /// <summary>The view the grid shows.</summary>
        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value) return;
                if (mainView != null && mainView.HostControl != null) Controls.Remove(mainView.HostControl);
                mainView = value;
                if (mainView != null)
                {
                    if (!viewCollection.Contains(mainView)) viewCollection.Add(mainView);
                    if (mainView.GridControl != this) mainView.GridControl = this;
                    var host = mainView.HostControl;
                    host.Dock = DockStyle.Fill;
                    Controls.Add(host);
                    if (initCount == 0) mainView.OnDataSourceChanged();
                }
            }
        }

        /// <summary>The view the grid shows (the grid has no detail views).</summary>
        public BaseView FocusedView
        {
            get { return mainView; }
            set { if (value != null) MainView = value; }
        }

        public BaseView DefaultView { get { return mainView; } }

        public ViewRepositoryCollection ViewCollection { get { return viewCollection; } }

        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }

        public GridControlNavigator EmbeddedNavigator { get { return embeddedNavigator; } }

        public bool UseEmbeddedNavigator { get; set; }

        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }

        public bool ShowOnlyPredefinedDetails { get; set; }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
            {
                mainView?.OnLayoutChanged();
                mainView?.OnDataSourceChanged();
            }
        }

        /// <summary>Makes the view read the data source now.</summary>
        public void ForceInitialize()
        {
            if (!IsHandleCreated) CreateControl();
            mainView?.RefreshData();
        }

        /// <summary>Reads the data source again and shows its rows.</summary>
        public void RefreshDataSource()
        {
            mainView?.RefreshData();
        }

        public void BeginUpdate()
        {
            mainView?.BeginUpdate();
        }

        public void EndUpdate()
        {
            mainView?.EndUpdate();
        }

        /// <summary>The view under a point of the grid's client area.</summary>
        public BaseView GetViewAt(Point point)
        {
            return ClientRectangle.Contains(point) ? mainView : null;
        }

        /// <summary>Writes the shown rows and visible columns as comma separated values.</summary>
        public void ExportToCsv(string filePath)
        {
            var view = mainView as ColumnView;
            var sb = new StringBuilder();
            if (view != null)
            {
                var cols = view.Columns.VisibleColumns;
                sb.AppendLine(string.Join(",", cols.Select(c => CsvField(c.GetCaption()))));
                for (int h = 0; h < view.RowCount; h++)
                    sb.AppendLine(string.Join(",", cols.Select(c => CsvField(view.GetRowCellDisplayText(h, c)))));
            }
            File.WriteAllText(filePath, sb.ToString(), new UTF8Encoding(true));
        }

        /// <summary>Writes the shown rows and visible columns as an Excel 2007 workbook.</summary>
        public void ExportToXlsx(string filePath)
        {
            var view = mainView as ColumnView;
            var rows = new System.Collections.Generic.List<string[]>();
            if (view != null)
            {
                var cols = view.Columns.VisibleColumns;
                rows.Add(cols.Select(c => c.GetCaption()).ToArray());
                for (int h = 0; h < view.RowCount; h++)
                    rows.Add(cols.Select(c => view.GetRowCellDisplayText(h, c)).ToArray());
            }
            XlsxWriter.Write(filePath, rows);
        }

        private static string CsvField(string s)
        {
            s = s ?? string.Empty;
            return s.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
        }

        internal void RaiseClick(EventArgs e) { OnClick(e); }
        internal void RaiseDoubleClick(EventArgs e) { OnDoubleClick(e); }
        internal void RaiseMouseDown(MouseEventArgs e) { OnMouseDown(e); }
        internal void RaiseMouseUp(MouseEventArgs e) { OnMouseUp(e); }
        internal void RaiseMouseMove(MouseEventArgs e) { OnMouseMove(e); }
        internal void RaiseMouseLeave(EventArgs e) { OnMouseLeave(e); }
        internal void RaiseKeyDown(KeyEventArgs e) { OnKeyDown(e); }
        internal void RaiseKeyUp(KeyEventArgs e) { OnKeyUp(e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { OnKeyPress(e); }

        /// <summary>
        /// Like a real grid, which binds its data source when it is first shown (its Load), the rows are read again
        /// then: a plain list filled after it was bound shows its rows without a RefreshDataSource.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            BeginInvoke(new Action(() => { if (!IsDisposed && initCount == 0) mainView?.RefreshData(); }));
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var view in viewCollection.ToList()) view.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
