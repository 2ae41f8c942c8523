/*
 * Loads a polyline's breath and growth effect settings from a PolylineStyleManager into the
 * editors when the control loads, then writes each later edit back to that manager. Every edit
 * handler routes its single assignment through SetValueAction, passing its own name. BtnOk and
 * BtnCancel hand completion or cancellation to SetFeatureStyle and FeatureStyleClear. Values must
 * be loaded before the handlers are attached, which the Load handler does in that order.
 */
using System;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using System.Windows.Forms;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline
{
    /// <summary>
    /// 线属性特殊特效设置
    /// </summary>
    public partial class TxPolyglineEffects : TxFeature.TxStyleBaseControl, IStyleControl, IFeaturesUc
    {
        /// <summary>
        /// The base constructor receives whether the manager's _styleFt is null, evaluated before
        /// _polylineStyle is assigned.
        /// </summary>
        public TxPolyglineEffects(PolylineStyleManager polylineStyle) : base((object)polylineStyle._styleFt == null)
        {
            _polylineStyle = polylineStyle;
            InitializeComponent();
        }

        /// <summary>
        /// The style manager that is read on load and written by every edit handler.
        /// </summary>
        private PolylineStyleManager _polylineStyle;


        public string TabCaption { get; set; } = "特效";

        public TxFeatureType FeatureType { get; set; } = TxFeatureType.None;

        /// <summary>
        /// 加载设置
        /// </summary>
        private void PolyglineSpecialEffectsUc_Load(object sender, EventArgs e)
        {
            //呼吸
            chkUsingBreath.Checked = _polylineStyle.IsBreath ?? false;
            // BreathRate is held in the manager's unit and shown divided by 60, rounded to one
            // decimal: 90 shows as 1.5. A null rate clears the editor.
            if (_polylineStyle.BreathRate != null)
                spinBreathTime.EditValue = Math.Round(_polylineStyle.BreathRate.Value / 60f, 1);
            else spinBreathTime.EditValue = null;

            //生长
            checkgrow.Checked = _polylineStyle.PathEnabled ?? false;
            spinGrowTime.EditValue = _polylineStyle.PathTime;
            spinGrowSpeed.EditValue = _polylineStyle.PathSpeed;
            movSwitch.IsOn = _polylineStyle.PathReversed ?? false;

            // The combo's item order encodes the flag: index 0 means PathLoop is true, index 1
            // means false, and null leaves no selection.
            if (_polylineStyle.PathLoop != null)
                combgrow.SelectedIndex = _polylineStyle.PathLoop.Value ? 0 : 1;
            else combgrow.EditValue = null;

            //呼吸
            spinBreathTime.EditValueChanged += SpinBreathTime_EditValueChanged;
            // Handlers are attached only after every editor has been filled, so the assignments
            // above raise no change events and write nothing back to the manager.
            combgrow.EditValueChanged += combgrow_EditValueChanged;
            movSwitch.Toggled += movSwitch_Toggled;
            chkUsingBreath.CheckedChanged += chkUsingBreath_CheckedChanged;

            //生长
            spinGrowSpeed.EditValueChanged += spinGrowSpeed_EditValueChanged;
            checkgrow.CheckedChanged += checkgrow_CheckedChanged;
            spinGrowTime.EditValueChanged += SpinGrowTime_EditValueChanged;
        }

        /// <summary>
        /// 设置控件启用状态
        /// </summary>
        private void SetControlEnable()
        {
            //呼吸
            spinBreathTime.Enabled = chkUsingBreath.Checked;
            //生长
            spinGrowSpeed.Enabled = combgrow.Enabled = movSwitch.Enabled = checkgrow.Checked;
        }

        private void chkUsingBreath_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the check state into IsBreath through SetValueAction, keyed by this
            // handler's name.
            SetValueAction(nameof(chkUsingBreath_CheckedChanged), () =>
            {
                _polylineStyle.IsBreath = chkUsingBreath.Checked;
            });
        }

        private void SpinBreathTime_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction(nameof(SpinBreathTime_EditValueChanged), () =>
            {
                // Reverses the load conversion: 1.5 in the editor is stored as 90.
                float t = (float)spinBreathTime.Value;
                //转换为秒
                _polylineStyle.BreathRate = t * 60;
            });
        }

        private void checkgrow_CheckedChanged(object sender, EventArgs e)
        {
            SetValueAction(nameof(checkgrow_CheckedChanged), () =>
            {
                _polylineStyle.PathEnabled = checkgrow.Checked;
            });
        }

        private void combgrow_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction(nameof(combgrow_EditValueChanged), () =>
            {
                // With no selection SelectedIndex is -1, which also stores false.
                _polylineStyle.PathLoop = combgrow.SelectedIndex == 0;
            });
        }

        private void movSwitch_Toggled(object sender, EventArgs e)
        {
            SetValueAction(nameof(movSwitch_Toggled), () =>
            {
                _polylineStyle.PathReversed = movSwitch.IsOn;
            });
        }

        private void SpinGrowTime_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction(nameof(SpinGrowTime_EditValueChanged), () =>
            {
                // The editor keeps whole numbers only, so PathTime receives an integral value as a
                // double.
                _polylineStyle.PathTime = (double)spinGrowTime.Value;
            });
        }

        private void spinGrowSpeed_EditValueChanged(object sender, EventArgs e)
        {
            SetValueAction(nameof(spinGrowSpeed_EditValueChanged), () =>
            {
                _polylineStyle.PathSpeed = (float)spinGrowSpeed.Value;
            });
        }

        /// <summary>
        /// Always reports these settings as valid.
        /// </summary>
        public bool GetValidate()
        {
            return true;
        }

        public void BtnCancel()
        {
            FeatureStyleClear();
        }

        public void BtnOk()
        {
            //特效完成
            SetFeatureStyle();
        }

        public void RefreshManager(BaseGeometryCtrls manager)
        {

        }

        public void Selected()
        {

        }
        public void UnSelected()
        {

        }
    }
}
