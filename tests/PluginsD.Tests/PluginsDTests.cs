using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Core.Interface;
using DalnoLin.Core.WorkSpace;
using DalnoLin.Edit3DPPT;
using DalnoLin.Edit3DPPT.Classes;
using DalnoLin.FuncTools.WinForms;
using DalnoLin.ProjectArchive.Classes.DataArchive;
using GarneVex.CommonTools;
using GeoScene.Globe;
using Moq;
using Xunit;

// The tests share the application object (GarneVex.Instance), so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PluginsD.Tests
{
    public class PluginsDTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "PluginsD.Tests", Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain>();
        private readonly Mock<IWorkSpace> workSpace = new Mock<IWorkSpace>();

        public PluginsDTests()
        {
            Directory.CreateDirectory(dir);
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            DalnoLin.Core.GarneVex.Instance._logManager = logManager.Object;
            // The run methods log through the logger that Init creates.
            DalnoLin.Core.GarneVex.Instance.Init();
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace.Object);
            DalnoLin.Core.GarneVex.Instance._mainForm = main.Object;
        }

        public void Dispose()
        {
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private string Write(string relativePath, string text)
        {
            string path = Path.Combine(dir, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Presentation pages: the page list saved into the project folder reads back in order with its camera and
        /// layer visibility, and a layer kept by absolute path comes back relative to the project folder.
        /// </summary>
        [Fact]
        public void PresentationPagesSavedReadBackWithLayerPathsMadeRelative()
        {
            string project = Path.Combine(dir, "p", "demo.tpz");
            string layer = Write("p/data/roads.kml", "<kml/>");
            workSpace.Setup(w => w.WorkPath).Returns(project);
            PageDataHandle.CurWorkPath = project;
            PageDataHandle.PPTPageAttributes = new PPTPageAttribute();
            PageDataHandle.PageAttrInfosList = new List<PageInfo>
            {
                new PageInfo { Name = "first", PageID = "a", PageRoute = "/a", CameraState = new GSOCameraState { Longitude = 116.4, Latitude = 39.9, Distance = 500 },
                    Layers = new List<LayerInfo> { new LayerInfo(layer, "roads", true, ".kml", new object()) } },
                new PageInfo { Name = "second", PageID = "b", PageRoute = "/b", IsFly = false, CameraState = new GSOCameraState { Heading = 90 },
                    Layers = new List<LayerInfo> { new LayerInfo(layer, "roads", false, ".kml", null) } },
            };

            PageDataHandle.SavePageAttrInfos();
            PageDataHandle.PageAttrInfosList = null;
            PageDataHandle.InitPageCollection();

            var pages = PageDataHandle.PageAttrInfosList;
            Assert.Equal(new[] { "first", "second" }, pages.Select(p => p.Name).ToArray());
            Assert.Equal(116.4, pages[0].CameraState.Longitude);
            Assert.False(pages[1].IsFly);
            Assert.True(pages[0].Layers[0].LayerVisible);
            Assert.False(pages[1].Layers[0].LayerVisible);
            Assert.Null(pages[0].Layers[0].Data);
            string saved = pages[0].Layers[0].LayerName;
            Assert.False(Path.IsPathRooted(saved));
            Assert.Equal(Path.GetFullPath(layer), Path.GetFullPath(PathWrap.GetFullPathName(PageDataHandle.CurWorkPathDir, saved)));
        }

        /// <summary>
        /// Presentation pages: a page content file that does not parse is kept aside as pageinfo_bak.js and the pages
        /// start from empty content, which the next save writes.
        /// </summary>
        [Fact]
        public void PresentationContentThatDoesNotParseIsKeptAsideAndStartsEmpty()
        {
            string broken = "var GlobalPPTInfo = {\"pages\":[";
            Write("p/demo/ppt/static/pageinfo.js", broken);
            PageDataHandle.CurWorkPath = Path.Combine(dir, "p", "demo.tpz");
            PageDataHandle.PageInfoJsDatas = null;

            PageDataHandle.InitPageInfos();

            Assert.Empty(PageDataHandle.PageInfoJsDatas.pages);
            Assert.Equal(broken, File.ReadAllText(Path.Combine(dir, "p", "demo", "ppt", "static", "pageinfo_bak.js")));
        }

        /// <summary>
        /// Presentation media clean-up: a page with an empty layout does not end the scan, so the image a later page
        /// shows is kept while an unused one is deleted.
        /// </summary>
        [Fact]
        public void PresentationCleanupKeepsTheImageOfAPageAfterAnEmptyLayout()
        {
            string used = Write("p/demo/ppt/img/used.png", "png");
            string unused = Write("p/demo/ppt/img/unused.png", "png");
            Directory.CreateDirectory(Path.Combine(dir, "p", "demo", "ppt", "mp4"));
            Directory.CreateDirectory(Path.Combine(dir, "p", "demo", "ppt", "mp3"));
            PageDataHandle.CurWorkPath = Path.Combine(dir, "p", "demo.tpz");
            PageDataHandle.PageAttrInfosList = new List<PageInfo> { new PageInfo(), new PageInfo() };
            PageDataHandle.PageInfoJsDatas = new PageInfoJsData();
            foreach (string layout in new[] { "{\"layoutItems\":\"\"}",
                "{\"layoutItems\":[{\"component\":{\"name\":\"ImageComp\",\"compConfigData\":{\"relativePath\":\"img/used.png\"}}}]}" })
            {
                var page = new PagesItem();
                page.data.payload.pageMetadata.layout = layout;
                PageDataHandle.PageInfoJsDatas.pages.Add(page);
            }

            new DalnoLin.Edit3DPPT.CtrlAction.OnClearPPTPageFilesCtrlAction().RunAction(null);

            Assert.True(File.Exists(used));
            Assert.False(File.Exists(unused));
        }

        /// <summary>
        /// Project packing: the size shown before packing counts the project file, its flight and pit files and the
        /// presentation folders, but not the presentation's mp4 folder (its videos are counted apart).
        /// </summary>
        [Fact]
        public void PackageSizeEstimateCountsProjectFilesAndSkipsThePresentationVideos()
        {
            string project = Write("p/demo.tpz", new string('x', 100));
            Write("p/demo/FlyAniInfos.json", new string('x', 20));
            Write("p/demo/terrainCasePit.kml", new string('x', 30));
            Write("p/demo/PagesCol.js", new string('x', 40));
            Write("p/demo/thumbnailsImg/a.jpg", new string('x', 5));
            Write("p/demo/ppt/index.html", new string('x', 6));
            Write("p/demo/ppt/static/pageinfo.js", new string('x', 7));
            Write("p/demo/ppt/mp4/v.mp4", new string('x', 1000));
            workSpace.Setup(w => w.WorkPath).Returns(project);
            workSpace.Setup(w => w.RealWorkPath).Returns(project);
            workSpace.Setup(w => w.ProjectSettingConfig).Returns(new ProjectSetting { ProjectName = "demo" });
            main.Setup(m => m.Authority).Returns(new Mock<IAuthentication>().Object);
            main.Setup(m => m.BeginInvoleTask(It.IsAny<Action>())).Callback<Action>(a => a());
            var globe = new SceneControl();
            main.Setup(m => m.GlobeControl).Returns(globe);

            using (var form = new FrmOutputWorkSpaceDB(globe))
            {
                form.Show();
                var label = (Control)typeof(FrmOutputWorkSpaceDB).GetField("labelControlFileSize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                for (int i = 0; i < 100 && label.Text == "计算中"; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                Assert.Equal(form.BytesToReadableValue(100 + 20 + 30 + 40 + 5 + 6 + 7), label.Text);
                form.Close();
            }
        }

        /// <summary>
        /// Project packing: when the output folder cannot be created, the reason is shown and the form is given back
        /// (progress bar hidden, 确定 enabled) instead of staying busy.
        /// </summary>
        [Fact]
        public void PackingIntoAFolderThatCannotBeCreatedGivesTheFormBack()
        {
            string project = Write("p/demo.tpz", "x");
            workSpace.Setup(w => w.WorkPath).Returns(project);
            workSpace.Setup(w => w.RealWorkPath).Returns(project);
            workSpace.Setup(w => w.ProjectSettingConfig).Returns(new ProjectSetting { ProjectName = "demo" });
            main.Setup(m => m.Authority).Returns(new Mock<IAuthentication>().Object);
            main.Setup(m => m.BeginInvoleTask(It.IsAny<Action>())).Callback<Action>(a => a());
            var globe = new SceneControl();
            main.Setup(m => m.GlobeControl).Returns(globe);
            // The message box is answered as soon as it shows.
            bool shown = false;
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()
                .ForEach(f => { shown = true; f.DialogResult = DialogResult.OK; });
            answer.Start();

            using (var form = new FrmOutputWorkSpaceDB(globe))
            {
                form.Show();
                Control Field(string name) => (Control)typeof(FrmOutputWorkSpaceDB).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                // A folder below a file cannot be created.
                Field("textEditOutputFolder").Text = Path.Combine(project, "out");
                typeof(FrmOutputWorkSpaceDB).GetMethod("simpleButtonOK_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                for (int i = 0; i < 100 && Field("progressBarControl1").Visible; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                answer.Dispose();
                Assert.False(Field("progressBarControl1").Visible);
                Assert.True(Field("simpleButtonOK").Enabled);
                Assert.True(shown);
                form.Close();
            }
        }

        /// <summary>
        /// Project archive: a shapefile is archived with its same-name companion files and its "_Resc" resource
        /// folder; files of other names beside it stay behind, and the size counted is the size copied.
        /// </summary>
        [Fact]
        public void ShapefileArchiveCopiesItsCompanionsAndResourceFolder()
        {
            string shp = Write("data/roads.shp", new string('x', 10));
            Write("data/roads.dbf", new string('x', 20));
            Write("data/roads.prj", new string('x', 3));
            Write("data/roads_Resc/icons/a.png", new string('x', 4));
            Write("data/rivers.shp", new string('x', 50));
            string target = Path.Combine(dir, "archive");
            Directory.CreateDirectory(target);

            var archive = DataArchiveFactory.GetBaseDataArchiveByPath(shp);
            long counted = archive.GetDataSize();
            archive.DoArchive(target);

            Assert.Equal(new[] { "roads.dbf", "roads.prj", "roads.shp" }, Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(n => n).ToArray());
            Assert.True(File.Exists(Path.Combine(target, "roads_Resc", "icons", "a.png")));
            Assert.Equal(37, counted);
            Assert.Equal(counted, Directory.GetFiles(target, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length));
        }

        /// <summary>
        /// Project archive: a layer file that names a model beside it (outside its "_Resc" folder) is archived with
        /// that model still reachable, while an icon in its "_Resc" folder moves along relative to the layer; the
        /// marker's 显示图标 is kept.
        /// </summary>
        [Fact]
        public void KmlArchiveKeepsAModelBesideTheLayerReachable()
        {
            string model = Write("data/box.obj", "o box");
            string icon = Write("data/roads_Resc/a.png", "png");
            string kml = Path.Combine(dir, "data", "roads.kml");
            using (var dm = new GeoScene.Engine.GSODataManager())
            {
                var dataset = (GeoScene.Engine.GSOFeatureDataset)dm.AddFileDataset(kml);
                dataset.AddFeature(new GeoScene.Data.GSOFeature { Name = "car", Geometry = new GeoScene.Data.GSOGeoModel { FilePath = model } });
                dataset.AddFeature(new GeoScene.Data.GSOFeature { Name = "pin", Geometry = new GeoScene.Data.GSOGeoMarker(116, 39, 0, "pin") { Style = new GeoScene.Data.GSOMarkerStyle3D { IconPath = icon, IconVisible = true } } });
                dataset.SaveAs(kml);
            }
            string target = Path.Combine(dir, "archive");
            Directory.CreateDirectory(target);

            DataArchiveFactory.GetBaseDataArchiveByPath(kml).DoArchive(target);

            using (var dm = new GeoScene.Engine.GSODataManager())
            {
                var features = ((GeoScene.Engine.GSOFeatureDataset)dm.AddFileDataset(Path.Combine(target, "roads.kml"))).GetAllFeatures();
                Assert.True(File.Exists(((GeoScene.Data.GSOGeoModel)features[0].Geometry).FilePath));
                var style = (GeoScene.Data.GSOMarkerStyle3D)features[1].Geometry.Style;
                Assert.Equal(Path.Combine(target, "roads_Resc", "a.png"), style.IconPath);
                Assert.True(style.IconVisible);
            }
        }

        /// <summary>
        /// Presentation snapshot: on a globe that is not 1920x1080 the page overlay is fitted to the scene shot and
        /// the merged picture is still saved beside the scene shot.
        /// </summary>
        [Fact]
        public void SnapshotOfAGlobeThatIsNot1920x1080IsStillSaved()
        {
            var globe = new SceneControl { Size = new System.Drawing.Size(800, 600) };
            main.Setup(m => m.GlobeControl).Returns(globe);
            PPTWebViewHelper.pptWebUI = new GSOWebUI("about:blank", null, null);
            string plugins = PluginResourceFilePaths.PluginDirectoryPath;
            var before = Directory.GetFiles(plugins, "*.PNG");
            var snapShot = (_CtrlAction)Activator.CreateInstance(typeof(PageInfo).Assembly.GetType("DalnoLin.Edit3DPPT.OnSnapShotCtrlAction"), true);

            snapShot.Run();

            PPTWebViewHelper.pptWebUI = null;
            var made = Directory.GetFiles(plugins, "*.PNG").Except(before).ToArray();
            made.ToList().ForEach(File.Delete);
            Assert.Equal(2, made.Length);
        }

        /// <summary>
        /// PDF export: when a page's thumbnail cannot be read the export stops, and the user is told it failed.
        /// </summary>
        [Fact]
        public void PdfExportWithAnUnreadableThumbnailTellsTheUserItFailed()
        {
            PageDataHandle.CurWorkPath = Path.Combine(dir, "p", "demo.tpz");
            PageDataHandle.PageAttrInfosList = new List<PageInfo> { new PageInfo { PageID = "a", ThumbnaiImgPath = Write("p/demo/thumbnailsImg/a.jpg", "not a picture") } };
            string told = null;
            var closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f => { told = f.Text; f.Close(); });
            closer.Start();

            DalnoLin.Edit3DPPT.CtrlAction.OnExportToPDFCtrlAction.SavePdf(Path.Combine(dir, "demo.pdf"));
            closer.Dispose();

            // The failure box 「PDF导出失败！」 is the only one captioned 提示.
            Assert.Equal("提示", told);
        }
    }
}
