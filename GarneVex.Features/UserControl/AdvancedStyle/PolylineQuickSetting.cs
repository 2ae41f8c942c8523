/*
 * Shows and edits a polyline feature's line color and width, plus its label switch, label fill
 * color and label font size. RefreshCtrlValue reads the manager's current feature style into the
 * editors, with the change handlers detached while it does so and attached again at the end. Each
 * handler then writes one editor's value back into the cached polylineStyle. Only RefreshCtrlValue
 * attaches the handlers, and the Load event calls it, so editor changes do nothing until it has
 * run once.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyle.Polyline;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using DalnoLin.Data;
using GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle;

namespace GarneVex.Features.UserControl.AdvancedStyle
{
    public partial class PolylineQuickSetting : DevExpress.XtraEditors.XtraUserControl, ISettingStylePnl
    {
        /// <summary>
        /// Dereferenced again on every refresh, so a refresh picks up whatever feature the manager
        /// holds at that moment.
        /// </summary>
        private BaseGeometryCtrls _manager = null;
        public PolylineQuickSetting(BaseGeometryCtrls manager)
        {
            InitializeComponent();
            _manager = manager;
        }
        /// <summary>
        /// Set on each refresh and used by every handler, so edits go to the style read at the last
        /// refresh.
        /// </summary>
        private DalnoLin.Data.PolylineStyle polylineStyle;
        /// <summary>
        /// 界面属性值刷新
        /// </summary>
        public void RefreshCtrlValue()
        {
            // Detaching first stops the editor assignments below from firing handlers that would
            // write the same values back. Removing a handler that was never added is a no-op, so
            // the first call is harmless.
            UnEvent();
            polylineStyle = _manager.TxFtureNode.Fture.Style as DalnoLin.Data.PolylineStyle;
            if (polylineStyle != null)
            {
                LineSymbol polySymbol = polylineStyle.LineSymbol as LineSymbol;
                if (polySymbol != null)
                {
                    if (polySymbol.Material != null)
                    {
                        // Line color and width are read through a LineMaterial built from the
                        // symbol and its breathing settings, not from the symbol itself.
                        var linematerial = new LineMaterial(polySymbol, polySymbol.Material.EnableBreathing,
                          ( polySymbol.Material.BreathingRate ));
                        colorLinePickEdit.EditValue = linematerial.LineColor;
                        spinEditLineWidth.EditValue = linematerial.LineWidth;


                    }
                }

                // A missing label symbol is replaced with a new, switched-off one so the label
                // editors and handlers always have an object to work on. This changes the
                // feature's style even when the panel is only being filled.
                if (polylineStyle.LabelSymbol == null)
                {
                    polylineStyle.LabelSymbol = new TxLabelSymbolStyle(true);
                    polylineStyle.LabelSymbol.Enabled = false;
                }
                checklabel.Checked = polylineStyle.LabelSymbol.Enabled;

                colorBackPickEdit.EditValue = polylineStyle.LabelSymbol.FillColor;

                // The cast truncates, so a font size of 12.7 shows as 12.
                numFontsize.EditValue = (int)polylineStyle.LabelSymbol.FontSize;

            }
            BindEvent();
        }
        private void BindEvent()
        {
            colorLinePickEdit.EditValueChanged += colorLinePickEdit_EditValueChanged;
            spinEditLineWidth.EditValueChanged += spinEditOutlineWidth_EditValueChanged;

            checklabel.CheckedChanged += Checklabel_CheckedChanged;
            colorBackPickEdit.EditValueChanged += ColorBackPickEdit_EditValueChanged;
            numFontsize.EditValueChanged += NumFontsize_EditValueChanged;
        }

        private void UnEvent()
        {
            colorLinePickEdit.EditValueChanged -= colorLinePickEdit_EditValueChanged;
            spinEditLineWidth.EditValueChanged -= spinEditOutlineWidth_EditValueChanged;
            checklabel.CheckedChanged -= Checklabel_CheckedChanged;
            colorBackPickEdit.EditValueChanged -= ColorBackPickEdit_EditValueChanged;
            numFontsize.EditValueChanged -= NumFontsize_EditValueChanged;
        }

        private void NumFontsize_EditValueChanged(object sender, EventArgs e)
        {

            // The decimal is truncated before it becomes a float, so 14.6 is stored as 14.
            polylineStyle.LabelSymbol.FontSize = (float)(int)numFontsize.Value;

        }

        private void ColorBackPickEdit_EditValueChanged(object sender, EventArgs e)
        {

            polylineStyle.LabelSymbol.FillColor = (System.Drawing.Color)(colorBackPickEdit.EditValue);
        }

        private void Checklabel_CheckedChanged(object sender, EventArgs e)
        {
            polylineStyle.LabelSymbol.Enabled = checklabel.Checked;
        }

        private void PntQuickSettingStylePnl_Load(object sender, EventArgs e)
        {
            RefreshCtrlValue();
        }



        private void spinEditOutlineWidth_EditValueChanged(object sender, EventArgs e)
        {
            LineSymbol polySymbol = polylineStyle.LineSymbol as LineSymbol;
            // Width is written straight to the symbol. The designer limits this editor to whole
            // numbers from 1 to 999.
            polySymbol.Width = (float)spinEditLineWidth.Value;
        }

        private void colorLinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            LineSymbol polySymbol = polylineStyle.LineSymbol as LineSymbol;
            if (polySymbol == null || polySymbol.Material == null)
                return;
            // The color is set through a new LineMaterial over the symbol, matching how the
            // refresh reads it. A symbol without a material is skipped.
            var linematerial = new LineMaterial(polySymbol, polySymbol.Material.EnableBreathing,
                (polySymbol.Material.BreathingRate));
            linematerial.LineColor =(System.Drawing.Color) (colorLinePickEdit.EditValue);
        }
    }
}
