using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager;

namespace DalnoLin.Feature.UserControl.AdvancedStyle
{
    public partial class PolylineQuickSettingStylePnl : DevExpress.XtraEditors.XtraUserControl, IQuickSettingStylePnl
    {
        private BaseGeometryStyleManager _manager = null;
        /// <summary>
        /// False during Load so the change handlers ignore the values RefreshCtrlValue sets.
        /// </summary>
        private bool isInit = false;
        public PolylineQuickSettingStylePnl(BaseGeometryStyleManager manager)
        {
            InitializeComponent();
            _manager = manager;
            if (_manager.CurGSOFeature.Geometry.Style == null)
            {
                _manager.CurGSOFeature.Geometry.Style = Core.GarneVex.Instance.MainForm.GlobeControl.Globe.DefaultLineStyle3D;
            }
        }


        /// <summary>
        /// Shows the style's colour, width and type; isInit is cleared meanwhile so the assignments
        /// do not call UpdateStyle and write the other editors' old values back.
        /// </summary>
        public void RefreshCtrlValue(GeoScene.Data.GSOStyle geometryStyle)
        {
            if (geometryStyle != null)
            {
                GeoScene.Data.GSOSimpleLineStyle3D pointStyle = geometryStyle as GeoScene.Data.GSOSimpleLineStyle3D;
                if (pointStyle != null)
                {
                    isInit = false;
                    this.colorLinePickEdit.EditValue = pointStyle.LineColor;
                    this.spinEditLineWidth.Value = (decimal)pointStyle.LineWidth;
                    // The combo holds the description text of the line type, and UpdateStyle turns
                    // it back with ToLineType.
                    this.cbxLineType.EditValue = pointStyle.LineType.ToDescription();
                    isInit = true;
                }
            }
        }
        /// <summary>
        /// Rewrites colour, width and type together from the controls whichever one changed, then
        /// redraws the globe.
        /// </summary>
        internal void UpdateStyle()
        {
            GeoScene.Data.GSOSimpleLineStyle3D pointStyle = _manager.CurGSOFeature.Geometry.Style as GeoScene.Data.GSOSimpleLineStyle3D;
            pointStyle.LineColor = (System.Drawing.Color)this.colorLinePickEdit.EditValue;
            // The spin edit takes whole numbers up to 999.
            pointStyle.LineWidth = System.Convert.ToDouble(this.spinEditLineWidth.EditValue);
            pointStyle.LineType = this.cbxLineType.EditValue.ToString().ToLineType();
            Core.GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }
        private void PntQuickSettingStylePnl_Load(object sender, System.EventArgs e)
        {
            isInit = false;
            RefreshCtrlValue(_manager.CurGSOFeature.Geometry.Style);
            isInit = true;//设置初始化值为true
        }

        private void spinEditOutlineWidth_EditValueChanged(object sender, System.EventArgs e)
        {
            if (!isInit) return;
            UpdateStyle();
        }

        private void cbxLineType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!isInit) return;
            UpdateStyle();
        }

        private void colorLinePickEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            if (!isInit) return;
            UpdateStyle();
        }
    }
}
