using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.BasePlugin;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Classes.Analysis;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.BasePlugin.Forms.Builder;
using DalnoLin.Core;
using Moq;
using Xunit;

// Some tests set the application's main window (GarneVex.Instance), so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BasePluginD.Tests
{
    /// <summary>
    /// The windows and helpers of the menu actions of program D's base plug-in, one rule each.
    /// </summary>
    public class ActionWindowsTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bpd2-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
        private readonly SceneControl globe;

        public ActionWindowsTests()
        {
            Directory.CreateDirectory(dir);
            var app = DalnoLin.Core.GarneVex.Instance;
            if (app.LogManager == null)
            {
                app._logManager = new DalnoLin.Frame._LogManager();
                app.Init();
            }
            globe = new SceneControl();
            main.Setup(m => m.GlobeControl).Returns(globe);
            // A ribbon with no items: the mouse actions refresh the ribbon's item states.
            var ribbon = new Mock<DalnoLin.Core.Interface.Control.Ribbon.IRibbonControl>();
            ribbon.As<IControl>().Setup(c => c.childControls).Returns(new List<IControl>());
            main.Setup(m => m.RibbonManager).Returns(ribbon.Object);
            app._mainForm = main.Object;
        }

        public void Dispose()
        {
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static object Field(object o, string name) => o.GetType().GetField(name, Any).GetValue(o);

        private static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Any).Invoke(o, args);

        private static void Click(object form, string button) => Call(Field(form, button), "OnClick", EventArgs.Empty);

        private static GSOGeoPolyline3D Line(params double[] xy)
        {
            var points = new GSOPoint3ds();
            for (int i = 0; i < xy.Length; i += 2) points.Add(new GSOPoint3d(xy[i], xy[i + 1], 0));
            return new GSOGeoPolyline3D(points);
        }

        /// <summary>A real layer tree with its root folder, as FormMain gives the data imports.</summary>
        private void WithLayerTree()
        {
            var tree = new DalnoLin.Frame._TreeViewList { GlobeControl = globe };
            IntPtr handle = tree.Handle;
            main.Setup(m => m.TreeView).Returns(tree);
            tree.RootLayerNode = globe.CreateHandle(new DalnoLin.Core.WorkSpace.LayerFolder { Caption = "root", DataPath = "root" }, tree)?.TreeListNode;
        }

        [Fact]
        public void OptionSettingsApplyTheEditedValueToTheGlobe()
        {
            bool before = globe.Globe.LatLonGrid.Visible;
            using (var form = new FrmOptionSettings())
            {
                var editors = (IEnumerable<Tuple<object, PropertyInfo, Control>>)Field(form, "editors");
                ((CheckEdit)editors.Single(e => e.Item2.Name == "LatLonGrid").Item3).Checked = !before;
                Call(form, "Apply");
            }
            Assert.Equal(!before, globe.Globe.LatLonGrid.Visible);
        }

        [Fact]
        public void PointCloudCutSettingsAreWrittenWhereTheCutReadsThem()
        {
            string path = ConfigPathAnalysis.PlotSettingsConfigPath;
            string kept = File.Exists(path) ? File.ReadAllText(path) : null;
            try
            {
                using (var form = new FrmProPointSetting())
                {
                    ((SpinEdit)Field(form, "spinEditBuffer")).Value = 37;
                    Click(form, "simpleButtonOk");
                }
                Assert.Equal(37, ProPointCloudSetting.GetProPointCloudSetting().LineBuffer);
            }
            finally
            {
                if (kept == null) File.Delete(path); else File.WriteAllText(path, kept);
            }
        }

        [Fact]
        public void PluginManagerOffersToEnableOnlyADisabledPlugin()
        {
            var kept = PluginHelper.PluginList;
            PluginHelper.PluginList = new List<PluginInfo> { new PluginInfo { PluginName = "测试插件", Status = PluginStatus.Deactivate } };
            try
            {
                using (var form = new FrmPlugin())
                {
                    form.Show();
                    var list = (ListView)Field(form, "listViewPlugins");
                    list.Items[0].Selected = true;
                    Call(form, "UpdateButtons");
                    Assert.Equal("已停用", list.Items[0].SubItems[3].Text);
                    Assert.True(((Control)Field(form, "simpleButtonEnable")).Enabled);
                    Assert.False(((Control)Field(form, "simpleButtonDisable")).Enabled);
                }
            }
            finally
            {
                PluginHelper.PluginList = kept;
            }
        }

        [Fact]
        public void ShortcutTextIsWhatTheMainWindowMatchesAPressedKeyAgainst()
        {
            MethodInfo text = typeof(FrmSetShortcutDev).GetMethod("ShortcutText", Any);
            MethodInfo compare = typeof(DalnoLin.Core.GarneVex).GetMethod("CompareShortKey", Any);
            Keys pressed = Keys.Control | Keys.Shift | Keys.F9;
            string shortcut = (string)text.Invoke(null, new object[] { pressed });
            Assert.Equal("Ctrl+Shift+F9", shortcut);
            // FormMain looks the key up with KeyData.ToString() ("F9, Shift, Control").
            Assert.True((bool)compare.Invoke(DalnoLin.Core.GarneVex.Instance, new object[] { shortcut, pressed.ToString() }));
            Assert.Null(text.Invoke(null, new object[] { Keys.ControlKey | Keys.Control }));
        }

        [Fact]
        public void FlyRouteHeadsAlongEachLegAndTurnsAtTheCorner()
        {
            MethodInfo create = typeof(FlyTo).Assembly.GetType("DalnoLin.BasePlugin.Classes.LineFlyRoute", true).GetMethod("Create", Any);
            // East for a leg, then north: stand, arrive at the corner, turn left 90 degrees, arrive at the end.
            var line = Line(114.0, 30.0, 114.01, 30.0, 114.01, 30.01);
            var stations = (List<FlyTo>)create.Invoke(null, new object[] { line, 100.0, 70.0, null, 50.0, 30.0, null });
            Assert.Equal(new[] { 90.0, 90.0, 0.0, 0.0 }, stations.Select(s => Math.Round(s.camera.Heading, 3)).ToArray());
            Assert.Equal(GSOMath.ComputeVincentyDist(114.0, 30.0, 114.01, 30.0) / 50, stations[1].Duration, 6);
            Assert.Equal(3, stations[2].Duration, 6);
            Assert.All(stations, s => Assert.Equal(100, s.camera.Altitude));
        }

        [Fact]
        public void DrivingKeepsTheEyeAboveTheGroundLookingAheadAlongTheRoad()
        {
            using (var form = new FrmDrivingSimulator(globe))
            {
                var road = new GSOFeature { Geometry = Line(114.0, 30.0, 114.0, 30.02) };
                Click(form, "simpleButtonPick");
                Call(form, "OnRoad", new MouseActionEventArgs { Feature = road }, false);
                Click(form, "simpleButtonStart");
                Assert.True(globe.Globe.AnimationPages.GetAt(0).IsPlaying);
                // Ground height (the stand-in's sea level) + the 1.5 m eye, level, heading north.
                Assert.Equal(globe.Globe.GetZ(114.0, 30.0) + 1.5, globe.Globe.CameraState.Altitude, 6);
                Assert.Equal(90, globe.Globe.CameraState.Tilt);
                Assert.Equal(0, globe.Globe.CameraState.Heading, 6);
            }
        }

        [Fact]
        public void ProfileSamplesTheLineAtEqualSpacingAndMarksItsEnds()
        {
            var line = Line(114.0, 30.0, 114.02, 30.0);
            using (var form = new FormProfileAnalysis(globe, new GSOFeature { Geometry = line }, true))
            {
                ((SpinEdit)Field(form, "spinEditCount")).Value = 10;
                Call(form, "Analyse");
                var points = (List<ProAnalysis>)Field(form, "points");
                Assert.Equal(11, points.Count);
                Assert.Equal(line.GetSphereLength(), points[10].X, 3);
                Assert.Equal(114.01, points[5].Longitude, 6);
                Assert.StartsWith("起点", points[0].PointType);
                Assert.Equal("终点", points[10].PointType);
            }
        }

        [Fact]
        public void BimImportLoadsTheTilesetAndCloses()
        {
            WithLayerTree();
            string json = Path.Combine(dir, "tileset.json");
            File.WriteAllText(json, "{}");
            var form = new FormRVTDGNImport(null, globe, main.Object);
            form.Show();
            Assert.False(((Control)Field(form, "btnLoad")).Enabled);
            ((Control)Field(form, "textEdit")).Text = json;
            Click(form, "btnLoad");
            Assert.True(globe.IsLayerExist(json));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void LcadConverterTargetsAnLcadBesideTheVectorFile()
        {
            string kml = Path.Combine(dir, "roads.kml");
            using (var form = new FormLCADConverter(false) { FilePath = new List<string> { kml } })
            {
                form.Show();
                Assert.Equal(Path.Combine(dir, "roads.lcad"), ((Control)Field(form, "textEditDestPath")).Text);
            }
            Assert.Equal(".kml,.shp", new Kml2LcadDataHandle().SupportDataExt);
        }

        [Fact]
        public void TerrainImportListsEachRasterOnceWithItsTerrainFile()
        {
            string tif = Path.Combine(dir, "dem.tif");
            using (var form = new FormTerrainImport { FilePath = new List<string> { tif, tif.ToUpperInvariant() } })
            {
                form.Show();
                var grid = (DataGridView)Field(form, "gridFiles");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal(Path.Combine(dir, "dem.lrp"), grid.Rows[0].Cells[1].Value);
            }
        }

        [Fact]
        public void ShpTo3DTilesListsAFileOnce()
        {
            using (var form = new FormBatchImportShpto3DTiles())
            {
                Call(form, "AddFile", Path.Combine(dir, "a.shp"));
                Call(form, "AddFile", Path.Combine(dir, "A.SHP"));
                Assert.Equal(1, ((ListBox)Field(form, "listFiles")).Items.Count);
            }
        }

        [Fact]
        public void ObliqueDataFolderGetsItsIndexBesideItAndIsLoaded()
        {
            WithLayerTree();
            string data = Path.Combine(dir, "model", "Data");
            foreach (string tile in new[] { "Tile_+000_+000", "Tile_+000_+001" })
            {
                Directory.CreateDirectory(Path.Combine(data, tile));
                File.WriteAllText(Path.Combine(data, tile, tile + ".osgb"), "osgb");
            }
            File.WriteAllText(Path.Combine(dir, "model", "metadata.xml"), "<ModelMetadata><SRS>ENU:30.5,114.3</SRS><SRSOrigin>0,0,12</SRSOrigin></ModelMetadata>");

            string lfp = (string)Call(new OsgbImporting(), "ImportFloder", data);

            Assert.Equal(Path.Combine(dir, "model", "Data.lfp"), lfp);
            var xml = GarneVex.CommonTools.Xml.XmlHelper.ReadXml<DalnoLin.DataProcessingBuilder.XmlLfp>(lfp);
            Assert.Equal("114.3,30.5,12", xml.Position);
            Assert.Equal(2, xml.NodeList.Count);
            Assert.True(globe.IsLayerExist(lfp));
        }

        /// <summary>确定 in the oblique model's move window rewrites the model's index, which keeps the data type it had.</summary>
        [Fact]
        public void MovedObliqueModelKeepsTheDataTypeOfItsIndex()
        {
            string lfp = Path.Combine(dir, "cc.lfp");
            File.WriteAllText(lfp, "<?xml version=\"1.0\" encoding=\"utf-8\"?><DataDefine><DataAttribution>CC</DataAttribution><Position>114.3,30.5,12</Position></DataDefine>");
            var layer = (GSOPageLODFeatureLayer)globe.Globe.Layers.Add(lfp);
            using (var form = new FrmPageLodLayerAttr(layer, globe))
            {
                form.Show();
                Click(form, "btnsure");
            }
            Assert.Equal("CC", System.Xml.Linq.XDocument.Load(lfp).Root.Element("DataAttribution").Value);
        }

        /// <summary>倾斜模型平移: a height typed in, a start point picked, then 取消 puts the model back where it was.</summary>
        [Fact]
        public void CancelAfterAStartPickPutsTheModelBackWhereItWas()
        {
            globe.Size = new System.Drawing.Size(800, 600);
            globe.Globe.CameraState = new GSOCameraState { Longitude = 114.3, Latitude = 30.5, Distance = 1000 };
            var layer = (GSOPageLODFeatureLayer)globe.Globe.Layers.Add(Path.Combine(dir, "m.lfp"));
            layer.Position = new GSOPoint3d(114.3, 30.5, 20);
            layer.OffsetMeters = new GSOPoint3d(0, 0, 0);
            using (var form = new FrmPageLodLayerAttr(layer, globe))
            {
                form.Show();
                ((Control)Field(form, "currenthighttxt")).Text = "35";
                Assert.Equal(15, layer.OffsetMeters.Z, 6);
                Click(form, "btnselectstart");
                // The mouse pressed and released at the middle of the globe, which looks down on the model.
                var e = new MouseEventArgs(MouseButtons.Left, 1, 400, 300, 0);
                foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                    typeof(Control).GetMethod(name, Any).Invoke(globe, new object[] { e });
                Click(form, "btncancel");
            }
            Assert.Equal(0, layer.OffsetMeters.Z, 6);
        }

        /// <summary>BIM图层编辑: 高度升高 with the step editor cleared leaves the model's height as it is.</summary>
        [Fact]
        public void RaisingABimLayerWithAnEmptyStepLeavesItsHeightAsItIs()
        {
            var layer = new GSO3DTilesLayer { Position = new GSOPoint3d(114.3, 30.5, 20) };
            using (var form = new FrmBIMLayerEdit(layer, globe))
            {
                form.Show();
                ((SpinEdit)Field(form, "updowntxt")).EditValue = null;
                Click(form, "btnHUp");
                Assert.Equal(20, layer.Position.Z, 6);
            }
        }

        /// <summary>BIM图层编辑 opened for a second layer while open for a first, then closed, leaves no temporary layer on the globe.</summary>
        [Fact]
        public void TheBimLayerEditorReusedForAnotherLayerLeavesNoTemporaryLayerWhenClosed()
        {
            int layers = globe.Globe.Layers.Count;
            var form = FrmBIMLayerEdit.GetFrmModelEdit(new GSO3DTilesLayer(), globe);
            form.Show();
            Assert.Same(form, FrmBIMLayerEdit.GetFrmModelEdit(new GSO3DTilesLayer(), globe));
            form.Show();
            form.Close();
            Assert.Equal(layers, globe.Globe.Layers.Count);
        }

        /// <summary>压平面编辑: 应用 under an empty name, then 取消 leaves only the original area in the layer.</summary>
        [Fact]
        public void CancelAfterApplyingAnEmptyNameLeavesOnlyTheOriginalArea()
        {
            var layer = (GSOPageLODFeatureLayer)globe.Globe.Layers.Add(Path.Combine(dir, "m.lfp"));
            var points = new GSOPoint3ds();
            foreach (var p in new[] { new GSOPoint3d(114, 30, 20), new GSOPoint3d(114.01, 30, 20), new GSOPoint3d(114.01, 30.01, 20) }) points.Add(p);
            var polygon = new GSOGeoPolygon3D(points) { Name = "压平面1" };
            layer.AddFlattenPolygon3D(polygon, "压平面1");
            using (var form = new FrmYaPingInfoEdit(globe, layer, polygon))
            {
                form.Show();
                ((Control)Field(form, "textBox1")).Text = "";
                Click(form, "simpleButtonApply");
                Click(form, "buttonX1");
            }
            Assert.Equal(new[] { "压平面1" }, Enumerable.Range(0, layer.FlattenPolygon3DCount).Select(layer.GetFlattenPolygon3DTag).ToArray());
        }

        /// <summary>SKP转3DTiles: when the conversion ends the window is still open to ask whether to load the result.</summary>
        [Fact]
        public void TheWindowAsksWhetherToLoadTheTilesBeforeItCloses()
        {
            string skp = Path.Combine(dir, "house.skp");
            File.WriteAllText(skp, "skp");
            var form = new DalnoLin.Builder.WinForm.FrmImportFbxSkpTo3Dtiles4 { FilePath = skp };
            form.Show();
            bool? openWhenAsked = null;
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "提示");
                if (box == null) return;
                openWhenAsked = !form.IsDisposed && form.Visible;
                box.Close();
            };
            answer.Start();
            try
            {
                Click(form, "simpleButtonOk");
                for (int i = 0; i < 100 && !form.IsDisposed; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            }
            finally
            {
                answer.Dispose();
                if (!form.IsDisposed) form.Close();
            }
            Assert.True(openWhenAsked);
        }

        [Fact]
        public void NewFlattenAreaTakesTheFirstFreeNameAndTheChosenHeight()
        {
            var layer = (GSOPageLODFeatureLayer)globe.Globe.Layers.Add(Path.Combine(dir, "m.lfp"));
            layer.AddFlattenPolygon3D(new GSOGeoPolygon3D(), "压平面1");
            var points = new GSOPoint3ds();
            foreach (var p in new[] { new GSOPoint3d(114, 30, 20), new GSOPoint3d(114.01, 30, 20), new GSOPoint3d(114.01, 30.01, 20) }) points.Add(p);
            using (var form = new FrmYaPingInfo(globe, layer, new GSOGeoPolygon3D(points)))
            {
                form.Show();
                ((SpinEdit)Field(form, "numericUpDown1")).Value = 8;
                Click(form, "buttonOK");
            }
            Assert.Equal(2, layer.FlattenPolygon3DCount);
            Assert.Equal("压平面2", layer.GetFlattenPolygon3DTag(1));
            Assert.All(layer.GetFlattenPolygon3D(1)[0].ToArray(), p => Assert.Equal(8, p.Z));
            GSOFeatures memory = globe.Globe.MemoryLayer.GetAllFeatures();
            Assert.Equal(0, Enumerable.Range(0, memory.Length).Count(i => !memory[i].IsDeleted));
        }

        [Fact]
        public void EditedFlattenAreaReplacesTheOldOneUnderItsNewNameAndStaysOff()
        {
            var layer = (GSOPageLODFeatureLayer)globe.Globe.Layers.Add(Path.Combine(dir, "m.lfp"));
            var points = new GSOPoint3ds();
            foreach (var p in new[] { new GSOPoint3d(114, 30, 20), new GSOPoint3d(114.01, 30, 20), new GSOPoint3d(114.01, 30.01, 20) }) points.Add(p);
            var polygon = new GSOGeoPolygon3D(points) { Name = "旧名" };
            layer.AddFlattenPolygon3D(polygon, "旧名");
            layer.SetFlattenPolygon3DEnable(0, false);
            var node = new DalnoLin.Frame._TreeNode { itemCaption = "旧名" };
            using (var form = new FrmYaPingEdit(null, globe, layer, polygon, null, node))
            {
                ((Control)Field(form, "textBox1")).Text = "新名";
                ((SpinEdit)Field(form, "numericUpDown1")).Value = 5;
                Click(form, "buttonOK");
            }
            Assert.Equal(1, layer.FlattenPolygon3DCount);
            Assert.Equal(-1, layer.IndexOfFlattenPolygon3D("旧名"));
            Assert.False(layer.IsFlattenPolygon3DEnable(layer.IndexOfFlattenPolygon3D("新名")));
            Assert.Equal(5, layer.GetFlattenPolygon3D(0)[0][0].Z);
            Assert.Equal("新名", node.itemCaption);
        }

        [Fact]
        public void ProjectCoordinateChosenWithOkBecomesTheWorkSpaceSystem()
        {
            var start = new DalnoLin.DataProcessingBuilder.CoordinateSystem.CoordinateInfo
            {
                Project = new DalnoLin.DataProcessingBuilder.CoordinateSystem.Project { Param = "+proj=tmerc +lat_0=0 +lon_0=117 +k=1 +x_0=500000 +y_0=0 +ellps=GRS80 +units=m +no_defs" },
                EllipsoidTransParam = new DalnoLin.DataProcessingBuilder.CoordinateSystem.EllipsoidTransParam(),
            };
            var workSpace = new Mock<IWorkSpace>();
            workSpace.SetupProperty(w => w.CurrentCoordinateInfo, start);
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace.Object);

            // The setting opens on the project's system; closing it with OK makes the chosen system the project's.
            new DalnoLin.BasePlugin.CtrlActions.OnSettingProjectCoordinateCtrlAction().Run();
            var form = Application.OpenForms.OfType<FormCoordinateSetting>().Single();
            form.DialogResult = DialogResult.OK;
            form.Close();

            Assert.NotSame(start, workSpace.Object.CurrentCoordinateInfo);
            Assert.Contains("+lon_0=117", workSpace.Object.CurrentCoordinateInfo.Project.Param);
        }

        /// <summary>倾斜数据转Lfp: when the index cannot be written the window says so and OK can be pressed again.</summary>
        [Fact]
        public void AFailedConversionIsReportedAndOkCanBePressedAgain()
        {
            string data = Path.Combine(dir, "model", "Data");
            Directory.CreateDirectory(Path.Combine(data, "Tile_+000_+000"));
            File.WriteAllText(Path.Combine(data, "Tile_+000_+000", "Tile_+000_+000.osgb"), "osgb");
            string xml = Path.Combine(dir, "model", "metadata.xml");
            File.WriteAllText(xml, "<ModelMetadata><SRS>ENU:30.5,114.3</SRS><SRSOrigin>0,0,12</SRSOrigin></ModelMetadata>");
            using (var form = new FrmImportMetadataXmlToLfp(globe, xml))
            {
                form.Show();
                Application.DoEvents();
                // The layer name leads into a folder that does not exist, so the index cannot be written.
                ((Control)Field(form, "txtLfpName")).Text = Path.Combine("无此目录", "model");
                bool told = false;
                var answer = new System.Windows.Forms.Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "提示");
                    if (box == null) return;
                    told = true;
                    box.Close();
                };
                answer.Start();
                try
                {
                    Click(form, "buttonOk");
                }
                finally
                {
                    answer.Dispose();
                }
                Assert.True(told);
                Assert.True(((Control)Field(form, "buttonOk")).Enabled);
            }
        }
    }
}
