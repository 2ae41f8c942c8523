using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using GarneVex.DataImport.Classes.DataBuilder.Gdb;
using GarneVex.DataImport.Classes.DataBuilder.Gpx;
using GarneVex.EngineeringAnalysis.Classes.EarthWork;
using GarneVex.Core.Interface.Control.TreeView;
using Xunit;
using Path = System.IO.Path;

namespace PluginsG2.Tests
{
    public class DataImportTests
    {
        /// <summary>
        /// The GDB import lists the vector layers of a geodatabase with their geometry kind,
        /// feature count, fields, coordinate system and the field that names the features.
        /// </summary>
        [Fact]
        public void GdbImportListsLayersWithNameFieldAndCrs()
        {
            string gdb = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "points.gdb");

            var layers = new GdbToTpkgConverter().ListVectorLayers(gdb);

            Assert.Equal(new[] { "测试点", "typed" }, layers.Select(l => l.LayerName).ToArray());
            var points = layers[0];
            Assert.Equal("点", points.GeomTypeText);
            Assert.Equal(3, points.FeatureCount);
            Assert.Equal(new[] { "NAME", "CODE", "BIG", "VAL", "DAY" }, points.FieldNames.ToArray());
            Assert.Equal("NAME", points.NameField);
            Assert.True(points.HasLayerCrs);
            Assert.False(points.IsGeographic);
            var polygons = layers[1];
            Assert.Equal("面", polygons.GeomTypeText);
            Assert.Equal("名称", polygons.NameField);

            // Converted to a .tpkg, the polygon layer reopens with its named feature and fields.
            string tpkg = Path.Combine(Path.GetTempPath(), "plugg2_" + Guid.NewGuid().ToString("N") + ".tpkg");
            try
            {
                Assert.True(new GdbToTpkgConverter().ConvertLayer(gdb, polygons, tpkg, null, out string error), error);
                var saved = new DalnoLin.Scene.FeatureLayer(tpkg);
                Feature feature = Assert.Single(saved.Root);
                Assert.Equal("北京", feature.Name);
                Assert.IsType<PolygonGeometry>(feature.Geometry);
                Assert.Contains(saved.AttributeSchema, f => f.name == "名称");

                // The point table's rows show and are written in the table's order.
                File.Delete(tpkg);
                Assert.True(new GdbToTpkgConverter().ConvertLayer(gdb, points, tpkg, null, out error), error);
                Assert.Equal(new[] { "甲点", "" }, new DalnoLin.Scene.FeatureLayer(tpkg).Root.Select(f => f.Name));
            }
            finally
            {
                File.Delete(tpkg);
            }
        }

        /// <summary>
        /// The GDB import window keeps the user's layer choices when the path box is left with
        /// the path it already shows.
        /// </summary>
        [Fact]
        public void GdbImportKeepsTheLayerChoicesWhenThePathBoxIsLeftUnchanged()
        {
            string gdb = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "points.gdb");
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var main = new Moq.Mock<GarneVex.Core.IFormMain>();
            main.Setup(m => m.GlobeControl).Returns(new GarneVex.Core.Scene.TxSceneControl());
            GarneVex.Core.VelviVio.Instance._mainForm = main.Object;
            try
            {
                using (var form = new GarneVex.DataImport.Forms.FrmImportGdbToTpkg(gdb, null) { RestoreRibbonTreeOnClose = false })
                {
                    form.Show();
                    var type = typeof(GarneVex.DataImport.Forms.FrmImportGdbToTpkg);
                    var layers = (List<GdbLayerItem>)type.GetField("_layers", flags).GetValue(form);
                    layers[0].Selected = false;

                    type.GetMethod("textGdbPath_Leave", flags).Invoke(form, new object[] { form, EventArgs.Empty });

                    Assert.False(layers[0].Selected);
                    form.Close();
                }
            }
            finally
            {
                GarneVex.Core.VelviVio.Instance._mainForm = null;
            }
        }

        /// <summary>
        /// The GPX import reads waypoints, track segments and routes; a point without a valid
        /// latitude is dropped, and a missing elevation stays empty.
        /// </summary>
        [Fact]
        public void GpxImportReadsWaypointsTracksAndRoutes()
        {
            string path = Path.Combine(Path.GetTempPath(), "plugg2_" + Guid.NewGuid().ToString("N") + ".gpx");
            File.WriteAllText(path,
                "<?xml version=\"1.0\"?>\n" +
                "<gpx version=\"1.1\" creator=\"test\" xmlns=\"http://www.topografix.com/GPX/1/1\">\n" +
                "  <wpt lat=\"31.5\" lon=\"121.25\"><ele>12.5</ele><name>起点</name><time>2024-03-01T08:00:00Z</time></wpt>\n" +
                "  <wpt lat=\"x\" lon=\"121.0\"><name>坏点</name></wpt>\n" +
                "  <trk><name>路线1</name><trkseg>\n" +
                "    <trkpt lat=\"31.50\" lon=\"121.25\"><ele>10</ele></trkpt>\n" +
                "    <trkpt lat=\"31.51\" lon=\"121.26\"/>\n" +
                "    <trkpt lat=\"31.52\" lon=\"121.27\"><ele>14</ele></trkpt>\n" +
                "  </trkseg></trk>\n" +
                "  <rte><name>R</name><rtept lat=\"30\" lon=\"120\"/><rtept lat=\"30.1\" lon=\"120.1\"/></rte>\n" +
                "</gpx>\n");
            try
            {
                var gpx = new GpxReader().ReadFile(path);

                Assert.Equal("1.1", gpx.Version);
                var wpt = Assert.Single(gpx.Waypoints);
                Assert.Equal(31.5, wpt.Latitude);
                Assert.Equal(121.25, wpt.Longitude);
                Assert.Equal(12.5, wpt.Elevation);
                Assert.Equal("起点", wpt.Name);
                Assert.Equal(new DateTime(2024, 3, 1, 8, 0, 0, DateTimeKind.Utc), wpt.Time);
                var segment = Assert.Single(Assert.Single(gpx.Tracks).Segments);
                Assert.Equal(3, segment.Points.Count);
                Assert.Null(segment.Points[1].Elevation);
                Assert.Equal(2, Assert.Single(gpx.Routes).Points.Count);

                // Imported, the layer shows and writes them in the file's order.
                string tpkg = Path.ChangeExtension(path, ".tpkg");
                Assert.True(GpxToTpkgConverter.Build(path, tpkg, false, System.Threading.CancellationToken.None, null).Success);
                Assert.Equal(new[] { "起点", "路线1", "R" }, new DalnoLin.Scene.FeatureLayer(tpkg).Root.Select(f => f.Name));
                File.Delete(tpkg);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// The BIM import window's designer reads the text of its help box from the form's own
        /// resources, so they are embedded under the name it asks for (the tree has no text: null).
        /// </summary>
        [Fact]
        public void BimImportWindowFindsItsDesignerResources()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(GarneVex.DataImport.Forms.FormRVTDGNImport));

            Assert.Null(resources.GetString("richTextBox1.Text"));
        }

        /// <summary>An oblique model folder "city" of one tile with the given metadata.xml; returns that file's path.</summary>
        private static string ObliqueModel(string metadata)
        {
            string dir = Path.Combine(Path.GetTempPath(), "plugg2_osgb_" + Guid.NewGuid().ToString("N"), "city");
            Directory.CreateDirectory(Path.Combine(dir, "Data", "Tile_1"));
            File.WriteAllText(Path.Combine(dir, "Data", "Tile_1", "Tile_1.osgb"), "");
            string xml = Path.Combine(dir, "metadata.xml");
            File.WriteAllText(xml, metadata);
            return xml;
        }

        /// <summary>
        /// Oblique model import: once the index is built, the window (shown modelessly, as the
        /// action shows it) adds the index to the globe under the caller's parent node and closes.
        /// </summary>
        [Fact]
        public void ObliqueImportAddsTheBuiltIndexUnderTheParentAndCloses()
        {
            string xml = ObliqueModel("<ModelMetadata version=\"1\"><SRS>ENU:39.9,116.4</SRS><SRSOrigin>0,0,0</SRSOrigin></ModelMetadata>");
            string dir = Path.GetDirectoryName(xml);
            var globe = new GarneVex.Core.Scene.TxSceneControl();
            var added = new List<(string, ITxNode)>();
            // The globe hands .json files to a registered handler instead of loading them.
            globe.RegisterDataExcute(".json", (path, parent) => added.Add((path, parent)));
            var main = new Moq.Mock<GarneVex.Core.IFormMain>();
            main.Setup(m => m.GlobeControl).Returns(globe);
            GarneVex.Core.VelviVio.Instance._mainForm = main.Object;
            var parentNode = new Moq.Mock<ITxNode>().Object;
            try
            {
                var form = new GarneVex.DataImport.Forms.FrmImportMetadataXmlToJson(xml, parentNode) { RestoreRibbonTreeOnClose = false };
                form.Show();
                ((System.Windows.Forms.IButtonControl)form.Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Text == "确定")).PerformClick();
                var started = DateTime.Now;
                while (!form.IsDisposed && DateTime.Now - started < TimeSpan.FromSeconds(10))
                    System.Windows.Forms.Application.DoEvents();

                Assert.True(form.IsDisposed);
                Assert.Equal((Path.Combine(dir, "city.json"), parentNode), Assert.Single(added));
            }
            finally
            {
                GarneVex.Core.VelviVio.Instance._mainForm = null;
                Directory.Delete(Path.GetDirectoryName(dir), true);
            }
        }

        /// <summary>
        /// Oblique model import of a model with no position: the window offers the screen centre,
        /// its longitude as longitude and its latitude as latitude.
        /// </summary>
        [Fact]
        public void ObliqueImportWithoutPositionOffersTheScreenCentreLongitudeFirst()
        {
            string xml = ObliqueModel("<ModelMetadata version=\"1\"><SRSOrigin>0,0,0</SRSOrigin></ModelMetadata>");
            string dir = Path.GetDirectoryName(xml);
            var globe = new GarneVex.Core.Scene.TxSceneControl();
            var focal = globe.GlobeManipulator.Viewpoint.FocalPoint;
            var main = new Moq.Mock<GarneVex.Core.IFormMain>();
            main.Setup(m => m.GlobeControl).Returns(globe);
            GarneVex.Core.VelviVio.Instance._mainForm = main.Object;
            try
            {
                using (var form = new GarneVex.DataImport.Forms.FrmImportMetadataXmlToJson(xml, null) { RestoreRibbonTreeOnClose = false })
                {
                    form.Show();
                    string text = form.Controls.Find("memoEdit1", true).Single().Text;

                    Assert.Contains("经度：" + GarneVex.CommonTools.StringHelper.ToFormatDegree(focal.Longitude) + "\r\n纬度：" + GarneVex.CommonTools.StringHelper.ToFormatDegree(focal.Latitude), text);
                    form.Close();
                }
            }
            finally
            {
                GarneVex.Core.VelviVio.Instance._mainForm = null;
                Directory.Delete(Path.GetDirectoryName(dir), true);
            }
        }

        /// <summary>
        /// Oblique model to an .lfp index: OK writes the index of the tiles beside metadata.xml at
        /// the metadata's position (ENU gives latitude first), hands it to the globe and closes.
        /// </summary>
        [Fact]
        public void ObliqueToLfpWritesTheIndexAndAddsItThenCloses()
        {
            string xml = ObliqueModel("<ModelMetadata version=\"1\"><SRS>ENU:39.9,116.4</SRS><SRSOrigin>0,0,12</SRSOrigin></ModelMetadata>");
            string dir = Path.GetDirectoryName(xml);
            var globe = new GarneVex.Core.Scene.TxSceneControl();
            var added = new List<string>();
            // As program G's .lfp handler does, the index comes into the scene as a 3D-tiles layer
            // of its name (here hidden, for the window to show it).
            var tiles = new DalnoLin.Scene.Txe3DTilesLayer(Path.Combine(dir, "city.json")) { Show = false };
            globe.RegisterDataExcute(".lfp", (path, parent) => { added.Add(path); globe.Scene.Layers.Add(tiles); });
            var main = new Moq.Mock<GarneVex.Core.IFormMain>();
            main.Setup(m => m.GlobeControl).Returns(globe);
            GarneVex.Core.VelviVio.Instance._mainForm = main.Object;
            try
            {
                var form = new GarneVex.DataImport.Forms.FrmImportMetadataXmlToLfp(xml) { RestoreRibbonTreeOnClose = false };
                form.Show();
                ((System.Windows.Forms.IButtonControl)form.Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Text == "确定")).PerformClick();
                var started = DateTime.Now;
                while (!form.IsDisposed && DateTime.Now - started < TimeSpan.FromSeconds(10))
                    System.Windows.Forms.Application.DoEvents();

                Assert.True(form.IsDisposed);
                string lfp = Path.Combine(dir, "city.lfp");
                Assert.Equal(lfp, Assert.Single(added));
                Assert.True(tiles.Show);
                var index = GarneVex.CommonTools.Xml.XmlHelper.ReadXml<GarneVex.DataProcessingBuilder.XmlLfp>(lfp);
                Assert.Equal("116.4,39.9,12", index.Position);
                Assert.EndsWith("Tile_1.osgb", Assert.Single(index.NodeList));
            }
            finally
            {
                GarneVex.Core.VelviVio.Instance._mainForm = null;
                Directory.Delete(Path.GetDirectoryName(dir), true);
            }
        }

        /// <summary>
        /// An index that cannot be written (its name leads into a folder that does not exist) is
        /// reported, and the window gives back OK for another try.
        /// </summary>
        [Fact]
        public void AFailedLfpConversionIsReportedAndOkCanBePressedAgain()
        {
            string xml = ObliqueModel("<ModelMetadata version=\"1\"><SRS>ENU:39.9,116.4</SRS><SRSOrigin>0,0,12</SRSOrigin></ModelMetadata>");
            var main = new Moq.Mock<GarneVex.Core.IFormMain>();
            main.Setup(m => m.GlobeControl).Returns(new GarneVex.Core.Scene.TxSceneControl());
            GarneVex.Core.VelviVio.Instance._mainForm = main.Object;
            try
            {
                var form = new GarneVex.DataImport.Forms.FrmImportMetadataXmlToLfp(xml) { RestoreRibbonTreeOnClose = false };
                form.Show();
                var name = (System.Windows.Forms.Control)typeof(GarneVex.DataImport.Forms.FrmImportMetadataXmlToLfp)
                    .GetField("txtLfpName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                name.Text = Path.Combine("无此目录", "city");
                bool told = false;
                var answer = new System.Windows.Forms.Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    var box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Text == "提示");
                    if (box == null) return;
                    told = true;
                    box.Close();
                };
                answer.Start();
                var ok = form.Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Text == "确定");
                ((System.Windows.Forms.IButtonControl)ok).PerformClick();
                answer.Dispose();

                Assert.True(told);
                Assert.True(ok.Enabled);
                form.Close();
            }
            finally
            {
                GarneVex.Core.VelviVio.Instance._mainForm = null;
                Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(xml)), true);
            }
        }
    }

    public class EngineeringAnalysisTests
    {
        /// <summary>
        /// Grid earthwork against a design height of 10 m on 10 m cells: a cell whose ground lies
        /// 2 m above the design everywhere is all cut, 10 × 10 × 2 = 200 m³; a cell with two
        /// corners 2 m above and two 2 m below is split by the zero line, a²/4 × (Σh)² / Σ|h| =
        /// 100/4 × 16/8 = 50 m³ of fill and 50 m³ of cut.
        /// </summary>
        [Fact]
        public void EarthworkVolumesMatchTheGridFormulas()
        {
            // About 10 m apart near 114° E, 30° N; rows run north, columns east.
            const double dLat = 10 / 110900.0;
            const double dLon = 10 / 96490.0;
            double[,] heights = { { 12, 12, 8 }, { 12, 12, 8 } };
            var points = new GeoPoint[2, 3];
            for (int r = 0; r < 2; r++)
                for (int c = 0; c < 3; c++)
                    points[r, c] = new GeoPoint(114 + c * dLon, 30 + r * dLat, heights[r, c]);
            var boundary = new PolygonGeometry(new PolygonHierarchy
            {
                Positions = new[]
                {
                    new GeoPoint(114 - dLon, 30 - dLat, 0), new GeoPoint(114 + 3 * dLon, 30 - dLat, 0),
                    new GeoPoint(114 + 3 * dLon, 30 + 2 * dLat, 0), new GeoPoint(114 - dLon, 30 + 2 * dLat, 0)
                }
            });

            var calculator = new EarthWorkCalculator { GridSize = 10, DesignZ = 10, BoundaryPolygon = boundary };
            calculator.CreateGrid(points);
            calculator.CalculateAllVolumes();

            Assert.Equal(2, calculator.GridCells.Count);
            Assert.Equal(200, calculator.GridCells[0].CutVolume, 6);
            Assert.Equal(0, calculator.GridCells[0].FillVolume, 6);
            Assert.Equal(50, calculator.GridCells[1].CutVolume, 6);
            Assert.Equal(50, calculator.GridCells[1].FillVolume, 6);
        }

        /// <summary>
        /// 剖面线: a sample about 100 m north of the one before it and 10 m higher rises at atan(10/100) = 5.71°,
        /// 1:10, shown negative because the sample before is the lower one.
        /// </summary>
        [Fact]
        public void ProfileSlopeUsesTheHorizontalDistanceBetweenSamples()
        {
            var last = new GeoPoint(114, 30, 100);
            var point = new GarneVex.EngineeringAnalysis.Forms.SelectionPoint(null, new GeoPoint(114, 30 + 100 / 110852.0, 110), last);

            Assert.Equal(-5.71, point.SlopeAngle, 2);
            Assert.Equal(10, point.SlopeRatio, 1);
        }

        /// <summary>
        /// 方格网法 (one period): the layer picked under 数据来源, here the second of two 3D tiles
        /// layers over the area, becomes the layer sampled against the design height; no second
        /// period is set, so 计算 does not take the two-period path.
        /// </summary>
        [Fact]
        public void GridEarthworkSamplesThePickedLayerAgainstTheDesignHeight()
        {
            string dir = Path.Combine(Path.GetTempPath(), "plugg2_earth_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var layers = new List<DalnoLin.Scene.Layer>();
            foreach (string name in new[] { "a.json", "b.json" })
            {
                // The root region (radians) covers 119.99°–120.01° E, 29.99°–30.01° N.
                File.WriteAllText(Path.Combine(dir, name), "{\"root\":{\"boundingVolume\":{\"region\":[2.09422,0.52342,2.09457,0.52377,0,50]}}}");
                layers.Add(new DalnoLin.Scene.Txe3DTilesLayer(Path.Combine(dir, name)));
            }
            var main = new Moq.Mock<GarneVex.Core.IFormMain>();
            main.Setup(m => m.GlobeControl).Returns(new GarneVex.Core.Scene.TxSceneControl());
            GarneVex.Core.VelviVio.Instance._mainForm = main.Object;
            var polygon = new Feature
            {
                Style = new GarneVex.Core.Scene.FeatureStyle.TxPolygonStyle(),
                Geometry = new PolygonGeometry { Hierarchy = new PolygonHierarchy { Positions = new[] { new GeoPoint(119.999, 29.999, 10), new GeoPoint(120.001, 29.999, 10), new GeoPoint(120.001, 30.001, 10), new GeoPoint(119.999, 30.001, 10) } } }
            };
            try
            {
                using (var form = new GarneVex.EngineeringAnalysis.FormEarthworkCalculation(polygon, layers) { RestoreRibbonTreeOnClose = false })
                {
                    var lookup = (DevExpress.XtraEditors.LookUpEdit)form.Controls.Find("lookupAnalysisLayers", true).Single();
                    lookup.ItemIndex = 1;

                    var service = (BaseEarthworkUIService)typeof(GarneVex.EngineeringAnalysis.FormEarthworkCalculation)
                        .GetField("EarthworkUIService", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                    Assert.Same(layers[1], service.sourceLayerInfo1.LayerObj);
                    Assert.Null(service.sourceLayerInfo2);
                }
            }
            finally
            {
                GarneVex.Core.VelviVio.Instance._mainForm = null;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// 土方图.dwg: the corner labels of the design height go to the CAD layer 设计高程, those of
        /// the ground height to 实际高程.
        /// </summary>
        [Fact]
        public void CadExportPutsEachHeightUnderItsOwnLayer()
        {
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            FeatureGroup exported = null;
            WithEarthworkService((service, dir) =>
            {
                var position = new PointGeometry { Position = new GeoPoint(120, 30, 10) };
                service.benchmarkHPnts.Add(new Feature { Name = "10", Geometry = position.Clone(), Style = BaseEarthworkStyle.designHPntStyle.Clone() });
                service.actualHPnts.Add(new Feature { Name = "12", Geometry = position.Clone(), Style = BaseEarthworkStyle.actualHPntStyle.Clone() });
                var processing = (GarneVex.DataProcessingBuilder.DataProcessing)typeof(BaseEarthworkUIService).GetField("dataProcessing", flags).GetValue(service);
                // The engine stand-in writes no drawing and says so while its converter still holds the features.
                processing.errorEventHandler += (s, e) => exported = ((DalnoLin.DataConvertor.TpkgConvertor)s.GetType().GetField("cadConverter", flags).GetValue(s)).InputFeatureGroup;
                using (AnswerSaveDialog(Path.Combine(dir, "土方量.dwg")))
                    service.ExportCAD(new GarneVex.DataProcessingBuilder.CoordinateSystem.CoordinateInfo { Project = new GarneVex.DataProcessingBuilder.CoordinateSystem.Project { Param = "+proj=tmerc +lat_0=0 +lon_0=120 +k=1 +x_0=500000 +y_0=0 +ellps=GRS80 +units=m +no_defs" } });
            });

            Assert.Equal("10", exported.Single(f => (string)f.GetAttributeValue("CADLayerName") == "设计高程").Name);
            Assert.Equal("12", exported.Single(f => (string)f.GetAttributeValue("CADLayerName") == "实际高程").Name);
        }

        /// <summary>
        /// 土方表.xlsx in engineering coordinates, exported twice: the second export writes the same
        /// X and Y as the first, not the projected values projected once more.
        /// </summary>
        [Fact]
        public void ExportingTheTableTwiceInEngineeringCoordinatesKeepsTheProjectedValues()
        {
            var coordinate = new GarneVex.DataProcessingBuilder.CoordinateSystem.CoordinateInfo { Project = new GarneVex.DataProcessingBuilder.CoordinateSystem.Project { Param = "+proj=tmerc +lat_0=0 +lon_0=120 +k=1 +x_0=500000 +y_0=0 +ellps=GRS80 +units=m +no_defs" } };
            WithEarthworkService((service, dir) =>
            {
                var row = service.cellDataTable.NewRow();
                row.ItemArray = new object[] { "1", "120.010000000", "30.000000000", "10", "12", "2.00", "2", "0", "0.00", "0.00" };
                service.cellDataTable.Rows.Add(row);
                using (AnswerSaveDialog(Path.Combine(dir, "a.xls")))
                    service.ExportXlsx(true, coordinate);
                var first = new[] { row[1], row[2] };
                using (AnswerSaveDialog(Path.Combine(dir, "b.xls")))
                    service.ExportXlsx(true, coordinate);

                Assert.InRange(Convert.ToDouble(first[0]), 500900, 501000);
                Assert.Equal(first, new[] { row[1], row[2] });
            });
        }

        /// <summary>An earthwork service over one 3D tiles layer, given with the layer's folder (deleted after).</summary>
        private static void WithEarthworkService(Action<BaseEarthworkUIService, string> use)
        {
            string dir = Path.Combine(Path.GetTempPath(), "plugg2_earth_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "a.json"), "{\"root\":{\"boundingVolume\":{\"region\":[2.09422,0.52342,2.09457,0.52377,0,50]}}}");
            var log = new Moq.Mock<GarneVex.Core.ILog>();
            var logManager = new Moq.Mock<GarneVex.Core.ILogManager>();
            logManager.Setup(m => m.Logger).Returns(log.Object);
            var main = new Moq.Mock<GarneVex.Core.IFormMain>();
            main.Setup(m => m.GlobeControl).Returns(new GarneVex.Core.Scene.TxSceneControl());
            GarneVex.Core.VelviVio.Instance._mainForm = main.Object;
            GarneVex.Core.VelviVio.Instance._logManager = logManager.Object;
            var polygon = new Feature
            {
                Style = new GarneVex.Core.Scene.FeatureStyle.TxPolygonStyle(),
                Geometry = new PolygonGeometry { Hierarchy = new PolygonHierarchy { Positions = new[] { new GeoPoint(119.999, 29.999, 10), new GeoPoint(120.001, 29.999, 10), new GeoPoint(120.001, 30.001, 10), new GeoPoint(119.999, 30.001, 10) } } }
            };
            try
            {
                use(new BaseEarthworkUIService(polygon, new List<DalnoLin.Scene.Layer> { new DalnoLin.Scene.Txe3DTilesLayer(Path.Combine(dir, "a.json")) }), dir);
            }
            finally
            {
                GarneVex.Core.VelviVio.Instance._mainForm = null;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Answers the next save dialog with the path, and the 提示 box that may follow with 确定.</summary>
        private static System.Windows.Forms.Timer AnswerSaveDialog(string path)
        {
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                var box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(f => f.Modal);
                if (box != null && box.GetType().Name == "DialogForm")
                {
                    object dialog = box.GetType().GetField("owner", flags).GetValue(box);
                    ((System.Windows.Forms.ComboBox)typeof(System.Windows.Forms.FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = path;
                    ((System.Windows.Forms.Button)typeof(System.Windows.Forms.FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
                }
                else if (box != null && box.Text == "提示")
                    box.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            };
            answer.Start();
            return answer;
        }
    }
}
