/*
 * Edits the flow direction, flow speed and wave size of a TxPolygonMaterial and pushes the result
 * into a TxPolygonSymbol. Selected switches the material to the water type and sends it to the
 * symbol. Then LoadData fills the three spin editors with the handlers detached and reattaches
 * them. Each later edit stores the editor value as a float on the material and calls SetMaterial
 * again, which hands the symbol the material's CurrentMaterial through the base class
 * SetValueAction. UnSelected only detaches the handlers.
 */
using System;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.UserControl.FeatureStyleControl.TxFeature;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polygon.Material
{
    /// <summary>
    /// 水流材质控件
    /// </summary>
    public partial class TxWaterMaterialCtrl : TxStyleBaseControl, IMaterialCtrl
    {
        /// <summary>
        /// 水流材质类
        /// </summary>
        private TxPolygonMaterial _polygonMaterial;

        /// <summary>
        /// 材质渲染符号
        /// </summary>
        private TxPolygonSymbol _polygonSymbol;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TxWaterMaterialCtrl(TxPolygonMaterial material, TxPolygonSymbol polygonSymbol,bool isBatch) : base(isBatch)
        {
            this._polygonSymbol = polygonSymbol;
            this._polygonMaterial = material;
            InitializeComponent();
        }

        /// <summary>
        /// 加载界面
        /// </summary>
        public void LoadData()
        {
            // Unsubscribing before the assignments stops them from triggering SetMaterial with the
            // values just read. It also ensures BindEvent leaves one handler per editor however
            // often this runs.
            UnEvent();
            spinDirection.EditValue = _polygonMaterial.FlowAzimuth;
            spinSpeed.EditValue = _polygonMaterial.FlowSpeed;
            spinSize.EditValue = _polygonMaterial.WaveSize;
            BindEvent();
        }

        /// <summary>
        /// 选中事件
        /// </summary>
        public void Selected()
        {
            this._polygonMaterial.MaterialType = PolygonMaterialType.WaterMaterial;
            // Runs after MaterialType is set, so the CurrentMaterial handed to the symbol is read
            // once the type is already water.
            SetMaterial();
            LoadData();
        }

        /// <summary>
        /// 反选中事件
        /// </summary>
        public void UnSelected()
        {
            UnEvent();
        }

        /// <summary>
        /// 绑定事件方法
        /// </summary>
        private void BindEvent()
        {
            spinDirection.EditValueChanged += SpinDirection_EditValueChanged;
            spinSpeed.EditValueChanged += SpinSpeed_EditValueChanged;
            spinSize.EditValueChanged += SpinSize_EditValueChanged;
        }

        /// <summary>
        /// 卸载事件方法
        /// </summary>
        private void UnEvent()
        {
            spinDirection.EditValueChanged -= SpinDirection_EditValueChanged;
            spinSpeed.EditValueChanged -= SpinSpeed_EditValueChanged;
            spinSize.EditValueChanged -= SpinSize_EditValueChanged;
        }

        /// <summary>
        /// 水流方向改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpinDirection_EditValueChanged(object sender, EventArgs e)
        {
            if (_polygonMaterial != null)
            {
                // The editor caps input at 360 and masks it to integers, so a value such as 90
                // reaches FlowAzimuth as 90f.
                _polygonMaterial.FlowAzimuth = (float)spinDirection.Value;
                SetMaterial();
            }
        }

        /// <summary>
        /// 波纹大小改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpinSize_EditValueChanged(object sender, EventArgs e)
        {
            if (_polygonMaterial != null)
            {
                // The size editor carries the same 360 cap and integer mask as the direction
                // editor.
                _polygonMaterial.WaveSize = (float)spinSize.Value;
                SetMaterial();
            }
        }

        /// <summary>
        /// 流速改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpinSpeed_EditValueChanged(object sender, EventArgs e)
        {
            if (_polygonMaterial != null)
            {
                _polygonMaterial.FlowSpeed = (float)spinSpeed.Value;
                SetMaterial();
            }
        }

        /// <summary>
        /// 设置材质功能
        /// </summary>
        private void SetMaterial()
        {
            // The key "SetMaterial" and the assignment are handed to the base class. The lambda
            // reads both fields when it runs, not when it is created, so it always sees the latest
            // material values.
            this.SetValueAction("SetMaterial", () =>
            {
                _polygonSymbol.Material = _polygonMaterial.CurrentMaterial;
            });
        }
    }
}
