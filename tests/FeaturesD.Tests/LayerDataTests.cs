using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.AdvanceStyle.Point;
using DalnoLin.Feature.Class.TemplateStyle;
using DalnoLin.Feature.CtrlActions;
using DalnoLin.Feature.Forms;
using DalnoLin.Feature.UserControl.AdvanceStyle;
using DalnoLin.Feature.UserControl.AdvancedStyle;
using GarneVex.CommonTools;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using Moq;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using Xunit;

namespace FeaturesD.Tests
{
    /// <summary>The Feature plug-in's jobs on layers that program D's layer tree opens (models, SHP and KML data, drawing windows).</summary>
    public class LayerDataTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "FeaturesD.Tests", Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
        private readonly SceneControl globe;
        private readonly DalnoLin.Frame._TreeViewList tree;
        private readonly ITree root;

        public LayerDataTests()
        {
            Directory.CreateDirectory(dir);
            var app = DalnoLin.Core.GarneVex.Instance;
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            app._logManager = logManager.Object;
            globe = new SceneControl();
            main.Setup(m => m.GlobeControl).Returns(globe);
            // An offline user: the style templates are read from the shared Default folder.
            main.Setup(m => m.Authority.UserLicense.Online).Returns((DalnoLin.Core.Interface.ILicenseInfo)null);
            // A ribbon with no items: the drawing tools refresh the ribbon's item states.
            var ribbon = new Mock<DalnoLin.Core.Interface.Control.Ribbon.IRibbonControl>();
            ribbon.As<IControl>().Setup(c => c.childControls).Returns(new System.Collections.Generic.List<IControl>());
            main.Setup(m => m.RibbonManager).Returns(ribbon.Object);
            tree = new DalnoLin.Frame._TreeViewList { GlobeControl = globe };
            IntPtr handle = tree.Handle;
            main.Setup(m => m.TreeView).Returns(tree);
            app._mainForm = main.Object;
            tree.RootLayerNode = globe.CreateHandle(new DalnoLin.Core.WorkSpace.LayerFolder { Caption = "root", DataPath = "root" }, tree)?.TreeListNode;
            root = (ITree)tree.RootLayerNode;
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            tree.Dispose();
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static _CtrlAction Action(string name, object node = null)
        {
            var action = (_CtrlAction)Activator.CreateInstance(typeof(OnLayerAttributeCtrlAction).Assembly.GetType("DalnoLin.Feature.CtrlActions." + name), true);
            var control = new Mock<IControl>();
            control.Setup(c => c.data).Returns(node);
            action.ActionControl = control.Object;
            return action;
        }

        private ILayerHandle AddLayer(string path)
        {
            return globe.AddLayerToGlobe<LayerHandle>(path, true, root, false);
        }

        [Fact]
        public void AModelAddedWithAddModelCanBeEditedAndMovedAlongALine()
        {
            ILayerHandle layer = AddLayer(Path.Combine(dir, "models.kml"));
            tree.DestLayerNode = layer.TreeListNode;

            ILayerHandle model = globe.AddModel(Path.Combine(dir, "tower.glb"), null, false);

            Assert.True(Action("OnModelEditCtrlAction", model.TreeListNode).Visible());
            Assert.True(Action("OnModelAlongLineMotionCtrlAction", model.TreeListNode).Visible());
        }

        /// <summary>A model file opened while the target layer takes no features of its own (a paged model layer) is not placed, and is not loaded as a layer of its own instead.</summary>
        [Fact]
        public void AModelThatCannotBePlacedIsNotLoadedAsALayer()
        {
            ILayerHandle paged = AddLayer(Path.Combine(dir, "city.lfp"));
            tree.DestLayerNode = paged.TreeListNode;
            string model = Path.Combine(dir, "tower.obj");
            File.WriteAllText(model, "");

            Assert.Null(globe.AddData<DalnoLin.BasePlugin.Class.ObjDataHandler>(model, root, true, false));
            Assert.False(globe.IsLayerExist(model));
        }

        [Fact]
        public void ASHPLayerShowsItsFeaturesInTheAttributeTable()
        {
            string shp = Path.Combine(dir, "parcels.shp");
            var factory = new GeometryFactory();
            var features = new[] { "A", "B" }.Select((name, i) => new Feature(
                factory.CreatePolygon(new[] { new Coordinate(116 + i, 39), new Coordinate(116.5 + i, 39), new Coordinate(116.5 + i, 39.5), new Coordinate(116 + i, 39) }),
                new AttributesTable { { "NAME", name } })).ToList();
            NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(features, shp);

            ILayerHandle handle = AddLayer(shp);
            tree.FocusNode = handle.TreeListNode;
            Assert.True(Action("OnAttributeTableCtrlAction").Visible());

            var table = FrmAttributeTable.Show((GSOLayer)handle.Data, globe).BuildTable();
            Assert.Equal(new[] { "A", "B" }, table.Rows.Cast<System.Data.DataRow>().Select(r => r["NAME"]).ToArray());
            Assert.IsType<GSOGeoPolygon3D>(((GSOLayer)handle.Data).GetAllFeatures()[0].Geometry);
        }

        [Fact]
        public void AFeatureDrawnIntoADataLayerIsInTheLayersFileWithNoProjectSave()
        {
            string kml = Path.Combine(dir, "t16.kml");
            tree.DestLayerNode = AddLayer(kml).TreeListNode;

            Unity.drawEnd(new GSOFeature { Name = "新建地标1", Geometry = new GSOGeoMarker { X = 116.39, Y = 39.9 } });

            Assert.Contains("<name>新建地标1</name>", File.ReadAllText(kml));
        }

        [Fact]
        public void AFolderOfAKMLLayerCanBeSavedAsItsOwnLayer()
        {
            string kml = Path.Combine(dir, "sites.kml");
            File.WriteAllText(kml, "<kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document><Folder><name>站点</name>"
                + "<Placemark><name>A</name><Point><coordinates>116,39,0</coordinates></Point></Placemark></Folder></Document></kml>");
            ILayerHandle handle = AddLayer(kml);
            ((ITree)handle.TreeListNode).Expend();

            tree.FocusNode = handle.TreeListNode.ChildNodes[0];
            Assert.IsType<GSOFeatureFolder>(tree.FocusNode.LayerHandle.Data);
            Assert.True(Action("OnFeatureFloderSaveAsCtrlAction").Visible());
        }

        [Fact]
        public void APolygonGivenItsQuickStyleIsSavedFilledAndOutlined()
        {
            string kml = Path.Combine(dir, "areas.kml");
            var layer = (LayerHandle)AddLayer(kml);
            var ring = new GSOPoint3ds(new[] { new GSOPoint3d(116, 39, 0), new GSOPoint3d(116.1, 39, 0), new GSOPoint3d(116.1, 39.1, 0) });
            var feature = new GSOFeature { Name = "地块", Geometry = new GSOGeoPolygon3D(ring) };

            // The quick style panel gives a polygon without a style the globe's default polygon style.
            using (new PolygonQuickSettingStylePnl(new PolygonManager(feature)))
            {
                layer.AddFeature(feature);
                layer.SaveLayer();
            }

            var style = (GSOSimplePolygonStyle3D)new GSODataManager().ReadFeatureData(kml)[0].Geometry.Style;
            Assert.True(style.Fill);
            Assert.True(style.OutLineVisible);
        }

        /// <summary>The advanced style window of a polygon opens on the page asked for: the second page, or the last one for -1.</summary>
        [Fact]
        public void ThePolygonsAdvancedStyleWindowOpensOnThePageAskedFor()
        {
            var ring = new GSOPoint3ds(new[] { new GSOPoint3d(116, 39, 0), new GSOPoint3d(116.1, 39, 0), new GSOPoint3d(116.1, 39.1, 0) });
            var feature = new GSOFeature { Name = "地块", Geometry = new GSOGeoPolygon3D(ring) { Style = new GSOSimplePolygonStyle3D() } };
            var pane = typeof(FormFeatureAdvancedStyle).GetField("tabControlMain", BindingFlags.NonPublic | BindingFlags.Instance);

            foreach (var asked in new[] { (Index: 1, Caption: "标签"), (Index: -1, Caption: "拉伸") })
                using (var form = new FormFeatureAdvancedStyle(new PolygonManager(feature), asked.Index))
                    Assert.Equal(asked.Caption, ((DevExpress.XtraBars.Navigation.TabPane)pane.GetValue(form)).SelectedPage.Caption);
        }

        [Fact]
        public void TheLayerAttributeWindowsOkWritesTheLayersFileWithTheNewLineWidth()
        {
            string kml = Path.Combine(dir, "roads.kml");
            File.WriteAllText(kml, "<kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document><Placemark><name>路</name><Style><LineStyle><width>1</width></LineStyle></Style>"
                + "<LineString><coordinates>116,39,0 116.1,39,0</coordinates></LineString></Placemark></Document></kml>");
            ILayerHandle handle = AddLayer(kml);

            Action("OnLayerAttributeCtrlAction").Run(handle.TreeListNode);
            var form = Application.OpenForms.OfType<FrmBatchFeaturesInfo>().Single();
            // The 线 tab's template sets the width on the features; 确定 then keeps it.
            ((GSOSimpleLineStyle3D)((GSOLayer)handle.Data).GetAllFeatures()[0].Geometry.Style).LineWidth = 4;
            ((IButtonControl)typeof(FrmBatchFeaturesInfo).GetField("btnOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();

            Assert.Equal(4, ((GSOSimpleLineStyle3D)new GSODataManager().ReadFeatureData(kml)[0].Geometry.Style).LineWidth);
        }

        private const string PlacemarkKml = "<kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document><Placemark><name>{0}</name>{1}</Placemark></Document></kml>";

        /// <summary>Opens 图层属性Tab on a KML layer and selects its second tab (the first style page).</summary>
        private CtrlTemplateFeaturesStyle OpenStylePage(string kml, out FrmBatchFeaturesInfo form)
        {
            Action("OnLayerAttributeCtrlAction").Run(AddLayer(kml).TreeListNode);
            form = Application.OpenForms.OfType<FrmBatchFeaturesInfo>().Single();
            var tabs = (DevExpress.XtraTab.XtraTabControl)typeof(FrmBatchFeaturesInfo).GetField("tabControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            tabs.SelectedTabPageIndex = 1;
            return (CtrlTemplateFeaturesStyle)tabs.TabPages[1].Controls[0];
        }

        private static void Ok(FrmBatchFeaturesInfo form) =>
            ((IButtonControl)typeof(FrmBatchFeaturesInfo).GetField("btnOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();

        [Fact]
        public void APointTemplateSavedFromAPlainKmlPointIsAppliedByOk()
        {
            string kml = Path.Combine(dir, "pins.kml"), saved = Path.Combine(dir, "template.kml");
            File.WriteAllText(kml, string.Format(PlacemarkKml, "A", "<Point><coordinates>116,39,0</coordinates></Point>"));
            File.WriteAllText(saved, string.Format(PlacemarkKml, "模板", "<Style><LabelStyle><color>ff0000ff</color></LabelStyle></Style><Point><coordinates>0,0,0</coordinates></Point>"));
            GSOFeature feature = new GSODataManager().ReadFeatureData(saved)[0];
            feature.Description = JsonHelp.ObjectToJson(new FeatureTemplateDescription { Kind = "点", TemplateType = TemplateType.Point });

            // 图层属性Tab ▸ 地标: pick the template, then 确定.
            var page = OpenStylePage(kml, out var form);
            ((List<FeatureTemplate>)typeof(CtrlTemplateFeaturesStyle).GetField("templates", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).Add(new FeatureTemplate(feature, dir, null) { Index = "C" });
            ((DevExpress.XtraGrid.GridControl)typeof(CtrlTemplateFeaturesStyle).GetField("gridControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).RefreshDataSource();
            ((DevExpress.XtraGrid.Views.Base.ColumnView)typeof(CtrlTemplateFeaturesStyle).GetField("winExplorerView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).FocusedRowHandle = 1;
            Ok(form);

            var style = Assert.IsType<GSOMarkerStyle3D>(new GSODataManager().ReadFeatureData(kml)[0].Geometry.Style);
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), style.TextStyle.ForeColor.ToArgb());
        }

        [Fact]
        public void ACopyOfAPlainKmlPointNamesNoFolderAsItsIcon()
        {
            string kml = Path.Combine(dir, "plain.kml"), layerCopy = Path.Combine(dir, "layer.kml"), featureCopy = Path.Combine(dir, "feature.kml");
            File.WriteAllText(kml, string.Format(PlacemarkKml, "A", "<Point><coordinates>116,39,0</coordinates></Point>"));

            // 图层另存为 to .kml, and 要素另存为 of the point.
            using (var dm = new GSODataManager())
                DalnoLin.Core.Scene.Layer.LayerMethEx.SaveAs((GSOFeatureDataset)dm.AddFileDataset(kml), layerCopy, null, true);
            DalnoLin.Core.Scene.FeatureAnalysis.FeatureMethEx.SaveAs(((GSOLayer)AddLayer(kml).Data).GetAllFeatures()[0], featureCopy);

            foreach (string copy in new[] { layerCopy, featureCopy })
                Assert.Equal("", ((GSOMarkerStyle3D)new GSODataManager().ReadFeatureData(copy)[0].Geometry.Style).IconPath);
        }

        [Fact]
        public void EachAltitudeModeOfTheLayerAttributeWindowIsWrittenAndReadBack()
        {
            foreach (string mode in new[] { "紧贴地表", "相对地表", "海拔高度", "依附模型" })
            {
                string kml = Path.Combine(dir, mode + ".kml");
                File.WriteAllText(kml, string.Format(PlacemarkKml, "面", "<Polygon><altitudeMode>absolute</altitudeMode><outerBoundaryIs><LinearRing><coordinates>116,39,0 116.1,39,0 116.1,39.1,0 116,39,0</coordinates></LinearRing></outerBoundaryIs></Polygon>"));

                // 图层属性Tab ▸ 面 ▸ 高度模式 ▸ 确定.
                var page = OpenStylePage(kml, out var form);
                ((DevExpress.XtraEditors.ComboBoxEdit)typeof(CtrlTemplateFeaturesStyle).GetField("cbxAltitudeMode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).SelectedItem = mode;
                Ok(form);
                form.Dispose();

                Assert.Equal(mode, new GSODataManager().ReadFeatureData(kml)[0].Geometry.AltitudeMode.ToDescription());
            }
        }

        private T OpenedBy<T>(string action) where T : Form
        {
            Action(action).Run();
            return Application.OpenForms.OfType<T>().Single();
        }

        [Fact]
        public void DrawPlanePolygonBindsTheAltitudeModeChoiceToTheDrawing()
        {
            var form = OpenedBy<FormPlaneStyleSetting>("OnDrawPlanePolygonCtrlAction");
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var lookUp = (DevExpress.XtraEditors.LookUpEdit)typeof(FormPlaneStyleSetting).GetField("lookUpEditAltitudeMode", flags).GetValue(form);
            object paint = typeof(FormPlaneStyleSetting).GetField("paint", flags).GetValue(form);

            Assert.Equal(0, lookUp.ItemIndex);
            lookUp.ItemIndex = 1;
            Assert.Equal("海拔高度", lookUp.EditValue);
            Assert.Equal(1.0, paint.GetType().GetProperty("altitudeMode").GetValue(paint));
        }

        [Fact]
        public void SpatialDrawingOpensItsStyleWindow()
        {
            var form = OpenedBy<FormSpatialBodyStyleSetting>("OnSpatialDrawingCtrlAction");
            Assert.True(form.Visible);
        }
    }
}
