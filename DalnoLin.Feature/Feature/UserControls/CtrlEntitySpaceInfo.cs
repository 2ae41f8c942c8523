// Program D's spatial-information page of a point-like feature (missing from the tree): written from its callers,
// FrmFeatureSettings (through CtrlPoint3DSpaceInfo) and CtrlFrameAnimationParam (UpdateControls).
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DalnoLin.Feature.UserControls
{
    /// <summary>
    /// Shows and edits where a point-like feature (a marker, a model, an entity) stands: longitude, latitude,
    /// altitude and how the altitude is measured. An edited value moves the feature at once.
    /// </summary>
    public class CtrlEntitySpaceInfo : UCBase
    {
        protected GSOFeature m_Feature;
        protected GSOGlobeControl m_GlobeControl;
        private TextEdit txtLon;
        private TextEdit txtLat;
        private TextEdit txtAlt;
        private ComboBoxEdit cbxAltitudeMode;
        private bool updating;

        private static readonly EnumAltitudeMode[] altitudeModes = { EnumAltitudeMode.Absolute, EnumAltitudeMode.RelativeToGround, EnumAltitudeMode.ClampToGround, EnumAltitudeMode.Attached };
        private static readonly string[] altitudeModeNames = { "海拔高度", "相对地表", "紧贴地表", "依附模型" };

        public CtrlEntitySpaceInfo(GSOFeature feature, GSOGlobeControl globeControl)
        {
            m_Feature = feature;
            m_GlobeControl = globeControl;
            Load += (s, e) => Build();
        }

        private GSOGeoPoint3D Point => m_Feature?.Geometry as GSOGeoPoint3D;

        public override void Build()
        {
            if (m_isLoaded)
                return;
            InitializeComponent();
            m_isLoaded = true;
            UpdateControls();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            txtLon = AddRow("经度：", 0);
            txtLat = AddRow("纬度：", 1);
            txtAlt = AddRow("高度：", 2);
            var lbl = new LabelControl { Text = "高度模式：", Location = new System.Drawing.Point(12, 15 + 3 * 32) };
            cbxAltitudeMode = new ComboBoxEdit { Location = new System.Drawing.Point(90, 12 + 3 * 32), Size = new Size(180, 20) };
            cbxAltitudeMode.Properties.Items.AddRange(altitudeModeNames);
            cbxAltitudeMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbxAltitudeMode.SelectedIndexChanged += (s, e) => Apply();
            Controls.Add(lbl);
            Controls.Add(cbxAltitudeMode);
            Name = "CtrlEntitySpaceInfo";
            Size = new Size(300, 150);
            ResumeLayout(false);
        }

        private TextEdit AddRow(string caption, int row)
        {
            var lbl = new LabelControl { Text = caption, Location = new System.Drawing.Point(12, 15 + row * 32) };
            var txt = new TextEdit { Location = new System.Drawing.Point(90, 12 + row * 32), Size = new Size(180, 20) };
            txt.EditValueChanged += (s, e) => Apply();
            Controls.Add(lbl);
            Controls.Add(txt);
            return txt;
        }

        /// <summary>Shows the feature's current place.</summary>
        public void UpdateControls()
        {
            if (!m_isLoaded || Point == null)
                return;
            updating = true;
            try
            {
                GSOPoint3d pos = Point.Position;
                txtLon.Text = pos.X.ToString("0.000000", CultureInfo.InvariantCulture);
                txtLat.Text = pos.Y.ToString("0.000000", CultureInfo.InvariantCulture);
                txtAlt.Text = pos.Z.ToString("0.00", CultureInfo.InvariantCulture);
                cbxAltitudeMode.SelectedIndex = Array.IndexOf(altitudeModes, Point.AltitudeMode);
            }
            finally
            {
                updating = false;
            }
        }

        /// <summary>Moves the feature to the values shown; values that are not numbers, or out of range, are ignored.</summary>
        private void Apply()
        {
            if (updating || Point == null)
                return;
            GSOPoint3d pos = Point.Position;
            if (TryRead(txtLon, -180, 180, out double x)) pos.X = x;
            if (TryRead(txtLat, -90, 90, out double y)) pos.Y = y;
            if (TryRead(txtAlt, double.MinValue, double.MaxValue, out double z)) pos.Z = z;
            Point.Position = pos;
            if (cbxAltitudeMode.SelectedIndex >= 0)
                Point.AltitudeMode = altitudeModes[cbxAltitudeMode.SelectedIndex];
            m_GlobeControl?.Refresh();
        }

        private static bool TryRead(TextEdit txt, double min, double max, out double value)
        {
            return double.TryParse(txt.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value >= min && value <= max;
        }
    }

}
