/*
 * Shows the perimeter or distance and, for polygons, the area of the feature held by the manager.
 * Each measurement is computed once into a raw field (dlength, darea) and then scaled into the
 * text box by the unit chosen in its combo box. Changing the measure type re-measures the
 * geometry, while changing the unit only rescales the stored value. The host refreshes both values
 * by calling Selected, and the Load handler also computes them once.
 */
using DevExpress.XtraEditors;
using System;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Analysis;
using DalnoLin.Data;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Core.Scene;

namespace GarneVex.Features.UserControl {
    public partial class CtrlPoint3DPositioning : XtraUserControl, IFeaturesUc {
        /// <summary>
        /// Its TxFtureNode.Fture.Geometry is what both measurements read on every refresh.
        /// </summary>
        private BaseGeometryCtrls _manager;
        private TxSceneControl _globeControl;
        /// <summary>
        /// Raw area from AreaMeasure; index 3 of cobArea scales it by 1, so it is read as square
        /// meters.
        /// </summary>
        private double darea; //面积
        private double dlength; //周长
        /// <summary>
        /// InitializeComponent must run before the point-geometry branch, which changes
        /// designer-created controls. For a point, the area panel is hidden, the group is shrunk to
        /// 60% (96 to 57 pixels) and the two length types are relabelled as distances.
        /// </summary>
        public CtrlPoint3DPositioning(BaseGeometryCtrls manager, TxSceneControl globeControl) {
            this._manager = manager;
            this._globeControl = globeControl;
            InitializeComponent();
            if (manager.TxFtureNode.Fture.Geometry.Type == GeometryType.Point) {
                panelArea.Visible = false;
                groupControl2.Height = (int)(groupControl2.Height * 0.6);
                cbxLengthType.Properties.Items.Clear();
                cbxLengthType.Properties.Items.Add("投影距离");
                cbxLengthType.Properties.Items.Add("空间距离");
            }
        }
        /// <summary>
        /// Setting each index away from the designer's unset state raises SelectedIndexChanged, so
        /// both values are measured as soon as the control loads.
        /// </summary>
        private void CtrlPoint3DPositioning_Load(object sender, EventArgs e) {
            this.cbxAreaType.SelectedIndex = 0;
            this.cbxLengthType.SelectedIndex = 0;
        }
        #region IFeaturesUc 接口函数
        public bool GetValidate() {
            return true;
        }
        public void RefreshManager(BaseGeometryCtrls manager) { }
        /// <summary>
        /// Length goes first; UpdateArea does nothing unless the geometry is a polygon.
        /// </summary>
        public void Selected() {
            UpdateLength();
            UpdateArea();
        }
        /// <summary>
        /// For any other geometry, darea and txtArea are left unchanged.
        /// </summary>
        private void UpdateArea() {
            if (_manager.TxFtureNode.Fture.Geometry.Type == GeometryType.Polygon) {
                var polygon = _manager.TxFtureNode.Fture.Geometry as PolygonGeometry;
                var areameasure = new AreaMeasure();
                // Index 1 maps to Sphere, and every other index, including -1, maps to Space.
                MeasureMode mode = cbxAreaType.SelectedIndex == 1 ? MeasureMode.Sphere : MeasureMode.Space;
                darea = areameasure.CalculatePolygonArea(polygon, mode);
                SetAreahUnit();
            }
        }
        /// <summary>
        /// Each case index matches the order of the cobArea items. With no selection (-1), val
        /// stays 0 and "0" is shown.
        /// </summary>
        private void SetAreahUnit() {
            double val = 0;
            switch (cobArea.SelectedIndex) {
                case 0:
                    val = System.Math.Round(darea * 1000000, 0);
                    break;
                case 1:
                    val = System.Math.Round(darea * 10000, 1);
                    break;
                case 2:
                    val = System.Math.Round(darea * 100, 2);
                    break;
                case 3:
                    val = System.Math.Round(darea * 1, 3);
                    break;
                case 4:
                    val = System.Math.Round(darea / 1000000, 6);
                    break;
                case 5:
                    val = System.Math.Round(darea / 666.666667, 6);
                    break;
                case 6:
                    val = System.Math.Round(darea * 1550.0031, 1);
                    break;
                case 7:
                    val = System.Math.Round(darea * 10.7639104, 2);
                    break;
                case 8:
                    val = System.Math.Round(darea / 2589988.11, 9);
                    break;
                case 9:
                    val = System.Math.Round(darea / 4046.856, 6);
                    break;
                case 10:
                    val = System.Math.Round(darea * 1.19599005, 3);
                    break;
            }
            txtArea.Text = val.ToString();
        }
        /// <summary>
        /// A point keeps the new empty PolylineGeometry, so the distance measure gets a line with
        /// no positions set.
        /// </summary>
        private void UpdateLength() {
            PolylineGeometry polyline = new PolylineGeometry();
            if (_manager.TxFtureNode.Fture.Geometry is PolylineGeometry geometry) {
                polyline = geometry;
            } else if (_manager.TxFtureNode.Fture.Geometry is PolygonGeometry polygon) {
                // The ring is closed by appending a copy of its first position so that the closing
                // edge counts in the perimeter. An empty ring throws at points[0].
                var points = polygon.Hierarchy.Positions.ToList();
                var pt0 = points[0];
                points.Add(new GeoPoint(pt0.Longitude, pt0.Latitude, pt0.Height));
                polyline.Positions = points.ToArray();
            }
            var measure = new DistanceMeasure();
            MeasureMode mode = cbxLengthType.SelectedIndex == 1 ? MeasureMode.Sphere : MeasureMode.Space;
            dlength = measure.CalculatePolylineLength(polyline, mode);
            SetLengthUnit();
        }
        /// <summary>
        /// Each case index matches the order of the cobLength items. For example, with dlength
        /// 1234.5678, index 4 gives 1.234568 and index 0 gives 1234568.
        /// </summary>
        private void SetLengthUnit() {
            double val = 0;
            switch (cobLength.SelectedIndex) {
                case 0:
                    val = System.Math.Round(dlength * 1000, 0);
                    break;
                case 1:
                    val = System.Math.Round(dlength * 100, 1);
                    break;
                case 2:
                    val = System.Math.Round(dlength * 10, 2);
                    break;
                case 3:
                    val = System.Math.Round(dlength * 1, 3);
                    break;
                case 4:
                    val = System.Math.Round(dlength / 1000, 6);
                    break;
                case 5:
                    val = System.Math.Round(dlength / 500, 6);
                    break;
                case 6:
                    val = System.Math.Round(dlength * 39.3700787, 2);
                    break;
                case 7:
                    val = System.Math.Round(dlength * 3.2808399, 3);
                    break;
                case 8:
                    val = System.Math.Round(dlength / 1609.344, 6);
                    break;
                case 9:
                    val = System.Math.Round(dlength * 1.0936133, 3);
                    break;
            }
            txtLength.Text = val.ToString();
        }
        public void UnSelected() { }
        public void BtnCancel() { }
        public void BtnOk() { }
        #endregion
        /// <summary>
        /// A change of type needs a new measurement, not just a rescale.
        /// </summary>
        private void cbxLengthType_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateLength();
        }

        private void cbxAreaType_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateArea();
        }

        /// <summary>
        /// A change of unit reuses the stored dlength without measuring again.
        /// </summary>
        private void cobLength_SelectedIndexChanged(object sender, EventArgs e) {
            SetLengthUnit();
        }

        private void cobArea_SelectedIndexChanged(object sender, EventArgs e) {
            SetAreahUnit();
        }
    }
}
