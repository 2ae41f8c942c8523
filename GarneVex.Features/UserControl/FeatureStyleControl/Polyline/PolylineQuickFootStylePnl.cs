/*
 * Edits the breathing and path-growth animation settings of the polyline style on the feature
 * reached through the manager. When the control loads, and whenever RefreshCtrlValue is called, it
 * reads values from the style's line symbol into the controls. User edits then flow back through
 * SetBreathe or SetPath. These write to the line symbol and copy the same settings onto the
 * overlay line and extrusion symbols. Change handlers are attached only by RefreshCtrlValue, so no
 * edit is written back before the first refresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Data;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline
{
    public partial class PolylineQuickFootStylePnl : XtraUserControl,ISettingStylePnl
    {
        /// <summary>
        /// The style is reached through this field again on every refresh and edit, so each call
        /// works on whatever feature node the manager holds at that moment.
        /// </summary>
        private BaseGeometryCtrls _manager;
        public PolylineQuickFootStylePnl(BaseGeometryCtrls manager)
        {
            _manager = manager;
            InitializeComponent();
            // RefreshCtrlValue runs when the control first loads, and that is also the point where
            // its change handlers get attached.
            Load += PolylineQuickFootStylePnl_Load;
        }

        private void PolylineQuickFootStylePnl_Load(object sender, EventArgs e)
        {
            RefreshCtrlValue();
        }

        public void RefreshCtrlValue()
        {
            // Handlers are detached while the controls are filled, so setting Checked or EditValue
            // does not fire them and write the values just read back into the style. Detaching
            // first also keeps repeated refreshes from attaching each handler twice.
            this.checkgrow.CheckedChanged -= new System.EventHandler(this.checkgrow_CheckedChanged);
            this.spingrowTime.EditValueChanged -= new System.EventHandler(this.SpinSpeed_EditValueChanged);
            this.checkbreathe.CheckedChanged -= new System.EventHandler(this.Checkbreathe_CheckedChanged);
            this.spinbreathTime.EditValueChanged -= new System.EventHandler(this.SpinbreathTime_EditValueChanged);

            if (_manager.TxFtureNode.Fture.Style is PolylineStyle polylineStyle)
            {
                if (polylineStyle.LineSymbol != null)
                {
                    // A missing material is replaced with a light-green colour material, which
                    // changes the style itself. It also means SetBreathe, which expects Material
                    // to be set, has one to work with after a refresh.
                    if (polylineStyle.LineSymbol.Material == null)
                        polylineStyle.LineSymbol.Material = new ColorMaterial { Color = Color.LightGreen };
                    checkbreathe.Checked = polylineStyle.LineSymbol.Material.EnableBreathing;
                    var p = polylineStyle.LineSymbol.Path;
                    checkgrow.Checked = p.Enabled;
                    // The stored path speed is shown as a time in seconds, converted for this
                    // feature by GetTimeBySpeed; SetPath does the reverse with GetSpeedByTime.
                    spingrowTime.EditValue = GarneVex.Core.Scene.FeatureStyle.TxPolyLineStyle.GetTimeBySpeed(_manager.TxFtureNode.Fture, p.Speed);
                    // The breathing rate is shown divided by 60 and rounded to one decimal, and
                    // SetBreathe multiplies by 60 again. A stored 90 shows as 1.5 and returns as
                    // 90, but a stored 95 shows as 1.6 and returns as 96.
                    spinbreathTime.EditValue = Math.Round(polylineStyle.LineSymbol.Material.BreathingRate / 60, 1);
                    
                }
            }

            this.spinbreathTime.EditValueChanged += new System.EventHandler(this.SpinbreathTime_EditValueChanged);
            this.spingrowTime.EditValueChanged += new System.EventHandler(this.SpinSpeed_EditValueChanged);
            this.checkgrow.CheckedChanged += new System.EventHandler(this.checkgrow_CheckedChanged);
            this.checkbreathe.CheckedChanged += new System.EventHandler(this.Checkbreathe_CheckedChanged);
        }

        private void Checkbreathe_CheckedChanged(object sender, EventArgs e)
        {
            SetBreathe();
        }

        /// <summary>
        /// Both the checkbox and the spin feed this method, and it always writes both the rate and
        /// the enabled flag, so either edit leaves the line material matching both controls.
        /// </summary>
        private void SetBreathe()
        {

            if (_manager.TxFtureNode.Fture.Style is PolylineStyle polylineStyle && polylineStyle.LineSymbol != null)
            {

                float speed = (float)spinbreathTime.Value;
                polylineStyle.LineSymbol.Material.BreathingRate = speed * 60;
                polylineStyle.LineSymbol.Material.EnableBreathing = checkbreathe.Checked;

                // The line material is the source here; its settings are copied onto the extrusion
                // tail line, the extrusion body polygon and the overlay line when each is present,
                // so every part breathes together.
                if (polylineStyle.ExtrusionSymbol != null)
                {
                    if (polylineStyle.ExtrusionSymbol.TailSymbol != null)
                    {
                        if (polylineStyle.ExtrusionSymbol.TailSymbol is LineSymbol lineSymbol)
                        {
                            if (lineSymbol.Material != null)
                            {
                                lineSymbol.Material.EnableBreathing = polylineStyle.LineSymbol.Material.EnableBreathing;
                                lineSymbol.Material.BreathingRate = polylineStyle.LineSymbol.Material.BreathingRate;
                            }
                        }


                    }
                    if(polylineStyle.ExtrusionSymbol.BodySymbol!=null)
                    {
                        if(polylineStyle.ExtrusionSymbol.BodySymbol is PolygonSymbol polygonSymbol)
                        {
                            polygonSymbol.Material.EnableBreathing = polylineStyle.LineSymbol.Material.EnableBreathing;
                            polygonSymbol.Material.BreathingRate = polylineStyle.LineSymbol.Material.BreathingRate;
                        }
                    }
                }


                if (polylineStyle.OverlayLineSymbol != null)
                {
                    polylineStyle.OverlayLineSymbol.Material.EnableBreathing = polylineStyle.LineSymbol.Material.EnableBreathing;
                    polylineStyle.OverlayLineSymbol.Material.BreathingRate = polylineStyle.LineSymbol.Material.BreathingRate;
                }
            }
        }

        private void checkgrow_CheckedChanged(object sender, EventArgs e)
        {
            SetPath();
        }

        private void SpinSpeed_EditValueChanged(object sender, EventArgs e)
        {
            SetPath();
        }

        private void SpinbreathTime_EditValueChanged(object sender, EventArgs e)
        {
            SetBreathe();
        }

        private void SetPath()
        {
            if (_manager.TxFtureNode.Fture.Style is PolylineStyle polylineStyle && polylineStyle.LineSymbol != null)
            {
                // The cast to int drops any fractional part of the spin value before it is turned
                // into a speed.
                int time = (int)spingrowTime.Value;
                float speed = GarneVex.Core.Scene.FeatureStyle.TxPolyLineStyle.GetSpeedByTime(_manager.TxFtureNode.Fture, time);
                // The path is read, changed and assigned back, so the edit is stored even if Path
                // hands out a copy. The same value then goes to the overlay line, the extrusion
                // body outline and the tail line, so every part grows with one setting.
                var p = polylineStyle.LineSymbol.Path;
                p.Enabled = checkgrow.Checked;
                p.Speed = speed;
                polylineStyle.LineSymbol.Path = p;
                if(polylineStyle.OverlayLineSymbol != null)
                {
                    polylineStyle.OverlayLineSymbol.Path = p;
                }
                if (polylineStyle.ExtrusionSymbol != null)
                {
                    if (polylineStyle.ExtrusionSymbol.BodySymbol is PolygonSymbol polygonSymbol)
                    {
                        if (polygonSymbol.OutLineSymbol != null)
                        {
                            polygonSymbol.OutLineSymbol.Path = p;
                        }
                    }
                    if (polylineStyle.ExtrusionSymbol.TailSymbol is LineSymbol lineSymbol)
                        lineSymbol.Path = p;
                }

            }
        }
    }
}
