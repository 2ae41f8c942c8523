/*
 * Lets the user edit the line color, width and line type of the current feature's geometry style.
 * Each change is written straight into that style object, and then the globe control is refreshed.
 * On load, the geometry gets a simple line style if it lacks one, and the three editors are filled
 * from that style. m_isLoaded is cleared while the editors are filled, so their change handlers
 * skip the values set during loading.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using System;
using System.Windows.Forms;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.AdvanceStyle;

namespace DalnoLin.Feature.UserControls
{
    public partial class CtrlPolylineAdvancedStylePage : UCBase
    {
        public GeoScene.Globe.GSOGlobeControl m_GlobeControl => Core.GarneVex.Instance.MainForm.GlobeControl;

        private BaseGeometryStyleManager _manager;

        private TSGeometry m_geometry = null;
        public TSGeometry m_Geometry
        {
            get { return m_geometry; }
            set { m_geometry = value; }
        }
        public GSOSimplePolygonStyle3D m_Style = null;
        public GSOStyle Style
        {
            get { return m_Geometry.Style; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CtrlPolylineAdvancedStylePage(BaseGeometryStyleManager manager)
        {
            _manager = manager;
            InitializeComponent();
            // Wraps the manager's current feature geometry; the Style property reads through this
            // wrapper.
            m_Geometry = new TSGeometry(_manager.CurGSOFeature.Geometry);
        }


        public override void Build()
        {
            if (!m_isLoaded)
            {
                this.InitializeComponent();
                m_isLoaded = true;
            }
        }

        private void CtrlPolylineAdvancedStylePage_Load(object sender, EventArgs e)
        {
            m_isLoaded = false;
            // Any other style, or none, is replaced by the default polyline style, which is then
            // cast again.
            GSOSimpleLineStyle3D style = _manager.CurGSOFeature.Geometry.Style as GSOSimpleLineStyle3D;
            if (style == null)
            {
                _manager.CurGSOFeature.Geometry.Style = GlobalParameters.DefaultPolylineStyle;
                style = _manager.CurGSOFeature.Geometry.Style as GSOSimpleLineStyle3D;
            }
          
            colorLinePickEdit.EditValue = style.LineColor;
            this.spinLIneWidthEdit.EditValue = style.LineWidth;
            // The combo holds the line type as text; the selection handler turns it back into a
            // line type with ToLineType.
            this.cbxLineType.EditValue = style.LineType.ToDescription();
            m_isLoaded = true;
        }

        private void colorLinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Relies on the style still being a GSOSimpleLineStyle3D, as set up on load.
            if (!m_isLoaded) return;
            (_manager.CurGSOFeature.Geometry.Style as GSOSimpleLineStyle3D).LineColor = colorLinePickEdit.EditValue;
            m_GlobeControl.Refresh();
        }

        private void spinLIneWidthEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The spin editor holds an integer from 0 to 999, which is stored as a double width.
            if (!m_isLoaded) return;
            (_manager.CurGSOFeature.Geometry.Style as GSOSimpleLineStyle3D).LineWidth = (double)spinLIneWidthEdit.Value;
            m_GlobeControl.Refresh();
        }

        private void cbxLineType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded) return;
            (_manager.CurGSOFeature.Geometry.Style as GSOSimpleLineStyle3D).LineType = this.cbxLineType.EditValue.ToString().ToLineType();
            m_GlobeControl.Refresh();
        }
    }
}
