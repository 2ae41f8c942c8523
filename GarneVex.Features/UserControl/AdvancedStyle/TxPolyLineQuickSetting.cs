/*
 * A quick-setting strip for polyline styles that shows line color, line width, label visibility,
 * label fill color and label font size from a shared PolylineStyleManager and writes each edit
 * back to it. The Load event calls RefreshCtrlValue, which detaches the change handlers, copies
 * the current values into the editors, then reattaches them. Each handler updates one property on
 * the manager and then calls SetStyle, so every edit is applied as soon as it is made.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;

namespace GarneVex.Features.UserControl.AdvancedStyle
{
    public partial class TxPolylineQuickSetting : DevExpress.XtraEditors.XtraUserControl, ISettingStylePnl
    {

        private PolylineStyleManager _polylineStyle;


        public TxPolylineQuickSetting( PolylineStyleManager polylineStyle)
        {
            InitializeComponent();
            _polylineStyle = polylineStyle;
        }
        public void RefreshCtrlValue()
        {

            // Handlers are detached first so that filling the editors below does not fire them and
            // push the same values back through SetStyle. Removing a handler that was never added
            // does nothing, so the first call is harmless.
            UnEvent();
            TxLineSymbol symbol = _polylineStyle.LineSymbol;
           
            // The line color is read through a TxLineMaterial built from the symbol's Material,
            // while the color handler writes it back through LineSymbol.MaterialColor.
            TxLineMaterial material = new TxLineMaterial( symbol.Material); 

            colorLinePickEdit.EditValue = material.LineColor;
            spinEditLineWidth.EditValue = symbol.Width;

            // The == true comparison leaves the box unchecked for any value other than true.
            checklabel.Checked = _polylineStyle.LabelSymbol.Enabled == true;
            colorBackPickEdit.EditValue = _polylineStyle.LabelSymbol.FillColor;
            numFontsize.EditValue = _polylineStyle.LabelSymbol.FontSize;

            // BindEvent is called only here, after UnEvent, so each refresh leaves exactly one
            // subscription per editor.
            BindEvent();
        }
        private void BindEvent()
        {
            this.colorLinePickEdit.EditValueChanged += new System.EventHandler(this.colorLinePickEdit_EditValueChanged);
            this.spinEditLineWidth.EditValueChanged += new System.EventHandler(this.spinEditOutlineWidth_EditValueChanged);
            this.checklabel.CheckedChanged += new System.EventHandler(this.Checklabel_CheckedChanged);
            this.colorBackPickEdit.EditValueChanged += new System.EventHandler(this.ColorBackPickEdit_EditValueChanged);
            this.numFontsize.EditValueChanged += new System.EventHandler(this.NumFontsize_EditValueChanged);
        }

        private void UnEvent()
        {
            this.colorLinePickEdit.EditValueChanged -= new System.EventHandler(this.colorLinePickEdit_EditValueChanged);
            this.spinEditLineWidth.EditValueChanged -= new System.EventHandler(this.spinEditOutlineWidth_EditValueChanged);
            this.checklabel.CheckedChanged -= new System.EventHandler(this.Checklabel_CheckedChanged);
            this.colorBackPickEdit.EditValueChanged -= new System.EventHandler(this.ColorBackPickEdit_EditValueChanged);
            this.numFontsize.EditValueChanged -= new System.EventHandler(this.NumFontsize_EditValueChanged);
        }

        private void NumFontsize_EditValueChanged(object sender, EventArgs e)
        {
            // The cast truncates the decimal toward zero, so 10.7 becomes 10. This editor sets no
            // min or max.
            _polylineStyle.LabelSymbol.FontSize = (int)numFontsize.Value;
            SetStyle();
        }
        private void ColorBackPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            _polylineStyle.LabelSymbol.FillColor = (Color)colorBackPickEdit.EditValue;
            SetStyle();
        }

        private void Checklabel_CheckedChanged(object sender, EventArgs e)
        {
            _polylineStyle.LabelSymbol.Enabled = checklabel.Checked;
            SetStyle();
        }
        private void PntQuickSettingStylePnl_Load(object sender, EventArgs e)
        {
            RefreshCtrlValue();
        }

        private void spinEditOutlineWidth_EditValueChanged(object sender, EventArgs e)
        {
            TxLineSymbol styleSet =  _polylineStyle.LineSymbol;
            // The width editor is integer-only and limited to 1 to 999, so the float it gives is a
            // whole number in that range.
            styleSet.Width = (float)spinEditLineWidth.Value;
            SetStyle();
        }

        private void colorLinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            _polylineStyle.LineSymbol.MaterialColor = (Color)colorLinePickEdit.EditValue;
            SetStyle();
        }
        private void SetStyle()
        {
            // The manager's SetStyle runs before its Clear. Every handler goes through this
            // helper, so the two calls always stay in that order.
            _polylineStyle.SetStyle();
            _polylineStyle.Clear();
        }
    }
}
