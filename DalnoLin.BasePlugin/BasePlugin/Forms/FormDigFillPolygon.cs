/*
 * Runs a dig-and-fill analysis over the 3D polygon of a given feature and shows the results in the
 * form. On load it runs the analysis once at base altitude 0 to find the highest and lowest
 * points, proposes their midpoint as the base altitude, then calls Analysis; the button reruns
 * Analysis with whatever altitude is typed. Each run overwrites the result fields, draws a
 * coloured base plane extruded down to the lowest point, and SetText formats the numbers and
 * replaces the high and low markers. Closing the form deletes the features the form added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using GarneVex.CommonTools;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FormDigFillPolygon : XtraFormBase
    {
        /// <summary>
        /// The geometry is cast with as, so a feature whose geometry is not a GSOGeoPolygon3D
        /// leaves m_polygon3D null, and Load and Analysis then do nothing. isSelect decides whether
        /// the passed feature is deleted when the form closes.
        /// </summary>
        public FormDigFillPolygon(SceneControl globe, GSOFeature feature,bool isSelect)
        {
            this.InitializeComponent();
            this._globe = globe;
            this._feature = feature;
            this.m_polygon3D = (feature.Geometry as GSOGeoPolygon3D);
            _isSelect = isSelect;
        }

        private void FormDigFillPolygon_Load(object sender, EventArgs e)
        {
            if (this._globe.Globe != null && this.m_polygon3D != null)
            {
                // This first pass is needed only for the max and min points; Analysis overwrites
                // every output field again with the real base altitude.
                double firstPassBaseAlt = 0.0;
                this._globe.Globe.Analysis3D.DigFillAnalyse
                    (this.m_polygon3D, firstPassBaseAlt, out this.m_dDigVolume,
                    out this.m_dFillVolume, out this.m_dDigArea,
                    out this.m_dFillArea, out this.m_dTotalArea,
                    out this.m_pntMaxAlt, out this.m_pntMinAlt, false, 0);

                // The proposed base altitude is the midpoint of the extremes: max Z 120 and min Z
                // 80 give "100.0".
                this.textBoxDestAlt.Text = ((this.m_pntMaxAlt.Z / 2.0
                    + m_pntMinAlt.Z / 2.0).ToString("0.0"));

                this.Analysis();
            }
        }

        private void buttonAnalyse_Click(object sender, EventArgs e)
        {
            this.Analysis();
        }

        private void Analysis()
        {
            if (this._globe.Globe != null && this.m_polygon3D != null)
            {
                double destAlt;
                // Text that does not parse as a double leaves the previous results, plane and
                // markers as they were.
                if (!double.TryParse(this.textBoxDestAlt.Text, out destAlt))
                {
                    return;
                }
                this._globe.Globe.Analysis3D.DigFillAnalyse(
                     this.m_polygon3D, destAlt, out this.m_dDigVolume,
                     out this.m_dFillVolume, out this.m_dDigArea,
                     out this.m_dFillArea, out this.m_dTotalArea,
                     out this.m_pntMaxAlt,  out this.m_pntMinAlt, false, 0);

                GSOFeature existingAltFeature = null;
                GSOFeatures altFeatures = this._globe.Globe.MemoryLayer.GetFeatureByName(
                    "DigFillAltPolygon", true);

                if (altFeatures.Length > 0)
                {
                    existingAltFeature = altFeatures[0];
                }
                GSOGeoPolygon3D basePlane = (GSOGeoPolygon3D)this.m_polygon3D.Clone();
                // The plane sits at the typed base altitude in absolute mode and is extruded down
                // to the lowest point's Z, so the drawn solid spans from the base plane to the
                // lowest point found.
                basePlane.SetAltitude(destAlt);
                basePlane.AltitudeMode = EnumAltitudeMode.Absolute;
                GSOExtrudeStyle extrudeStyle = new GSOExtrudeStyle();
                extrudeStyle.ExtrudeType = EnumExtrudeType.ExtrudeToValue;
                extrudeStyle.ExtrudeValue = this.m_pntMinAlt.Z;
                extrudeStyle.TailPartVisible = false;
                GSOSimplePolygonStyle3D bodyStyle = new GSOSimplePolygonStyle3D();
                bodyStyle.FillColor = Color.FromArgb(150, 0, 255, 0);
                extrudeStyle.BodyStyle = bodyStyle;
                GSOSimplePolygonStyle3D topStyle = new GSOSimplePolygonStyle3D();
                topStyle.FillColor = Color.FromArgb(200, 0, 0, 255);
                basePlane.Style = topStyle;
                basePlane.ExtrudeStyle = extrudeStyle;
                // One plane feature is kept across runs and only its geometry is swapped; it is
                // recreated if it was never made or has been deleted.
                if (this.m_AltFeature == null || this.m_AltFeature.IsDeleted)
                {
                    this.m_AltFeature = new GSOFeature();
                    this.m_AltFeature.Name = "DigFillAltPolygon";
                    this.m_AltFeature.Geometry = basePlane;
                    this._globe.Globe.MemoryLayer.AddFeature(this.m_AltFeature);
                }
                else
                {
                    this.m_AltFeature.Geometry = basePlane;
                }
                this._globe.Globe.Refresh();
                this.SetText();
            }
        }

        private void SetText()
        {
            this.textBoxPntMax.Text = StringHelper.ToFormatDegree(this.m_pntMaxAlt.X) + " 度, " +
                StringHelper.ToFormatDegree(this.m_pntMaxAlt.Y)
                + " 度, " + StringHelper.ToFormatMetre(this.m_pntMaxAlt.Z) + " 米";

            this.textBoxPntMin.Text = StringHelper.ToFormatDegree(this.m_pntMinAlt.X) + " 度, " +
                StringHelper.ToFormatDegree(this.m_pntMinAlt.Y) + " 度, " +
                StringHelper.ToFormatMetre(this.m_pntMinAlt.Z) + " 米";

            this.textBoxFillVolume.Text = string.Format("{0:N3}", this.m_dFillVolume) + " 立方米";

            this.textBoxDigVolume.Text = string.Format("{0:N3}", this.m_dDigVolume) + " 立方米";

            // The total volume shown is the sum of dig and fill, not their difference.
            double totalVolume = this.m_dDigVolume + this.m_dFillVolume;
            this.textBoxDFVolume.Text = string.Format("{0:N3}", totalVolume) + " 立方米";

            // Areas are divided by 1,000,000 before formatting with three decimals, so 2,500,000
            // is shown as "2.500" with the current culture's separators.
            this.textBoxFillArea.Text =
                string.Format("{0:N3}", this.m_dFillArea / 1000000.0) + " 平方千米";

            this.textBoxDigArea.Text = string.Format("{0:N3}", this.m_dDigArea / 1000000.0) + " 平方千米";

            double totalArea = this.m_dFillArea + this.m_dDigArea;
            this.textBoxDFArea.Text =
                string.Format("{0:N3}", totalArea / 1000000.0) + " 平方千米";

            // The old markers are deleted first so repeated analyses do not leave stacked markers
            // on the globe.
            this.m_maxAltFeature?.Delete();

            this.m_minAltFeature?.Delete();

            this.m_maxAltFeature = this.CreateMarkFeature("最高点", "H", this.m_pntMaxAlt);

            this.m_minAltFeature = this.CreateMarkFeature("最低点", "L", this.m_pntMinAlt);
        }

        private void FormDigFillPolygon_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.m_AltFeature?.Delete();

            // The input feature is deleted only when the form was not opened on a selected
            // feature.
            if(!_isSelect)
            this._feature?.Delete();

            this.m_maxAltFeature?.Delete();

            this.m_minAltFeature?.Delete();
        }

        /// <summary>
        /// Builds a labelled marker at pt whose icon file is chosen by img ("H" or "L"), adds it to
        /// the globe's DestLayerFeatureAdd layer and returns what AddFeature returns, which SetText
        /// keeps so it can delete it later.
        /// </summary>
        private GSOFeature CreateMarkFeature(string caption, string img, GSOPoint3d pt)
        {
            GSOFeature feature = new GSOFeature();
            GSOGeoMarker marker = new GSOGeoMarker();
            GSOMarkerStyle3D markerStyle = new GSOMarkerStyle3D();
            // The icon is looked up in a Resources folder one level above the application base
            // directory.
            markerStyle.IconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "../Resources/MarkIcon/paddle/" + img + ".png");

            marker.Style = markerStyle;
            marker.SetPosition(pt.X, pt.Y, pt.Z);

            GSOLabel label = new GSOLabel();
            label.Text = caption;
            marker.Label = label;
            feature.Geometry = marker;

            return this._globe.Globe.DestLayerFeatureAdd.AddFeature(feature);
        }

        private bool _isSelect;

        private SceneControl _globe;

        private GSOFeature _feature;

        private GSOGeoPolygon3D m_polygon3D;

        /// <summary>
        /// The base-plane feature drawn by Analysis; null until the first successful run, and
        /// deleted when the form closes.
        /// </summary>
        private GSOFeature m_AltFeature = null;

        private double m_dDigVolume = 0.0;

        private double m_dFillVolume = 0.0;

        private double m_dTotalArea = 0.0;

        private double m_dDigArea = 0.0;

        private double m_dFillArea = 0.0;

        private GSOPoint3d m_pntMaxAlt;

        private GSOPoint3d m_pntMinAlt;

        private GSOFeature m_maxAltFeature;

        private GSOFeature m_minAltFeature;

        private IContainer components = null;
    }
}
