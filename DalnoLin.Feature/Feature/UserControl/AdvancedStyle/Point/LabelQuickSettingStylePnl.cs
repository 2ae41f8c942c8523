/*
 * Quick-setting panel that edits the background colour and font size of the current feature's
 * label through the shared style manager. On load, RefreshCtrlValue copies the label style into
 * the two editors, and only then are the change handlers attached, so filling the editors does not
 * write back. After that, each edit calls UpdateStyle, which writes both values into the label
 * style and redraws the globe.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.UserControl.AdvancedStyle;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager;

namespace DalnoLin.Feature.UserControl.AdvancedStyle.Point
{
    public partial class LabelQuickSettingStylePnl : XtraUserControl, IQuickSettingStylePnl
    {
        /// <summary>
        /// Supplies CurGSOFeature, whose label style both RefreshCtrlValue and UpdateStyle read and
        /// write.
        /// </summary>
        BaseGeometryStyleManager _manager;
    
        public LabelQuickSettingStylePnl(BaseGeometryStyleManager markManager)
        {
            _manager = markManager;

            InitializeComponent();
        }

        public void RefreshCtrlValue(GSOStyle geometryStyle)
        {
            var labelStyle = _manager.CurGSOFeature.Label.Style;
            var backColor = labelStyle.BackBeginColor;
            var fontSize = labelStyle.TextStyle.FontSize;

            // The picker can only be edited when the label has no background fill effect.
            // Otherwise it is disabled and keeps its last value, and UpdateStyle then leaves
            // BackBeginColor unchanged.
            if (labelStyle.BackFillEffect == EnumLabelBackEffect.ELBE_None)
            {
                colorBackPickEdit.EditValue = backColor;
                colorBackPickEdit.Enabled = true;
            }
            else
            {
                colorBackPickEdit.Enabled = false;
            }

            // The designer limits the spinner to whole numbers with a maximum of 80.
            spinFontSizeEdit.Value = (decimal)fontSize;
        }

        internal void UpdateStyle()
        {
            var labelStyle = _manager.CurGSOFeature.Label.Style;

            if (labelStyle.BackFillEffect == EnumLabelBackEffect.ELBE_None)
            {
                labelStyle.BackBeginColor = (Color)colorBackPickEdit.EditValue;
            }

            labelStyle.TextStyle.FontSize = (double)spinFontSizeEdit.Value;

            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void PntQuickSettingStylePnl_Load(object sender, EventArgs e)
        {
            RefreshCtrlValue(_manager.CurGSOFeature.Geometry.Style);

            colorBackPickEdit.EditValueChanged += ColorBackPickEdit_EditValueChanged;
            spinFontSizeEdit.EditValueChanged += spinFontSizeEdit_EditValueChanged;
        }

        private void ColorBackPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            UpdateStyle();
        }

        private void spinFontSizeEdit_EditValueChanged(object sender, EventArgs e)
        {
            UpdateStyle();
        }
    }
}
