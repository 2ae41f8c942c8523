/*
 * Provides a one-row quick editor for a point feature's style, covering the icon's visibility and
 * colour and the label's visibility, fill colour and font size. RefreshCtrlValue copies the values
 * from the feature's PointStyle into the controls. Each change handler writes one control's value
 * back into that style straight away. An icon picker built for the same feature is placed in the
 * panel beside the icon controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Features.Class.AdvanceStyle;
using DalnoLin.Data;
using GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Point
{
    public partial class PointQuickSetting : XtraUserControl,ISettingStylePnl
    {
        /// <summary>
        /// Supplies the feature whose Style is read and written; each handler fetches Style again
        /// on every call rather than keeping a copy.
        /// </summary>
        private BaseGeometryCtrls _manager;
        private CtrlIconPicker iconPickerCtrl;
        public PointQuickSetting(BaseGeometryCtrls manager)
        {
            _manager = manager;
            InitializeComponent();
            iconPickerCtrl = new CtrlIconPicker(_manager.TxFtureNode.Fture);
            // Filling the designer's 48x22 panel makes the picker take that panel's size.
            iconPickerCtrl.Dock = DockStyle.Fill;
            panelIconControl.Controls.Add(iconPickerCtrl);
        }
        public void RefreshCtrlValue()
        {
            // Handlers are detached first so the assignments below do not fire them and write the
            // just-read values straight back into the style.
            UnEvent();
            var mdata = _manager.TxFtureNode.Fture.Style as PointStyle;
            if (mdata != null)
            {
                if (mdata.BillboardSymbol?.Image!=null)
                    iconPickerCtrl.SetInitImg(mdata.BillboardSymbol.Image);
                if (mdata.BillboardSymbol!=null)
                {
                    chkImageVisible.Checked = mdata.BillboardSymbol.Enabled;
                    colorIconPickEdit.EditValue = mdata.BillboardSymbol.Color;
                }
                // A missing label symbol is created here, disabled, so the refresh itself changes
                // the style and the label handlers, which skip a null LabelSymbol, have a target
                // afterwards.
                if (mdata.LabelSymbol == null)
                {
                    mdata.LabelSymbol = new TxLabelSymbolStyle(true);
                    mdata.LabelSymbol.Enabled = false;
                }
                colorBackPickEdit.EditValue = mdata.LabelSymbol.FillColor;
                // The cast drops any fraction, so a size of 12.7 would show as 12.
                numFontsize.EditValue = (int)mdata.LabelSymbol.FontSize;
                chklabelvisible.Checked=mdata.LabelSymbol.Enabled;
            }
            BindEvent();
        }

        /// <summary>
        /// Removing a handler that was never added does nothing, so the first refresh is fine;
        /// BindEvent without a matching UnEvent would attach each handler twice.
        /// </summary>
        private void UnEvent()
        {
            chkImageVisible.CheckedChanged -= ChkImageVisible_CheckedChanged;
            chklabelvisible.CheckedChanged -= Chklabelvisible_CheckedChanged;
            colorBackPickEdit.EditValueChanged -= ColorBackPickEdit_EditValueChanged;
            numFontsize.EditValueChanged -= NumFontsize_EditValueChanged;
            colorIconPickEdit.EditValueChanged -= ColorIconPickEdit_EditValueChanged;
        }
        private void BindEvent()
        {
            chkImageVisible.CheckedChanged += ChkImageVisible_CheckedChanged;
            chklabelvisible.CheckedChanged += Chklabelvisible_CheckedChanged;
            colorBackPickEdit.EditValueChanged += ColorBackPickEdit_EditValueChanged;
            numFontsize.EditValueChanged += NumFontsize_EditValueChanged;
            colorIconPickEdit.EditValueChanged += ColorIconPickEdit_EditValueChanged;
        }

        private void ColorIconPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            var mdata = _manager.TxFtureNode.Fture.Style as PointStyle;
            // With no billboard symbol the colour change is ignored and only the control shows it.
            if (mdata.BillboardSymbol != null)
            {
                mdata.BillboardSymbol.Color = (Color)colorIconPickEdit.EditValue;
            }
        }

        private void ChkImageVisible_CheckedChanged(object sender, EventArgs e)
        {
            var mdata = _manager.TxFtureNode.Fture.Style as PointStyle;
            if (mdata.BillboardSymbol != null)
            {
                mdata.BillboardSymbol.Enabled = chkImageVisible.Checked;
            }
        }
        private void Chklabelvisible_CheckedChanged(object sender, EventArgs e)
        {
            var mdata = _manager.TxFtureNode.Fture.Style as PointStyle;
            if (mdata.LabelSymbol != null)
            {
                mdata.LabelSymbol.Enabled = chklabelvisible.Checked;
            }
        }

        private void ColorBackPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            var mdata = _manager.TxFtureNode.Fture.Style as PointStyle;
            if (mdata.LabelSymbol  != null)
            {
                mdata. LabelSymbol.FillColor = (Color)colorBackPickEdit.EditValue;
            }
        }

        private void NumFontsize_EditValueChanged(object sender, EventArgs e)
        {
            var mdata = _manager.TxFtureNode.Fture.Style as PointStyle;
            if (mdata.LabelSymbol != null)
            {
                // The spin value is a decimal; the designer's N00 mask and non-float setting keep
                // it whole before the int cast.
                mdata.LabelSymbol.FontSize = (int)numFontsize.Value;
            }
        }
    }
}
