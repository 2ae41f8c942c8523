using System;
using DalnoLin.Data;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polyline;

namespace GarneVex.Features.UserControl.AdvancedStyle
{
    public partial class PolylineQuickSettingStylePnl : DevExpress.XtraEditors.XtraUserControl, GarneVex.Features.Class.FeatureStyleCtrlManager.ISettingStylePnl
    {
        public PolylineQuickSettingStylePnl(BaseGeometryCtrls _manager)
        {
            InitializeComponent();
            manager = _manager;
        }

        private bool isInit = false;

        private void PntQuickSettingStylePnl_Load(object sender, EventArgs e)
        {
            // Unlike the polygon panel, RefreshCtrlValue does not set isInit here, so only this
            // guard keeps its three assignments from calling UpdateStyle.
            isInit = false;
            RefreshCtrlValue();
            isInit = true;
        }

        private void spinEditOutlineWidth_EditValueChanged(object sender, EventArgs e)
        {
            if (!isInit)
                return;
            // Widths below 1 are raised to 1. Setting EditValue raises this handler again, which
            // applies width 1 before this call continues.
            if (spinEditLineWidth.Value < 1)
            {
                spinEditLineWidth.EditValue = 1;
                spinEditLineWidth.Refresh();
            }
            UpdateStyle();
        }

        private void cbxLineType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isInit)
                return;

            UpdateStyle();
        }

        private void colorLinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (!isInit)
                return;
            UpdateStyle();
        }
    }
}
