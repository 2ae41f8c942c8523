/*
 * Simulates a rising flood over a 3D polygon on a globe, shows the water as an animated surface
 * and reports the highest point, the lowest point, the total area and the flooded area. On load,
 * Analysis runs the initial flood analysis, which sets the lowest and highest points and the step
 * size and places the H/L markers. Play and Replay create the water feature on first use and start
 * a timer. Each tick raises m_dBaseAlt by the step, reruns the analysis at that height and moves
 * the water surface. Closing the form stops the timer and deletes the water, the markers and, when
 * isSelect is false, the source feature.
 */
using System;
using System.Windows.Forms;
using GeoScene.Data;
using GeoScene.Globe;
using GarneVex.CommonTools;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FrmAnalysisFloodSubmerge : XtraFormBase
    {
        private Core.SceneControl _globe;
        private GSOFeature _feature;
        private GSOGeoPolygon3D m_polygon3D = null;
        private double m_dTotalArea = 0;
        private double m_dFloodArea = 0;
        /// <summary>
        /// Current water level. It starts at 0, but Analysis resets it to the lowest point's Z
        /// before any tick can use it.
        /// </summary>
        private double m_dBaseAlt = 0;
        private GSOPoint3d m_pntMaxAlt;
        private GSOPoint3d m_pntMinAlt;
        private GSOFeature m_WaterFeature = null;
        private bool _isSelect;
        private Timer timerPlay;


        /// <summary>
        /// If f's geometry is not a GSOGeoPolygon3D, m_polygon3D stays null and Analysis does
        /// nothing.
        /// </summary>
        public FrmAnalysisFloodSubmerge(Core.SceneControl globe, GSOFeature f, bool isSelect)
        {
            InitializeComponent();
            _globe = globe;
            _feature = f;
            m_polygon3D = f.Geometry as GSOGeoPolygon3D;
            _isSelect = isSelect;
        }
        private void FrmAnalysisFloodSubmerge_Load(object sender, EventArgs e)
        {
            // The timer must exist before either button handler can run, and Analysis must fill
            // the min/max points before SetText formats them.
            InitTimer();
            Analysis();
            SetText();
        }

        private void InitTimer()
        {
            if (timerPlay == null)
            {
                timerPlay = new Timer();
                timerPlay.Tick += TimerPlay_Tick;

                SetTimerInterval();
            }
        }

        private void SetTimerInterval()
        {
            // Text that isn't a whole number, and zero or negative values, are reset to 1 and
            // written back, so the division below never uses them.
            int iFrePerSecond;
            if (!int.TryParse(textBoxFrequency.Text, out iFrePerSecond) || iFrePerSecond <= 0)
            {
                iFrePerSecond = 1;
                textBoxFrequency.Text = iFrePerSecond.ToString();
            }

            // For example, the default 20 gives a 50 ms interval and 3 gives 333 ms.
            timerPlay.Interval = (int)(1000.0 / iFrePerSecond);
        }

        /// <summary>
        /// Toggles between playing and pausing. The interval is re-read on every click, so an
        /// edited frequency takes effect when play resumes.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            var btn = sender as DevExpress.XtraEditors.SimpleButton;
            ShowWater();
            this.SetTimerInterval();
            if (!timerPlay.Enabled)
            {
                btn.Text = "暂停模拟";
                timerPlay.Start();
            }
            else
            {
                btn.Text = "淹没模拟";
                timerPlay.Stop();
            }
        }

        private void TimerPlay_Tick(object sender, EventArgs e)
        {

            if (m_WaterFeature == null)
            {
                return;
            }

            // Once the level has reached the top, looping restarts from the lowest Z and still
            // adds one step in this tick. Without looping, the level is clamped to the top, the
            // timer stops and the button caption is restored.
            if (this.m_dBaseAlt >= this.m_pntMaxAlt.Z)
            {
                if (this.checkBoxLoopPlay.Checked)
                {
                    this.m_dBaseAlt = this.m_pntMinAlt.Z;
                }
                else
                {
                    timerPlay.Stop();
                    this.m_dBaseAlt = m_pntMaxAlt.Z;
                    SetText();
                    btnPlay.Text = "淹没模拟";
                    return;
                }
            }

            // The level is clamped to the highest Z. With min 10, max 12 and step 0.5, the levels
            // are 10.5, 11, 11.5 and 12, and the next tick stops the timer.
            m_dBaseAlt += (double)this.numericUpDownAddPerTime.Value;
            if (m_dBaseAlt >= this.m_pntMaxAlt.Z)
            {
                m_dBaseAlt = this.m_pntMaxAlt.Z;
            }

            // The out parameters also replace m_pntMaxAlt and m_pntMinAlt on every tick, so the
            // loop bounds come from the latest result.
            _globe.Globe.Analysis3D.FetchNoSourceFloodAnalyseResult(m_dBaseAlt, out m_dFloodArea, out m_dTotalArea, out m_pntMaxAlt, out m_pntMinAlt);

            var waterPolygon = (GSOGeoPolygon3D)m_WaterFeature.Geometry;
            waterPolygon.SetAltitude(m_dBaseAlt);

            SetText();

        }

        /// <summary>
        /// Resets the level to the lowest Z. If the water already exists, ShowWater moves it there.
        /// A timer that is already running keeps running from that level.
        /// </summary>
        private void btnReplay_Click(object sender, EventArgs e)
        {
            this.m_dBaseAlt = m_pntMinAlt.Z;
            ShowWater();
            this.SetTimerInterval();
            if (!timerPlay.Enabled)
            {
                btnPlay.Text = "暂停模拟";
                timerPlay.Start();
            }
        }

        private void Analysis()
        {
            if (this._globe.Globe != null && m_polygon3D != null)
            {
                // The first call passes m_dBaseAlt as 0, and only the returned extreme points are
                // used for the setup below.
                _globe.Globe.Analysis3D.NoSourceFloodAnalyse(m_polygon3D, this.m_dBaseAlt, out m_dFloodArea, out m_dTotalArea,
                    out m_pntMaxAlt, out m_pntMinAlt, false, 0);

                this.m_dBaseAlt = m_pntMinAlt.Z;

                // Markers from an earlier run are deleted before new H and L markers are created,
                // so repeated calls leave one pair.
                h?.Delete();
                l?.Delete();

                h = CreateMarkFeature("最高点", "H", m_pntMaxAlt);
                l = CreateMarkFeature("最低点", "L", m_pntMinAlt);

                // Convert.ToInt32 throws on text that is not a whole number, so unlike
                // SetTimerInterval this path does not reset bad input.
                var iFrePerSecond = Convert.ToInt32(textBoxFrequency.Text);
                if (iFrePerSecond <= 0)
                    iFrePerSecond = 1;

                numericUpDownAddPerTime.Properties.MaxValue = (decimal)m_pntMaxAlt.Z;
                numericUpDownAddPerTime.Properties.MinValue = (decimal)0.0;

                double zDif = m_pntMaxAlt.Z - m_pntMinAlt.Z;
                // The step is a tenth of the height range divided by the frequency, so the full
                // range takes about 10 seconds. For example, a 50 m range at 20 ticks per second
                // gives 0.25 m per tick.
                numericUpDownAddPerTime.Properties.Increment = (decimal)(0.1 * zDif / iFrePerSecond);
                numericUpDownAddPerTime.Value = numericUpDownAddPerTime.Properties.Increment;
            }
        }

        private void ShowWater()
        {
            // A missing or deleted water feature is rebuilt at the lowest Z, with translucent blue
            // sides extruded in absolute height down to that Z. An existing feature is only moved
            // to the current level.
            if (m_WaterFeature == null || m_WaterFeature.IsDeleted)
            {
                m_dBaseAlt = m_pntMinAlt.Z;
                var geoWater = m_polygon3D.ConvertToGeoWater();
                GSOExtrudeStyle extrudeStyle = new GSOExtrudeStyle();
                extrudeStyle.ExtrudeType = EnumExtrudeType.Absolute;
                extrudeStyle.ExtrudeValue = m_pntMinAlt.Z;
                extrudeStyle.TailPartVisible = false;
                extrudeStyle.BodyStyle = new GSOSimplePolygonStyle3D() { FillColor = System.Drawing.Color.FromArgb(200, 0, 0, 255) };

                geoWater.ExtrudeStyle = extrudeStyle;
                geoWater.AltitudeMode = EnumAltitudeMode.Absolute;
                geoWater.SetAltitude(m_dBaseAlt);
                geoWater.WaveWidth = 0.1;
                geoWater.Play();

                m_WaterFeature = new GSOFeature();
                m_WaterFeature.Geometry = geoWater;
                _globe.Globe.MemoryLayer.AddFeature(m_WaterFeature);
                _globe.Globe.Refresh();
            }
            else
            {
                var waterPolygon = (GSOGeoPolygon3D)m_WaterFeature.Geometry;
                waterPolygon.SetAltitude(m_dBaseAlt);
                _globe.Globe.Refresh();
            }

        }

        private void SetText()
        {
            // X and Y are formatted as degrees and Z as metres. The hidden checkbox handlers below
            // write into the same two fields, and the next call here overwrites what they wrote.
            this.textBoxPntMax.Text = m_pntMaxAlt.X.ToFormatDegree() + "," + m_pntMaxAlt.Y.ToFormatDegree() + "," + m_pntMaxAlt.Z.ToFormatMetre();
            this.textBoxPntMin.Text = m_pntMinAlt.X.ToFormatDegree() + "," + m_pntMinAlt.Y.ToFormatDegree() + "," + m_pntMinAlt.Z.ToFormatMetre();
            this.textBoxFloodArea.Text = (this.m_dFloodArea.ToFormatMetre()) + " 平方米";
            this.textBoxTotalArea.Text = this.m_dTotalArea.ToFormatMetre() + " 平方米";
            this.txtCurrentHeight.Text = this.m_dBaseAlt.ToFormatMetre() + " 米";

        }

        private void FrmAnalysisFloodSubmerge_FormClosed(object sender, FormClosedEventArgs e)
        {
            // When isSelect is false, the feature passed to the constructor is deleted along with
            // the form.
            if (!_isSelect) _feature.Delete();
            timerPlay.Stop();
            m_WaterFeature?.Delete();
            h?.Delete();
            l?.Delete();
        }

        private GSOFeature CreateMarkFeature(string caption, string img, GSOPoint3d pt)
        {
            GSOFeature f = new GSOFeature();
            GSOGeoMarker marker = new GSOGeoMarker();

            GSOMarkerStyle3D markerStyle = new GSOMarkerStyle3D();
            // Path.Combine with a single argument returns it as is, so the icon path is the base
            // directory joined by plain concatenation.
            markerStyle.IconPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "../Resources/MarkIcon/paddle/" + img + ".png");
            marker.Style = markerStyle;
            marker.SetPosition(pt.X, pt.Y, pt.Z);

            GSOLabel label = new GSOLabel();
            label.Text = caption;
            marker.Label = label;

            f.Geometry = marker;

            // The feature returned by AddFeature is what h and l keep and later delete.
            return _globe.Globe.DestLayerFeatureAdd.AddFeature(f);
        }


        #region 高点 低点开关
        /// <summary>
        /// Marker features for the highest and lowest points. Analysis replaces them and FormClosed
        /// deletes them.
        /// </summary>
        private GSOFeature h; // 最高点GSOFeature
        private GSOFeature l; // 最低点GSOFeature

        /// <summary>
        /// These controls are hidden in the designer. When checked, the handlers show the spin
        /// value in place of the formatted point.
        /// </summary>
        private void ckheiger_CheckedChanged(object sender, EventArgs e)
        {
            if (ckheiger.Checked)
            {
                this.textBoxPntMax.Text = spinEditHighest.Value.ToString();
            }
        }

        private void cklower_CheckedChanged(object sender, EventArgs e)
        {
            if (cklower.Checked)
            {
                this.textBoxPntMin.Text = spinEditLowest.Value.ToString();
            }
        }

        private void spinEditHighest_EditValueChanged(object sender, EventArgs e)
        {
            if (ckheiger.Checked)
            {
                this.textBoxPntMax.Text = spinEditHighest.Value.ToString();
            }
        }

        private void spinEditLowest_EditValueChanged(object sender, EventArgs e)
        {
            if (cklower.Checked)
            {
                this.textBoxPntMin.Text = spinEditLowest.Value.ToString();
            }
        }
        #endregion
    }
}
