/*
 * A settings page for a sector shape on the globe. It edits a yaw angle, a horizontal angle, a
 * distance and a slice count, and stores them in the feature's description string. Build creates
 * the controls once and fills the boxes from that description. Each later edit re-reads all four
 * boxes and rebuilds the first ring of the feature's 3D polygon as an apex plus an arc. It then
 * refreshes the globe control.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.UserControls
{
    /// <summary>
    /// Build must run before any handler fires, because the text boxes exist only after
    /// InitializeComponent.
    /// </summary>
    public class CtrlSectorEntityParamPage : UCBase
    {
        public GSOGlobeControl m_GlobeControl = null;
        /// <summary>
        /// Captured once in the constructor, so if the feature later gets a different geometry
        /// object, this page keeps editing the old one.
        /// </summary>
        public GSOGeometry m_Geometry = null;
        private GSOFeature m_feature = null;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl label14;
        private DevExpress.XtraEditors.LabelControl label13;
        private DevExpress.XtraEditors.LabelControl labelAngleHorizen;
        private DevExpress.XtraEditors.LabelControl label12;
        private DevExpress.XtraEditors.LabelControl label16;
        private DevExpress.XtraEditors.LabelControl label15;
        private DevExpress.XtraEditors.LabelControl labelAngleYaw;
        private DevExpress.XtraEditors.TextEdit textBoxSlices;
        private DevExpress.XtraEditors.TextEdit textBoxDistance;
        private DevExpress.XtraEditors.TextEdit textBoxAngleHorizen;
        private DevExpress.XtraEditors.TextEdit textBoxAngleYaw;
        private DevExpress.XtraEditors.LabelControl labelControl1;

        public override void Build()
        {
            if (!this.m_isLoaded)
            {
                this.InitializeComponent();
                this.m_isLoaded = true;

                // Fields are filled once, right after the controls exist; each assignment raises
                // TextChanged and redraws the shape.
                CtrlSectorEntityParamPage_Load(null, null);
            }
        }

        /// <summary>
        /// A null feature is tolerated: the geometry is then null, so loading returns early and
        /// ParamChanged never draws or writes a description.
        /// </summary>
        public CtrlSectorEntityParamPage(GSOFeature feature, GSOGlobeControl globeControl)
        {
            m_GlobeControl = globeControl;
            m_feature = feature;
            m_Geometry = feature?.Geometry;
        }

        private void CtrlSectorEntityParamPage_Load(object sender, EventArgs e)
        {
            // With no feature or no saved description the boxes stay blank.
            if (m_feature == null || string.IsNullOrEmpty(m_feature.Description))
                return;

            // For example, "camera_100_90_60_4" splits into distance 100, yaw 90, horizen 60 and
            // slices 4.
            string[] split = m_feature.Description.Split('_');
            // Only a five-field string starting with "camera" fills the boxes; anything else
            // leaves them empty.
            if (m_feature.Description.StartsWith("camera") && split.Length == 5)
            {
                // On the first fill the other boxes are still empty, so the checks in ParamChanged
                // fail until the last assignment (slices) completes the set and redraws once.
                textBoxAngleYaw.Text = split[2];
                textBoxAngleHorizen.Text = split[3];
                textBoxDistance.Text = split[1];
                textBoxSlices.Text = split[4];
            }
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            ParamChanged();
        }

        private void ParamChanged()
        {
            double yaw, horizen, distance, slices;
            // Any box that does not parse stops the update, so partial typing leaves the last
            // shape and description in place.
            if (!double.TryParse(textBoxAngleYaw.Text, out yaw))
                return;

            if (!double.TryParse(textBoxAngleHorizen.Text, out horizen))
                return;

            if (!double.TryParse(textBoxDistance.Text, out distance))
                return;

            if (!double.TryParse(textBoxSlices.Text, out slices) || slices == 0)
                return;

            // Geometry of any other type, or a polygon with no parts, is left alone, and the
            // description is not written either.
            GSOGeoPolygon3D geoPolygon = m_Geometry as GSOGeoPolygon3D;
            if (geoPolygon != null && geoPolygon.PartCount > 0)
            {
                // The apex is the first vertex of the first part; each redraw rebuilds the ring
                // from it, so it must stay first.
                double X0 = geoPolygon[0][0].X;
                double Y0 = geoPolygon[0][0].Y;
                // The arc offsets are added in the XY space returned by Utility.Latlon_2_XYZ, and
                // each vertex is converted back with XYZ_2_Latlon; all heights are set to 0.
                GSOPoint2d point2d = Utility.Latlon_2_XYZ(X0, Y0);

                GSOPoint3ds points = new GSOPoint3ds();
                points.Add(new GSOPoint3d(X0, Y0, 0));

                // The loop runs slices + 1 times so both edges of the arc get a vertex; slices of
                // 0 stops the update above, so the step never divides by zero.
                for (int i = 0; i <= slices; i++)
                {
                    // Angles run from yaw - horizen/2 to yaw + horizen/2 in horizen/slices steps;
                    // e.g. yaw 90, horizen 60, slices 4 gives 60, 75, 90, 105, 120 degrees.
                    double angle = yaw - horizen / 2 + i * horizen / slices;
                    // Sine goes to X and cosine to Y, so the angle is measured clockwise from the
                    // +Y axis, 0 pointing along +Y.
                    double X = distance * Math.Sin(angle * Math.PI / 180);
                    double Y = distance * Math.Cos(angle * Math.PI / 180);
                    GSOPoint2d point = Utility.XYZ_2_Latlon(point2d.X + X, point2d.Y + Y);
                    points.Add(new GSOPoint3d(point.X, point.Y, 0));
                }
                // Only part 0 is replaced, and its old vertices are dropped. The numbers are
                // written with ToString and read back with TryParse, both under the current
                // culture, so the two stay consistent.
                geoPolygon[0] = points;

                // Field order is distance, yaw, horizen, slices, matching the indexes read back on
                // load.
                m_feature.Description = "camera_" + distance.ToString() +
                    "_" + yaw.ToString() +
                    "_" + horizen.ToString() +
                    "_" + slices.ToString();
                m_GlobeControl.Refresh();
            }
        }

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Designer layout. All four boxes share one TextChanged handler, and the Load event is
        /// also wired to the fill routine, so the fill can run again when the control loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.label14 = new DevExpress.XtraEditors.LabelControl();
            this.label13 = new DevExpress.XtraEditors.LabelControl();
            this.labelAngleHorizen = new DevExpress.XtraEditors.LabelControl();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.label16 = new DevExpress.XtraEditors.LabelControl();
            this.label15 = new DevExpress.XtraEditors.LabelControl();
            this.labelAngleYaw = new DevExpress.XtraEditors.LabelControl();
            this.textBoxSlices = new DevExpress.XtraEditors.TextEdit();
            this.textBoxDistance = new DevExpress.XtraEditors.TextEdit();
            this.textBoxAngleHorizen = new DevExpress.XtraEditors.TextEdit();
            this.textBoxAngleYaw = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSlices.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxAngleHorizen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxAngleYaw.Properties)).BeginInit();
            this.SuspendLayout();
            // label14
            this.label14.Location = new System.Drawing.Point(44, 102);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(48, 14);
            this.label14.TabIndex = 7;
            this.label14.Text = "分段数：";
            // label13
            this.label13.Location = new System.Drawing.Point(44, 71);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(36, 14);
            this.label13.TabIndex = 9;
            this.label13.Text = "焦距：";
            // labelAngleHorizen
            this.labelAngleHorizen.Location = new System.Drawing.Point(44, 41);
            this.labelAngleHorizen.Name = "labelAngleHorizen";
            this.labelAngleHorizen.Size = new System.Drawing.Size(60, 14);
            this.labelAngleHorizen.TabIndex = 8;
            this.labelAngleHorizen.Text = "水平视角：";
            // label12
            this.label12.Location = new System.Drawing.Point(288, 71);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(12, 14);
            this.label12.TabIndex = 10;
            this.label12.Text = "米";
            // label16
            this.label16.Location = new System.Drawing.Point(288, 41);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(12, 14);
            this.label16.TabIndex = 12;
            this.label16.Text = "度";
            // label15
            this.label15.Location = new System.Drawing.Point(288, 11);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(12, 14);
            this.label15.TabIndex = 11;
            this.label15.Text = "度";
            // labelAngleYaw
            this.labelAngleYaw.Location = new System.Drawing.Point(44, 11);
            this.labelAngleYaw.Name = "labelAngleYaw";
            this.labelAngleYaw.Size = new System.Drawing.Size(48, 14);
            this.labelAngleYaw.TabIndex = 6;
            this.labelAngleYaw.Text = "偏航角：";
            // textBoxSlices
            this.textBoxSlices.Location = new System.Drawing.Point(132, 99);
            this.textBoxSlices.Name = "textBoxSlices";
            this.textBoxSlices.Size = new System.Drawing.Size(150, 20);
            this.textBoxSlices.TabIndex = 3;
            this.textBoxSlices.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // textBoxDistance
            this.textBoxDistance.Location = new System.Drawing.Point(132, 68);
            this.textBoxDistance.Name = "textBoxDistance";
            this.textBoxDistance.Size = new System.Drawing.Size(150, 20);
            this.textBoxDistance.TabIndex = 2;
            this.textBoxDistance.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // textBoxAngleHorizen
            this.textBoxAngleHorizen.Location = new System.Drawing.Point(132, 38);
            this.textBoxAngleHorizen.Name = "textBoxAngleHorizen";
            this.textBoxAngleHorizen.Size = new System.Drawing.Size(150, 20);
            this.textBoxAngleHorizen.TabIndex = 1;
            this.textBoxAngleHorizen.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // textBoxAngleYaw
            this.textBoxAngleYaw.Location = new System.Drawing.Point(132, 8);
            this.textBoxAngleYaw.Name = "textBoxAngleYaw";
            this.textBoxAngleYaw.Size = new System.Drawing.Size(150, 20);
            this.textBoxAngleYaw.TabIndex = 0;
            this.textBoxAngleYaw.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // labelControl1
            this.labelControl1.Location = new System.Drawing.Point(288, 102);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 14);
            this.labelControl1.TabIndex = 13;
            this.labelControl1.Text = "个";
            // CtrlSectorEntityParamPage
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.textBoxAngleYaw);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.textBoxAngleHorizen);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.textBoxDistance);
            this.Controls.Add(this.labelAngleYaw);
            this.Controls.Add(this.labelAngleHorizen);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.textBoxSlices);
            this.Name = "CtrlSectorEntityParamPage";
            this.Size = new System.Drawing.Size(390, 327);
            this.Load += new System.EventHandler(this.CtrlSectorEntityParamPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSlices.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxAngleHorizen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxAngleYaw.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
