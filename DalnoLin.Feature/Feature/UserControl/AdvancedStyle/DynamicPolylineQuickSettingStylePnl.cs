using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager;

namespace DalnoLin.Feature.UserControl.AdvancedStyle
{
    public partial class DynamicPolylineQuickSettingStylePnl : DevExpress.XtraEditors.XtraUserControl, IQuickSettingStylePnl
    {
        private BaseGeometryStyleManager _manager = null;
        /// <summary>
        /// Stays false while the pickers are filled from the style, so the change handlers below
        /// skip UpdateStyle and nothing is written back during loading.
        /// </summary>
        private bool isInit = false;
        public DynamicPolylineQuickSettingStylePnl(BaseGeometryStyleManager manager)
        {
            InitializeComponent();
            _manager = manager;
            // Gives the feature a line style before Load reads it and UpdateStyle casts it.
            if (_manager.CurGSOFeature.Geometry.Style == null)
            {
                _manager.CurGSOFeature.Geometry.Style = Core.GarneVex.Instance.MainForm.GlobeControl.Globe.DefaultLineStyle3D;
            }
        }


        public void RefreshCtrlValue(GeoScene.Data.GSOStyle geometryStyle)
        {
            if (geometryStyle != null)
            {
                GeoScene.Data.GSOSimpleLineStyle3D pointStyle = geometryStyle as GeoScene.Data.GSOSimpleLineStyle3D;
                if (pointStyle != null)
                {
                    isInit = false;  //设置初始化值
                    // A fully transparent line colour leaves the line picker disabled, though its
                    // colour is still shown.
                    if (pointStyle.LineColor.A == 0)
                    {
                        this.colorLinePickEdit.Enabled = false;
                    }
                    else
                    {
                        this.colorLinePickEdit.Enabled = true;
                    }
                    colorLinePickEdit.EditValue = pointStyle.LineColor;
                    this.colorArrowPickEdit.EditValue = pointStyle.ArrowStyle.ArrowColor;
                    isInit = true;
                }
            }
        }
        /// <summary>
        /// Writes both pickers at once, so changing either one also rewrites the other's colour,
        /// then redraws the globe.
        /// </summary>
        internal void UpdateStyle()
        {
            GeoScene.Data.GSOSimpleLineStyle3D pointStyle = _manager.CurGSOFeature.Geometry.Style as GeoScene.Data.GSOSimpleLineStyle3D;
            pointStyle.LineColor = (System.Drawing.Color)this.colorLinePickEdit.EditValue;
            pointStyle.ArrowStyle.ArrowColor = (System.Drawing.Color)this.colorArrowPickEdit.EditValue;
            Core.GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }
        private void PntQuickSettingStylePnl_Load(object sender, System.EventArgs e)
        {
            isInit = false;
            RefreshCtrlValue(_manager.CurGSOFeature.Geometry.Style);
            isInit = true;//设置初始化值为true
        }

        private void colorArrowPickEdit_EditValueChanged(object sender, System.EventArgs e)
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
