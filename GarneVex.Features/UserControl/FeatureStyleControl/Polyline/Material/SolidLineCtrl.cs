/*
 * Edits a solid line material's colour and width with a colour picker and a whole-number spinner.
 * The owner calls Selected when this material is chosen, which marks the material type and loads
 * the editors. UnSelected detaches the handlers, so later edits no longer reach the material. The
 * handlers write straight to the LineMaterial and apply nothing themselves.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Class.FeatureStyle.Polyline;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material
{
    public partial class SolidLineCtrl : DevExpress.XtraEditors.XtraUserControl, IMaterialCtrl
    {
        LineMaterial lineMaterial;
        public SolidLineCtrl(LineMaterial material)
        {
            lineMaterial = material;
            InitializeComponent();
        }

        /// <summary>
        /// Detaching before assigning keeps the copied values from being written back. Detaching
        /// before attaching keeps one subscription when LoadData runs again through Selected.
        /// </summary>
        public void LoadData()
        {
            UnEvent();

            colorLinePickEdit.EditValue = lineMaterial.LineColor;

            spinLIneWidthEdit.EditValue = lineMaterial.LineWidth;

            BindEvent();
        }

        private void BindEvent()
        {
            this.colorLinePickEdit.EditValueChanged += new System.EventHandler(this.colorLinePickEdit_EditValueChanged);

            this.spinLIneWidthEdit.EditValueChanged += new System.EventHandler(this.spinLIneWidthEdit_EditValueChanged);
        }

        /// <summary>
        /// Removing a newly built delegate works because delegates to the same method on the same
        /// instance compare equal.
        /// </summary>
        private void UnEvent()
        {
            this.colorLinePickEdit.EditValueChanged -= new System.EventHandler(this.colorLinePickEdit_EditValueChanged);

            this.spinLIneWidthEdit.EditValueChanged -= new System.EventHandler(this.spinLIneWidthEdit_EditValueChanged);
        }

        private void colorLinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            lineMaterial.LineColor = (Color)colorLinePickEdit.EditValue;
        }

        private void spinLIneWidthEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The spinner allows only whole numbers from 1 to 999, so the stored width is a whole
            // number such as 3.0.
            lineMaterial.LineWidth = (float)spinLIneWidthEdit.Value;
        }

        /// <summary>
        /// The type is set before loading, so the material is marked solid even if no edit follows.
        /// </summary>
        public void Selected()
        {
            lineMaterial.MaterialType = LineMaterialType.LineSolidMaterial;
            LoadData();
        }

        public void UnSelected()
        {
            UnEvent();
        }
    }
}
