/*
 * Edits the glow settings of a line material passed in by the caller: line color, line width, glow
 * share and taper. Selected marks the material as the glow type and calls LoadData. LoadData
 * copies the material's values into the editors while the handlers are detached, then reattaches
 * them. After that, each edit writes straight back to the material until UnSelected detaches the
 * handlers again.
 */
using System;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material
{
    public partial class GlowLineCtrl : DevExpress.XtraEditors.XtraUserControl, Features.Class.FeatureStyle.Polygon.IMaterialCtrl
    {
        /// <summary>
        /// Every handler writes into this one object, so the caller sees each change as it is made.
        /// </summary>
        Features.Class.FeatureStyle.Polyline.LineMaterial lineMaterial;
        public GlowLineCtrl(Features.Class.FeatureStyle.Polyline.LineMaterial material)
        {
            this.lineMaterial = material;
            InitializeComponent();
        }
        public void LoadData()
        {
            // Detaching first stops the assignments below from firing the handlers and writing
            // values back into the material. It also keeps BindEvent from adding a second
            // subscription to any event.
            UnEvent();
            colorLinePickEdit.EditValue = lineMaterial.LineColor;
            spinLIneWidthEdit.EditValue = this.lineMaterial.LineWidth;
            // Fractions are shown as whole percentages. A GlowPower of 0.25 becomes 25, and
            // because the int cast truncates, 0.257 also shows as 25.
            this.spinGlowPower.EditValue = (int)(this.lineMaterial.GlowPower * 100);
            this.spinTaperPower.EditValue = (int)(this.lineMaterial.TaperPower * 100);
            BindEvent();
        }
        private void BindEvent()
        {
            colorLinePickEdit.EditValueChanged += colorLinePickEdit_EditValueChanged;
            spinLIneWidthEdit.EditValueChanged += spinLIneWidthEdit_EditValueChanged;
            this.spinGlowPower.EditValueChanged += this.SpinGlowPower_EditValueChanged;
            this.spinTaperPower.EditValueChanged += this.SpinTaperPower_EditValueChanged;
        }
        private void UnEvent()
        {
            colorLinePickEdit.EditValueChanged -= colorLinePickEdit_EditValueChanged;
            spinLIneWidthEdit.EditValueChanged -= spinLIneWidthEdit_EditValueChanged;
            this.spinGlowPower.EditValueChanged -= this.SpinGlowPower_EditValueChanged;
            this.spinTaperPower.EditValueChanged -= this.SpinTaperPower_EditValueChanged;
        }
        private void colorLinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.lineMaterial.LineColor = colorLinePickEdit.EditValue;
        }
        /// <summary>
        /// 线宽度改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spinLIneWidthEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.lineMaterial.LineWidth = (float)this.spinLIneWidthEdit.Value;
        }
        private void SpinTaperPower_EditValueChanged(object sender, EventArgs e)
        {
            // Undoes the percentage scaling in decimal before the float cast, so a spin value of
            // 40 becomes 0.4.
            this.lineMaterial.TaperPower = (float)(this.spinTaperPower.Value / 100);
        }

        private void SpinGlowPower_EditValueChanged(object sender, EventArgs e)
        {
            this.lineMaterial.GlowPower = (float)(this.spinGlowPower.Value / 100);
        }
        public void Selected()
        {
            // Choosing this editor switches the material's type to glow, then refreshes the
            // editors from the material.
            lineMaterial.MaterialType = Features.Class.FeatureStyle.Polyline.LineMaterialType.LineGlowMaterial;
            LoadData();
        }

        public void UnSelected()
        {
            // From here on, edits made in the editors no longer reach the material until Selected
            // runs again.
            UnEvent();
        }
    }
}
