using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.TemplateStyle;
using GarneVex.Features.CtrlActions;
using GarneVex.Features.Forms;
using GarneVex.Features.Forms.LayerAttributeEdit;
using GarneVex.Features.UserControls;
using Moq;
using Xunit;
using Path = System.IO.Path;

// A test sets the application's main window (VelviVio.Instance) and runs a window's message loop, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FeaturesG.Tests
{
    public class StyleManagerTests
    {
        [Fact]
        public void PolygonColourSetThroughTheBatchManagerReachesEveryFeature()
        {
            var features = new List<Feature>
            {
                new Feature { Geometry = new PolygonGeometry(), Style = new TxPolygonStyle() },
                new Feature { Geometry = new PolygonGeometry(), Style = new TxPolygonStyle() },
            };
            var manager = new PolygonStyleManager(features);
            manager.PolygonSymbol.MaterialColor = Color.FromArgb(200, 255, 0, 0);
            manager.SetStyle();
            foreach (var feature in features)
            {
                var material = ((PolygonStyle)feature.Style).PolygonSymbol.Material as ColorMaterial;
                Assert.NotNull(material);
                Assert.Equal(Color.FromArgb(200, 255, 0, 0).ToArgb(), material.Color.ToArgb());
            }
        }

        [Fact]
        public void OutlineMaterialAppliedAgainKeepsTheLineWidth()
        {
            // Width 4 is a 3-pixel line plus its 1-pixel outline.
            var line = new LineSymbol { Width = 4f, Material = new LineOutlineMaterial { OutlineWidth = 1f } };
            var style = new TxLineSymbol(null);
            style.Material = new LineOutlineMaterial { OutlineWidth = 1f };
            style.SetSymbolStyle(line);
            Assert.Equal(4f, line.Width);
        }

        [Fact]
        public void LabelOffsetAngleReadsBackAsItWasSet()
        {
            var label = new LabelSymbol();
            var style = new GarneVex.Features.Class.FeatureStyle.TxLabelStyle(null);
            style.PixelOffsetHeight = 10f;
            style.PixelOffsetAngle = 30f;
            style.SetSymbolStyle(label);

            var read = new GarneVex.Features.Class.FeatureStyle.TxLabelStyle(null);
            read.InitData(label);
            Assert.Equal(30f, read.PixelOffsetAngle);
        }
    }

    public class LineVertexEditTests
    {
        [Fact]
        public void EditedVertexHeightMovesTheFeatureAndIsReported()
        {
            var feature = new Feature
            {
                Geometry = new PolylineGeometry(new[] { new GeoPoint(120, 30, 0), new GeoPoint(120.01, 30, 0), new GeoPoint(120.02, 30, 0) }),
            };
            Feature reported = null;
            var page = new CtrlSimpleLineSpaceInfo(feature, f => reported = f);
            page.Selected();
            var table = (DataTable)page.Controls.OfType<DataGridView>().Single().DataSource;
            table.Rows[1]["高度"] = 50.0;
            Assert.Equal(50.0, ((PolylineGeometry)feature.Geometry).Positions[1].Height, 6);
            Assert.Same(feature, reported);
        }
    }

    public class FieldNameTests
    {
        [Fact]
        public void FieldNamesAreCheckedForReservedCharactersLengthAndDuplicates()
        {
            Assert.True(AttributeFieldNameValidator.TryValidate("经度(X)", out _));
            Assert.False(AttributeFieldNameValidator.TryValidate("a.b", out _));
            Assert.False(AttributeFieldNameValidator.TryValidate(" name", out _));
            Assert.True(AttributeFieldNameValidator.ExceedsUtf8Limit(new string('面', 22)));
            Assert.False(AttributeFieldNameValidator.ExceedsUtf8Limit(new string('面', 21)));
            var form = new FormLayerAttributeFiledEdit(new List<string> { "Name" }, "", AttributeType.Unspecified, true);
            Assert.NotNull(form.CheckName("name"));
            Assert.Null(form.CheckName("Height"));
        }
    }

    public class GeometryFieldTests
    {
        [Fact]
        public void MeasuredValuesAreConvertedToTheChosenUnit()
        {
            Assert.Equal(10.0, FormAddGeometryArea.ConvertSquareMetersToUnit(20000.0 / 3, GeometryAreaUnit.Mu), 6);
            Assert.Equal(2.5, FormAddGeometryArea.ConvertSquareMetersToUnit(25000, GeometryAreaUnit.Hectare), 6);
            Assert.Equal(1.0, FormAddGeometryLineLength.ConvertMetersToUnit(1852, LineLengthUnit.NauticalMile), 6);
            Assert.Equal(150.0, FormAddGeometryElevation.ConvertMetersToUnit(1.5, GeometryElevationUnit.Centimeter), 6);
        }

        [Fact]
        public void GeographicCoordinateIsRoundedToTheChosenDecimals()
        {
            var settings = new CoordinateGeometryAttributeSettings { IsGeographicMode = true, DecimalPlaces = 6 };
            var position = new ConstantPositionProperty(new GeoPoint(120.1234565, 30.9999999, 0));
            Assert.Equal(120.123457, settings.CalculateCoordinateValue(position), 9);
            Assert.Equal(31.0, settings.CalculateCoordinateValue(position, false), 9);
        }
    }

    public class ModelAlongLineTests
    {
        [Fact]
        public void ModelsArePlacedEveryIntervalAndAtTheEnd()
        {
            var start = new GeoPoint(0, 0, 10);
            var line = new PolylineGeometry(new[] { start, new GeoPoint(0.001, 0, 10) });
            double length = line.GetSpaceLength();
            var positions = FormSetModelAlongLine.GetPlacePositions(line, 30, 2);
            int expected = (int)(length / 30) + 1 + (length % 30 > 1e-6 ? 1 : 0);
            Assert.Equal(expected, positions.Count);
            Assert.Equal(12.0, positions[0].Height, 6);
            Assert.Equal(0.001, positions.Last().Longitude, 9);
        }

        /// <summary>
        /// 确定 hands the models to the tree's edit layer, which numbers them from the line's start, marks them as models
        /// and writes them at once; the drawn line is deleted.
        /// </summary>
        [Fact]
        public void OkAddsTheModelsToTheEditLayerWhichWritesThem()
        {
            string dir = LayerCheckStateTests.WriteLayers(0, "A");
            try
            {
                var layer = StartWithEditLayer(dir);
                var drawn = new DalnoLin.Scene.FeatureLayer();
                var line = new Feature { Geometry = new PolylineGeometry(new[] { new GeoPoint(120, 30, 0), new GeoPoint(120.0005, 30, 0) }) };
                drawn.Root.Add(line);
                using (var form = new FormSetModelAlongLine(line, Path.Combine(dir, "box.glb"), 20, 0))
                {
                    IntPtr handle = form.Handle;
                    typeof(FormSetModelAlongLine).GetMethod("BtnOk_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(form, new object[] { null, EventArgs.Empty });
                }
                // About 48 m: models at 0, 20 and 40 m and at the end.
                var names = new[] { "box4", "box3", "box2", "box1" };
                Assert.Equal(names, layer.TxNodes.Select(n => n.NodeCaption));
                var written = new DalnoLin.Scene.FeatureLayer(Path.Combine(dir, "A.tpkg")).Root;
                Assert.Equal(names, written.Select(f => f.Name));
                Assert.All(written, f => Assert.Equal(Path.Combine(dir, "box.glb"), ((PointStyle)f.Style).ModelSymbol.Model));
                Assert.Empty(drawn.Root);
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>A single model placed from the library (添加模型) is written with the edit layer it was added to.</summary>
        [Fact]
        public void OneModelIsWrittenWithTheEditLayer()
        {
            string dir = LayerCheckStateTests.WriteLayers(0, "A");
            try
            {
                StartWithEditLayer(dir);
                var model = new Feature { Name = "box", Geometry = new PointGeometry { Position = new GeoPoint(120, 30, 0) } };
                model.Style = new PointStyle { ModelSymbol = new ModelSymbol { Model = Path.Combine(dir, "box.glb") } };
                Unity.drawEndWithFeatureInfoForm(model, true);
                var written = new DalnoLin.Scene.FeatureLayer(Path.Combine(dir, "A.tpkg")).Root;
                Assert.Equal(new[] { "box" }, written.Select(f => f.Name));
                Assert.Equal(Path.Combine(dir, "box.glb"), ((PointStyle)written.Single().Style).ModelSymbol.Model);
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>The program's start with a work space, and the folder's layer A loaded as the tree's edit layer.</summary>
        private static TxFeatureLayer StartWithEditLayer(string dir)
        {
            var main = LayerCheckStateTests.MainWindow();
            var tree = LayerCheckStateTests.Start(main);
            var workSpace = new GarneVex.Controls.Entity.WorkSpace.WorkSpace();
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace);
            workSpace.Create(Path.Combine(dir, "工程.tpz"));
            var layer = (TxFeatureLayer)main.Object.GlobeControl.AddDataWithoutBeyondMax(Path.Combine(dir, "A.tpkg"));
            tree.DestLayerNode = layer;
            return layer;
        }
    }

    public class TemplateTests
    {
        [Fact]
        public void NewTemplateFeatureOfAKindHasThatKindAndItsDefaultStyle()
        {
            var feature = FeatureTemplateManager.GetFeatureByKind("体", "仓库");
            Assert.IsType<PolygonGeometry>(feature.Geometry);
            Assert.IsType<TxStrechPolygonStyle>(feature.Style);
            Assert.Equal("体", feature.GetUserDefineInfo().FeatureKind);
            Assert.Equal("仓库", feature.Name);
        }

        [Fact]
        public void TemplateOfAFeatureWithNoKindHasNoKind()
        {
            var template = new FeatureTemplate(new Feature { Geometry = new PointGeometry(new GeoPoint(120, 30, 0)), Style = new PointStyle() });
            Assert.Equal(FeatureKind.None, template.FtKind);
        }

        [Fact]
        public void IconFilesAreOrderedByTheirNumbers()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "p003g_icons_" + System.Guid.NewGuid().ToString("N")));
            foreach (var name in new[] { "icon10.png", "icon2.png", "Icon1.png" })
                File.WriteAllText(Path.Combine(dir.FullName, name), "");
            var files = dir.GetFiles();
            System.Array.Sort(files, new FileNamesort());
            Assert.Equal(new[] { "Icon1.png", "icon2.png", "icon10.png" }, files.Select(f => f.Name).ToArray());
            dir.Delete(true);
        }
    }

    public class BimPropertiesTests
    {
        [Fact]
        public void PropertiesOfTheComponentAreFoundAndFlattened()
        {
            string json = "{\"1233\":{\"名称\":\"墙\"},\"1234\":{\"名称\":\"门\",\"尺寸\":{\"宽\":0.9,\"高\":2.1}}}";
            var properties = FormBIMProperties.ParseProperties(json, "1234");
            Assert.Contains(new KeyValuePair<string, string>("名称", "门"), properties);
            Assert.Contains(new KeyValuePair<string, string>("尺寸.高", "2.1"), properties);
            Assert.DoesNotContain(properties, p => p.Value == "墙");
        }
    }

    public class ModelEditTests
    {
        private static Feature ModelFeature()
        {
            return new Feature
            {
                Geometry = new PointGeometry(new GeoPoint(120, 30, 5)),
                Style = new PointStyle { ModelSymbol = new ModelSymbol { Model = "a.glb" } }
            };
        }

        [Fact]
        public void ClosingTheModelEditorWithoutOkPutsTheModelBack()
        {
            var editor = new DalnoLin.Controls.ModelEditor();
            editor.StartEditing(ModelFeature());
            bool saved = false;
            var form = new GarneVex.BasePlugin.Forms.FrmLayerModelEdit(editor) { SureOkAction = () => saved = true, RestoreRibbonTreeOnClose = false };
            form.Show();
            editor.Position = new GeoPoint(121, 31, 50);
            form.Close();
            Assert.False(saved);
            Assert.Equal(120, editor.Position.Longitude, 6);
            Assert.Equal(5, editor.Position.Height, 6);
        }

        [Fact]
        public void OkKeepsTheEditedHeightAndRunsTheSaveAction()
        {
            var editor = new DalnoLin.Controls.ModelEditor();
            editor.StartEditing(ModelFeature());
            bool saved = false;
            var form = new GarneVex.BasePlugin.Forms.FrmLayerModelEdit(editor) { SureOkAction = () => saved = true, RestoreRibbonTreeOnClose = false };
            form.Show();
            // The editors are, in order: longitude, latitude, height, heading, scale.
            var spins = form.Controls.OfType<DevExpress.XtraEditors.SpinEdit>().ToList();
            spins[2].Value = 40;
            ((IButtonControl)form.Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Text == "确定")).PerformClick();
            Assert.True(saved);
            Assert.Equal(40, editor.Position.Height, 6);
            Assert.Equal(30, editor.Position.Latitude, 6);
        }

        /// <summary>A main window with a globe and an empty ribbon, as the BIM layer editor refreshes the ribbon.</summary>
        private static TxSceneControl MainWithGlobe()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            var globe = new TxSceneControl();
            main.Setup(m => m.GlobeControl).Returns(globe);
            var ribbon = new Mock<GarneVex.Core.Interface.Control.Ribbon.IRibbonControl>();
            ribbon.As<IControl>().Setup(c => c.childControls).Returns(new List<IControl>());
            main.Setup(m => m.RibbonManager).Returns(ribbon.Object);
            VelviVio.Instance._mainForm = main.Object;
            return globe;
        }

        [Fact]
        public void RaisingABimLayerWithAnEmptyStepLeavesItsHeightAsItIs()
        {
            MainWithGlobe();
            var form = new FrmBIMLayerEdit(new DalnoLin.Scene.Txe3DTilesLayer("tileset.json"));
            try
            {
                form.Show();
                var height = form.Controls.Find("currenthighttxt", true).Single();
                string before = height.Text;
                // The step editor cleared.
                ((DevExpress.XtraEditors.SpinEdit)form.Controls.Find("updowntxt", true).Single()).EditValue = null;
                typeof(FrmBIMLayerEdit).GetMethod("btnHUp_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(before, height.Text);
            }
            finally
            {
                form.Close();
                VelviVio.Instance._mainForm = null;
            }
        }

        [Fact]
        public void TheBimLayerEditorReusedForAnotherLayerLeavesNoTemporaryLayerWhenClosed()
        {
            TxSceneControl globe = MainWithGlobe();
            int layers = globe.Scene.Layers.Count;
            var form = FrmBIMLayerEdit.GetFrmModelEdit(new DalnoLin.Scene.Txe3DTilesLayer("a.json"), globe);
            try
            {
                form.Show();
                Assert.Same(form, FrmBIMLayerEdit.GetFrmModelEdit(new DalnoLin.Scene.Txe3DTilesLayer("b.json"), globe));
                form.Show();
            }
            finally
            {
                form.Close();
                VelviVio.Instance._mainForm = null;
            }
            Assert.Equal(layers, globe.Scene.Layers.Count);
        }
    }

    public class AdvancedStyleTests
    {
        [Fact]
        public void OkInTheAdvancedStyleWindowAppliesTheLabelPageAndCloses()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns(new TxSceneControl());
            VelviVio.Instance._mainForm = main.Object;
            var feature = new Feature { Name = "p", Geometry = new PointGeometry(new GeoPoint(120, 30, 0)), Style = new PointStyle { LabelSymbol = new LabelSymbol() } };
            var manager = new GarneVex.Features.Class.FeatureStyle.Marker.CommonPointStyleCtrls(new TxFeature(feature));
            var form = new FormFeatureAdvancedStyle(manager);
            form.Show();
            var tabs = form.Controls.Find("tabControlMain", true).OfType<DevExpress.XtraBars.Navigation.TabPane>().Single();
            tabs.SelectedPage = tabs.Pages.OfType<DevExpress.XtraBars.Navigation.TabNavigationPage>().Single(p => p.Caption == "标注");
            ((DevExpress.XtraEditors.SpinEdit)form.Controls.Find("numFontsize", true).Single()).Value = 30;
            ((IButtonControl)form.Controls.Find("btnOk", true).Single()).PerformClick();
            Assert.False(form.Visible);
            Assert.Equal(30f, feature.Style.LabelSymbol.FontSize);
        }
    }

    public class AttributeTableTests
    {
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
        }

        private static DalnoLin.Scene.FeatureLayer NewLayer()
        {
            var main = new Mock<IFormMain>();
            main.Setup(m => m.GlobeControl).Returns(new TxSceneControl());
            VelviVio.Instance._mainForm = main.Object;
            return new DalnoLin.Scene.FeatureLayer(Path.Combine(Path.GetTempPath(), "attr_" + Guid.NewGuid().ToString("N") + ".tpkg"));
        }

        /// <summary>Shows the layer's attribute table and waits until its data is loaded.</summary>
        private static FormTpkgLayerAttribute ShowLoaded(DalnoLin.Scene.FeatureLayer layer, out XtraTabControl tabs)
        {
            var form = new FormTpkgLayerAttribute(layer) { RestoreRibbonTreeOnClose = false };
            form.Show();
            tabs = Field<XtraTabControl>(form, "xtraTabLayerAttribute");
            var started = DateTime.Now;
            while (!Field<bool>(form, "_attributeDataLoaded") && DateTime.Now - started < TimeSpan.FromSeconds(20))
                Application.DoEvents();
            return form;
        }

        [Fact]
        public void TheLineTabEnablesLengthAndDisablesCoordinateAndHeight()
        {
            var layer = NewLayer();
            layer.AddAttributeField("Name", AttributeType.String);
            layer.Root.Add(new Feature { Name = "p", Geometry = new PointGeometry(new GeoPoint(120, 30, 0)) });
            layer.Root.Add(new Feature { Name = "l", Geometry = new PolylineGeometry(new[] { new GeoPoint(120, 30, 0), new GeoPoint(120.01, 30, 0) }) });
            var form = ShowLoaded(layer, out XtraTabControl tabs);

            tabs.SelectedTabPage = tabs.TabPages.Single(p => p.Text == "线");

            Assert.True(Field<BarButtonItem>(form, "barBtnLineLength").Enabled);
            Assert.False(Field<BarButtonItem>(form, "barBtnCoord").Enabled);
            Assert.False(Field<BarButtonItem>(form, "barBtnHeight").Enabled);
            form.Close();
        }

        [Fact]
        public void AFeatureClickedOnTheGlobeFocusesItsRowInTheSortedTable()
        {
            var layer = NewLayer();
            var points = new[] { "b", "a", "c" }.Select(n => new Feature { Name = n, Geometry = new PointGeometry(new GeoPoint(120, 30, 0)) }).ToList();
            points.ForEach(p => layer.Root.Add(p));
            var form = ShowLoaded(layer, out XtraTabControl tabs);
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)tabs.SelectedTabPage.Controls[0]).MainView;
            view.SortInfo.Add(new DevExpress.XtraGrid.Columns.GridColumnSortInfo(view.Columns["Name"], DevExpress.Data.ColumnSortOrder.Ascending));

            var focused = (bool)typeof(FormTpkgLayerAttribute).GetMethod("TryFocusAttributeGridOnFeature", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(form, new object[] { points[0] });

            Assert.True(focused);
            Assert.Equal("b", Convert.ToString(view.GetRowCellValue(view.FocusedRowHandle, "Name")));
            form.Close();
        }

        [Fact]
        public void TheOpenTableItemIsHiddenForDataThatIsNoTreeNode()
        {
            var control = new Mock<IControl>();
            control.Setup(c => c.data).Returns(new object());
            var action = new OnOpenTpkgAttributeTableCtrlAction { ActionControl = control.Object };

            Assert.False(action.Visible());
        }

        [Fact]
        public void ALayerWithoutFieldsShowsTheNamesOfTheFeaturesInItsFoldersToo()
        {
            var layer = NewLayer();
            var folder = new FeatureGroup { Name = "文件夹" };
            layer.Root.Add(folder);
            folder.Add(new Feature { Name = "内", Geometry = new PointGeometry(new GeoPoint(120, 30, 0)) });
            layer.Root.Add(new Feature { Name = "外", Geometry = new PointGeometry(new GeoPoint(120.01, 30, 0)) });
            var form = ShowLoaded(layer, out XtraTabControl tabs);
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)tabs.SelectedTabPage.Controls[0]).MainView;

            var names = Enumerable.Range(0, view.RowCount).Select(i => Convert.ToString(view.GetRowCellValue(i, "Name"))).OrderBy(n => n).ToArray();

            Assert.Equal(new[] { "内", "外" }, names);
            form.Close();
        }
    }

    public class TreeMenuItemTests
    {
        [Fact]
        public void TheBatchAlongLineItemIsHiddenWhenNoNodeIsGivenOrFocused()
        {
            // The tree has no focused node, and the menu item is given no node.
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.TreeView).Returns(new Mock<GarneVex.Core.Interface.Control.TreeView.ITxTree>().Object);
            VelviVio.Instance._mainForm = main.Object;
            var action = new OnBatchFeatureAlongLineCtrlAction { ActionControl = new Mock<IControl>().Object };
            try
            {
                Assert.False(action.Visible());
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
            }
        }
    }

    public class PopUpContentTests
    {
        [Fact]
        public void ThePopUpPageReachesTheCloseCallOfItsContentAndNotTheFeatureOrItsAttachments()
        {
            var video = new GarneVex.Features.Class.PopupContent.SingleVideo(new Feature { Name = "v", Geometry = new PointGeometry(new GeoPoint(120, 30, 0)) }) { Video = "a.mp4" };
            Assert.NotNull(video.BubbleControl);
            var repository = video.bubbleBrowser.JavascriptObjectRepository;
            var bound = ((Dictionary<string, object>)repository.GetType().GetField("_objects", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(repository))["PopUpContent"];

            // What the page's script can call: the members of the object bound under the name it uses.
            Assert.Null(bound.GetType().GetMethod("ExportFile"));
            Assert.Null(bound.GetType().GetProperty("Fture"));
            bound.GetType().GetMethod("clearVideo").Invoke(bound, null);
            Assert.Equal("", video.Video);
        }
    }
}
