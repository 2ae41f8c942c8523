// Program G's converter of Tonghao (同豪) excavation text files, missing from the tree: written from its caller, the dig
// panel's 同豪开挖文件转换 item (new FrmTongHaoTXT2Kml(""), CheckTXTFileFormat, currentTxtFilePath, pitAction, FrmShow),
// which loads the KML it writes as a new dig plan. The file is read like the tree's other excavation and survey text
// readers: "area:" lines part the outlines (program D's Frm_Convert_PitFile), and a point line is a survey point
// "[点号,]X,Y[,H]" with X the northing and Y the easting of a projected system (ConvertBase, CoordsTextImportService).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DalnoLin.Data;
using DevExpress.XtraEditors;
using GarneVex.CommonTools;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.Forms.Coordinate;
using Path = System.IO.Path;

namespace GarneVex.BasePlugin.Forms
{
    /// <summary>
    /// 同豪开挖文件转换: turns the outlines of the text file into KML polygons (longitude, latitude, height) through the
    /// chosen coordinate system (the project's at first), writes the KML and hands its path to <see cref="pitAction"/>.
    /// </summary>
    public class FrmTongHaoTXT2Kml : XtraFormBase
    {
        /// <summary>The Tonghao text file to convert.</summary>
        public string currentTxtFilePath;

        /// <summary>Called with the path of the KML written.</summary>
        public Action<string> pitAction;

        private string kmlFilePath;
        private CoordinateInfo coordinateInfo;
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
            coordinateInfo = VelviVio.Instance.MainForm?.WorkSpaceMgr?.CurrentCoordinateInfo;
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
            txtCoordinate.Text = CoordinateHelper.GetCoordinfoDescription(coordinateInfo);
        }

        private void BtnCoordinate_Click(object sender, EventArgs e)
        {
            var frm = new FormCoordinateSetting();
            if (coordinateInfo != null)
                frm.CurrentCoordinateInfo = coordinateInfo;
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                coordinateInfo = frm.CurrentCoordinateInfo;
                txtCoordinate.Text = CoordinateHelper.GetCoordinfoDescription(coordinateInfo);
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
            if (coordinateInfo?.Project == null)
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
                XtraMessageBox.Show(this, "请选择正确的同豪开挖文件", "提示");
                return;
            }
            WriteKml(areas, kmlFilePath);
            DialogResult = DialogResult.OK;
            Close();
            pitAction?.Invoke(kmlFilePath);
        }

        /// <summary>One placemark a outline, its ring closed, the survey points turned into longitude and latitude.</summary>
        private void WriteKml(List<DigArea> areas, string path)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            using (XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("kml", "http://www.opengis.net/kml/2.2");
                writer.WriteStartElement("Document");
                writer.WriteElementString("name", Path.GetFileNameWithoutExtension(path));
                foreach (DigArea area in areas)
                {
                    var ring = area.Points.Select(o =>
                    {
                        CoordinateHelper.Prj2LatLong(coordinateInfo, o, out GeoPoint p);
                        return string.Format(CultureInfo.InvariantCulture, "{0:R},{1:R},{2:R}", p.Longitude, p.Latitude, o.Z);
                    }).ToList();
                    ring.Add(ring[0]);
                    writer.WriteStartElement("Placemark");
                    writer.WriteElementString("name", area.Name);
                    writer.WriteStartElement("Polygon");
                    writer.WriteElementString("altitudeMode", "clampToGround");
                    writer.WriteStartElement("outerBoundaryIs");
                    writer.WriteStartElement("LinearRing");
                    writer.WriteElementString("coordinates", string.Join(" ", ring));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        /// <summary>An outline of the file: the name after "area:" and its points (X easting, Y northing, Z height).</summary>
        private class DigArea
        {
            public string Name = "";
            public List<Point3d> Points = new List<Point3d>();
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
                area.Points.Add(new Point3d(numbers[1], numbers[0], numbers.Count > 2 ? numbers[2] : 0));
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
