// Program D's "new flattening area" window, missing from DalnoLin.BasePlugin: written from its callers (the flatten panel and the
// draw-model-flatten action open it with the globe, the oblique-model layer and the drawn polygon, and refresh their
// list when it closes); the new-area counterpart of FrmYaPingInfoEdit, with the layer's flatten polygons as there.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 压平面信息: names the drawn area and sets the height the model is flattened to (the polygon's middle height to
    /// start with), previewed on the globe. 保存 adds the area to the layer under its name (names are unique in a layer)
    /// and saves the layer; 取消 adds nothing.
    /// </summary>
    public class FrmYaPingInfo : XtraFormBase
    {
        private readonly GSOGlobeControl globeControl1;
        private readonly GSOPageLODFeatureLayer lfpLayer;
        private readonly GSOGeoPolygon3D polygon;
        private readonly TextEdit textBox1 = new TextEdit();
        private readonly SpinEdit numericUpDown1 = new SpinEdit();
        private readonly SimpleButton buttonOK = new SimpleButton();
        private readonly SimpleButton buttonCancel = new SimpleButton();
        private GSOFeature feature;

        public FrmYaPingInfo(GSOGlobeControl globeControl1, GSOPageLODFeatureLayer layer, GSOGeoPolygon3D polygon)
        {
            this.globeControl1 = globeControl1;
            lfpLayer = layer;
            this.polygon = polygon;
            BuildLayout();
            Load += FrmYaPingInfo_Load;
            numericUpDown1.ValueChanged += (s, e) =>
            {
                (feature?.Geometry as GSOGeoPolygon3D)?.SetAltitude((double)numericUpDown1.Value);
                this.globeControl1.Refresh();
            };
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Click += (s, e) =>
            {
                DialogResult = DialogResult.Cancel;
                Close();
            };
            FormClosing += (s, e) =>
            {
                feature?.Delete();
                this.globeControl1.Refresh();
            };
        }

        private void FrmYaPingInfo_Load(object sender, EventArgs e)
        {
            // The first free name of the layer: 压平面1, 压平面2, ...
            int n = 1;
            while (lfpLayer.IndexOfFlattenPolygon3D("压平面" + n) > -1) n++;
            textBox1.Text = string.IsNullOrEmpty(polygon.Name) ? "压平面" + n : polygon.Name;
            var preview = (GSOGeoPolygon3D)polygon.Clone();
            preview.AltitudeMode = EnumAltitudeMode.Absolute;
            preview.Style = new GSOSimplePolygonStyle3D { Fill = true, FillColor = Color.FromArgb(50, Color.OrangeRed) };
            feature = globeControl1.Globe.MemoryLayer.AddFeature(new GSOFeature { Geometry = preview, Name = textBox1.Text });
            numericUpDown1.Value = (decimal)Math.Round(polygon.GeoBBox.Center.Z, 2);
            globeControl1.Refresh();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string name = textBox1.Text.Trim();
            if (name.Length == 0)
            {
                XtraMessageBox.Show(this, "请输入压平面名称！", "提示");
                return;
            }
            if (lfpLayer.IndexOfFlattenPolygon3D(name) > -1)
            {
                XtraMessageBox.Show(this, "压平面名称已存在，请重新命名！", "提示");
                return;
            }
            var flatten = (GSOGeoPolygon3D)polygon.Clone();
            flatten.SetAltitude((double)numericUpDown1.Value);
            flatten.Name = name;
            flatten.AltitudeMode = EnumAltitudeMode.Absolute;
            lfpLayer.AddFlattenPolygon3D(flatten, name);
            lfpLayer.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BuildLayout()
        {
            SuspendLayout();
            Controls.Add(new LabelControl { Text = "压平面名称：", Location = new Point(16, 18) });
            textBox1.Properties.MaxLength = 20;
            textBox1.SetBounds(120, 14, 170, 20);
            Controls.Add(new LabelControl { Text = "压平高程基准面：", Location = new Point(16, 52) });
            numericUpDown1.Properties.IsFloatValue = true;
            numericUpDown1.Properties.MinValue = -1000;
            numericUpDown1.Properties.MaxValue = 10000;
            numericUpDown1.SetBounds(120, 48, 150, 20);
            Controls.Add(new LabelControl { Text = "米", Location = new Point(276, 52) });
            buttonOK.Text = "保存";
            buttonOK.SetBounds(120, 86, 75, 24);
            buttonCancel.Text = "取消";
            buttonCancel.SetBounds(205, 86, 75, 24);
            Controls.AddRange(new Control[] { textBox1, numericUpDown1, buttonOK, buttonCancel });
            ClientSize = new Size(310, 124);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Text = "压平面信息";
            ResumeLayout(false);
        }
    }
}
