using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GarneVex.AiCoordsAssistant;
using GarneVex.AiCoordsAssistant.Services;
using GarneVex.AiCoordsAssistant.Workbench;
using GarneVex.Core;
using GarneVex.Core.Interface.Buried;
using Moq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AiCoords.Tests
{
    /// <summary>
    /// The text-coordinates assistant (GarneVex.AiCoordsAssistant): its table analysis (delimiter, header, degree-minute-second values,
    /// CGCS2000 plane coordinates with and without zone, the survey DAT layout, bad rows), the tpkg exporter's
    /// checks, the plug-in class, and the workbench parsing a file and drawing it on the globe.
    /// </summary>
    public class AiCoordsTests
    {
        static AiCoordsTests()
        {
            var log = new Mock<ILog>();
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.Logger).Returns(log.Object);
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(log.Object);
            VelviVio.Instance._logManager = logManager.Object;
        }

        private static JArray Points(AiTextCoordsParsePreviewResult r) => (JArray)JObject.Parse(r.plotJson)["points"];

        [Fact]
        public void DmsValuesWithSemicolonAndHeader_BecomeDecimalPoints()
        {
            var r = CoordsTextImportService.Analyze(
                "点名;经度;纬度;高程\nA1;116°23'29.6\"E;39°54'26.4\"N;43.5\n\nA2;116度24分0秒;39度55分0秒;44\n",
                new AiTextCoordsParseOptions());

            Assert.True(r.success, r.error);
            Assert.Equal(";", r.delimiter);
            Assert.Equal("geographic", r.mode);
            Assert.True(r.tablePickHasHeader);
            Assert.Equal(1, r.emptyRowsSkipped);
            Assert.Equal(1, r.northOrLonCol);
            Assert.Equal(2, r.eastOrLatCol);
            Assert.Equal(3, r.elevCol);
            Assert.Equal(0, r.nameCol);
            var pts = Points(r);
            Assert.Equal(2, pts.Count);
            Assert.Equal(116 + 23 / 60.0 + 29.6 / 3600, (double)pts[0]["lon"], 9);
            Assert.Equal(39 + 54 / 60.0 + 26.4 / 3600, (double)pts[0]["lat"], 9);
            Assert.Equal("A1", (string)pts[0]["name"]);
            Assert.Equal(43.5, (double)pts[0]["z"], 9);
            Assert.Equal(116.4, (double)pts[1]["lon"], 9);
        }

        [Fact]
        public void WestAndSouthMarks_GiveNegativeDegrees_AndLowerConfidenceOutsideChina()
        {
            var r = CoordsTextImportService.Analyze("P1\t70°30'0\"W\t33°27'0\"S\nP2\t70°31'0\"W\t33°28'0\"S\n", new AiTextCoordsParseOptions());

            Assert.True(r.success, r.error);
            Assert.Equal("\t", r.delimiter);
            Assert.Equal(-70.5, (double)Points(r)[0]["lon"], 9);
            Assert.Equal(-33.45, (double)Points(r)[0]["lat"], 9);
            Assert.False(r.domesticChinaGeoLikely);
            Assert.True(r.confidence < 0.5);
        }

        [Fact]
        public void ZonePrefixedCgcs2000Eastings_AreInvertedOnTheirZoneMeridian()
        {
            // Zone 39 of the 3° bands has its meridian at 117°; 3320113.398 m is the meridian arc to 30° N.
            var r = CoordsTextImportService.Analyze("X,Y,H\n3320113.398,39500000.000,10\n3321113.398,39501000.000,11\n", new AiTextCoordsParseOptions());

            Assert.True(r.success, r.error);
            Assert.Equal("cgcs2000_3", r.mode);
            Assert.Equal(39, r.inferredZone);
            Assert.Equal(117.0, r.inferredCentralMeridian);
            Assert.Equal(0, r.northOrLonCol);
            Assert.Equal(1, r.eastOrLatCol);
            var first = Points(r)[0];
            Assert.Equal(117.0, (double)first["lon"], 6);
            Assert.Equal(30.0, (double)first["lat"], 3);
            Assert.True(r.confidence >= 0.8);
        }

        [Fact]
        public void PlaneCoordinatesWithoutZone_NeedAMeridian_ThenUseTheGivenOne()
        {
            const string text = "北坐标,东坐标\n3320113.398,500000\n3320200,500100\n";
            var without = CoordsTextImportService.Analyze(text, new AiTextCoordsParseOptions());
            Assert.False(without.success);
            Assert.True(without.needsMeridianFromPlaceName);

            var with = CoordsTextImportService.Analyze(text, new AiTextCoordsParseOptions { centralMeridian = 114, coordMode = "cgcs2000_3" });
            Assert.True(with.success, with.error);
            Assert.Equal(114.0, (double)Points(with)[0]["lon"], 6);
            // A meridian given by the user is not certain: the result asks for a look at the map.
            Assert.True(with.confidence < 0.8);
        }

        [Fact]
        public void SurveyDatFile_UsesNameCodeEastNorthElevationLayout()
        {
            var r = CoordsTextImportService.Analyze("K1,,39500000.000,3320113.398,12.5\nK2,,39500010.000,3320120.000,12.8\n",
                new AiTextCoordsParseOptions { sourceFilePath = "survey.dat" });

            Assert.True(r.success, r.error);
            Assert.True(r.usedSurveyDatFixedLayout);
            Assert.Equal(2, r.eastOrLatCol);
            Assert.Equal(3, r.northOrLonCol);
            Assert.Equal("K1", (string)Points(r)[0]["name"]);
            Assert.Equal(12.5, (double)Points(r)[0]["z"], 9);
        }

        [Fact]
        public void BadRows_AreSkippedCountedAndListedAsQualityIssues()
        {
            var r = CoordsTextImportService.Analyze("lon,lat\n116.1,39.1\nabc,39.2\n116.3,39.3\n116.4,39.4\n", new AiTextCoordsParseOptions());

            Assert.True(r.success, r.error);
            Assert.Equal(3, r.pointCount);
            Assert.Equal(1, r.invalidCoordRowsSkipped);
            Assert.True(CoordsTextImportService.HasQualityIssues(r));
            Assert.Contains(r.rowIssues, i => i.sourceRowIndex == 3 && i.issueType == "invalidCoord");
            Assert.Contains("第 3 行", CoordsTextImportService.BuildRecognIssueHtmlBlock(r));
            Assert.Equal("a &lt;b&gt;<br>c", CoordsTextImportService.PlainTextToHtml("a <b>\nc"));
        }

        [Fact]
        public void NameAndElevationPicks_OverrideTheDetectedColumns()
        {
            const string text = "id,lon,lat,h,note\n1,116.1,39.1,5,a\n2,116.2,39.2,6,b\n";
            var auto = CoordsTextImportService.Analyze(text, new AiTextCoordsParseOptions { namePick = "auto", elevPick = "none" });
            Assert.True(auto.nameUsesAutoNumbering);
            Assert.Null(auto.elevCol);
            Assert.Equal("2", (string)Points(auto)[1]["name"]);
            Assert.Equal(0.0, (double)Points(auto)[1]["z"]);

            var picked = CoordsTextImportService.Analyze(text, new AiTextCoordsParseOptions { namePick = "col:4", elevPick = "col:3" });
            Assert.Equal("b", (string)Points(picked)[1]["name"]);
            Assert.Equal(6.0, (double)Points(picked)[1]["z"]);
        }

        [Fact]
        public void Exporter_WritesThePointsInTheTextsOrderThenTheLine()
        {
            var r = CoordsTextImportService.Analyze("name,lon,lat\nK3,116.3,39.3\nK1,116.1,39.1\nK2,116.2,39.2\n", new AiTextCoordsParseOptions());
            string path = Path.Combine(Path.GetTempPath(), "aicoords-order-" + Guid.NewGuid().ToString("N") + ".tpkg");
            try
            {
                Assert.True(TextCoordsTpkgExporter.ExportAsync(r, path, true, true, false, CancellationToken.None, null).Result.ok);
                Assert.Equal(new[] { "K3", "K1", "K2", "线" }, new DalnoLin.Scene.FeatureLayer(path).Root.Select(f => f.Name));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Exporter_RefusesAGeometryThePointsCannotMake()
        {
            var r = CoordsTextImportService.Analyze("lon,lat\n116.1,39.1\n", new AiTextCoordsParseOptions());
            var (ok, error) = TextCoordsTpkgExporter.ExportAsync(r, Path.Combine(Path.GetTempPath(), "aicoords-one.tpkg"),
                false, true, false, CancellationToken.None, null).Result;

            Assert.False(ok);
            Assert.Contains("点数不足", error);
        }

        [Fact]
        public void Exporter_KeepsFractionalPoints_UnderADecimalCommaCulture()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            string path = Path.Combine(Path.GetTempPath(), "aicoords-culture-" + Guid.NewGuid().ToString("N") + ".tpkg");
            try
            {
                var r = CoordsTextImportService.Analyze("name,lon,lat,h\nK1,116.1,39.1,12.5\nK2,116.2,39.2,13\n", new AiTextCoordsParseOptions());
                Assert.True(TextCoordsTpkgExporter.ExportAsync(r, path, true, false, false, CancellationToken.None, null).Result.ok);
                var p = (DalnoLin.Data.PointGeometry)new DalnoLin.Scene.FeatureLayer(path).Root.Single(f => f.Name == "K1").Geometry;
                Assert.Equal(116.1, p.Position.GetValue().Longitude, 9);
                Assert.Equal(12.5, p.Position.GetValue().Height, 9);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
                File.Delete(path);
            }
        }

        [Fact]
        public void PluginAssembly_HoldsOnePluginClass_ThatHooksTheFileDrop()
        {
            var plugins = typeof(AiCoordsPlugin).Assembly.GetTypes().Where(t => t.IsClass && t.IsSubclassOf(typeof(_Plugin))).ToList();
            Assert.Single(plugins);

            TextCoordsFileDropBridge.OpenDroppedCoordinateFile = null;
            new AiCoordsPlugin().Init();
            Assert.NotNull(TextCoordsFileDropBridge.OpenDroppedCoordinateFile);
        }

        [Theory]
        [InlineData(".csv")]
        [InlineData(".xlsx")]
        public void Workbench_ParsesADroppedFile_AndDrawsItsPointsOnTheGlobe(string ext)
        {
            string file = Path.Combine(Path.GetTempPath(), "aicoords-" + Guid.NewGuid().ToString("N") + ext);
            if (ext == ".csv")
                File.WriteAllText(file, "name,lon,lat\nA,116.1,39.1\nB,116.2,39.2\n");
            else
            {
                // A worksheet with a text header and numeric coordinate cells, as a spreadsheet program saves it.
                var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
                var sheet = book.CreateSheet("Sheet1");
                var rows = new object[][] { new object[] { "name", "lon", "lat" }, new object[] { "A", 116.1, 39.1 }, new object[] { "B", 116.2, 39.2 } };
                for (int r = 0; r < rows.Length; r++)
                {
                    var row = sheet.CreateRow(r);
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        var cell = row.CreateCell(c);
                        if (rows[r][c] is double d) cell.SetCellValue(d); else cell.SetCellValue((string)rows[r][c]);
                    }
                }
                using (var fs = File.Create(file))
                    book.Write(fs);
            }
            var globe = new GarneVex.Core.Scene.TxSceneControl();
            var main = new Mock<IFormMain>();
            main.Setup(m => m.GlobeControl).Returns(globe);
            VelviVio.Instance._mainForm = main.Object;
            VelviVio.Instance.BuriedMgr = new Mock<IBuried>().Object;
            try
            {
                AiTextCoordsParsePreviewResult preview = null;
                bool resultShown = false;
                int drawnFeatures = -1;
                string firstName = null;
                using (var form = new Form { Width = 460, Height = 760 })
                {
                    var wb = new UcTextCoordsWorkbench { Dock = DockStyle.Fill };
                    form.Controls.Add(wb);
                    var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    int ticks = 0;
                    timer.Tick += (s, e) =>
                    {
                        ticks++;
                        if (ticks == 1)
                            typeof(UcTextCoordsWorkbench).GetMethod("OpenCoordinateFile", flags).Invoke(wb, new object[] { file });
                        preview = (AiTextCoordsParsePreviewResult)typeof(UcTextCoordsWorkbench).GetField("_lastPreview", flags).GetValue(wb);
                        resultShown = ((Control)typeof(UcTextCoordsWorkbench).GetField("panelStepResult", flags).GetValue(wb)).Visible;
                        // The preview layer is read while the workbench is open: closing it takes the preview off the globe.
                        var layer = Enumerable.Range(0, globe.Scene.Layers.Count).Select(i => globe.Scene.Layers[i])
                            .OfType<DalnoLin.Scene.FeatureLayer>().FirstOrDefault(l => l.Name == "文本坐标预览");
                        if (layer != null)
                        {
                            drawnFeatures = layer.Root.Length;
                            firstName = drawnFeatures > 0 ? layer.Root[0].Name : null;
                        }
                        if ((preview != null && resultShown && drawnFeatures > 0) || ticks > 50)
                        {
                            timer.Stop();
                            form.Close();
                        }
                    };
                    form.Shown += (s, e) => timer.Start();
                    Application.Run(form);
                }

                Assert.NotNull(preview);
                Assert.True(preview.success, preview.error);
                Assert.True(resultShown);
                Assert.Equal(2, drawnFeatures);
                Assert.Equal("A", firstName);
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
                File.Delete(file);
            }
        }
    }
}
