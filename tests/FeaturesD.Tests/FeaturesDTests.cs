using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DalnoLin.Core;
using DalnoLin.Core.Interface;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager.Polygon;
using DalnoLin.Feature.Class.PopupContent;
using DalnoLin.Feature.Class.PopupContent.Class;
using DalnoLin.Feature.Class.TemplateStyle;
using DalnoLin.Feature.Forms;
using GarneVex.CommonTools;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using Moq;
using Xunit;

// The tests share the application object (GarneVex.Instance), so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FeaturesD.Tests
{
    public class FeaturesDTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "FeaturesD.Tests", Guid.NewGuid().ToString("N"));

        public FeaturesDTests()
        {
            Directory.CreateDirectory(dir);
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            DalnoLin.Core.GarneVex.Instance._logManager = logManager.Object;
            var main = new Mock<IFormMain>();
            main.Setup(m => m.GlobeControl).Returns(new SceneControl());
            DalnoLin.Core.GarneVex.Instance._mainForm = main.Object;
        }

        public void Dispose()
        {
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static GSOFeature Polygon(string name, double lon, double lat, double size)
        {
            var ring = new GSOPoint3ds();
            ring.Add(new GSOPoint3d(lon, lat, 0));
            ring.Add(new GSOPoint3d(lon + size, lat, 0));
            ring.Add(new GSOPoint3d(lon + size, lat + size, 0));
            ring.Add(new GSOPoint3d(lon, lat + size, 0));
            return new GSOFeature { Name = name, Geometry = new GSOGeoPolygon3D(ring) };
        }

        /// <summary>
        /// Template styles: applying a polygon template through the batch manager gives each feature the template's
        /// fill, altitude mode and label style, and records the template's kind on it; recovering puts the feature's own
        /// look back.
        /// </summary>
        [Fact]
        public void PolygonTemplateReachesTheFeatureStyleAndRecovers()
        {
            var template = Polygon("模板", 0, 0, 1);
            var templateStyle = new GSOSimplePolygonStyle3D { Fill = true, FillColor = Color.FromArgb(128, 255, 0, 0) };
            template.Geometry.Style = templateStyle;
            template.Geometry.AltitudeMode = EnumAltitudeMode.ClampToGround;
            template.Label = new GSOLabel { Visible = true, Style = new GSOLabelStyle { OutlineWidth = 3 } };
            template.Description = JsonHelp.ObjectToJson(new FeatureTemplateDescription { Kind = "面", TemplateType = TemplateType.Polygon });
            var featureTemplate = new FeatureTemplate(template);

            var feature = Polygon("地块", 116, 39, 0.01);
            var ownStyle = new GSOSimplePolygonStyle3D { FillColor = Color.Blue };
            feature.Geometry.Style = ownStyle;
            var info = new FeatureInfo(feature);

            new BatchPolygonManager().ChangeFeatureStyleToThis(new List<FeatureInfo> { info }, featureTemplate);

            Assert.Same(templateStyle, feature.Geometry.Style);
            Assert.Equal(EnumAltitudeMode.ClampToGround, feature.Geometry.AltitudeMode);
            Assert.True(feature.Label.Visible);
            Assert.Equal(3, feature.Label.Style.OutlineWidth);
            Assert.Equal("地块", feature.Label.Text);
            Assert.Equal("面", info.Kind);

            info.Recover();
            Assert.Equal(Color.Blue, ((GSOSimplePolygonStyle3D)feature.Geometry.Style).FillColor);
        }

        /// <summary>
        /// Template styles: a label template chosen for a line turns it into a label at the line's centre with the
        /// template's style.
        /// </summary>
        [Fact]
        public void LabelTemplateTurnsALineIntoALabel()
        {
            var templateStyle = new GSOMarkerStyle3D();
            var template = new GSOFeature { Name = "模板", Geometry = new GSOGeoMarker { Position = new GSOPoint3d(0, 0, 0), Style = templateStyle } };
            template.Description = JsonHelp.ObjectToJson(new FeatureTemplateDescription { Kind = "标签", TemplateType = TemplateType.Point });
            var line = new GSOPoint3ds();
            line.Add(new GSOPoint3d(116, 39, 0));
            line.Add(new GSOPoint3d(116.02, 39, 0));
            var feature = new GSOFeature { Name = "道路", Geometry = new GSOGeoPolyline3D(line) };
            var info = new FeatureInfo(feature);

            new DalnoLin.Feature.Class.FeatureStyleCtrlManager.Marker.BatchLableManager().ChangeFeatureStyleToThis(new List<FeatureInfo> { info }, new FeatureTemplate(template));

            var marker = Assert.IsType<GSOGeoMarker>(feature.Geometry);
            Assert.Equal(116.01, marker.Position.X, 6);
            Assert.Same(templateStyle, marker.Style);
            Assert.Equal("标签", new FeatureInfo(feature).Kind);
        }

        /// <summary>
        /// Pop-up contents: a picture bubble of a saved layer stores its pictures relative to the layer's folder with the
        /// window size in the description; the factory recognises it and reads the pictures back as full paths.
        /// </summary>
        [Fact]
        public void PictureBubbleStoresRelativePathsAndReadsThemBack()
        {
            string picture = Path.Combine(dir, "pics", "a.png");
            Directory.CreateDirectory(Path.GetDirectoryName(picture));
            using (var bmp = new Bitmap(40, 20))
                bmp.Save(picture);
            var feature = Polygon("带图片", 116, 39, 0.01);
            var layer = new GSOFeatureLayer(new GSOFeatureDataset()) { Name = Path.Combine(dir, "scene.kml") };
            layer.AddFeature(feature);

            // MultipleImages and its ImageIcon are internal to the plug-in.
            var assembly = typeof(EmbedWebPages).Assembly;
            var content = (BasePopUpContent)Activator.CreateInstance(assembly.GetType("DalnoLin.Feature.Class.PopupContent.MultipleImages"), feature);
            var images = (System.Collections.IList)content.GetType().GetProperty("Images").GetValue(content);
            images.Add(Activator.CreateInstance(assembly.GetType("DalnoLin.Feature.Class.PopupContent.ImageIcon"), new Bitmap(picture), "a.png", picture));
            content.OrginanizeDescription(480, 270, "小窗口(480*270)");
            feature.Description = content.Description;

            // The picture is stored relative to the layer's folder (the project's path form: ".\pics\a.png").
            Assert.Contains("src=\".\\pics\\a.png\"", feature.Description);
            BasePopUpContent read = PopUpContentFactory.GetDescriptionParams(feature);
            Assert.Equal("MultipleImages", read.Identificatiom);
            Assert.Equal(480, read.DicParams.Width);
            Assert.Equal(new List<string> { picture }, read.GetResources());
        }

        /// <summary>
        /// Pop-up contents saved with their layer: two pictures of one bubble that share a file name but come from
        /// different folders are copied to two different files.
        /// </summary>
        [Fact]
        public void PicturesWithTheSameNameAreSavedToDifferentFiles()
        {
            string first = Path.Combine(dir, "p1", "a.png"), second = Path.Combine(dir, "p2", "a.png");
            foreach (string picture in new[] { first, second })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(picture));
                using (var bmp = new Bitmap(40, picture == first ? 20 : 30))
                    bmp.Save(picture);
            }
            var feature = Polygon("带图片", 116, 39, 0.01);
            var assembly = typeof(EmbedWebPages).Assembly;
            var content = (BasePopUpContent)Activator.CreateInstance(assembly.GetType("DalnoLin.Feature.Class.PopupContent.MultipleImages"), feature);
            var images = (System.Collections.IList)content.GetType().GetProperty("Images").GetValue(content);
            foreach (string picture in new[] { first, second })
                images.Add(Activator.CreateInstance(assembly.GetType("DalnoLin.Feature.Class.PopupContent.ImageIcon"), new Bitmap(picture), "a.png", picture));
            content.OrginanizeDescription(480, 270, "小窗口(480*270)");
            feature.Description = content.Description;

            var files = content.GetUpdateDescResource(Path.Combine(dir, "out", "scene.kml"), Path.Combine(dir, "out", "scene_Resc"));

            Assert.Equal(new[] { first, second }, files.Select(f => f.ResourcePath));
            Assert.NotEqual(files[0].NewPath, files[1].NewPath);
        }

        /// <summary>
        /// Pop-up contents of a .kmz layer: a picture in the layer's unpacked folder (files\pic.png) is written back by an
        /// unchanged 确定 relative to that folder, so it reads back as the same file.
        /// </summary>
        [Fact]
        public void KmzPictureBubbleKeepsItsPictureAfterAnUnchangedOk()
        {
            var layer = new GSOFeatureLayer(new GSOFeatureDataset()) { Name = Path.Combine(dir, "kmz", "s" + Guid.NewGuid().ToString("N") + ".kmz") };
            string unpacked = GSOUtility.GetKMZFileTempDir(layer.Name), picture = Path.Combine(unpacked, "files", "pic.png");
            Directory.CreateDirectory(Path.GetDirectoryName(picture));
            using (var bmp = new Bitmap(40, 20))
                bmp.Save(picture);
            var feature = Polygon("带图片", 116, 39, 0.01);
            layer.AddFeature(feature);
            feature.Description = "<html params='{\"Width\":480,\"Height\":270,\"Identificatiom\":\"MultipleImages\",\"WindowSizeName\":\"小窗口(480*270)\"}'>"
                + "<body><img src=\"files/pic.png\"></body></html>";
            try
            {
                BasePopUpContent read = PopUpContentFactory.GetDescriptionParams(feature);
                Assert.Equal(new List<string> { picture }, read.GetResources());
                read.SetDescription(480, 270, "小窗口(480*270)");

                Assert.Contains("src=\".\\files\\pic.png\"", feature.Description);
                Assert.Equal(new List<string> { picture }, PopUpContentFactory.GetDescriptionParams(feature).GetResources());
            }
            finally
            {
                Directory.Delete(unpacked, true);
            }
        }

        /// <summary>
        /// 标注内容 read back: a picture the layer file holds relative to its folder (..\photos\x.png) is shown in the
        /// pane with the stored window size.
        /// </summary>
        [Fact]
        public void PictureReadBackShowsInTheContentPane()
        {
            string picture = Path.Combine(dir, "photos", "x.png");
            Directory.CreateDirectory(Path.GetDirectoryName(picture));
            Directory.CreateDirectory(Path.Combine(dir, "layers"));
            using (var bmp = new Bitmap(40, 20))
                bmp.Save(picture);
            var feature = Polygon("带图片", 116, 39, 0.01);
            new GSOFeatureLayer(new GSOFeatureDataset()) { Name = Path.Combine(dir, "layers", "scene.kml") }.AddFeature(feature);
            feature.Description = "<html params='{\"Width\":480,\"Height\":270,\"Identificatiom\":\"MultipleImages\",\"WindowSizeName\":\"小窗口(480*270)\"}'>"
                + "<body><img src=\"..\\photos\\x.png\"></body></html>";

            // The pane sizes pictures against the screen of the main form.
            DalnoLin.Core.GarneVex.Instance._mainForm = new Mock<System.Windows.Forms.Form> { CallBase = true }.As<IFormMain>().Object;
            using (var form = new System.Windows.Forms.Form())
            {
                var pane = new DalnoLin.Feature.UserControl.PopUpContent.CtrlFeatureBubbleContent(feature, null);
                form.Controls.Add(pane);
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                IEnumerable<System.Windows.Forms.Control> all(System.Windows.Forms.Control c) =>
                    c.Controls.Cast<System.Windows.Forms.Control>().SelectMany(x => all(x).Prepend(x));
                var grid = all(pane).OfType<DevExpress.XtraGrid.GridControl>().Single();
                Assert.Equal(1, ((DevExpress.XtraGrid.Views.Base.ColumnView)grid.MainView).RowCount);
                Assert.Equal("480", pane.Controls.Find("txtw", true)[0].Text);
                Assert.Equal("270", pane.Controls.Find("txth", true)[0].Text);
                Assert.Equal("小窗口(480*270)", pane.Controls.Find("cbxContentSize", true)[0].Text);
            }
        }

        /// <summary>
        /// Pop-up contents: an embedded web page keeps its address and is found by the core's description helper; a
        /// description without window parameters opens as html.
        /// </summary>
        [Fact]
        public void EmbeddedPageKeepsItsAddressAndPlainTextOpensAsHtml()
        {
            var feature = Polygon("网页", 116, 39, 0.01);
            var page = new EmbedWebPages(feature);
            page.InitTopControl();
            ((DevExpress.XtraEditors.TextEdit)page.TopRightControl).Text = "https://example.org/a?b=1&c=2";
            page.SetDescription(800, 450, "中窗口(800*450)");

            var read = PopUpContentFactory.GetDescriptionParams(feature) as EmbedWebPages;
            Assert.NotNull(read);
            Assert.Equal(450, read.DicParams.Height);
            read.AnalysisDescription();
            Assert.Equal("https://example.org/a?b=1&c=2", read.HttpUrl);

            // The core's project archive finds the content through the plug-in's factory; a web address is no resource to copy.
            PopUpContentFactory.Register();
            var archived = DalnoLin.Core.Scene.Description.DescContent.FeatureDescHelp.GetDescOntentObj(feature);
            Assert.IsType<EmbedWebPages>(archived);
            Assert.Empty(archived.GetResources());

            feature.Description = "只有文字";
            Assert.Equal("HtmlContent", PopUpContentFactory.GetDescriptionParams(feature).Identificatiom);
        }

        /// <summary>
        /// Pop-up contents read straight from a feature of a saved layer (no window parameters parsed yet): rewriting
        /// their resource paths keeps the window size the description carries.
        /// </summary>
        [Fact]
        public void ContentsReadStraightFromTheFeatureRewriteTheirPathsAndKeepTheWindowSize()
        {
            using (var bmp = new Bitmap(40, 20))
                bmp.Save(Path.Combine(dir, "b.png"));
            var layer = new GSOFeatureLayer(new GSOFeatureDataset()) { Name = Path.Combine(dir, "scene.kml") };
            var pageFeature = Polygon("网页", 116, 39, 0.01);
            var pictureFeature = Polygon("带图片", 116, 39, 0.01);
            layer.AddFeature(pageFeature);
            layer.AddFeature(pictureFeature);
            pageFeature.Description = "<html params='{\"Width\":800,\"Height\":450,\"Identificatiom\":\"EmbedWebPages\",\"WindowSizeName\":\"中窗口(800*450)\"}'>"
                + "<body><iframe src='a.html'></iframe></body></html>";
            pictureFeature.Description = "<html params='{\"Width\":800,\"Height\":450,\"Identificatiom\":\"MultipleImages\",\"WindowSizeName\":\"中窗口(800*450)\"}'>"
                + "<body><img src=\"b.png\"></body></html>";
            var pictures = (BasePopUpContent)Activator.CreateInstance(typeof(EmbedWebPages).Assembly.GetType("DalnoLin.Feature.Class.PopupContent.MultipleImages"), pictureFeature);

            new EmbedWebPages(pageFeature).UpdateDescResource(path => "res/" + Path.GetFileName(path));
            pictures.UpdateDescResource(path => "res/" + Path.GetFileName(path));

            Assert.Contains("res/a.html", pageFeature.Description);
            Assert.Equal(450, PopUpContentFactory.AnalzeHtml(pageFeature).Height);
            Assert.Contains("res/b.png", pictureFeature.Description);
            Assert.Equal(450, PopUpContentFactory.AnalzeHtml(pictureFeature).Height);
        }

        /// <summary>
        /// 单个网页 of a saved layer, its local page kept and the window size changed to 大窗口: the description takes the
        /// new size.
        /// </summary>
        [Fact]
        public void AnUnchangedLocalPageTakesTheNewWindowSize()
        {
            var feature = Polygon("网页", 116, 39, 0.01);
            new GSOFeatureLayer(new GSOFeatureDataset()) { Name = Path.Combine(dir, "scene.kml") }.AddFeature(feature);
            feature.Description = "<html params='{\"Width\":480,\"Height\":270,\"Identificatiom\":\"EmbedWebPages\",\"WindowSizeName\":\"小窗口(480*270)\"}'>"
                + "<body><iframe src='a.html'></iframe></body></html>";
            var page = (EmbedWebPages)PopUpContentFactory.GetDescriptionParams(feature);
            page.AnalysisDescription();
            page.LoadDescription();

            page.SetDescription(1200, 675, "大窗口(1200*675)");

            Assert.Contains("a.html", feature.Description);
            Assert.Equal(675, PopUpContentFactory.AnalzeHtml(feature).Height);
        }

        /// <summary>
        /// 批量设置要素图标风格 for two markers with their own icons: 应用 of another icon, then closing and answering that the
        /// change is given up: each marker has its own icon and alignment again.
        /// </summary>
        [Fact]
        public void GivingUpABatchIconPutsBackEachMarkersOwnIcon()
        {
            Mock.Get(DalnoLin.Core.GarneVex.Instance.MainForm).Setup(m => m.WorkSpaceMgr).Returns(new Mock<IWorkSpace>().Object);
            var first = new GSOFeature { Name = "a", Geometry = new GSOGeoMarker { Style = new GSOMarkerStyle3D { IconPath = "a.png", Align = EnumAlign.AlignBottom } } };
            var second = new GSOFeature { Name = "b", Geometry = new GSOGeoMarker { Style = new GSOMarkerStyle3D { IconPath = "b.png", Align = EnumAlign.Center } } };
            var features = new GSOFeatures();
            features.Add(first);
            features.Add(second);
            // The question on closing is answered 是.
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) => System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()
                .ForEach(f => f.DialogResult = System.Windows.Forms.DialogResult.Yes);
            answer.Start();
            try
            {
                using (var form = new DalnoLin.Feature.FrmBatchUpdateStyleMarkerIcon(null, features))
                {
                    form.Show();
                    object field(string name) => form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                    ((System.Windows.Forms.Control)field("textEditIconPath")).Text = "c.png";
                    ((System.Windows.Forms.IButtonControl)field("simpleButtonApply")).PerformClick();
                    Assert.Equal("c.png", ((GSOMarkerStyle3D)second.Geometry.Style).IconPath);

                    form.Close();
                }
            }
            finally
            {
                answer.Dispose();
            }

            var firstStyle = (GSOMarkerStyle3D)first.Geometry.Style;
            var secondStyle = (GSOMarkerStyle3D)second.Geometry.Style;
            Assert.Equal(new object[] { "a.png", EnumAlign.AlignBottom, "b.png", EnumAlign.Center }, new object[] { firstStyle.IconPath, firstStyle.Align, secondStyle.IconPath, secondStyle.Align });
        }

        /// <summary>
        /// The longitude box in its plane form on a Gauss-Krüger system of central meridian 117°: 500000 typed as the
        /// easting gives longitude 117°.
        /// </summary>
        [Fact]
        public void AnEastingTypedIntoTheLongitudeBoxGivesItsLongitude()
        {
            var workSpace = new Mock<IWorkSpace>();
            workSpace.Setup(w => w.CurrentCoordinateInfo).Returns(new DalnoLin.DataProcessingBuilder.CoordinateSystem.CoordinateInfo
            {
                Project = new DalnoLin.DataProcessingBuilder.CoordinateSystem.Project { Param = "+proj=tmerc +lat_0=0 +lon_0=117 +k=1 +x_0=500000 +y_0=0 +ellps=GRS80 +units=m +no_defs" },
                EllipsoidTransParam = new DalnoLin.DataProcessingBuilder.CoordinateSystem.EllipsoidTransParam(),
            });
            Mock.Get(DalnoLin.Core.GarneVex.Instance.MainForm).Setup(m => m.WorkSpaceMgr).Returns(workSpace.Object);
            using (var box = new DalnoLin.Feature.UserControl.CtrlLatLonTextBox { BoxType = DalnoLin.Feature.UserControl.LonTextBoxType.Plane })
            {
                box.SetPoint3D(new GSOPoint3d(117.5, 30, 0));
                box.SetEditValue("117.5");

                box.Controls.Find("textPlane", true)[0].Text = "500000";

                Assert.Equal(117, double.Parse(box.EditValue), 6);
            }
        }

        /// <summary>
        /// The feature attribute panel of a marker whose content is a panorama photo: it opens in panorama mode and,
        /// written back unchanged, keeps the panorama.
        /// </summary>
        [Fact]
        public void APanoramaContentOpensAsAPanoramaAndIsKept()
        {
            var marker = new GSOFeature { Name = "全景点", Geometry = new GSOGeoMarker { Position = new GSOPoint3d(116, 39, 0) }, Description = "[Panorama]photos\\p.jpg" };
            new GSOFeatureLayer(new GSOFeatureDataset()) { Name = Path.Combine(dir, "scene.kml") }.AddFeature(marker);
            using (var panel = new DalnoLin.Feature.UserControls.CtrlFeatureAttribute(marker, null))
            {
                panel.Build();
                var kinds = (DevExpress.XtraEditors.RadioGroup)panel.Controls.Find("radioContenTypeGroup", true)[0];
                Assert.Equal(2, kinds.SelectedIndex);

                panel.ExchangeData();
            }

            Assert.Equal("[Panorama]photos\\p.jpg", marker.Description);
        }

        /// <summary>
        /// Batch extrusion: lines and polygons of the folder (sub-folders included) get the extrusion, markers do not;
        /// a null extrusion takes it away again.
        /// </summary>
        [Fact]
        public void BatchExtrudeRaisesLinesAndPolygonsOnly()
        {
            var folder = new GSOFeatureFolder { Name = "建筑" };
            var sub = new GSOFeatureFolder { Name = "子目录" };
            folder.Features.Add(Polygon("楼", 116, 39, 0.001));
            folder.Features.Add(sub);
            var line = new GSOPoint3ds();
            line.Add(new GSOPoint3d(116, 39, 0));
            line.Add(new GSOPoint3d(116.01, 39, 0));
            sub.Features.Add(new GSOFeature { Name = "墙", Geometry = new GSOGeoPolyline3D(line) });
            var marker = new GSOFeature { Name = "点", Geometry = new GSOGeoMarker() };
            sub.Features.Add(marker);

            GSOFeatures features = Utility.getRealFeaturesByFolder(folder, false, true);
            var extrude = new GSOExtrudeStyle { ExtrudeType = EnumExtrudeType.ExtrudeToValue, ExtrudeValue = 30 };
            Assert.Equal(2, FrmBatchExtrude_New.ExtrudeFeatures(features, extrude));
            Assert.Equal(3, features.Length);
            Assert.Null(marker.Geometry.ExtrudeStyle);
            Assert.All(features.GetAllFeatures().Where(f => !(f.Geometry is GSOGeoMarker)), f => Assert.Same(extrude, f.Geometry.ExtrudeStyle));

            FrmBatchExtrude_New.ExtrudeFeatures(features, null);
            Assert.All(features.GetAllFeatures(), f => Assert.Null(f.Geometry.ExtrudeStyle));
        }

        /// <summary>
        /// BIM properties: the component's categories are listed as rows of category, name and value with its unit.
        /// </summary>
        [Fact]
        public void BimPropertiesListTheCategoriesOfTheComponent()
        {
            string json = "{\"1234\":[{\"name\":\"尺寸\",\"count\":2,\"props\":{\"names\":[\"长度\",\"宽度\"],\"values\":[\"12\",\"3\"],\"units\":[\"m\",\"\"]}}]," +
                          "\"1235\":[{\"name\":\"其他\",\"count\":1,\"props\":{\"names\":[\"材质\"],\"values\":[\"混凝土\"]}}]}";
            var rows = FormBIMProperties.ParseProperties(json, "1234");
            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { "尺寸", "长度", "12 m" }, rows[0]);
            Assert.Equal(new[] { "尺寸", "宽度", "3" }, rows[1]);
            Assert.Empty(FormBIMProperties.ParseProperties(json, "9"));
        }

        /// <summary>
        /// Icon picker order: numbers inside names compare by value.
        /// </summary>
        [Fact]
        public void IconFilesSortByTheirNumbers()
        {
            var names = new[] { "icon10.png", "Icon2.png", "icon1.png" }.Select(n => new FileInfo(Path.Combine(dir, n))).ToArray();
            Array.Sort(names, new FileNamesort());
            Assert.Equal(new[] { "icon1.png", "Icon2.png", "icon10.png" }, names.Select(f => f.Name).ToArray());
        }

        /// <summary>
        /// Model library: the textures a model's material library names are found, missing ones reported apart.
        /// </summary>
        [Fact]
        public void ModelTexturesComeFromItsMaterialLibrary()
        {
            string obj = Path.Combine(dir, "house.obj");
            File.WriteAllText(obj, "mtllib house.mtl\nv 0 0 0\n");
            File.WriteAllText(Path.Combine(dir, "house.mtl"), "newmtl wall\nmap_Kd tex/wall.jpg\nbump -bm 1 tex/bump.png\n");
            Directory.CreateDirectory(Path.Combine(dir, "tex"));
            File.WriteAllText(Path.Combine(dir, "tex", "wall.jpg"), "x");

            string[] found = Utility.CheckModelTexture(new GSOGeoModel { FilePath = obj }, out string[] named);
            Assert.Equal(new[] { Path.Combine(dir, "tex/wall.jpg") }, found);
            Assert.Equal(2, named.Length);
        }

        /// <summary>模型编辑 of a model in a .kml layer, 缩放 3 and 绕Z 45, then 确定: the layer file holds the new scale and rotation.</summary>
        [Fact]
        public void ModelEditOkWritesTheLayerFile()
        {
            SceneControl globe = DalnoLin.Core.GarneVex.Instance.MainForm.GlobeControl;
            string path = Path.Combine(dir, "models.kml");
            GSOLayer layer = globe.Globe.Layers.Add(path);
            GSOFeature model = layer.AddFeature(new GSOFeature { Name = "房子", Geometry = new GSOGeoModel { FilePath = "房子.obj", Position = new GSOPoint3d(116, 39, 0) } });
            layer.Save();

            FrmModelEdit editor = FrmModelEdit.GetFrmModelEdit(model, model.Layer, globe);
            editor.Show();
            DevExpress.XtraEditors.SpinEdit spin(string name) => (DevExpress.XtraEditors.SpinEdit)typeof(FrmModelEdit).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(editor);
            spin("spinScale").Value = 3;
            spin("spinRotateZ").Value = 45;
            ((System.Windows.Forms.IButtonControl)editor.Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Text == "确定")).PerformClick();
            System.Windows.Forms.Application.DoEvents();

            var saved = (GSOGeoModel)new GSODataManager().ReadFeatureData(path)[0].Geometry;
            Assert.Equal(3, saved.ScaleX);
            Assert.Equal(45, saved.RotateZ);
        }
    }
}
