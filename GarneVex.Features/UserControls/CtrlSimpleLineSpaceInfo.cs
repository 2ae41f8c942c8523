// Missing from program G's feature plug-in: the "空间信息" page of a line or polygon (its vertices), written from
// FrmFeatureEdit, FrmFeatureDynamicRoute and PointRoute.
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using DevExpress.XtraEditors;
using GarneVex.Features.Class.AdvanceStyle;

namespace GarneVex.Features.UserControls
{
    /// <summary>
    /// The vertices of a polyline or of a polygon's outer ring, one row each (longitude, latitude, height). A changed
    /// cell moves that vertex of the feature at once and is reported through the callback given; 取消 restores the
    /// geometry the page was loaded with.
    /// </summary>
    public class CtrlSimpleLineSpaceInfo : XtraUserControl, IFeaturesUc
    {
        private BaseGeometryCtrls _manager;
        private Feature _feature;
        private readonly Action<Feature> _linePointChanged;
        private readonly DataGridView grid = new DataGridView();
        private readonly DataTable table = new DataTable();
        private Geometry originalGeometry;
        private bool loading;

        public CtrlSimpleLineSpaceInfo(BaseGeometryCtrls manager)
            : this(manager?.TxFtureNode?.Fture, null)
        {
            _manager = manager;
        }

        public CtrlSimpleLineSpaceInfo(Feature feature, Action<Feature> linePointChanged = null)
        {
            _feature = feature;
            _linePointChanged = linePointChanged;
            table.Columns.Add("序号", typeof(int));
            table.Columns.Add("经度", typeof(double));
            table.Columns.Add("纬度", typeof(double));
            table.Columns.Add("高度", typeof(double));
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.DataSource = table;
            Controls.Add(grid);
            Size = new Size(360, 260);
            grid.DataBindingComplete += (s, e) =>
            {
                if (grid.Columns.Count > 0) grid.Columns[0].ReadOnly = true;
            };
            Load += (s, e) => LoadPoints();
            table.ColumnChanged += Table_ColumnChanged;
        }

        /// <summary>Hides the height column (for routes whose height is not edited here).</summary>
        public void SetAltHide()
        {
            if (grid.Columns.Contains("高度"))
                grid.Columns["高度"].Visible = false;
            else
                grid.DataBindingComplete += (s, e) => { if (grid.Columns.Contains("高度")) grid.Columns["高度"].Visible = false; };
        }

        private static GeoPoint[] GetPoints(Geometry geometry)
        {
            if (geometry is PolylineGeometry polyline) return polyline.Positions;
            if (geometry is PolygonGeometry polygon) return polygon.Hierarchy.Positions ?? new GeoPoint[0];
            return new GeoPoint[0];
        }

        private void LoadPoints()
        {
            originalGeometry = _feature?.Geometry?.Clone();
            loading = true;
            try
            {
                table.Rows.Clear();
                var points = GetPoints(_feature?.Geometry);
                for (int i = 0; i < points.Length; i++)
                {
                    table.Rows.Add(i + 1, points[i].Longitude, points[i].Latitude, points[i].Height);
                }
            }
            finally
            {
                loading = false;
            }
        }

        private void Table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (loading || _feature == null) return;
            var points = table.Rows.Cast<DataRow>()
                .Select(r => new GeoPoint(Convert.ToDouble(r["经度"]), Convert.ToDouble(r["纬度"]), Convert.ToDouble(r["高度"])))
                .ToArray();
            SetPoints(points);
        }

        private void SetPoints(GeoPoint[] points)
        {
            var geometry = _feature.Geometry;
            if (geometry is PolylineGeometry polyline)
            {
                polyline.Positions = points;
            }
            else if (geometry is PolygonGeometry polygon)
            {
                var hierarchy = polygon.Hierarchy;
                hierarchy.Positions = points;
                polygon.Hierarchy = hierarchy;
            }
            else
            {
                return;
            }
            _feature.Geometry = geometry;
            _linePointChanged?.Invoke(_feature);
        }

        /// <summary>Shows and edits <paramref name="feature"/> from now on (e.g. a route that was replaced).</summary>
        public void UpdateFeature(Feature feature)
        {
            _feature = feature;
            LoadPoints();
        }

        /// <summary>Same as <see cref="UpdateFeature"/>: binds the page to the line <paramref name="featureLine"/>.</summary>
        public void SetFeatureLine(Feature featureLine)
        {
            UpdateFeature(featureLine);
        }

        public bool GetValidate()
        {
            return true;
        }

        public void BtnCancel()
        {
            if (_feature == null || originalGeometry == null) return;
            _feature.Geometry = originalGeometry;
            _linePointChanged?.Invoke(_feature);
        }

        public void BtnOk()
        {
            originalGeometry = _feature?.Geometry?.Clone();
        }

        public void RefreshManager(BaseGeometryCtrls manager)
        {
            _manager = manager;
            _feature = manager?.TxFtureNode?.Fture;
            LoadPoints();
        }

        public void Selected()
        {
            LoadPoints();
        }

        public void UnSelected()
        {
        }
    }
}
