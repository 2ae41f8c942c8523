using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Buried;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.CtrlActions;
using GarneVex.Features.Forms;
using Moq;
using Xunit;
using Path = System.IO.Path;

namespace FeaturesG.Tests
{
    public class KmlSaveTests
    {
        [Fact]
        public void AFolderOfALineAndAPointSavedAsKmlOrKmzComesBackWithItsNamesAndPositions()
        {
            var folder = new FeatureGroup { Name = "标绘" };
            // A feature added to a folder shows above those already in it: 道路, then 井.
            folder.Add(new Feature { Name = "井", Show = false, Geometry = new PointGeometry(new GeoPoint(120.5, 30.6, 7)) });
            folder.Add(new Feature { Name = "道路", Description = "主路", Geometry = new PolylineGeometry(new[] { new GeoPoint(120.1, 30.2, 5), new GeoPoint(120.3, 30.4, 6) }) });
            foreach (string extension in new[] { ".kml", ".kmz" })
            {
                string path = Path.Combine(Path.GetTempPath(), "kmlsave_" + Guid.NewGuid().ToString("N") + extension);
                try
                {
                    // 文件夹另存为 writes the folder's features through the progress window's save.
                    Assert.True(new FormSaveAsProgress(folder, new FeatureLayer(), path).SaveAs());

                    using (var layer = new FeatureLayer(path))
                    {
                        Feature[] back = layer.Root.ToArray();
                        Assert.Equal(new[] { "道路", "井" }, back.Select(f => f.Name));
                        Assert.Equal("主路", back[0].Description);
                        GeoPoint[] line = ((PolylineGeometry)back[0].Geometry).Positions;
                        Assert.Equal(new[] { 120.1, 30.2, 5, 120.3, 30.4, 6 }, line.SelectMany(p => new[] { p.Longitude, p.Latitude, p.Height }));
                        GeoPoint point = ((PointGeometry)back[1].Geometry).Position.GetValue();
                        Assert.Equal(new[] { 120.5, 30.6, 7 }, new[] { point.Longitude, point.Latitude, point.Height });
                        Assert.False(back[1].Show);
                    }
                }
                finally
                {
                    File.Delete(path);
                }
            }
        }

        [Fact]
        public void AFeatureLayerNodeOffersFolderSaveAsAndItsRunWritesTheLayersFeaturesToKml()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns((TxSceneControl)null);
            VelviVio.Instance._mainForm = main.Object;
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            VelviVio.Instance._logManager = logManager.Object;
            IBuried buried = VelviVio.Instance.BuriedMgr;
            VelviVio.Instance.BuriedMgr = new Mock<IBuried>().Object;
            string path = Path.Combine(Path.GetTempPath(), "kmlsave_" + Guid.NewGuid().ToString("N") + ".kml");
            var source = new FeatureLayer();
            var pits = new FeatureGroup { Name = "坑" };
            pits.Add(new Feature { Name = "坑1", Geometry = new PolygonGeometry(new PolygonHierarchy { Positions = new[] { new GeoPoint(120, 30, 0), new GeoPoint(120.01, 30, 0), new GeoPoint(120.01, 30.01, 0) } }) });
            source.Root.Add(pits);
            source.Root.Add(new Feature { Name = "线", Geometry = new PolylineGeometry(new[] { new GeoPoint(121, 31, 0), new GeoPoint(121.1, 31, 0) }) });
            var node = new TxFeatureLayer { TxLayer = source };
            var control = new Mock<IControl>();
            control.Setup(c => c.data).Returns(node);
            control.Setup(c => c.args).Returns("kml/kmz");
            var action = new OnFeatureFloderSaveAsCtrlAction { ActionControl = control.Object };
            var answer = new Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                // The file dialog is given the path and saved, the KML warning is answered OK; the progress window closes itself.
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (box != null && box.GetType().Name == "DialogForm")
                {
                    object dialog = Field(box, box.GetType(), "owner");
                    ((ComboBox)Field(dialog, typeof(FileDialog), "fileNameComboBox")).Text = path;
                    ((Button)Field(dialog, typeof(FileDialog), "openSaveButton")).PerformClick();
                }
                else if (box != null && box.Text == "提示")
                    box.DialogResult = DialogResult.OK;
            };
            try
            {
                Assert.True(action.Visible());
                answer.Start();
                action.Run(node);
                answer.Stop();

                using (var saved = new FeatureLayer(path))
                {
                    Assert.Equal(new[] { "线", "坑" }, saved.Root.Select(f => f.Name));
                    var folder = (FeatureGroup)saved.Root.Single(f => f.Name == "坑");
                    Assert.Equal(3, ((PolygonGeometry)folder.Single().Geometry).Hierarchy.Positions.Length);
                    Assert.Equal(121.1, ((PolylineGeometry)saved.Root.Single(f => f.Name == "线").Geometry).Positions[1].Longitude);
                }
            }
            finally
            {
                answer.Dispose();
                VelviVio.Instance._mainForm = null;
                VelviVio.Instance.BuriedMgr = buried;
                File.Delete(path);
            }
        }

        [Fact]
        public void BatchStyleOkWritesTheLayersFileWithTheNewLineWidth()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns((TxSceneControl)null);
            VelviVio.Instance._mainForm = main.Object;
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            VelviVio.Instance._logManager = logManager.Object;
            IBuried buried = VelviVio.Instance.BuriedMgr;
            VelviVio.Instance.BuriedMgr = new Mock<IBuried>().Object;
            string path = Path.Combine(Path.GetTempPath(), "kmlsave_" + Guid.NewGuid().ToString("N") + ".tpkg");
            var line = new Feature { Name = "线", Style = new PolylineStyle { LineSymbol = new LineSymbol { Width = 1 } }, Geometry = new PolylineGeometry(new[] { new GeoPoint(121, 31, 0), new GeoPoint(121.1, 31, 0) }) };
            var layer = new FeatureLayer();
            layer.Root.Add(line);
            Assert.True(layer.SaveAs(path));
            var node = new TxFeatureLayer { TxLayer = layer };
            node.TxNodes.Add(new TxFeature(line) { ParentNode = node, TxLayer = layer });
            try
            {
                new OnBatchFeatureAttributeCtrlAction().Run(node);
                var form = Application.OpenForms.OfType<FrmBatchFeaturesInfo>().Single();
                // The 线 tab's width box sets the width on the features; 确定 then keeps it.
                ((PolylineStyle)line.Style).LineSymbol.Width = 4;
                ((IButtonControl)Field(form, typeof(FrmBatchFeaturesInfo), "btnOk")).PerformClick();

                using (var saved = new FeatureLayer(path))
                    Assert.Equal(4, ((PolylineStyle)saved.Root.Single().Style).LineSymbol.Width);
            }
            finally
            {
                foreach (Form form in Application.OpenForms.OfType<FrmBatchFeaturesInfo>().ToList())
                    form.Dispose();
                VelviVio.Instance._mainForm = null;
                VelviVio.Instance.BuriedMgr = buried;
                File.Delete(path);
            }
        }

        private static object Field(object target, Type type, string name)
        {
            return type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }
    }
}
