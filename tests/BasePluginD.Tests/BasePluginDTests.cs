using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GeoScene.Data;
using GeoScene.Globe;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.CommonTools.Excel;
using Xunit;

namespace BasePluginD.Tests
{
    public class BasePluginDTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bpd-" + Guid.NewGuid().ToString("N"));

        public BasePluginDTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        private static PowerNode Node(DataRow row)
        {
            return new PowerNode
            {
                TowerNo = row["杆塔号"].ToString(),
                LineName = row["线路名称"].ToString(),
                TowerPoint = new GSOPoint3d(double.Parse(row["经度"].ToString()), double.Parse(row["纬度"].ToString()), double.Parse(row["海拔高度"].ToString())),
            };
        }

        [Fact]
        public void PowerLineSheetReadsByHeaderAndSplitsTowersIntoLinesWheneverTheLineNameChanges()
        {
            // A power-line sheet as the import window reads it: header row of column titles, one tower per row.
            string xls = Path.Combine(dir, "towers.xls");
            var book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            string[][] rows =
            {
                new[] { "杆塔号", "线路名称", "经度", "纬度", "海拔高度" },
                new[] { "N1", "甲线", "113.10", "23.10", "12" },
                new[] { "N2", "甲线", "113.20", "23.10", "15" },
                new[] { "M1", "乙线", "113.30", "23.20", "20" },
                new[] { "N3", "甲线", "113.40", "23.20", "18" },
            };
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            using (var fs = File.Create(xls)) book.Write(fs);

            DataTable dt = ExcelHelper.ImportExcel(xls, 0);
            var lines = new ExcelPower(dt.Rows.Cast<DataRow>().Select(Node).ToArray()).Lines;

            // Towers of one line must be adjacent: 甲线 comes back as two lines around 乙线.
            Assert.Equal(new[] { "甲线", "乙线", "甲线" }, lines.Select(l => l.LineName).ToArray());
            Assert.Equal(new[] { "N1", "N2" }, lines[0].Nodes.Select(n => n.TowerNo).ToArray());
            Assert.Equal(2, lines[0].Points.Count);
            Assert.Equal(113.2, lines[0].Points[1].X, 6);
            Assert.Equal(18, lines[2].Nodes[0].TowerPoint.Z, 6);
            Assert.Null(ExcelHelper.ImportExcel(xls, 1));
        }

        private static double ComputeRotate(params GSOPoint3d[] points)
        {
            var line = new GSOPoint3ds();
            foreach (var p in points) line.Add(p);
            MethodInfo compute = typeof(PowerNode).Assembly.GetType("DalnoLin.BasePlugin.Classes.Rotate", true)
                .GetMethod("ComputeRotate", BindingFlags.Public | BindingFlags.Static);
            return (double)compute.Invoke(null, new object[] { line, points.Length - 1 });
        }

        [Fact]
        public void LastTowerTurnsToTheBearingOfItsIncomingSpanMeasuredClockwiseFromNorth()
        {
            // Incoming span heading north-east (dx = dy): atan2 gives 45 degrees from +x, so 90 - 45 = 45 from north.
            Assert.Equal(45, ComputeRotate(new GSOPoint3d(113.0, 23.0, 0), new GSOPoint3d(113.001, 23.001, 0)), 6);
            // Heading due west: atan2 gives 180, so 90 - 180 = -90.
            Assert.Equal(-90, ComputeRotate(new GSOPoint3d(113.0, 23.0, 0), new GSOPoint3d(112.999, 23.0, 0)), 6);
        }

        [Fact]
        public void CadYAxisLabelsShowElevationsWhenTheDrawingStartsAboveZero()
        {
            // Profile heights 0, 100 and 200 m drawn from Y 1000: the axis tick at Y 1050 stands at elevation 50.
            var points = new GSOPoint3ds();
            foreach (double z in new[] { 0.0, 100, 200 }) points.Add(new GSOPoint3d(120, 30, z));
            using (var form = new FrmCreateCADCmdEx(points, 10))
            {
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                ((Control)typeof(FrmCreateCADCmdEx).GetField("txtStartYPoint", flags).GetValue(form)).Text = "1000";
                typeof(FrmCreateCADCmdEx).GetMethod("btnBuildCommand_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty });
                string cmd = ((Control)typeof(FrmCreateCADCmdEx).GetField("txtCADCmd", flags).GetValue(form)).Text;
                Assert.Contains("\r\ntext\r\nJ\r\nC\r\n-5,1050\r\n2.5\r\n0\r\n50\r\n", cmd);
            }
        }

        [Fact]
        public void CadAxisLabelsShowDistancesAndElevationsWhenTheProfileIsScaled()
        {
            // Heights 0, 100 and 200 m every 30 m, drawn twice as large on both axes: the label at 50 reads 25.
            var points = new GSOPoint3ds();
            foreach (double z in new[] { 0.0, 100, 200 }) points.Add(new GSOPoint3d(120, 30, z));
            using (var form = new FrmCreateCADCmdEx(points, 30))
            {
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                ((Control)typeof(FrmCreateCADCmdEx).GetField("txtXAxisZoom", flags).GetValue(form)).Text = "2";
                ((Control)typeof(FrmCreateCADCmdEx).GetField("txtYAxisZoom", flags).GetValue(form)).Text = "2";
                typeof(FrmCreateCADCmdEx).GetMethod("btnBuildCommand_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty });
                string cmd = ((Control)typeof(FrmCreateCADCmdEx).GetField("txtCADCmd", flags).GetValue(form)).Text;
                Assert.Contains("\r\ntext\r\nJ\r\nBC\r\n50,-5\r\n2.5\r\n0\r\n25\r\n", cmd);
                Assert.Contains("\r\ntext\r\nJ\r\nC\r\n-5,50\r\n2.5\r\n0\r\n25\r\n", cmd);
            }
        }

        /// <summary>
        /// A small JPEG whose EXIF (big-endian TIFF) holds a GPS directory: latitude and longitude as
        /// degree/minute/second rationals and the altitude as one rational.
        /// </summary>
        private static void WriteJpegWithGps(string path, uint[] lat, uint[] lon, uint altNum, uint altDen)
        {
            byte[] jpeg;
            using (var bmp = new Bitmap(8, 8))
            using (var ms = new MemoryStream())
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.SteelBlue);
                bmp.Save(ms, ImageFormat.Jpeg);
                jpeg = ms.ToArray();
            }
            var tiff = new MemoryStream();
            var w = new BinaryWriter(tiff);
            Action<ushort> u16 = v => { w.Write((byte)(v >> 8)); w.Write((byte)v); };
            Action<uint> u32 = v => { u16((ushort)(v >> 16)); u16((ushort)v); };
            Action<ushort, ushort, uint, uint> entry = (tag, type, count, value) => { u16(tag); u16(type); u32(count); u32(value); };
            w.Write(new[] { (byte)'M', (byte)'M' }); u16(42); u32(8);
            u16(1); entry(0x8825, 4, 1, 26); u32(0);                      // IFD0: GPS directory at 26
            u16(6);                                                        // GPS directory, data from 104
            entry(0x0001, 2, 2, 0x4E000000);                               // LatitudeRef "N"
            entry(0x0002, 5, 3, 104);
            entry(0x0003, 2, 2, 0x45000000);                               // LongitudeRef "E"
            entry(0x0004, 5, 3, 128);
            entry(0x0005, 1, 1, 0);                                        // AltitudeRef: above sea level
            entry(0x0006, 5, 1, 152);
            u32(0);
            foreach (uint v in lat) { u32(v); u32(1); }
            foreach (uint v in lon) { u32(v); u32(1); }
            u32(altNum); u32(altDen);
            w.Flush();
            byte[] body = new byte[] { (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0 }.Concat(tiff.ToArray()).ToArray();
            int len = body.Length + 2;
            byte[] app1 = new byte[] { 0xFF, 0xE1, (byte)(len >> 8), (byte)len }.Concat(body).ToArray();
            File.WriteAllBytes(path, jpeg.Take(2).Concat(app1).Concat(jpeg.Skip(2)).ToArray());
        }

        [Fact]
        public void PhotoGpsDegreesMinutesSecondsBecomeTheDecimalPositionOfItsTrackRow()
        {
            string photo = Path.Combine(dir, "p1.jpg");
            // 30° 15' 36" N, 120° 30' 0" E, 12.5 m.
            WriteJpegWithGps(photo, new uint[] { 30, 15, 36 }, new uint[] { 120, 30, 0 }, 25, 2);

            using (var form = new FrmPhotoTrackCreate(new GSOGlobeControl()))
            {
                var add = typeof(FrmPhotoTrackCreate).GetMethod("addFileToDataGrid", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.True((bool)add.Invoke(form, new object[] { photo }));
                var grid = (DataGridView)typeof(FrmPhotoTrackCreate).GetField("dataGridView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                DataGridViewRow row = grid.Rows[0];

                Assert.Equal("p1.jpg", row.Cells[0].Value);
                Assert.Equal(120.5, (double)row.Cells[2].Value, 9);
                Assert.Equal(30.26, (double)row.Cells[3].Value, 9);
                Assert.Equal(12.5, double.Parse((string)row.Cells[4].Value), 9);
                Assert.Equal(photo, row.Cells[5].Value);
            }
        }

        [Fact]
        public void PhotoTrackIsPackedAsAKmzWhoseLayerOpensWithAPlacemarkPerPhoto()
        {
            string photo = Path.Combine(dir, "p1.jpg");
            WriteJpegWithGps(photo, new uint[] { 30, 15, 36 }, new uint[] { 120, 30, 0 }, 25, 2);
            string name = "track" + Guid.NewGuid().ToString("N");
            string kmz = Path.Combine(dir, name + ".kmz");

            using (var form = new FrmPhotoTrackCreate(new GSOGlobeControl()))
            {
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                typeof(FrmPhotoTrackCreate).GetMethod("addFileToDataGrid", flags).Invoke(form, new object[] { photo });
                ((Control)typeof(FrmPhotoTrackCreate).GetField("txtSaveFolder", flags).GetValue(form)).Text = kmz;
                // The packing runs on a worker that reports to the window through BeginInvoke. The
                // window takes the reports here: a report left queued runs in whatever later pumps
                // this thread's messages, and its prompt would wait there for an answer.
                Assert.NotEqual(IntPtr.Zero, form.Handle);
                string prompt = null;
                var answer = new System.Windows.Forms.Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    // The prompt that asks whether to preview the track is answered 取消.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "GPS照片生成轨迹");
                    if (box != null) { prompt = box.Text; box.Close(); }
                };
                answer.Start();
                typeof(FrmPhotoTrackCreate).GetMethod("btnCreateTrack_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty });
                // The worker deletes its temporary folder as its last step.
                for (int i = 0; i < 300 && (prompt == null || Directory.GetDirectories(dir, name + "_*_Temp").Length > 0); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                Thread.Sleep(300);
                Application.DoEvents();
                answer.Dispose();
                Assert.Empty(Directory.GetDirectories(dir, name + "_*_Temp"));
                Assert.Equal("GPS照片生成轨迹", prompt);
            }

            using (ZipArchive zip = ZipFile.OpenRead(kmz))
            {
                var entries = zip.Entries.Select(e => e.FullName).ToList();
                Assert.Contains(name + ".kml", entries);
                Assert.Contains("files/p1.jpg", entries);
            }
            // Opened as the program opens a layer file: the photo's placemark comes back.
            GSOLayer layer = new GSOGlobeControl().Globe.Layers.Add(kmz);
            try
            {
                GSOFeatures features = layer.GetAllFeatures();
                Assert.Equal(1, features.Length);
                Assert.Equal("p1.jpg", features[0].Name);
                Assert.Equal("[Picture]files\\p1.jpg ", features[0].Description);
                var marker = Assert.IsType<GSOGeoMarker>(features[0].Geometry);
                Assert.Equal(120.5, marker.X, 9);
                Assert.Equal(30.26, marker.Y, 9);
                Assert.Equal(12.5, marker.Z, 9);
                // The window starts with absolute heights ticked.
                Assert.Equal(EnumAltitudeMode.Absolute, marker.AltitudeMode);
            }
            finally
            {
                Directory.Delete(GSOUtility.GetKMZFileTempDir(kmz), true);
            }
        }
    }
}
