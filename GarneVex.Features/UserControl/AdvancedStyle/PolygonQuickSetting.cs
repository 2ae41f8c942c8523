/*
 * Shows a polygon feature's fill colour, outline colour and width, and its label switch,
 * background colour and font size in one strip of editors, and writes each edit straight back to
 * the style. RefreshCtrlValue reads the style from the manager's current feature node, wraps its
 * symbols in PolygonMaterial and LineMaterial, fills the editors and only then subscribes the
 * change handlers. Each handler pushes one editor's value into the wrapped material or the label
 * symbol.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Class.FeatureStyle.Polyline;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using DevExpress.XtraEditors;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle;

namespace GarneVex.Features.UserControl.AdvancedStyle
{
    public partial class PolygonQuickSetting : DevExpress.XtraEditors.XtraUserControl, ISettingStylePnl
    {
        /// <summary>
        /// Supplies the feature node whose style is edited; it is read on every refresh.
        /// </summary>
        BaseGeometryCtrls _manager;
        /// <summary>
        /// Fill and outline wrappers, rebuilt on each refresh; both are null when the style has no
        /// PolygonSymbol, which the colour and width handlers check before writing.
        /// </summary>
        GarneVex.Features.Class.FeatureStyle.Polygon.PolygonMaterial polygonMaterial;
        GarneVex.Features.Class.FeatureStyle.Polyline.LineMaterial lineMaterial;
        DalnoLin.Data.PolygonStyle polygonStyle;
        bool isInit = false;
        public PolygonQuickSetting(BaseGeometryCtrls manager)
        {
            InitializeComponent();
            _manager = manager;
        }

        public void RefreshCtrlValue()
        {
            // Detaching first keeps the EditValue assignments below from firing handlers that
            // would write the same values back. Removing a handler that is not subscribed does
            // nothing, so this also keeps BindEvent from stacking duplicate subscriptions across
            // refreshes.
            UnEvent();
            polygonStyle= _manager.TxFtureNode.Fture.Style as DalnoLin.Data.PolygonStyle;
            var style = polygonStyle?.PolygonSymbol;
            if (style != null)
            {
                polygonMaterial = new PolygonMaterial(style, style.Material.EnableBreathing, style.Material.BreathingRate);
                colorFillPickEdit.EditValue = this.polygonMaterial.FillColor;
                // A missing outline gets a disabled default line symbol attached to the style, so
                // LineMaterial has a symbol to wrap and the outline editors have values to show.
                if (style.OutLineSymbol == null)
                {
                    var OutLinestyle = new TxPolyLineStyle();
                    OutLinestyle.LineSymbol.Enabled = false;
                    style.OutLineSymbol = OutLinestyle.LineSymbol;
                }

                lineMaterial = new LineMaterial(style.OutLineSymbol, style.Material.EnableBreathing, style.Material.BreathingRate);
                colorOutlinePickEdit.EditValue = lineMaterial.LineColor;
                spinlinewidth.EditValue = lineMaterial.LineWidth;
            }
            else
            {
                polygonMaterial = null;
                lineMaterial = null;
            }


            // A feature whose style is not a PolygonStyle leaves the editors unbound.
            if (polygonStyle == null)
                return;
            // A missing label symbol is likewise created and disabled, so the label handlers can
            // use LabelSymbol without checks.
            if (polygonStyle.LabelSymbol == null)
            {
                polygonStyle.LabelSymbol = new GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle.TxLabelSymbolStyle(true);
                polygonStyle.LabelSymbol.Enabled = false;
            }
            checklabel.Checked = polygonStyle.LabelSymbol.Enabled;
            colorBackPickEdit.EditValue = polygonStyle.LabelSymbol.FillColor;
            // The font size is shown as a whole number, so a size of 12.7 appears as 12.
            numFontsize.EditValue = (int)polygonStyle.LabelSymbol.FontSize;
            BindEvent();
        }
        void BindEvent()
        {
            colorOutlinePickEdit.EditValueChanged += ColorOutlinePickEdit_EditValueChanged;
            colorFillPickEdit.EditValueChanged += ColorFillPickEdit_EditValueChanged;
            spinlinewidth.EditValueChanged += Spinlinewidth_EditValueChanged;
            this.checklabel.CheckedChanged += Checklabel_CheckedChanged;
            this.colorBackPickEdit.EditValueChanged += ColorBackPickEdit_EditValueChanged;
            this.numFontsize.EditValueChanged += NumFontsize_EditValueChanged;
        }
        void UnEvent()
        {
            colorOutlinePickEdit.EditValueChanged -= ColorOutlinePickEdit_EditValueChanged;
            colorFillPickEdit.EditValueChanged -= ColorFillPickEdit_EditValueChanged;
            spinlinewidth.EditValueChanged -= Spinlinewidth_EditValueChanged;
            this.checklabel.CheckedChanged -= Checklabel_CheckedChanged;
            this.colorBackPickEdit.EditValueChanged -= ColorBackPickEdit_EditValueChanged;
            this.numFontsize.EditValueChanged -= NumFontsize_EditValueChanged;
        }

        private void ColorFillPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (this.polygonMaterial != null)
                this.polygonMaterial.FillColor = this.colorFillPickEdit.Color;
        }

        private void ColorOutlinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (lineMaterial != null)
                lineMaterial.LineColor = this.colorOutlinePickEdit.Color;
        }

        private void Spinlinewidth_EditValueChanged(object sender, EventArgs e)
        {
            if (lineMaterial != null)
                lineMaterial.LineWidth = (float)this.spinlinewidth.Value;
        }

        /// <summary>
        /// The three label handlers do not null-check polygonStyle, because they are subscribed
        /// only after RefreshCtrlValue has confirmed that it and its LabelSymbol exist.
        /// </summary>
        private void Checklabel_CheckedChanged(object sender, EventArgs e)
        {
            polygonStyle.LabelSymbol.Enabled = checklabel.Checked;
        }

        private void ColorBackPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            polygonStyle.LabelSymbol.FillColor = (Color)this.colorBackPickEdit.EditValue;
        }

        private void NumFontsize_EditValueChanged(object sender, EventArgs e)
        {
            // The value passes through int, so entering 12.5 stores 12.
            polygonStyle.LabelSymbol.FontSize = (float)(int)this.numFontsize.Value;
        }
    }
}
