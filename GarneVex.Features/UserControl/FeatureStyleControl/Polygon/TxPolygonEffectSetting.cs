/*
 * Shows and edits a polygon style's breathing effect, held by a PolygonStyleManager, with a check
 * box to turn it on or off and a spinner for the rate. Loading the control copies the manager's
 * values into the editors. Each user edit writes one value back and then applies the style through
 * the manager.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Class.FeatureStyleCtrlManager;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polygon
{
    public partial class TxPolygonEffectSetting : DevExpress.XtraEditors.XtraUserControl, ISettingStylePnl
    {
        PolygonStyleManager _polygonStyle;
        public TxPolygonEffectSetting(PolygonStyleManager polygonStyle)
        {
            _polygonStyle = polygonStyle;
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the control loads, after the constructor has stored the manager, so the
        /// editors are filled from it.
        /// </summary>
        private void PolygonQuickFootStylePnl_Load(object sender, EventArgs e)
        {
            RefreshCtrlValue();
        }

        /// <summary>
        /// Handlers are detached first so that filling the editors neither reapplies the style nor
        /// writes back a rounded rate. They are reattached last, so repeated calls keep a single
        /// subscription. Example: a BreathRate of 100 shows as 1.7, and a live handler would store
        /// 102.
        /// </summary>
        public void RefreshCtrlValue()
        {
            checkbreathe.CheckedChanged -= Checkbreathe_CheckedChanged;
            spinbreathTime.EditValueChanged -= SpinbreathTime_EditValueChanged;


            checkbreathe.Checked = _polygonStyle.IsBreath ?? false;
            // BreathRate holds sixty times the spinner value. A null rate leaves the spinner
            // empty.
            if (_polygonStyle.BreathRate != null)
                spinbreathTime.EditValue = Math.Round(_polygonStyle.BreathRate.Value / 60d, 1);
            else
                spinbreathTime.EditValue = null;


            checkbreathe.CheckedChanged += Checkbreathe_CheckedChanged;
            spinbreathTime.EditValueChanged += SpinbreathTime_EditValueChanged;
        }

        private void SpinbreathTime_EditValueChanged(object sender, EventArgs e)
        {
            var value = (float)spinbreathTime.Value;

            // Reverses the division in RefreshCtrlValue: 2.5 in the spinner, whose range is 0.1 to
            // 3600, stores 150.
            _polygonStyle.BreathRate = (float)value * 60;
            SetStyle();
        }

        private void Checkbreathe_CheckedChanged(object sender, EventArgs e)
        {
            _polygonStyle.IsBreath = checkbreathe.Checked;
            SetStyle();
        }

        /// <summary>
        /// Both handlers end here: the manager applies the style first, then Clear is called.
        /// </summary>
        private void SetStyle()
        {
            _polygonStyle.SetStyle();
            _polygonStyle.Clear();
        }
    }
}
