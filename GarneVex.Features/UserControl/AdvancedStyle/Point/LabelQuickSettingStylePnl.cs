/*
 * Edits a label symbol's background colour and font size on the manager's feature. On load it
 * copies both values into the colour picker and spin box. After that, an edit to either control
 * calls UpdateStyle, which writes both control values back to the same symbol.
 */
using DevExpress.LookAndFeel;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.UserControl.FeatureStyleControl.Point;

namespace GarneVex.Features.UserControl.AdvancedStyle.Point
{
    //Label类型设置
    public partial class LabelQuickSettingStylePnl : XtraUserControl, ISettingStylePnl
    {
        private BaseGeometryCtrls _manager;
        public LabelQuickSettingStylePnl(BaseGeometryCtrls manager)
        {
            _manager = manager;
            InitializeComponent();
         

        }

        private void PntQuickSettingStylePnl_Load(object sender, EventArgs e)
        {
            RefreshCtrlValue();

        }

        /// <summary>
        /// The handlers are detached while the controls are filled, so loading values does not fire
        /// UpdateStyle and write them straight back.
        /// </summary>
        public void RefreshCtrlValue()
        {
            colorBackPickEdit.EditValueChanged -= ColorBackPickEdit_EditValueChanged;
            spinFontSizeEdit.EditValueChanged -= spinFontSizeEdit_EditValueChanged;

            var labelSymbol = this._manager.TxFtureNode.Fture.Style.LabelSymbol;
            colorBackPickEdit.EditValue = labelSymbol.BackgroundColor;
            colorBackPickEdit.Enabled = true;
            // The float size is cast to decimal for the spin box, which the designer limits to
            // whole numbers up to 80.
            this.spinFontSizeEdit.Value = (decimal)labelSymbol.FontSize;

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

        internal void UpdateStyle()
        {
            // Both values are written on every change, so a colour edit also rewrites the font
            // size from the spin box.
            this._manager.TxFtureNode.Fture.Style.LabelSymbol.BackgroundColor = (Color)colorBackPickEdit.EditValue;
            this._manager.TxFtureNode.Fture.Style.LabelSymbol.FontSize = (float)this.spinFontSizeEdit.Value;
        }
    }
}
