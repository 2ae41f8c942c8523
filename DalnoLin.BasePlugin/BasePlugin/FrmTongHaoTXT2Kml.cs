// Program D's converter of Tonghao (同豪) excavation text files, missing from DalnoLin.BasePlugin: written from its caller
// OnTonghaoTXT2KmlCtrlAction (new FrmTongHaoTXT2Kml(""), CheckTXTFileFormat, currentTxtFilePath, pitAction, FrmShow),
// whose callback, the dig panel's, loads the KML it writes as a new dig plan; after program G's twin
// (GarneVex.BasePlugin.Forms.FrmTongHaoTXT2Kml): "area:" lines part the outlines (as Frm_Convert_PitFile reads them), and
// a point line is a survey point "[点号,]X,Y[,H]" with X the northing and Y the easting of a projected system.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.CommonTools;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.BasePlugin.Forms.Builder;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.BasePlugin
{
    /// <summary>
    /// 同豪开挖文件转换: turns the outlines of the text file into ground-clamped polygons through the chosen coordinate
    /// system (the project's at first), saves them as KML and hands its path to <see cref="pitAction"/>.
    /// </summary>
    public class FrmTongHaoTXT2Kml : XtraFormBase
    {
        /// <summary>The Tonghao text file to convert.</summary>
        public string currentTxtFilePath;

        /// <summary>Called with the path of the KML written.</summary>
        public Action<string> pitAction;

        private string kmlFilePath;
        private CoordinateEntity coordinateEntity;
        private TextEdit txtFile;
        private TextEdit txtCoordinate;
        private TextEdit txtKml;
        private SimpleButton btnCoordinate;
        private SimpleButton btnKml;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        /// <param name="kmlFilePath">The KML to write; empty: beside the text file, under its name.</param>
        public FrmTongHaoTXT2Kml(string kmlFilePath)
        {
            this.kmlFilePath = kmlFilePath;
            var info = GarneVex.Instance.MainForm?.WorkSpaceMgr?.CurrentCoordinateInfo;
            if (info?.Project != null)
                coordinateEntity = info.toCoordinateEntity();
            InitializeComponent();
            Load += FrmTongHaoTXT2Kml_Load;
        }

        /// <summary>True when the file holds at least one outline of three points and every other line is a point or an "area:" line.</summary>
        public bool CheckTXTFileFormat(string txtFilePath)
        {
            try
            {
                List<DigArea> areas = ReadAreas(txtFilePath);
                return areas != null && areas.Any(o => o.Points.Count >= 3);
            }
            catch (IOException)
            {
                return false;
            }
        }

        private void FrmTongHaoTXT2Kml_Load(object sender, EventArgs e)
        {
            txtFile.Text = currentTxtFilePath;
            if (string.IsNullOrEmpty(kmlFilePath) && !string.IsNullOrEmpty(currentTxtFilePath))
                kmlFilePath = Path.ChangeExtension(currentTxtFilePath, ".kml");
            txtKml.Text = kmlFilePath;
            txtCoordinate.Text = coordinateEntity?.cn_name ?? coordinateEntity?.proj4;
        }

        private void BtnCoordinate_Click(object sender, EventArgs e)
        {
            var frm = new FormCoordinateSetting();
            if (coordinateEntity != null)
                frm.CurrentCoordinateEntity = coordinateEntity;
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                coordinateEntity = frm.CurrentCoordinateEntity;
                txtCoordinate.Text = coordinateEntity?.cn_name ?? coordinateEntity?.proj4;
            }
        }

        private void BtnKml_Click(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog { Filter = "KML数据(*.kml)|*.kml", FileName = Path.GetFileName(txtKml.Text) })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    txtKml.Text = dlg.FileName;
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (coordinateEntity == null)
            {
                XtraMessageBox.Show(this, "请先设置开挖文件的坐标系！", "提示");
                return;
            }
            kmlFilePath = txtKml.Text.Trim();
            if (kmlFilePath.Length == 0)
            {
                XtraMessageBox.Show(this, "请选择KML保存路径！", "提示");
                return;
            }
            List<DigArea> areas = ReadAreas(currentTxtFilePath)?.Where(o => o.Points.Count >= 3).ToList();
            if (areas == null || areas.Count == 0)
            {
                XtraMessageBox.Show(this, "请选择正确的同豪开挖文件", "同豪开挖转换");
                return;
            }
            // One polygon a outline, clamped to the terrain like the other excavation outlines.
            GSOFeatures features = new GSOFeatures();
            foreach (DigArea area in areas)
            {
                var points = area.Points.Select(o =>
                {
                    CoordTransformation.Prj2LatLong(coordinateEntity, o, out GSOPoint3d p);
                    return new GSOPoint3d(p.X, p.Y, o.Z);
                }).ToArray();
                GSOGeoPolygon3D polygon = new GSOGeoPolygon3D(new GSOPoint3ds(points));
                polygon.AltitudeMode = EnumAltitudeMode.clampToGround;
                features.Add(new GSOFeature { Name = area.Name, Geometry = polygon });
            }
            GarneVex.Instance.MainForm.GlobeControl.Globe.DataManager.SaveFeatureData(features, kmlFilePath, "", 0);
            DialogResult = DialogResult.OK;
            Close();
            pitAction?.Invoke(kmlFilePath);
        }

        /// <summary>An outline of the file: the name after "area:" and its points (X easting, Y northing, Z height).</summary>
        private class DigArea
        {
            public string Name = "";
            public List<GSOPoint3d> Points = new List<GSOPoint3d>();
        }

        /// <summary>
        /// The outlines of the file, or null when a line is neither blank, an "area:" line nor a survey point. Points
        /// before the first "area:" line make an unnamed outline.
        /// </summary>
        private static List<DigArea> ReadAreas(string path)
        {
            var areas = new List<DigArea>();
            DigArea area = null;
            foreach (string raw in File.ReadAllLines(path, EncodingHelper.GetType(path)))
            {
                string line = raw.Trim();
                if (line.Length == 0)
                    continue;
                if (line.StartsWith("area", StringComparison.OrdinalIgnoreCase) && line.IndexOfAny(new[] { ':', '：' }) == 4)
                {
                    area = new DigArea { Name = line.Substring(5).Trim() };
                    areas.Add(area);
                    continue;
                }
                // [点号,]X,Y[,H] read from the left: a line of three or four cells starts with the point's number or
                // name (a number too, e.g. "1"), so three cells are 点号,X,Y and only four carry the height.
                string[] cells = line.Split(new[] { ',', '，', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (cells.Length < 2 || cells.Length > 4)
                    return null;
                var numbers = new List<double>();
                for (int i = cells.Length > 2 ? 1 : 0; i < cells.Length; i++)
                {
                    if (!double.TryParse(cells[i], NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                        return null;
                    numbers.Add(value);
                }
                if (area == null)
                {
                    area = new DigArea();
                    areas.Add(area);
                }
                area.Points.Add(new GSOPoint3d(numbers[1], numbers[0], numbers.Count > 2 ? numbers[2] : 0));
            }
            return areas;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "同豪开挖文件转换";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Controls.Add(new LabelControl { Text = "开挖文件：", Location = new Point(16, 20) });
            txtFile = new TextEdit { Location = new Point(96, 16), Size = new Size(330, 20) };
            txtFile.Properties.ReadOnly = true;
            Controls.Add(new LabelControl { Text = "坐标系：", Location = new Point(16, 54) });
            txtCoordinate = new TextEdit { Location = new Point(96, 50), Size = new Size(250, 20) };
            txtCoordinate.Properties.ReadOnly = true;
            btnCoordinate = new SimpleButton { Text = "设置", Location = new Point(352, 48), Size = new Size(74, 24) };
            btnCoordinate.Click += BtnCoordinate_Click;
            Controls.Add(new LabelControl { Text = "KML保存路径：", Location = new Point(16, 88) });
            txtKml = new TextEdit { Location = new Point(96, 84), Size = new Size(250, 20) };
            btnKml = new SimpleButton { Text = "浏览", Location = new Point(352, 82), Size = new Size(74, 24) };
            btnKml.Click += BtnKml_Click;
            btnOk = new SimpleButton { Text = "转换", Location = new Point(272, 122), Size = new Size(74, 26) };
            btnOk.Click += BtnOk_Click;
            btnCancel = new SimpleButton { Text = "取消", Location = new Point(352, 122), Size = new Size(74, 26) };
            btnCancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { txtFile, txtCoordinate, btnCoordinate, txtKml, btnKml, btnOk, btnCancel });
            ClientSize = new Size(444, 162);
            ResumeLayout(false);
        }
    }
}
