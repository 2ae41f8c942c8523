// Program D's batch line style editor (missing from the tree): written from its caller, FrmBatchUpdateStyle.
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System.Collections.Generic;
using System.Drawing;

namespace DalnoLin.Feature
{
    /// <summary>
    /// Sets the colour, width and dash of every line.
    /// </summary>
    public class FrmBatchUpdateStyleLine : FrmBatchUpdateStyleBase
    {
        private ColorPickEdit colorLine;
        private SpinEdit spinWidth;
        private ComboBoxEdit cbxLineType;

        private static readonly EnumLineType[] lineTypes = { EnumLineType.Solid, EnumLineType.Dash, EnumLineType.Dot, EnumLineType.DashDot, EnumLineType.DashDotDot };

        public FrmBatchUpdateStyleLine(GSOGlobeControl globe, GSOFeatures fs) : base(globe, fs, "批量修改线样式")
        {
        }

        public FrmBatchUpdateStyleLine(GSOGlobeControl globe, GSOLayer layer) : this(globe, DalnoLin.Feature.Class.Utility.getRealFeaturesByLayer(layer, false))
        {
        }

        protected override void AddEditors()
        {
            colorLine = rows.Add("线颜色：", new ColorPickEdit { EditValue = Color.Yellow });
            spinWidth = rows.Spin("线宽：", 0.1m, 100, 2, 0.5m);
            spinWidth.Properties.IsFloatValue = true;
            cbxLineType = rows.Combo("线型：", "实线", "虚线", "点线", "点划线", "双点划线");
            cbxLineType.SelectedIndex = 0;
        }

        protected override bool IsTarget(GSOGeometry geometry) => geometry is GSOGeoPolyline3D;

        protected override void LoadValues(List<GSOGeometry> targets)
        {
            if (targets.Count > 0 && targets[0].Style is GSOSimpleLineStyle3D style)
            {
                colorLine.EditValue = style.LineColor;
                spinWidth.Value = (decimal)System.Math.Max(0.1, System.Math.Min(100, style.LineWidth));
                cbxLineType.SelectedIndex = System.Math.Max(0, System.Array.IndexOf(lineTypes, style.LineType));
            }
        }

        protected override void ApplyTo(GSOGeometry geometry)
        {
            var style = geometry.Style as GSOSimpleLineStyle3D;
            style = style == null ? new GSOSimpleLineStyle3D() : (GSOSimpleLineStyle3D)style.Clone();
            if (colorLine.EditValue is Color color) style.LineColor = color;
            style.LineWidth = (double)spinWidth.Value;
            if (cbxLineType.SelectedIndex >= 0) style.LineType = lineTypes[cbxLineType.SelectedIndex];
            geometry.Style = style;
        }
    }
}
