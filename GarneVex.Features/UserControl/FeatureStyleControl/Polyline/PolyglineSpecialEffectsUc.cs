/*
 * Lets the user edit the breathing and growth effects of a polyline feature's style, and writes
 * each change straight into that style. On load the controls are filled from the style's line
 * symbol material and path. Change handlers are attached only after that. Each handler copies the
 * current control values into the line symbol, mirrors them onto the overlay line and any
 * extrusion tail, body and outline symbols, and then raises a matching event. Growth speed and
 * growth time are two views of one value, converted for the current feature through
 * TxPolyLineStyle.
 */
using System;
using DevExpress.Utils;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using DalnoLin.Data;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline
{
    public partial class PolyglineSpecialEffectsUc : DevExpress.XtraEditors.XtraUserControl, IStyleControl,
        IFeaturesUc
    {
        /// <summary>
        /// Supplies the feature node whose Style every read and write goes through; it is set in
        /// the constructor and never replaced.
        /// </summary>
        private BaseGeometryCtrls _manager;
        public string TabCaption { get; set; } = "特效";
        public TxFeatureType FeatureType { get; set; } = TxFeatureType.Line;

        #region 事件

        /// <summary>
        /// Each of these is raised after the style has already been updated, so listeners see the
        /// new values.
        /// </summary>
        public event EventHandler CombGrowChanged;
        public event EventHandler CheckGrowChanged;
        public event EventHandler GrowEditValueChanged;
        public event EventHandler CheckBreathChanged;
        public event EventHandler BreathEditValueChanged;
        public event EventHandler SwitchGrowChanged;

        #endregion
        /// <summary>
        /// Reflects the checkbox state, not the value stored in the style.
        /// </summary>
        public bool EnableBreathing
        {
            get { return chkUsingBreath.Checked; }
        }

        /// <summary>
        /// Returns the stored rate, which is the spin value times 60; for example, 1.5 in the spin
        /// box is stored as 90.
        /// </summary>
        public float BreathingRate
        {
            get
            {
                var style = _manager.TxFtureNode.Fture.Style as PolylineStyle;
                return style.LineSymbol.Material.BreathingRate;
            }
        }

        public bool EnableGrow
        {
            get
            {
                return checkgrow.Checked;
            }
        }

        public float GrowSpeed
        {
            get
            {
                return (float)spinGrowSpeed.Value;
            }
        }

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PolyglineSpecialEffectsUc(BaseGeometryCtrls manager)
        {
            _manager = manager;
            InitializeComponent();
        }
        #endregion

        #region UI事件绑定函数
        private void PolyglineSpecialEffectsUc_Load(object sender, EventArgs e)
        {
            // If the style is not a PolylineStyle, the controls keep their designer defaults, but
            // the handlers below are still attached.
            var style = _manager.TxFtureNode.Fture.Style as PolylineStyle;
            if (style != null)
            {
                chkUsingBreath.Checked = style.LineSymbol.Material.EnableBreathing;
                // Reverses SetBreath by dividing by 60 and rounding to one decimal, so a stored 90
                // shows as 1.5.
                spinBreathTime.EditValue = Math.Round(style.LineSymbol.Material.BreathingRate/60, 1);
                var path = style.LineSymbol.Path;
                checkgrow.Checked = path.Enabled;
                spinGrowSpeed.EditValue = path.Speed;
                spinGrowTime.EditValue = TxPolyLineStyle.GetTimeBySpeed(_manager.TxFtureNode.Fture, path.Speed);
                movSwitch.IsOn = path.Reversed;
                // Index 0 means looping growth and index 1 means growing once; SetGrow uses the
                // same mapping when it writes Loop back.
                combgrow.SelectedIndex = path.Loop == true ? 0 : 1;
            }

            SetControlEnable();

            // Handlers are attached only after the initial values are set, so filling the controls
            // does not write back into the style or raise any event.
            spinBreathTime.EditValueChanged += SpinBreathTime_EditValueChanged;
            combgrow.EditValueChanged += combgrow_EditValueChanged;
            movSwitch.Toggled += movSwitch_Toggled;

            chkUsingBreath.CheckedChanged += chkUsingBreath_CheckedChanged;
            spinGrowSpeed.EditValueChanged += spinGrowSpeed_EditValueChanged;
            checkgrow.CheckedChanged += checkgrow_CheckedChanged;
            spinGrowTime.EditValueChanged += SpinGrowTime_EditValueChanged;
        }
        /// <summary>
        /// 设置控件可用性
        /// </summary>
        private void SetControlEnable()
        {
            // The breathing rate box follows the breathing checkbox, while speed, count combo and
            // reverse switch follow the growth checkbox.
            spinBreathTime.Enabled = chkUsingBreath.Checked;
            spinGrowSpeed.Enabled = combgrow.Enabled = movSwitch.Enabled = checkgrow.Checked;
        }

        private void chkUsingBreath_CheckedChanged(object sender, EventArgs e)
        {
            SetControlEnable();
            SetBreath();
            CheckBreathChanged?.Invoke(this, new EventArgs());
        }
        private void SpinBreathTime_EditValueChanged(object sender, EventArgs e)
        {
            SetBreath();
            BreathEditValueChanged?.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// 设置呼吸速度
        /// </summary>
        private void SetBreath()
        {
            var style = _manager.TxFtureNode.Fture.Style as PolylineStyle;
            if (style != null)
            {
                style.LineSymbol.Material.EnableBreathing = chkUsingBreath.Checked;
                // The spin value is multiplied by 60 before storing; for example, 0.5 becomes 30.
                var time = (float)spinBreathTime.Value * 60;
                style.LineSymbol.Material.BreathingRate = time;
                // The same enable flag and rate are copied to the tail, body, body outline and
                // overlay symbols so they pulse together; any of these that is absent or of
                // another symbol type is skipped.
                if (style.ExtrusionSymbol != null)
                {
                    if(style.ExtrusionSymbol.TailSymbol !=null)
                    {
                        var tl = style.ExtrusionSymbol.TailSymbol as LineSymbol;
                        if(tl?.Material !=null)
                        {
                            tl.Material.EnableBreathing = style.LineSymbol.Material.EnableBreathing;
                            tl.Material.BreathingRate = style.LineSymbol.Material.BreathingRate;
                        }
                    }                  
                    if(style.ExtrusionSymbol.BodySymbol !=null)
                    {
                        var ps = style.ExtrusionSymbol.BodySymbol as PolygonSymbol;
                        if(ps !=null)
                        {
                            ps.Material.EnableBreathing = style.LineSymbol.Material.EnableBreathing;
                            ps.Material.BreathingRate = style.LineSymbol.Material.BreathingRate;
                            if(ps.OutLineSymbol?.Material !=null)
                            {
                                ps.OutLineSymbol.Material.EnableBreathing = style.LineSymbol.Material.EnableBreathing;
                                ps.OutLineSymbol.Material.BreathingRate = style.LineSymbol.Material.BreathingRate;
                            }
                        }
                    }
                }
                if (style.OverlayLineSymbol?.Material != null)
                {
                    style.OverlayLineSymbol.Material.EnableBreathing = style.LineSymbol.Material.EnableBreathing;
                    style.OverlayLineSymbol.Material.BreathingRate = style.LineSymbol.Material.BreathingRate;
                }
            }
        }

        private void checkgrow_CheckedChanged(object sender, EventArgs e)
        {
            SetControlEnable();
            SetGrow();
            CheckGrowChanged?.Invoke(this,EventArgs.Empty);
        }

        private void combgrow_EditValueChanged(object sender, EventArgs e)
        {
            SetGrow();
            CombGrowChanged?.Invoke(this,new EventArgs());
        }
        private void movSwitch_Toggled(object sender, EventArgs e)
        {
            SetGrow();
            SwitchGrowChanged?.Invoke(this,new EventArgs());
        }

        private void SpinGrowTime_EditValueChanged(object sender, EventArgs e)
        {
            // The time is truncated to an int before it is converted into a speed for this
            // feature.
            var timeSpan = (int)spinGrowTime.Value;
            var speed = TxPolyLineStyle.GetSpeedByTime(_manager.TxFtureNode.Fture, timeSpan);

            // The speed handler is detached while the computed speed is set, so it does not
            // convert back to a time and loop; SetGrow is called directly instead, and
            // GrowEditValueChanged is not raised on this path.
            spinGrowSpeed.EditValueChanged -= spinGrowSpeed_EditValueChanged;
            // The speed is rounded to a whole number before it is shown and stored.
            spinGrowSpeed.EditValue = Math.Round(speed, 0);
            SetGrow();
            spinGrowSpeed.EditValueChanged += spinGrowSpeed_EditValueChanged;
        }
        private void spinGrowSpeed_EditValueChanged(object sender, EventArgs e)
        {
            // The style is written and listeners are notified first; the time box is then updated
            // with its handler detached, so the new time does not convert back and overwrite the
            // speed just entered.
            SetGrow();
            GrowEditValueChanged?.Invoke(this,new EventArgs());
            var speed = (float)spinGrowSpeed.Value;
            var time = TxPolyLineStyle.GetTimeBySpeed(_manager.TxFtureNode.Fture, speed);

            spinGrowTime.EditValueChanged -= SpinGrowTime_EditValueChanged;
            spinGrowTime.EditValue = time;
            spinGrowTime.EditValueChanged += SpinGrowTime_EditValueChanged;
        }
        /// <summary>
        /// 设置生长
        /// </summary>
        private void SetGrow()
        {
            // Does nothing when the style is not a PolylineStyle.
            var style = _manager.TxFtureNode.Fture.Style as PolylineStyle;
            if (style != null)
            {
                // All four path settings are read from the controls on every call, so any single
                // change rewrites the whole path; the result is then assigned to the overlay line,
                // the extrusion body's outline and the extrusion tail where they exist.
                var path = style.LineSymbol.Path;
                path.Loop = combgrow.SelectedIndex == 0;
                path.Reversed = movSwitch.IsOn;
                path.Enabled = checkgrow.Checked;
                path.Speed = (float)spinGrowSpeed.Value;
                style.LineSymbol.Path = path;
                if (style.OverlayLineSymbol != null)
                {
                    style.OverlayLineSymbol.Path = path;
                }
                if(style.ExtrusionSymbol != null)
                {
                    var ps = style.ExtrusionSymbol.BodySymbol as PolygonSymbol;
                    if(ps != null)
                    {
                        if(ps.OutLineSymbol != null)
                        {
                            ps.OutLineSymbol.Path = path;
                        }
                    }
                    var ls = style.ExtrusionSymbol.TailSymbol as LineSymbol;
                    if (ls != null)
                        ls.Path = path;
                }
            }
        }

        #endregion


        /// <summary>
        /// Always accepts, because the changes have already been applied to the style as each
        /// control changed; BtnOk and BtnCancel leave them as they are.
        /// </summary>
        public bool GetValidate()
        {
            return true;
        }

        public void BtnCancel()
        {
        }

        public void BtnOk()
        {
        }

        /// <summary>
        /// Ignores its argument, so _manager stays the one given to the constructor.
        /// </summary>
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
