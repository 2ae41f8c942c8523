/*
 * Edits the settings of a water geometry on a globe through a small page of controls. Build
 * creates the controls once and calls the load handler, which copies the water's current values
 * into them and then subscribes the change handlers. Each handler casts m_Geometry to GSOGeoWater,
 * writes the edited value back to it and redraws the globe. If the geometry is not water, the
 * controls keep their designer defaults and edits have no effect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GeoScene.Data;
using GeoScene.Globe;


namespace DalnoLin.Feature.UserControls
{
    /// <summary>
    /// 水体参数控件
    /// </summary>
    public partial class CtrlWaterParamPage : UCBase
    {
        /// <summary>
        /// Globe whose view is redrawn after every change; when it is null the handlers still
        /// update the geometry but skip the redraw.
        /// </summary>
        public GSOGlobeControl m_GlobeControl = null;
        /// <summary>
        /// Geometry being edited; only a GSOGeoWater instance is read or written.
        /// </summary>
        public GSOGeometry m_Geometry = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="globeControl"></param>
        public CtrlWaterParamPage(GSOGeometry geometry, GSOGlobeControl globeControl)
        {
            // The constructor only stores its arguments, so the child controls do not exist until
            // Build calls InitializeComponent.
            m_GlobeControl = globeControl;
            m_Geometry = geometry;
        }

        public override void Build()
        {
            // Guards against building the controls a second time when Build is called again.
            if (!m_isLoaded)
            {
                this.InitializeComponent();
                m_isLoaded = true;
                // Called directly with null sender and args, which the handler never reads.
                this.CtrlWaterParamPage_Load(null, null);
            }
        }

        #region 水体属性
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CtrlWaterParamPage_Load(object sender, EventArgs e)
        {
            GSOGeoWater water = m_Geometry as GSOGeoWater;
            if (water != null)
            {
                this.textBoxWaveSpeedX.Text = water.FlowDirection.ToString();
                this.textBoxWaveSpeedY.Text = water.FlowRate.ToString();
                this.textBoxWaveWidth.Text = water.WaveWidth.ToString();
                this.pictureBoxWaterColor.BackColor = water.WaterColor;
                // Maps the reflection alpha from 0–255 to a percentage with integer division, e.g.
                // A = 128 gives 128 * 100 / 255 = 50.
                this.upDownReflectOpaque.Value = water.ReflectColor.A * 100 / 255;
                this.checkBoxWaveLOD.Checked = water.UseWaveLOD;
                this.checkEditSky.Checked = water.Reflection;
            }

            // Handlers are attached only after the fields are filled, so the assignments above do
            // not write the same values back to the water.
            this.upDownReflectOpaque.ValueChanged += new EventHandler(upDownReflectOpaque_ValueChanged);
            this.checkBoxWaveLOD.CheckedChanged += new EventHandler(checkBoxWaveLOD_CheckedChanged);
            this.textBoxWaveWidth.TextChanged += new EventHandler(textBoxWaveWidth_TextChanged);
            this.textBoxWaveSpeedY.TextChanged += new EventHandler(textBoxWaveSpeedY_TextChanged);
            this.textBoxWaveSpeedX.TextChanged += new EventHandler(textBoxWaveSpeedX_TextChanged);
            this.pictureBoxWaterColor.Click += new EventHandler(pictureBoxWaterColor_Click);
            this.checkEditSky.CheckedChanged += new EventHandler(checkEditSky_CheckedChanged);
        }       

        private void textBoxWaveSpeedX_TextChanged(object sender, EventArgs e)
        {
            GSOGeoWater water = m_Geometry as GSOGeoWater;
            if (water != null)
            {
                try
                {
                    water.FlowDirection = Convert.ToDouble(this.textBoxWaveSpeedX.Text);
                    m_GlobeControl?.Refresh();
                }
                catch (Exception)
                {
                }
            }
        }

        private void textBoxWaveSpeedY_TextChanged(object sender, EventArgs e)
        {
            GSOGeoWater water = m_Geometry as GSOGeoWater;
            if (water != null)
            {
                try
                {
                    water.FlowRate = Convert.ToDouble(this.textBoxWaveSpeedY.Text);
                    m_GlobeControl?.Refresh();
                }
                catch (Exception)
                {
                }
            }
        }

        private void textBoxWaveWidth_TextChanged(object sender, EventArgs e)
        {
            GSOGeoWater water = m_Geometry as GSOGeoWater;
            if (water != null)
            {
                try
                {
                    water.WaveWidth = Convert.ToDouble(this.textBoxWaveWidth.Text);
                    m_GlobeControl?.Refresh();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 水体颜色改变
        /// </summary>
        private void waterColorChanged()
        {
            GSOGeoWater water = m_Geometry as GSOGeoWater;

            if (water != null)
            {
                try
                {
                    // The colour comes from the picture box background, which the click handler
                    // has just set from the dialog.
                    water.WaterColor = this.pictureBoxWaterColor.BackColor;
                    m_GlobeControl?.Refresh();
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// 水体颜色点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxWaterColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDlg = new ColorDialog();
            colorDlg.FullOpen = true;
            // The dialog opens on the current colour; if it is cancelled, neither the box nor the
            // water changes.
            colorDlg.Color = this.pictureBoxWaterColor.BackColor;
            if (colorDlg.ShowDialog() == DialogResult.OK)
            {
                this.pictureBoxWaterColor.BackColor = colorDlg.Color;

                this.waterColorChanged();
            }
        }

        /// <summary>
        /// 天空倒影颜色改变
        /// </summary>
        private void reflectColorChanged()
        {
            GSOGeoWater water = m_Geometry as GSOGeoWater;

            if (water != null)
            {
                try
                {
                    // Turns the percentage back into an alpha byte and keeps the existing RGB of
                    // the reflect colour, e.g. 40% gives 40 * 255 / 100 = 102. Because of rounding
                    // both ways, a load-then-save round trip can shift alpha by one step.
                    water.ReflectColor = Color.FromArgb(Convert.ToByte(this.upDownReflectOpaque.Value * 255 / 100), water.ReflectColor);
                    m_GlobeControl?.Refresh();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 倒影不透明度值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void upDownReflectOpaque_ValueChanged(object sender, System.EventArgs e)
        {
            this.reflectColorChanged();
        }

        /// <summary>
        /// 波纹细化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxWaveLOD_CheckedChanged(object sender, EventArgs e)
        {
            GSOGeoWater water = m_Geometry as GSOGeoWater;

            if (water != null)
            {
                // Unlike the text handlers, this boolean assignment has no try block, since no
                // parsing happens.
                water.UseWaveLOD = this.checkBoxWaveLOD.Checked;
                m_GlobeControl?.Refresh();
            }
        }

        /// <summary>
        /// 天空倒影
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkEditSky_CheckedChanged(object sender, EventArgs e)
        {
            GSOGeoWater water = m_Geometry as GSOGeoWater;

            if (water != null)
            {
                // Toggles the sky reflection directly from the check state and redraws.
                water.Reflection = this.checkEditSky.Checked;
                m_GlobeControl?.Refresh();
            }
        }
        #endregion

    }
}
