/*
 * A quick-setting strip for polygon styles that shows fill color, outline color, outline width,
 * label visibility, label fill color and label font size from a shared PolygonStyleManager and
 * writes each edit back to it. RefreshCtrlValue detaches the change handlers, copies the current
 * values into the editors and reattaches them. The control never calls RefreshCtrlValue itself,
 * and that method is the only place handlers are attached. Until the owner calls it once, edits in
 * the editors do not reach the style. After that, each handler sets one property and then runs
 * SetStyle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;

namespace GarneVex.Features.UserControl.AdvancedStyle
{
    /// <summary>
    /// 面样式快捷设定控件
    /// </summary>
    public partial class TxPolygonQuickSetting : DevExpress.XtraEditors.XtraUserControl, ISettingStylePnl
    {
        private PolygonStyleManager _polygonStyle;

        /// <summary>
        /// 面样式快捷设定控件
        /// </summary>

        public TxPolygonQuickSetting( PolygonStyleManager polygonStyle)
        {
            InitializeComponent();
            _polygonStyle = polygonStyle;
        }
        public void RefreshCtrlValue()
        {
            // Handlers are detached so the assignments below do not fire them and trigger
            // SetStyle. Removing a handler that was never added does nothing, so the first refresh
            // is harmless.
            UnEvent();
            
            // Fill and outline colors are read from the same MaterialColor properties that the
            // handlers write, so a refresh shows what the last edit set.
            colorFillPickEdit.EditValue = _polygonStyle.PolygonSymbol.MaterialColor;
            colorOutlinePickEdit.EditValue = _polygonStyle.PolygonSymbol.OutLineSymbol.MaterialColor;
            // The outline width editor sets no range or integer mask, so fractional widths reach
            // OutLineSymbol.Width unchanged.
            spinlinewidth.EditValue = _polygonStyle.PolygonSymbol.OutLineSymbol.Width;

            checklabel.Checked = _polygonStyle.LabelSymbol.Enabled == true;
            colorBackPickEdit.EditValue =  _polygonStyle.LabelSymbol.FillColor;
            numFontsize.EditValue =  _polygonStyle.LabelSymbol.FontSize;

            // BindEvent is called only here, after UnEvent, so repeated refreshes never stack
            // duplicate subscriptions.
            BindEvent();
        }
        private void BindEvent()
        {
            this.colorOutlinePickEdit.EditValueChanged += new System.EventHandler(this.ColorOutlinePickEdit_EditValueChanged);
            this.colorFillPickEdit.EditValueChanged += new System.EventHandler(this.ColorFillPickEdit_EditValueChanged);
            this.spinlinewidth.EditValueChanged += new System.EventHandler(this.Spinlinewidth_EditValueChanged);
            this.checklabel.CheckedChanged += new System.EventHandler(this.Checklabel_CheckedChanged);
            this.colorBackPickEdit.EditValueChanged += new System.EventHandler(this.ColorBackPickEdit_EditValueChanged);
            this.numFontsize.EditValueChanged += new System.EventHandler(this.NumFontsize_EditValueChanged);
        }

        private void UnEvent()
        {
            this.colorOutlinePickEdit.EditValueChanged -= new System.EventHandler(this.ColorOutlinePickEdit_EditValueChanged);
            this.colorFillPickEdit.EditValueChanged -= new System.EventHandler(this.ColorFillPickEdit_EditValueChanged);
            this.spinlinewidth.EditValueChanged -= new System.EventHandler(this.Spinlinewidth_EditValueChanged);
            this.checklabel.CheckedChanged -= new System.EventHandler(this.Checklabel_CheckedChanged);
            this.colorBackPickEdit.EditValueChanged -= new System.EventHandler(this.ColorBackPickEdit_EditValueChanged);
            this.numFontsize.EditValueChanged -= new System.EventHandler(this.NumFontsize_EditValueChanged);
        }
        private void ColorFillPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The fill and outline handlers read the picker's Color property, whereas the label
            // back color handler casts EditValue to Color.
            _polygonStyle.PolygonSymbol.MaterialColor = colorFillPickEdit.Color;
            SetStyle();
        }

        private void ColorOutlinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            _polygonStyle.PolygonSymbol.OutLineSymbol.MaterialColor = colorOutlinePickEdit.Color;
            SetStyle();
        }

        private void Spinlinewidth_EditValueChanged(object sender, EventArgs e)
        {
            _polygonStyle.PolygonSymbol.OutLineSymbol.Width = (float)spinlinewidth.Value;
            SetStyle();
        }
        private void Checklabel_CheckedChanged(object sender, EventArgs e)
        {
            _polygonStyle.LabelSymbol.Enabled = checklabel.Checked;
            SetStyle();
        }

        private void ColorBackPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            _polygonStyle.LabelSymbol.FillColor = ( Color)colorBackPickEdit.EditValue;
            SetStyle();
        }

        private void NumFontsize_EditValueChanged(object sender, EventArgs e)
        {
            // The cast truncates toward zero, so 12.9 becomes 12. This editor sets no min or max.
            _polygonStyle.LabelSymbol.FontSize = (int)numFontsize.Value;
            SetStyle();
        }

        private void SetStyle()
        {
            // The manager's SetStyle runs before its Clear. Every handler routes through this
            // helper, so the pair always runs together and in this order after each single edit.
            _polygonStyle.SetStyle();
            _polygonStyle.Clear();
        }
    }
}
