using System;
using DalnoLin.Data;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polygon;

namespace GarneVex.Features.UserControl.AdvancedStyle
{
    public partial class PolygonQuickSettingStylePnl : DevExpress.XtraEditors.XtraUserControl, GarneVex.Features.Class.FeatureStyleCtrlManager.ISettingStylePnl
    {
        public PolygonQuickSettingStylePnl(BaseGeometryCtrls manager)
        {
            InitializeComponent();
            _manager = manager;
        }

        /// <summary>
        /// False until Load has filled the editors; the change handlers skip updating while it is
        /// false.
        /// </summary>
        private bool isInit = false;

        /// <summary>
        /// Cleared while the editors are filled from the shape's style, so their change events do
        /// not write the same values back.
        /// </summary>
        private void PntQuickSettingStylePnl_Load(object sender, EventArgs e)
        {
            isInit = false;
            RefreshCtrlValue();
            isInit = true;
        }

        /// <summary>
        /// 填充颜色边框颜色
        /// </summary>
        private void btnSelectFillColor_Click(object sender, EventArgs e)
        {
            if (!isInit)
                return;
            UpdateStyle();
        }

        private void colorPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (!isInit)
                return;
            UpdateStyle();
        }
    }
}
