/*
 * Edits the ripple count and duration of a PolygonMaterial through two spin editors. Selected
 * marks the material as the circle-wave type and calls LoadData, which copies the material's
 * values into the editors with the change handlers detached and then reattaches them. After that,
 * each edit is written straight back to the shared material as a uint. UnSelected detaches the
 * handlers so a hidden control stops writing to the material.
 */
using DevExpress.XtraEditors;
using System;
using GarneVex.Features.Class.FeatureStyle.Polygon;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polygon.Material
{
    public partial class CircleWaveMaterialCtrl : XtraUserControl, IMaterialCtrl
    {
        /// <summary>
        /// 面构类
        /// </summary>
        private PolygonMaterial polygonMaterial;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CircleWaveMaterialCtrl(PolygonMaterial material)
        {
            this.polygonMaterial = material;
            InitializeComponent();
        }

        /// <summary>
        /// 加载界面
        /// </summary>
        public void LoadData()
        {
            // Detaching first keeps the assignments below from firing the handlers and writing the
            // same values back. It also makes the later BindEvent leave exactly one subscription
            // per editor, however often LoadData runs.
            UnEvent();
            this.spintime.EditValue = this.polygonMaterial.CircWaveDuration;
            this.spincount.EditValue = this.polygonMaterial.CircWaveCount;
            BindEvent();
        }

        /// <summary>
        /// 选中事件
        /// </summary>
        public void Selected()
        {
            this.polygonMaterial.MaterialType = PolygonMaterialType.CircleWaveMaterial;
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
            this.spintime.EditValueChanged += this.Spintime_EditValueChanged;
            this.spincount.EditValueChanged += this.Spincount_EditValueChanged;
        }

        /// <summary>
        /// 波纹个数改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Spincount_EditValueChanged(object sender, EventArgs e)
        {
            // The decimal-to-uint cast drops any fraction, so 3.7 is stored as 3.
            this.polygonMaterial.CircWaveCount = (uint)this.spincount.Value;
        }

        /// <summary>
        /// 持续时间改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Spintime_EditValueChanged(object sender, EventArgs e)
        {
            this.polygonMaterial.CircWaveDuration = (uint)this.spintime.Value;

        }

        /// <summary>
        /// 卸载事件方法
        /// </summary>
        private void UnEvent()
        {
            this.spintime.EditValueChanged -= this.Spintime_EditValueChanged;
            this.spincount.EditValueChanged -= this.Spincount_EditValueChanged;
        }
    }
}
