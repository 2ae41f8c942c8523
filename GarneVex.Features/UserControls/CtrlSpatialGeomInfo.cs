// Missing from program G's feature plug-in: the length/area line under FrmFeatureEdit, written from FrmFeatureEdit.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Analysis;
using DalnoLin.Data;
using DevExpress.XtraEditors;
using GarneVex.Features.Class.AdvanceStyle;

namespace GarneVex.Features.UserControls
{
    /// <summary>
    /// Shows the length of a line, or the perimeter and area of a polygon, measured on the ellipsoid. The values are
    /// measured again whenever the control is shown or refreshed.
    /// </summary>
    public class CtrlSpatialGeomInfo : XtraUserControl
    {
        private BaseGeometryCtrls _manager;
        private readonly LabelControl labelInfo = new LabelControl();
        private readonly DistanceMeasure distanceMeasure = new DistanceMeasure();
        private readonly AreaMeasure areaMeasure = new AreaMeasure();

        public CtrlSpatialGeomInfo(BaseGeometryCtrls manager)
        {
            _manager = manager;
            labelInfo.Location = new Point(12, 12);
            labelInfo.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            Controls.Add(labelInfo);
            Size = new Size(400, 40);
            Load += (s, e) => RefreshInfo();
            VisibleChanged += (s, e) => { if (Visible) RefreshInfo(); };
        }

        /// <summary>Measures the feature's geometry again and shows the result.</summary>
        public void RefreshInfo()
        {
            labelInfo.Text = Describe(_manager?.TxFtureNode?.Fture?.Geometry);
        }

        private string Describe(Geometry geometry)
        {
            if (geometry is PolylineGeometry polyline)
            {
                return "长度：" + FormatLength(distanceMeasure.CalculatePolylineLength(polyline, MeasureMode.Sphere));
            }
            if (geometry is PolygonGeometry polygon)
            {
                var ring = polygon.Hierarchy.Positions ?? new GeoPoint[0];
                double perimeter = 0;
                if (ring.Length > 1)
                {
                    var closed = ring.Concat(new[] { ring[0] }).ToArray();
                    perimeter = distanceMeasure.CalculatePolylineLength(new PolylineGeometry(closed), MeasureMode.Sphere);
                }
                double area = areaMeasure.CalculatePolygonArea(polygon, MeasureMode.Sphere);
                return "周长：" + FormatLength(perimeter) + "    面积：" + FormatArea(area);
            }
            return string.Empty;
        }

        private static string FormatLength(double meters)
        {
            return meters >= 1000 ? (meters / 1000).ToString("0.###") + " 千米" : meters.ToString("0.##") + " 米";
        }

        private static string FormatArea(double squareMeters)
        {
            return squareMeters >= 1000000 ? (squareMeters / 1000000).ToString("0.###") + " 平方千米" : squareMeters.ToString("0.##") + " 平方米";
        }
    }
}
