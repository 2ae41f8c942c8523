// Program D's measuring page of a feature ("定位统计", missing from the tree): written from its callers,
// FrmFeatureSettings and FrmFeatureDynamicRoute, after program G's GarneVex.Features.UserControl.CtrlPoint3DPositioning.
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Globalization;
using DalnoLin.Feature.Forms;
using DalnoLin.Feature.UserControls;

namespace DalnoLin.Feature.UserControl.Point
{
    /// <summary>
    /// Where a point stands, how long a line is, and the perimeter and area of a polygon, in the chosen units.
    /// </summary>
    public class CtrlPoint3DPositioning : UCBase
    {
        private readonly GSOFeature m_Feature;
        private readonly GSOGlobeControl m_Globe;
        private ComboBoxEdit cbxLengthUnit;
        private ComboBoxEdit cbxAreaUnit;
        private TextEdit txtLength;
        private TextEdit txtArea;

        private static readonly string[] lengthUnits = { "米", "千米", "里", "英尺", "英里" };
        private static readonly double[] lengthFactors = { 1, 1.0 / 1000, 1.0 / 500, 3.2808399, 1.0 / 1609.344 };
        private static readonly string[] areaUnits = { "平方米", "平方千米", "亩", "公顷", "平方英尺" };
        private static readonly double[] areaFactors = { 1, 1.0 / 1000000, 1.0 / 666.666667, 1.0 / 10000, 10.7639104 };

        public CtrlPoint3DPositioning(GSOFeature feature, GSOGlobeControl globe)
        {
            m_Feature = feature;
            m_Globe = globe;
            Name = "CtrlPoint3DPositioning";
            Size = new System.Drawing.Size(380, 200);
            Load += (s, e) => Build();
        }

        public override void Build()
        {
            if (m_isLoaded)
                return;
            m_isLoaded = true;
            SuspendLayout();
            var rows = new FormRows(this, 96, 240);
            GSOGeometry geometry = m_Feature?.Geometry;
            if (geometry is GSOGeoPoint3D point)
            {
                GSOPoint3d pos = point.Position;
                rows.Text("经度：", pos.X.ToString("0.000000", CultureInfo.InvariantCulture), true);
                rows.Text("纬度：", pos.Y.ToString("0.000000", CultureInfo.InvariantCulture), true);
                rows.Text("高度(米)：", pos.Z.ToString("0.00", CultureInfo.InvariantCulture), true);
            }
            else if (geometry is GSOGeoPolyline3D || geometry is GSOGeoPolygon3D)
            {
                cbxLengthUnit = rows.Combo("长度单位：", lengthUnits);
                txtLength = rows.Text(geometry is GSOGeoPolygon3D ? "周长：" : "长度：", "", true);
                cbxLengthUnit.SelectedIndexChanged += (s, e) => ShowValues();
                if (geometry is GSOGeoPolygon3D)
                {
                    cbxAreaUnit = rows.Combo("面积单位：", areaUnits);
                    txtArea = rows.Text("面积：", "", true);
                    cbxAreaUnit.SelectedIndexChanged += (s, e) => ShowValues();
                    cbxAreaUnit.SelectedIndex = 0;
                }
                cbxLengthUnit.SelectedIndex = 0;
            }
            Height = rows.Y;
            ResumeLayout(false);
        }

        /// <summary>The length in metres of the line, or the perimeter of the polygon (its rings closed).</summary>
        public static double MeasureLength(GSOGeometry geometry)
        {
            if (geometry is GSOGeoPolyline3D line)
                return line.GetSphereLength();
            if (geometry is GSOGeoPolygon3D polygon)
            {
                double length = 0;
                for (int part = 0; part < polygon.PartCount; part++)
                {
                    GSOPoint3ds ring = polygon[part];
                    if (ring.Count < 2) continue;
                    var closed = new GSOPoint3ds();
                    for (int i = 0; i < ring.Count; i++) closed.Add(ring[i]);
                    closed.Add(ring[0]);
                    length += new GSOGeoPolyline3D(closed).GetSphereLength();
                }
                return length;
            }
            return 0;
        }

        private void ShowValues()
        {
            GSOGeometry geometry = m_Feature.Geometry;
            if (txtLength != null && cbxLengthUnit.SelectedIndex >= 0)
                txtLength.Text = (MeasureLength(geometry) * lengthFactors[cbxLengthUnit.SelectedIndex]).ToString("0.###", CultureInfo.InvariantCulture);
            if (txtArea != null && cbxAreaUnit.SelectedIndex >= 0 && geometry is GSOGeoPolygon3D polygon)
                txtArea.Text = (polygon.Area * areaFactors[cbxAreaUnit.SelectedIndex]).ToString("0.######", CultureInfo.InvariantCulture);
        }
    }
}
