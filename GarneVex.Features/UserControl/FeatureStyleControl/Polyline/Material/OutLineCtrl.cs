/*
 * Edits the outline settings of a line material passed in by the caller: line color and width,
 * plus outline color and width. Selected marks the material as the outline type and calls
 * LoadData. LoadData fills the editors while the handlers are detached, then reattaches them. From
 * then on, each edit writes directly into the material until UnSelected removes the handlers.
 */
using System;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material
{
    public partial class OutLineCtrl : DevExpress.XtraEditors.XtraUserControl, Features.Class.FeatureStyle.Polygon.IMaterialCtrl
    {
        /// <summary>
        /// Every handler writes into this same object, so the caller sees the edits on the instance
        /// it passed in.
        /// </summary>
        Features.Class.FeatureStyle.Polyline.LineMaterial lineMaterial;
        public OutLineCtrl(Features.Class.FeatureStyle.Polyline.LineMaterial material)
        {
            this.lineMaterial = material;
            InitializeComponent();
        }
        public void LoadData()
        {
            // Unsubscribing first stops the assignments below from echoing back into the material.
            // It also leaves each handler subscribed exactly once after BindEvent.
            UnEvent();
            colorLinePickEdit.EditValue = lineMaterial.LineColor;
            spinLIneWidthEdit.EditValue = this.lineMaterial.LineWidth;
            colorOutLinePickEdit.EditValue = this.lineMaterial.OutlineColor.Value;
            // Both width editors are set up for whole numbers from 1 to 999, using mask N00 with
            // IsFloatValue false.
            this.txtOutlineW.EditValue = this.lineMaterial.OutlineWidth;
            BindEvent();
        }
        private void BindEvent()
        {
            colorLinePickEdit.EditValueChanged += colorLinePickEdit_EditValueChanged;
            spinLIneWidthEdit.EditValueChanged += spinLIneWidthEdit_EditValueChanged;
            this.txtOutlineW.EditValueChanged += TxtOutlineW_EditValueChanged;
            this.colorOutLinePickEdit.EditValueChanged += ColorOutLinePickEdit_EditValueChanged;
        }

        private void UnEvent()
        {
            colorLinePickEdit.EditValueChanged -= colorLinePickEdit_EditValueChanged;
            spinLIneWidthEdit.EditValueChanged -= spinLIneWidthEdit_EditValueChanged;
            this.txtOutlineW.EditValueChanged -= TxtOutlineW_EditValueChanged;
            this.colorOutLinePickEdit.EditValueChanged -= ColorOutLinePickEdit_EditValueChanged;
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
            // The decimal spin value is cast straight to float with no scaling, so a value of 3
            // sets LineWidth to 3.0f.
            this.lineMaterial.LineWidth = (float)this.spinLIneWidthEdit.Value;
        }

        private void TxtOutlineW_EditValueChanged(object sender, EventArgs e)
        {
            this.lineMaterial.OutlineWidth = (float)this.txtOutlineW.Value;
        }

        private void ColorOutLinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The picker's value is stored as is, and LoadData later reads it back through
            // OutlineColor.Value.
            this.lineMaterial.OutlineColor = this.colorOutLinePickEdit.EditValue;
        }
        public void Selected()
        {
            // Choosing this editor marks the material as the outline type before the editors are
            // refreshed from it.
            lineMaterial.MaterialType = Features.Class.FeatureStyle.Polyline.LineMaterialType.LineOutlineMaterial;
            LoadData();
        }

        public void UnSelected()
        {
            // Edits stop reaching the material until Selected reattaches the handlers through
            // LoadData.
            UnEvent();
        }
    }
}
