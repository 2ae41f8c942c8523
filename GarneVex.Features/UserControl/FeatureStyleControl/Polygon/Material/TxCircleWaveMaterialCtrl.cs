/*
 * Edits the circle-wave settings of a polygon material, the wave count and its duration, through
 * two spin editors, and pushes the result onto a polygon symbol. Selected marks the material as
 * circle-wave, applies it, then fills the editors from the stored values. Each edit writes the
 * changed value into the material and reassigns the symbol's Material from CurrentMaterial through
 * SetValueAction. UnSelected only detaches the handlers, so the material keeps whatever was last
 * set.
 */
using System;
using DevExpress.XtraEditors;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.UserControl.FeatureStyleControl.TxFeature;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polygon.Material
{
    public partial class TxCircleWaveMaterialCtrl : TxStyleBaseControl, IMaterialCtrl
    {
        private TxPolygonMaterial _polygonMaterial;
        private TxPolygonSymbol _polygonSymbol;
        public TxCircleWaveMaterialCtrl(TxPolygonMaterial material, TxPolygonSymbol polygonSymbol, bool isBatch) : base(isBatch)
        {
            _polygonSymbol = polygonSymbol;
            _polygonMaterial = material;
            InitializeComponent();
        }

        public void LoadData()
        {
            // Handlers are detached first so that setting EditValue below does not fire them and
            // re-apply the material.
            UnEvent();
            this.spintime.EditValue = _polygonMaterial.CircWaveDuration;
            this.spincount.EditValue = _polygonMaterial.CircWaveCount;
            // Because UnEvent always runs first, repeated LoadData calls leave each handler
            // attached once.
            BindEvent();
        }

        public void Selected()
        {
            // The type is set before SetMaterial, so CurrentMaterial is read after the change.
            _polygonMaterial.MaterialType = PolygonMaterialType.CircleWaveMaterial;
            SetMaterial();
            LoadData();
        }

        public void UnSelected()
        {
            // Detaching stops later edits in these editors from writing to the material.
            UnEvent();
        }

        private void BindEvent()
        {
            spintime.EditValueChanged += Spintime_EditValueChanged;
            spincount.EditValueChanged += Spincount_EditValueChanged;
        }
        private void Spincount_EditValueChanged(object sender, EventArgs e)
        {
            // A negative count is likewise clamped to zero before the uint conversion.
            _polygonMaterial.CircWaveCount = (uint)Math.Max(0m, spincount.Value);
            SetMaterial();
        }

        private void Spintime_EditValueChanged(object sender, EventArgs e)
        {
            // The uint cast drops any fraction, so durations are whole seconds. A negative
            // value is clamped to zero before the uint conversion.
            _polygonMaterial.CircWaveDuration = (float)(uint)Math.Max(0m, spintime.Value);
            SetMaterial();
        }

        private void UnEvent()
        {
            spintime.EditValueChanged -= Spintime_EditValueChanged;
            spincount.EditValueChanged -= Spincount_EditValueChanged;
        }

        private void SetMaterial()
        {
            // The symbol update is handed to the base class's SetValueAction under the name
            // "SetMaterial".
            SetValueAction("SetMaterial", () =>
            {
                _polygonSymbol.Material = _polygonMaterial.CurrentMaterial;
            });
        }
    }
}
