/*
 * Runs a dig-and-fill volume analysis for a caller-supplied polygon on a globe and shows the
 * results. On load, the dialog picks a default base altitude from the polygon's height range and
 * draws the base plane. The analyse button asks the user to confirm the sample count, then runs
 * the globe's blocking analysis, which reports progress through the Stepped event. The analysis
 * writes the volumes into fields and fills two polylines, which are drawn as dashed boundary
 * features. Every feature added to the memory layer has a name starting with "digFillFeature_", so
 * the form can find and remove it again on rerun or close.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using DalnoLin.Controls.FormBase;

using GeoScene.Data;
using GeoScene.Globe;

using DalnoLin.Core;


namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 挖填方体积计算
    /// </summary>
    public partial class FrmAnalysisDigFill : XtraFormBase
    {
        GSOPoint3d m_pntMaxAlt;
        GSOPoint3d m_pntMinAlt;
        /// <summary>
        /// Region to analyse, given by the caller. It is cloned for the base plane and never
        /// changed itself.
        /// </summary>
        GSOGeoPolygon3D m_polygon3D = null;
        GSOGlobeControl globeControl = null;
        /// <summary>
        /// The globe's memory layer, assigned in Load. All temporary base-plane and boundary
        /// features go here.
        /// </summary>
        GSOLayer templayer;
        /// <summary>
        /// Written through out parameters by DigFillAnalyseWithModel. SetText shows only the dig
        /// and fill volumes.
        /// </summary>
        private double m_dDigVolume = 0;
        private double m_dFillVolume = 0;
        private double m_dTotalArea = 0;
        private double m_dDigArea = 0;
        private double m_dFillArea = 0;

        /// <summary>
        /// Recreated on each base-altitude change. The hide checkbox toggles its visibility.
        /// </summary>
        GSOFeature m_AltFeature = null;    //基准面Feature


        public FrmAnalysisDigFill(GSOGlobeControl _globeControl, GSOGeoPolygon3D _polygon3D)
        {
            InitializeComponent();
            globeControl = _globeControl;
            m_polygon3D = _polygon3D;
        }

        private void FrmAnalysisDigFill_Load(object sender, EventArgs e)
        {
            templayer = globeControl.Globe.MemoryLayer;
            progressBar1.Visible = false;

            if (m_polygon3D != null)
            {
                // The default base altitude is the midpoint of the polygon's Z range, rounded to
                // two decimals; for MinZ 10 and MaxZ 25.5 it is 17.75. Setting Value can raise
                // ValueChanged, which draws the base plane.
                this.numericUpDownAlt.Value = decimal.Parse(((m_polygon3D.GeoBBox.MinZ + m_polygon3D.GeoBBox.MaxZ) / 2).ToString("f2"));
            }

            // Checking this preset runs its handler, which also sets the spacing to 1.
            this.radioButtonMedium.Checked = true;
            numericUpDown1.Properties.MinValue = decimal.Parse("0.1");
            numericUpDown1.Properties.MaxValue = decimal.Parse("1000");
            this.numericUpDown1.Text = Convert.ToString(1);


    
        }

        private void SetText()
        {
            // The total shown is the plain sum of dig and fill; for dig 120 and fill 80 it shows
            // 200.
            this.textBoxFillVolume.Text = m_dFillVolume.ToString() + " 立方米";
            this.textBoxDigVolume.Text = m_dDigVolume.ToString() + " 立方米";

            double dDFVolume = m_dDigVolume + m_dFillVolume;
            this.textBoxDFVolume.Text = dDFVolume.ToString() + " 立方米";

        }


        /// <summary>
        /// 计算挖填方体积
        /// </summary>
        private void buttonAnalyse_Click(object sender, EventArgs e)
        {
            // Any exception in the analysis or drawing is only logged.
            try
            {
                if (globeControl != null && m_polygon3D != null)
                {
                    // The run stops if the user cancels the sample-count prompt.
                    if (!CountPoints(m_polygon3D))
                    {
                        return;
                    }


                    #region 目标
                    checkEdit1.Visible = false;
                    checkEdit1.Checked = false;
                    // Clears the dig and fill boundary lines from an earlier run, whose names
                    // begin with this string, so results don't pile up.
                    GSOFeatures featuress = ((GSOLayer)globeControl.Globe.MemoryLayer).GetFeatureByName("digFillFeature_line", false);
                    for (int i = 0; i < featuress.Length; i++)
                    {
                        GSOFeature featureline = featuress[i];
                        if (featureline != null)
                        {
                            featureline.Delete();
                        }
                    }
                    globeControl.Refresh();
                    #endregion


                    double dbaseAlt = Convert.ToDouble(numericUpDownAlt.Value.ToString());                      //设施标高
                    double dsample = Convert.ToDouble(numericUpDown1.Value.ToString()); //采样精度,默认为1米
                    GSOPoint2d _ptZero = DalnoLin.BasePlugin.Classes.Utility.XYZ_2_Latlon(0, 0);
                    GSOPoint2d _pt = DalnoLin.BasePlugin.Classes.Utility.XYZ_2_Latlon(dsample, dsample);
                    // Converts the spacing in metres into the X difference that XYZ_2_Latlon gives
                    // for that offset from the origin. This value is passed to the analysis as its
                    // sampling step.
                    double dLev = _pt.X - _ptZero.X;   //计算采样级别

                    GSOGeoPolyline3D digLine3d = new GSOGeoPolyline3D();
                    GSOGeoPolyline3D fillLine3d = new GSOGeoPolyline3D();

                    this.buttonAnalyse.Enabled = false;
                    // Removing before adding keeps the progress handler attached only once, even
                    // if a previous run left it attached.
                    globeControl.Globe.Analysis3D.Stepped -= new SteppedEventHandler(Analysis3D_Stepped);
                    globeControl.Globe.Analysis3D.Stepped += new SteppedEventHandler(Analysis3D_Stepped);

                    progressBar1.Visible = true;

                    // The call blocks until it finishes. It writes the volumes and areas straight
                    // into the fields and fills digLine3d and fillLine3d with boundary geometry.
                    bool bresult = globeControl.Globe.Analysis3D.DigFillAnalyseWithModel(m_polygon3D, dbaseAlt, out m_dDigVolume, out m_dFillVolume, out m_dDigArea, out m_dFillArea, out m_dTotalArea, dLev, digLine3d, fillLine3d);
                    // Detached again once the synchronous call has returned.
                    globeControl.Globe.Analysis3D.Stepped -= new SteppedEventHandler(Analysis3D_Stepped);

                    if (bresult)
                    {
                        progressBar1.Position = 100;
                        progressBar1.Visible = false;
                    }
                    else
                    {
                        XtraMessageBox.Show("分析失败！");
                        this.buttonAnalyse.Enabled = true;
                        return;
                    }

                    this.buttonAnalyse.Enabled = true;
 
                    checkEdit1.Visible = true;
                    checkEdit1.Checked = false;

                    GSOSimpleLineStyle3D linstyle = new GSOSimpleLineStyle3D();
                    // Dig boundaries are dashed, semi-transparent white (alpha 200); fill
                    // boundaries below are dashed cyan.
                    linstyle.LineColor = System.Drawing.Color.FromArgb(200, 255, 255, 255);
                    linstyle.LineType = EnumLineType.Dash;
                    digLine3d.Style = linstyle;

                    GSOSimpleLineStyle3D fillstyle = new GSOSimpleLineStyle3D();
                    fillstyle.LineColor = System.Drawing.Color.FromArgb(200, System.Drawing.Color.Cyan);
                    fillstyle.LineType = EnumLineType.Dash;
                    fillLine3d.Style = fillstyle;

                    #region 显示边线

                    GSOFeature feaDigline = new GSOFeature();
                    // The name prefix lets the next run and the close handler find and remove this
                    // feature.
                    feaDigline.Name = "digFillFeature_lineDig";
                    feaDigline.Geometry = digLine3d;
                    feaDigline.Geometry.AltitudeMode = EnumAltitudeMode.Absolute;


                    templayer.AddFeature(feaDigline);


                    GSOFeature feaFillline = new GSOFeature();
                    feaFillline.Name = "digFillFeature_lineFill";
                    feaFillline.Geometry = fillLine3d;
                    feaFillline.Geometry.AltitudeMode = EnumAltitudeMode.Absolute;
                    templayer.AddFeature(feaFillline);
                    #endregion

                    globeControl.Globe.Refresh();
                    SetText();
                }

            }
            catch (Exception ex)
            {

                GarneVex.Instance.LogManager.Logger.Error(ex);

            }
        }

        /// <summary>
        /// 计算进度
        /// </summary>
        void Analysis3D_Stepped(object sender, SteppedEventArgs e)
        {
            double persent = e.Percent;
            // Percent is treated as a fraction and floored to a whole percentage; 0.374 becomes
            // 37.
            progressBar1.Position = int.Parse(Math.Floor(persent * 100).ToString());
            // Lets the form repaint during the blocking analysis. Other queued input is processed
            // here too.
            Application.DoEvents();
        }

        /// <summary>
        /// 删除结果
        /// </summary>
        private void DigFillAnalysisDlg_FormClosed(object sender, FormClosedEventArgs e)
        {

            globeControl.Globe.Analysis3D.Stepped -= new SteppedEventHandler(Analysis3D_Stepped);

            #region 删除缓存中的分析结果

            // Matches every feature this form added: the base plane and both boundary lines.
            GSOFeatures featuress = templayer.GetFeatureByName("digFillFeature_", false);

            for (int i = 0; i < featuress.Length; i++)
            {
                GSOFeature feature = featuress[i];
                if (feature != null)
                {
                    templayer.RemoveFeatureByID(feature.ID);
                }
            }

            #endregion
        }

        private void numericUpDownAlt_ValueChanged(object sender, EventArgs e)
        {
            // A clone is flattened so the analysis polygon keeps its own altitudes.
            GSOGeoPolygon3D altpolygon3D = (GSOGeoPolygon3D)m_polygon3D.Clone();
            altpolygon3D.SetAltitude(double.Parse(numericUpDownAlt.Value.ToString()));
            altpolygon3D.AltitudeMode = EnumAltitudeMode.Absolute;

            GSOSimplePolygonStyle3D style = new GSOSimplePolygonStyle3D();
            // Translucent blue fill (alpha 122) with an opaque blue outline marks the base plane.
            style.FillColor = System.Drawing.Color.FromArgb(122, 0, 0, 255);
            GSOSimpleLineStyle3D linestyle = new GSOSimpleLineStyle3D();
            linestyle.LineColor = System.Drawing.Color.FromArgb(255, 0, 0, 255);
            style.OutlineStyle = linestyle;
            altpolygon3D.Style = style;

            #region 设置高程
            // The old base plane is deleted first, so only one exists at a time.
            GSOFeatures featuress = templayer.GetFeatureByName("digFillFeature_BasePolygon", true);
            for (int i = 0; i < featuress.Length; i++)
            {
                GSOFeature feature = featuress[i];
                if (feature != null)
                {
                    feature.Delete();
                }
            }
            m_AltFeature = new GSOFeature();
            m_AltFeature.Name = "digFillFeature_BasePolygon";
            altpolygon3D.Name = "digFillFeature_BasePolygon";
            m_AltFeature.Geometry = altpolygon3D;
            templayer.AddFeature(m_AltFeature);
            #endregion

            // The new plane is visible, so the hide option is reset and hidden until the next
            // analysis.
            checkEdit1.Visible = false;
            checkEdit1.Checked = false;

            globeControl.Refresh();

        }

        private void radioButtonHeight_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonHeight.Checked)
            {
                // The high-precision preset uses a 0.5 m spacing; the medium and low presets below
                // use 1 and 5.
                this.numericUpDown1.Text = Convert.ToString(0.5);
            }
        }

        private void radioButtonMedium_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonMedium.Checked)
            {
                this.numericUpDown1.Text = Convert.ToString(1);
            }
        }

        private void radioButtonLow_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonLow.Checked)
            {
                this.numericUpDown1.Text = Convert.ToString(5);
            }
        }

        /// <summary>
        /// 计算指定采样精度下生成点数量
        /// </summary>
        /// <param name="polygon"></param>
        private bool CountPoints(GSOGeoPolygon3D polygon)
        {
            double area = polygon.Area;

            double dsample = Convert.ToDouble(numericUpDown1.Value.ToString()); //采样精度,默认为1米
            // One point per spacing-by-spacing cell, truncated to an integer; area 10000 with
            // spacing 0.5 gives 40000 points.
            int count = (int)(area / (dsample * dsample));
            if (XtraMessageBox.Show(this, string.Format("此次分析会采样{0}个点，是否继续？", count), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box hides the base plane; unchecking shows it again.
            this.m_AltFeature.Visible = !this.checkEdit1.Checked;
            globeControl.Refresh();
        }

    }
}
