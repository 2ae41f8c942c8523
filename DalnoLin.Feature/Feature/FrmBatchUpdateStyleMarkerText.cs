// Program D's batch marker text editor (missing from the tree): written from its caller, FrmBatchUpdateStyle.
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System.Collections.Generic;
using System.Drawing;

namespace DalnoLin.Feature
{
    /// <summary>
    /// Sets the font, size, colour and visibility of the text of every marker.
    /// </summary>
    public class FrmBatchUpdateStyleMarkerText : FrmBatchUpdateStyleBase
    {
        private CheckEdit chkVisible;
        private ComboBoxEdit cbxFont;
        private SpinEdit spinSize;
        private ColorPickEdit colorText;

        public FrmBatchUpdateStyleMarkerText(GSOGlobeControl globe, GSOFeatures fs) : base(globe, fs, "批量修改标注文字")
        {
        }

        public FrmBatchUpdateStyleMarkerText(GSOGlobeControl globe, GSOLayer layer) : this(globe, DalnoLin.Feature.Class.Utility.getRealFeaturesByLayer(layer, false))
        {
        }

        protected override void AddEditors()
        {
            chkVisible = rows.AddWide(new CheckEdit { Text = "显示文字", Checked = true });
            cbxFont = rows.Combo("字体：", "微软雅黑", "宋体", "黑体", "楷体", "仿宋", "Arial");
            cbxFont.SelectedIndex = 0;
            spinSize = rows.Spin("字号：", 1, 200, 14);
            colorText = rows.Add("文字颜色：", new ColorPickEdit { EditValue = Color.White });
        }

        protected override bool IsTarget(GSOGeometry geometry) => geometry is GSOGeoMarker;

        protected override void LoadValues(List<GSOGeometry> targets)
        {
            if (targets.Count > 0 && targets[0].Style is GSOMarkerStyle3D style)
            {
                chkVisible.Checked = style.TextVisible;
                if (style.TextStyle != null)
                {
                    if (!string.IsNullOrEmpty(style.TextStyle.FontName)) cbxFont.EditValue = style.TextStyle.FontName;
                    spinSize.Value = (decimal)System.Math.Max(1, System.Math.Min(200, style.TextStyle.FontSize));
                    colorText.EditValue = style.TextStyle.ForeColor;
                }
            }
        }

        protected override void ApplyTo(GSOGeometry geometry)
        {
            var style = geometry.Style as GSOMarkerStyle3D;
            style = style == null ? new GSOMarkerStyle3D() : (GSOMarkerStyle3D)style.Clone();
            GSOTextStyle old = style.TextStyle;
            var text = new GSOTextStyle();
            if (old != null)
            {
                text.Alignment = old.Alignment;
                text.Italic = old.Italic;
                text.Outline = old.Outline;
                text.OutlineColor = old.OutlineColor;
                text.OutlineWeight = old.OutlineWeight;
                text.CharacterExtraGap = old.CharacterExtraGap;
                text.FontHeight = old.FontHeight;
            }
            text.FontName = cbxFont.EditValue as string;
            text.FontSize = (double)spinSize.Value;
            if (colorText.EditValue is Color color) text.ForeColor = color;
            style.TextStyle = text;
            style.TextVisible = chkVisible.Checked;
            geometry.Style = style;
        }
    }
}
