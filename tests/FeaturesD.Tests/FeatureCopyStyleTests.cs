using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Core.Interface;
using DalnoLin.Core.Scene.FeatureAnalysis;
using DalnoLin.Feature.Class.PopupContent.Class;
using DalnoLin.Feature.Forms;
using DalnoLin.Feature.UserControl.AdvancedStyle;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using Moq;
using Xunit;

namespace FeaturesD.Tests
{
    /// <summary>A feature's window: a cancelled edit is not kept and a confirmed 高级样式 is; 要素另存为 leaves the feature of the layer as it was.</summary>
    public class FeatureCopyStyleTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "FeaturesD.Tests", Guid.NewGuid().ToString("N"));
        private readonly SceneControl globe;
        private readonly DalnoLin.Frame._TreeViewList tree;

        public FeatureCopyStyleTests()
        {
            Directory.CreateDirectory(dir);
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            DalnoLin.Core.GarneVex.Instance._logManager = logManager.Object;
            globe = new SceneControl { Size = new Size(800, 600) };
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns(globe);
            // An offline user: the style page reads the shared template folder.
            main.Setup(m => m.Authority.UserLicense.Online).Returns((ILicenseInfo)null);
            var ribbon = new Mock<DalnoLin.Core.Interface.Control.Ribbon.IRibbonControl>();
            ribbon.As<IControl>().Setup(c => c.childControls).Returns(new System.Collections.Generic.List<IControl>());
            main.Setup(m => m.RibbonManager).Returns(ribbon.Object);
            tree = new DalnoLin.Frame._TreeViewList { GlobeControl = globe };
            IntPtr handle = tree.Handle;
            main.Setup(m => m.TreeView).Returns(tree);
            DalnoLin.Core.GarneVex.Instance._mainForm = main.Object;
            tree.RootLayerNode = globe.CreateHandle(new DalnoLin.Core.WorkSpace.LayerFolder { Caption = "root", DataPath = "root" }, tree)?.TreeListNode;
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            tree.Dispose();
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private GSOFeature AddToLayer(string file, GSOFeature feature)
        {
            ILayerHandle layer = globe.AddLayerToGlobe<LayerHandle>(Path.Combine(dir, file), true, (ITree)tree.RootLayerNode, false);
            layer.AddFeature(feature);
            layer.SaveLayer();
            return ((GSOLayer)layer.Data).GetAllFeatures().GetAllFeatures().Single();
        }

        /// <summary>A red line 1 wide in a saved layer, its window opened through 打开要素属性.</summary>
        private FrmFeatureSettings OpenLineWindow(out GSOFeature line)
        {
            var points = new GSOPoint3ds(new[] { new GSOPoint3d(116, 39, 0), new GSOPoint3d(116.01, 39, 0) });
            line = AddToLayer("lines.kml", new GSOFeature { Name = "线1", Geometry = new GSOGeoPolyline3D(points) { Style = new GSOSimpleLineStyle3D { LineWidth = 1, LineColor = Color.Red } } });
            var node = new Mock<ITreeNode> { DefaultValue = DefaultValue.Mock };
            node.Setup(n => n.LayerHandle.Data).Returns(line);
            var item = new Mock<IControl> { DefaultValue = DefaultValue.Mock };
            item.Setup(c => c.data).Returns(node.Object);
            var action = (ICtrlAction)Activator.CreateInstance(typeof(FrmFeatureSettings).Assembly.GetType("DalnoLin.Feature.CtrlActions.OnOpenFeatureInfoCtrlAction"), true);
            action.ActionControl = item.Object;
            action.Run();
            Application.DoEvents();
            return Application.OpenForms.OfType<FrmFeatureSettings>().Single();
        }

        /// <summary>The line's window (<see cref="OpenLineWindow"/>) with its 高级样式 window opened; returns that window's line page.</summary>
        private DalnoLin.Feature.UserControls.CtrlPolylineAdvancedStylePage OpenAdvancedLinePage(out FrmFeatureSettings window, out GSOFeature line, out FormFeatureAdvancedStyle advanced)
        {
            window = OpenLineWindow(out line);
            Field<IButtonControl>(window, "btnAdvanceStyle").PerformClick();
            Application.DoEvents();
            advanced = Application.OpenForms.OfType<FormFeatureAdvancedStyle>().Single();
            return Find<DalnoLin.Feature.UserControls.CtrlPolylineAdvancedStylePage>(advanced);
        }

        /// <summary>打开要素属性 on a line, 线宽 1 → 5 in its 样式 page, then 取消: the line is 1 wide again, and so in its saved layer.</summary>
        [Fact]
        public void ACancelledLineWidthIsNotKept()
        {
            FrmFeatureSettings window = OpenLineWindow(out GSOFeature line);
            PolylineQuickSettingStylePnl panel = Find<PolylineQuickSettingStylePnl>(window);
            Field<DevExpress.XtraEditors.SpinEdit>(panel, "spinEditLineWidth").Value = 5;
            Assert.Equal(5, ((GSOSimpleLineStyle3D)line.Geometry.Style).LineWidth);

            Field<IButtonControl>(window, "buttonCancel").PerformClick();
            Application.DoEvents();
            line.Layer.Dataset.Save();

            Assert.Equal(1, ((GSOSimpleLineStyle3D)line.Geometry.Style).LineWidth);
            Assert.Equal(1, ((GSOSimpleLineStyle3D)new GSODataManager().ReadFeatureData(line.Layer.Name)[0].Geometry.Style).LineWidth);
        }

        /// <summary>打开要素属性 on a line, 高级样式 ▸ 样式: 虚线, 线宽 3 and blue together ▸ 确定: the line and the window's panel keep all three, and the window's 确定 saves them.</summary>
        [Fact]
        public void AdvancedLineStyleChangesAreAllKept()
        {
            DalnoLin.Feature.UserControls.CtrlPolylineAdvancedStylePage page = OpenAdvancedLinePage(out FrmFeatureSettings window, out GSOFeature line, out FormFeatureAdvancedStyle advanced);
            Field<DevExpress.XtraEditors.ComboBoxEdit>(page, "cbxLineType").EditValue = "虚线";
            Field<DevExpress.XtraEditors.SpinEdit>(page, "spinLIneWidthEdit").Value = 3;
            Field<DalnoLin.Feature.UserControl.CustomColorPickControl>(page, "colorLinePickEdit").EditValue = Color.Blue;

            Field<IButtonControl>(advanced, "btnOk").PerformClick();
            Application.DoEvents();

            var style = (GSOSimpleLineStyle3D)line.Geometry.Style;
            Assert.Equal(new object[] { EnumLineType.dash, 3.0, Color.Blue.ToArgb() }, new object[] { style.LineType, style.LineWidth, style.LineColor.ToArgb() });
            PolylineQuickSettingStylePnl panel = Find<PolylineQuickSettingStylePnl>(window);
            Assert.Equal(new object[] { "虚线", 3m, Color.Blue.ToArgb() }, new object[] { Field<DevExpress.XtraEditors.ComboBoxEdit>(panel, "cbxLineType").EditValue, Field<DevExpress.XtraEditors.SpinEdit>(panel, "spinEditLineWidth").Value, ((Color)Field<DevExpress.XtraEditors.ColorPickEdit>(panel, "colorLinePickEdit").EditValue).ToArgb() });

            Field<IButtonControl>(window, "buttonOk").PerformClick();
            for (DateTime end = DateTime.Now.AddSeconds(10); Application.OpenForms.OfType<FrmFeatureSettings>().Any() && DateTime.Now < end; System.Threading.Thread.Sleep(10))
                Application.DoEvents();
            var saved = (GSOSimpleLineStyle3D)new GSODataManager().ReadFeatureData(line.Layer.Name)[0].Geometry.Style;
            Assert.Equal(new object[] { EnumLineType.dash, 3.0, Color.Blue.ToArgb() }, new object[] { saved.LineType, saved.LineWidth, saved.LineColor.ToArgb() });
        }

        /// <summary>打开要素属性 on a line, 高级样式 ▸ 样式: the 透明度 box emptied, then 50 typed: the line is half see-through.</summary>
        [Fact]
        public void AnEmptiedOpacityBoxTakesTheNextNumber()
        {
            DalnoLin.Feature.UserControls.CtrlPolylineAdvancedStylePage page = OpenAdvancedLinePage(out FrmFeatureSettings window, out GSOFeature line, out FormFeatureAdvancedStyle advanced);
            var opacity = Field<DevExpress.XtraEditors.TextEdit>(Field<DalnoLin.Feature.UserControl.CustomColorPickControl>(page, "colorLinePickEdit"), "txtTransparency");

            opacity.Text = "";
            opacity.Text = "50";

            Assert.Equal(127, ((GSOSimpleLineStyle3D)line.Geometry.Style).LineColor.A);
        }

        /// <summary>打开要素属性 on a line, 高级样式 ▸ 拉伸 built on an extrusion of 30 m in red; the extrusion then set to 50 m in blue and the page built again: the line keeps 50 m in blue.</summary>
        [Fact]
        public void ARebuiltStretchPageKeepsTheNewExtrusion()
        {
            OpenAdvancedLinePage(out FrmFeatureSettings window, out GSOFeature line, out FormFeatureAdvancedStyle advanced);
            var page = Find<DalnoLin.Feature.UserControls.CtrlPolylineStretchStylePage>(advanced);
            GSOGeometry geometry = Field<GSOGeometry>(page, "m_Geometry");
            GSOExtrudeStyle Extrusion(double height, Color color) => new GSOExtrudeStyle
            {
                ExtrudeType = EnumExtrudeType.ExtrudeToValue, ExtrudeValue = height, BodyPartVisible = true,
                BodyStyle = new GSOSimplePolygonStyle3D { FillColor = color, OutlineStyle = new GSOSimpleLineStyle3D() }, TailStyle = new GSOSimpleLineStyle3D(),
            };
            geometry.ExtrudeStyle = Extrusion(30, Color.Red);
            page.Build();

            geometry.ExtrudeStyle = Extrusion(50, Color.Blue);
            page.Build();

            Assert.Equal(new object[] { 50.0, Color.Blue.ToArgb() }, new object[] { geometry.ExtrudeStyle.ExtrudeValue, ((GSOSimplePolygonStyle3D)geometry.ExtrudeStyle.BodyStyle).FillColor.ToArgb() });
        }

        /// <summary>打开要素属性 on a line, 空间信息: 插入节点 above the first row, then 删除节点 on the last row: the line loses its last vertex.</summary>
        [Fact]
        public void RemovingARowBelowAnInsertedRowRemovesItsOwnVertex()
        {
            FrmFeatureSettings window = OpenLineWindow(out GSOFeature line);
            DalnoLin.Feature.UserControls.CtrlSimpleLineSpaceInfo space = Find<DalnoLin.Feature.UserControls.CtrlSimpleLineSpaceInfo>(window);
            space.Build();
            var rows = Field<DevExpress.XtraGrid.Views.Grid.GridView>(space, "gridView1");
            MethodInfo insert = space.GetType().GetMethod("InsertNode_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo remove = space.GetType().GetMethod("RemoveNode_Click", BindingFlags.Instance | BindingFlags.NonPublic);

            rows.FocusedRowHandle = 0;
            insert.Invoke(space, new object[] { null, EventArgs.Empty });
            rows.FocusedRowHandle = 2;
            remove.Invoke(space, new object[] { null, EventArgs.Empty });

            Assert.Equal(new[] { 116.0 }, ((GSOGeoPolyline3D)line.Geometry)[0].ToArray().Select(p => Math.Round(p.X, 6)));
        }

        /// <summary>打开要素属性 on a line on a Gauss-Krüger project system of central meridian 117°, 空间信息 in 工程坐标: 500000 typed as the first row's X moves that vertex to easting 500000 (longitude 117°) on its northing.</summary>
        [Fact]
        public void AnEastingTypedIntoTheSpaceInfoMovesTheVertexThere()
        {
            string grid = "+proj=tmerc +lat_0=0 +lon_0=117 +k=1 +x_0=500000 +y_0=0 +ellps=GRS80 +units=m +no_defs";
            Mock.Get(DalnoLin.Core.GarneVex.Instance.MainForm.WorkSpaceMgr).Setup(w => w.CurrentCoordinateInfo).Returns(new DalnoLin.DataProcessingBuilder.CoordinateSystem.CoordinateInfo
            {
                Project = new DalnoLin.DataProcessingBuilder.CoordinateSystem.Project { Param = grid },
                EllipsoidTransParam = new DalnoLin.DataProcessingBuilder.CoordinateSystem.EllipsoidTransParam(),
            });
            FrmFeatureSettings window = OpenLineWindow(out GSOFeature line);
            DalnoLin.Feature.UserControls.CtrlSimpleLineSpaceInfo space = Find<DalnoLin.Feature.UserControls.CtrlSimpleLineSpaceInfo>(window);
            space.Build();
            Field<DevExpress.XtraEditors.ComboBoxEdit>(space, "cmblatlonType").SelectedIndex = 3;
            var rows = Field<DevExpress.XtraGrid.Views.Grid.GridView>(space, "gridView1");

            rows.SetRowCellValue(0, rows.Columns[1], "500000");

            GSOGeoTransform.GeodeticToProjected(new GSOPoint3d(116, 39, 0), grid, out GSOPoint3d before);
            GSOGeoTransform.GeodeticToProjected(((GSOGeoPolyline3D)line.Geometry)[0][0], grid, out GSOPoint3d after);
            Assert.Equal(new[] { 500000, Math.Round(before.Y, 3) }, new[] { Math.Round(after.X, 3), Math.Round(after.Y, 3) });
        }

        /// <summary>打开要素属性 on a line whose attachment folder lines_Resc cannot be made (a file has that name), then 确定: the save fails and the window stays open.</summary>
        [Fact]
        public void AFailedSaveLeavesTheWindowOpen()
        {
            FrmFeatureSettings window = OpenLineWindow(out GSOFeature line);
            File.WriteAllText(Path.Combine(dir, "lines_Resc"), "");

            Field<IButtonControl>(window, "buttonOk").PerformClick();
            for (DateTime end = DateTime.Now.AddSeconds(10); !window.Enabled && DateTime.Now < end; System.Threading.Thread.Sleep(10))
                Application.DoEvents();
            for (int i = 0; i < 20; i++, System.Threading.Thread.Sleep(10))
                Application.DoEvents();

            Assert.True(window.Enabled);
            Assert.Contains(window, Application.OpenForms.OfType<FrmFeatureSettings>());
            Assert.NotEqual(DialogResult.OK, window.DialogResult);
        }

        /// <summary>要素另存为 of a marker to .kml and to .kmz: each export read back shows its own icon, and the marker of the layer still shows its own icon.</summary>
        [Fact]
        public void SavingAMarkerAsKmlAndKmzLeavesTheLiveIconPath()
        {
            string icon = Path.Combine(dir, "pin.png");
            using (var bitmap = new Bitmap(4, 4))
                bitmap.Save(icon);
            var marker = new GSOGeoMarker { Position = new GSOPoint3d(116, 39, 0), Style = new GSOMarkerStyle3D { IconPath = icon, TextStyle = new GSOTextStyle() } };
            GSOFeature live = AddToLayer("markers.kml", new GSOFeature { Name = "地标1", Geometry = marker });
            string export = Path.Combine(dir, "out", "地标1.kml");
            Directory.CreateDirectory(Path.GetDirectoryName(export));

            FeatureMethEx.SaveAs(live, export);

            Assert.Equal(icon, ((GSOMarkerStyle3D)live.Geometry.Style).IconPath);
            string exported = ((GSOMarkerStyle3D)new GSODataManager().ReadFeatureData(export)[0].Geometry.Style).IconPath;
            Assert.NotEqual(icon, exported);
            Assert.True(File.Exists(exported), exported);

            string kmz = Path.Combine(dir, "out", "地标1.kmz");
            FeatureMethEx.SaveAsKmz(live, kmz, null);

            Assert.Equal(icon, ((GSOMarkerStyle3D)live.Geometry.Style).IconPath);
            exported = ((GSOMarkerStyle3D)new GSODataManager().ReadFeatureData(kmz)[0].Geometry.Style).IconPath;
            Assert.True(File.Exists(exported), exported);
        }

        /// <summary>要素另存为 .kmz of a marker whose 标注内容 has been read (its html parsed): the .kmz is still written.</summary>
        [Fact]
        public void SavingAsKmzAfterReadingTheBubbleWritesTheKmz()
        {
            string icon = Path.Combine(dir, "pin.png");
            using (var bitmap = new Bitmap(4, 4))
                bitmap.Save(icon);
            var marker = new GSOGeoMarker { Position = new GSOPoint3d(116, 39, 0), Style = new GSOMarkerStyle3D { IconPath = icon, TextStyle = new GSOTextStyle() } };
            GSOFeature live = AddToLayer("markers.kml", new GSOFeature { Name = "地标1", Geometry = marker, Description = "<p>说明</p>" });
            // The plug-in's start makes the core know the pop-up contents; reading the bubble parses its html.
            PopUpContentFactory.Register();
            Assert.Equal("HtmlContent", PopUpContentFactory.GetDescriptionParams(live).Identificatiom);

            string kmz = Path.Combine(dir, "地标1.kmz");
            FeatureMethEx.SaveAsKmz(live, kmz, null);

            Assert.Equal("地标1", new GSODataManager().ReadFeatureData(kmz)[0].Name);
        }

        private static T Find<T>(Control parent) where T : Control =>
            parent.Controls.Cast<Control>().Select(c => c as T ?? Find<T>(c)).FirstOrDefault(c => c != null);

        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }
}
