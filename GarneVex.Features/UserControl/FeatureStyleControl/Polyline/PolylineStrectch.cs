/*
 * Edits the extrusion settings of a polyline feature's style: whether extrusion is on, the height
 * reference and value, the extruded body's fill colour and image texture, and the line drawn along
 * the top. Each call to Selected runs LoadData, which detaches the change handlers, fills in
 * default extrusion, body and tail symbols where the style lacks them, copies their values into
 * the editors, builds the body and tail material sub-controls, and then reattaches the handlers.
 * From then on each handler writes its edited value directly into the style's ExtrusionSymbol or
 * into the PolygonMaterial and LineMaterial wrappers. Checkbox handlers also call ControlEnable,
 * because those checkboxes decide which editors apply.
 */
using CefSharp;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Core.Classes;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Class.FeatureStyle.Polyline;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.UserControl.FeatureStyleControl.Polygon;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline
{
    public partial class PolylineStrectch : DevExpress.XtraEditors.XtraUserControl, IStyleControl, IFeaturesUc
    {
        private BaseGeometryCtrls _manager;
        /// <summary>
        /// Wraps the extrusion body symbol for the colour and texture editors; LoadData builds a
        /// new one on each call.
        /// </summary>
        private PolygonMaterial pm;
        /// <summary>
        /// The material sub-control now hosted in panelControlBody, or null when the body texture
        /// type has no matching control.
        /// </summary>
        private IMaterialCtrl bodymaterialCtrl;

        /// <summary>
        /// Wraps the extrusion tail symbol; every tail line sub-control is given this same
        /// instance.
        /// </summary>
        private LineMaterial lineMaterial;
        /// <summary>
        /// The line sub-control now hosted in panelTopControl, or null when GetCtrl returned
        /// nothing.
        /// </summary>
        private IMaterialCtrl lineCtrl;
        public string
            TabCaption
        {
            get;
            set;
        } = "拉伸";

        public TxFeatureType FeatureType { get; set; } = TxFeatureType.StretchLine;

        private Feature m_feature = null;

        /// <summary>
        /// Null until LoadData runs; the handlers dereference it, which holds only because
        /// BindEvent is called at the end of LoadData.
        /// </summary>
        public PolylineStyle m_Style = null;

        public PolylineStrectch(BaseGeometryCtrls manager)
        {
            _manager = manager;
            m_feature = manager.TxFtureNode.Fture;
            InitializeComponent();
        }

        private void PolylineStrectch_Load(object sender, EventArgs e)
        {
        }

        #region LoadData
        /// <summary>
        /// UnEvent must run first: setting the editors below would otherwise fire the handlers and
        /// write half-loaded values back into the style.
        /// </summary>
        private void LoadData()
        {
            UnEvent();
            m_Style = m_feature.Style as PolylineStyle;
            ExtrusionSymbol m_ex = m_Style.ExtrusionSymbol;
            if (m_ex == null)
            {
                m_ex = new ExtrusionSymbol();
                m_ex.Height = 2.0;
                m_ex.Enabled = false;
                m_ex.BodySymbol = new PolygonSymbol();
                m_ex.BodySymbol.Enabled = true;

                var m_line = new LineSymbol();
                m_ex.TailSymbol = m_line;
                m_line.Width = 1;
                m_ex.TailSymbol.Enabled = false;

                m_Style.ExtrusionSymbol = m_ex;
            }
            ckStrech.Checked = m_ex.Enabled;
            // The combo shows the enum's description text, and CbxStretchMode_SelectedIndexChanged
            // turns that text back with ToExtrudeType, so the combo's items must match those
            // descriptions.
            cbxStretchMode.EditValue = m_ex.HeightReference.ToDescription();
            spinExtrudeValueEdit.Value = (decimal)m_ex.Height;

            var polygonStyle=m_ex.BodySymbol as PolygonSymbol;
            // The breathing settings passed to both material wrappers come from the style's own
            // line material, so a missing LineSymbol is taken from a fresh TxPolyLineStyle first.
            if (m_Style.LineSymbol == null)
            {
                var t = new GarneVex.Core.Scene.FeatureStyle.TxPolyLineStyle();
                m_Style.LineSymbol = t.LineSymbol;
            }
            pm = new PolygonMaterial(polygonStyle, m_Style.LineSymbol.Material.EnableBreathing, m_Style.LineSymbol.Material.BreathingRate);
            this.colorFillPickEdit.EditValue = pm.FillColor;
            checkUseBodyTexture.Checked = m_Style.ExtrusionSymbol.BodySymbol.Enabled;
           
            checkUseTexturebody.Checked = pm.UsingMaterial;
            // When no texture is in use, the type combo still shows the image choice, so an image
            // sub-control is built and ready if texture fill is switched on later.
            if (pm.UsingMaterial)
                cmbMaterialbodyType.EditValue = PolygonMaterialTypeToCombo.ToTextureTypeComboEditValue(pm.MaterialType, false);
            else
                cmbMaterialbodyType.EditValue = "贴图";
          
            SetBodySelected();
            bodymaterialCtrl?.LoadData();



            if (m_ex.TailSymbol == null)
            {
                var tailline = new LineSymbol();
                tailline.Enabled = false;
                m_ex.TailSymbol = tailline;
            }
            var taillineSymbol = m_ex.TailSymbol as LineSymbol;
            // A tail symbol of some other type is replaced with a new LineSymbol 1 wide, so
            // LineMaterial always receives a LineSymbol.
            if (taillineSymbol == null)
            {
                taillineSymbol = new LineSymbol();
                taillineSymbol.Width = 1;
                m_ex.TailSymbol = taillineSymbol;
            }
            lineMaterial = new LineMaterial(taillineSymbol, m_Style.LineSymbol.Material.EnableBreathing, m_Style.LineSymbol.Material.BreathingRate);
            checkTailLineVisible.Checked = taillineSymbol.Enabled;
            cbxTaillineType.EditValue = LineMaterialTypeToString.ToLineTypeComboEditValue(lineMaterial.MaterialType);
            SetLineSelected();
            lineCtrl?.LoadData();
            ControlEnable();
            BindEvent();
        }
        #endregion
        #region Event
        /// <summary>
        /// LoadData always calls UnEvent before this, and removing a handler that is not attached
        /// does nothing, so repeated loads never attach a handler twice.
        /// </summary>
        private void BindEvent()
        {
            this.ckStrech.CheckedChanged += CkStrech_CheckedChanged;
            this.cbxStretchMode.SelectedIndexChanged += CbxStretchMode_SelectedIndexChanged;
            this.spinExtrudeValueEdit.EditValueChanged += SpinExtrudeValueEdit_EditValueChanged;
            this.colorFillPickEdit.EditValueChanged += ColorFillPickEdit_EditValueChanged;
            this.checkUseBodyTexture.CheckedChanged += CheckUseBodyTexture_CheckedChanged;
            this.checkUseTexturebody.CheckedChanged += CheckUseTexturebody_CheckedChanged;
            this.cmbMaterialbodyType.SelectedIndexChanged += CmbMaterialbodyType_SelectedIndexChanged;
            this.checkTailLineVisible.CheckedChanged += CheckTailLineVisible_CheckedChanged;
            this.cbxTaillineType.SelectedIndexChanged += CbxTailOutlineType_SelectedIndexChanged;
        }

        private void UnEvent()
        {
            this.ckStrech.CheckedChanged -= CkStrech_CheckedChanged;
            this.cbxStretchMode.SelectedIndexChanged -= CbxStretchMode_SelectedIndexChanged;
            this.spinExtrudeValueEdit.EditValueChanged -= SpinExtrudeValueEdit_EditValueChanged;
            this.colorFillPickEdit.EditValueChanged -= ColorFillPickEdit_EditValueChanged;
            this.checkUseBodyTexture.CheckedChanged -= CheckUseBodyTexture_CheckedChanged;
            this.checkUseTexturebody.CheckedChanged -= CheckUseTexturebody_CheckedChanged;
            this.cmbMaterialbodyType.SelectedIndexChanged -= CmbMaterialbodyType_SelectedIndexChanged;
            this.checkTailLineVisible.CheckedChanged -= CheckTailLineVisible_CheckedChanged;
            this.cbxTaillineType.SelectedIndexChanged -= CbxTailOutlineType_SelectedIndexChanged;
        }



        /// <summary>
        /// The extrusion checkbox gates every editor. The body editors also need the facade
        /// checkbox, and the type combo and its panel also need texture fill. For example, with
        /// extrusion and facade on but texture fill off, the colour picker and texture checkbox are
        /// enabled while the type combo and panel are not. The tail line editors follow only their
        /// own checkbox, but their group is disabled whenever extrusion is off.
        /// </summary>
        private void ControlEnable()
        {
            bool isEnable = this.ckStrech.Checked;
            cbxStretchMode.Enabled = isEnable;
            spinExtrudeValueEdit.Enabled = isEnable;
            groupTextureMapSettings.Enabled = isEnable;
            groupOutlineStyle.Enabled = isEnable;

            var visible = checkUseBodyTexture.Checked;
            colorFillPickEdit.Enabled = visible & isEnable;
            checkUseTexturebody.Enabled = visible & isEnable;
            cmbMaterialbodyType.Enabled = visible && checkUseTexturebody.Checked&isEnable;
            panelControlBody.Enabled = visible && checkUseTexturebody.Checked&isEnable;

            var visibleTaillineEnable = checkTailLineVisible.Checked;
            cbxTaillineType.Enabled = visibleTaillineEnable;
            panelTopControl.Enabled= visibleTaillineEnable;
        }

        /// <summary>
        /// The designer sets this editor to buffered firing with a short delay, so fast spinning
        /// writes fewer heights; the decimal value is stored as a double.
        /// </summary>
        private void SpinExtrudeValueEdit_EditValueChanged(object sender, EventArgs e)
        {
            var es = m_Style.ExtrusionSymbol;
            if (es != null)
                es.Height = (double)spinExtrudeValueEdit.Value;
        }

        private void CbxStretchMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            var es = m_Style.ExtrusionSymbol;
            if (es != null)
                es.HeightReference = cbxStretchMode.EditValue.ToString().ToExtrudeType();
        }

        /// <summary>
        /// Turning extrusion on also ticks the facade checkbox, whose handler then enables the body
        /// symbol. Turning it off leaves the body symbol's state as it was.
        /// </summary>
        private void CkStrech_CheckedChanged(object sender, EventArgs e)
        {
            ControlEnable();
            var es = m_Style.ExtrusionSymbol;
            if (es != null)
            {
                es.Enabled = ckStrech.Checked;
               if(ckStrech.Checked)
                    this.checkUseBodyTexture.Checked = ckStrech.Checked;
            }
        }


        #region MySubControl


        private void SetLineSelected()
        {
            // A null EditValue passes null to GetCtrl, which returns null and leaves the panel
            // empty.
            var ctrl = GetCtrl(cbxTaillineType.EditValue?.ToString(), lineMaterial);
            this.panelTopControl.Controls.Clear();
            if (ctrl != null)
            {
                ctrl.Dock = DockStyle.Fill;
                this.panelTopControl.Controls.Add(ctrl);
            }
            // The old control is removed by Controls.Clear above; lineCtrl is null whenever the
            // new control is missing or does not implement IMaterialCtrl.
            lineCtrl = ctrl as IMaterialCtrl;
        }

        private XtraUserControl GetCtrl(string typeName, LineMaterial material)
        {
            // The four cases match the items set on cbxTaillineType in the designer; any other
            // text gives null.
            switch (typeName)
            {
                case "实线":
                    return new UserControl.FeatureStyleControl.Polyline.Material.SolidLineCtrl(material);
                case "虚线":
                    return new UserControl.FeatureStyleControl.Polyline.Material.DashedLineCtrl(material);
                case "描边线":
                    return new UserControl.FeatureStyleControl.Polyline.Material.OutLineCtrl(material);
                case "纹理":
                    return new UserControl.FeatureStyleControl.Polyline.Material.DynamicLineCtrl(material);
                default:
                    return null;
            }
        }

        #endregion
        
              
        private void CbxTailOutlineType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The outgoing control gets UnSelected before it is replaced, and the new one gets
            // Selected only after it is docked in the panel.
            lineCtrl?.UnSelected();
            SetLineSelected();
            lineCtrl?.Selected();
        }

        private void CheckTailLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            ControlEnable();
            var es = m_Style.ExtrusionSymbol;
            // Only the Enabled flag changes; the tail symbol is not created here when missing.
            if (es?.TailSymbol != null)
            {
                es.TailSymbol.Enabled = checkTailLineVisible.Checked;
            }
        }

        private void CmbMaterialbodyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            bodymaterialCtrl?.UnSelected();
            SetBodySelected();
            bodymaterialCtrl?.Selected();
        }

        #region bodyMySubControl

        private void SetBodySelected()
        {
            XtraUserControl ctrl = null;
            var selectedTextureType = cmbMaterialbodyType.EditValue?.ToString();
            // Image texture is the only body type with a sub-control; any other text leaves the
            // panel empty and bodymaterialCtrl null.
            if (selectedTextureType == "贴图")
                ctrl = new UserControl.FeatureStyleControl.Polygon.Material.ImageMaterialCtrl(pm);

            this.panelControlBody.Controls.Clear();
            if (ctrl != null)
            {
                ctrl.Dock = DockStyle.Fill;
                this.panelControlBody.Controls.Add(ctrl);
            }
            bodymaterialCtrl = ctrl as IMaterialCtrl;


        }


        #endregion


        private void CheckUseTexturebody_CheckedChanged(object sender, EventArgs e)
        {
            if (pm != null)
            {
                // Checking asks the hosted texture control to apply itself through Selected;
                // unchecking sets the material type back to plain colour. The material is left
                // untouched when pm is null.
                if (checkUseTexturebody.Checked)
                {
                   
                    bodymaterialCtrl?.Selected();
                }
                else
                {
                    pm.MaterialType = PolygonMaterialType.Colormaterial;
                }
            }
            ControlEnable();
        }

        private void ColorFillPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The picker's EditValue is cast straight to Color; a value of another type would
            // throw here.
            if (pm != null)
                pm.FillColor = (System.Drawing.Color)colorFillPickEdit.EditValue;
        }

        private void CheckUseBodyTexture_CheckedChanged(object sender, EventArgs e)
        {
            ControlEnable();

            // Writes through ExtrusionSymbol and BodySymbol without null checks; LoadData creates
            // both when it makes the default extrusion.
            m_Style.ExtrusionSymbol.BodySymbol.Enabled = checkUseBodyTexture.Checked;
        }
        #endregion

        #region IStyleControl

        public void BtnCancel()
        {
        }

        public void BtnOk()
        {
           
        }

        /// <summary>
        /// Reports the settings as valid in every case.
        /// </summary>
        public bool GetValidate()
        {
            return true;
        }

        public void RefreshManager(BaseGeometryCtrls manager)
        {
         
        }

        public void Selected()
        {
            // Reloads the editors from the feature's style each time the control is selected,
            // rebuilding both material wrappers and sub-controls.
            LoadData();
        }

        public void UnSelected()
        {

        }
        #endregion

       
    }
}
