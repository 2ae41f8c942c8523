using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Buried;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.CtrlActions;
using GarneVex.Features.Forms;
using Moq;
using Xunit;

namespace FeaturesG.Tests
{
    public class PickOrderTests
    {
        [Fact]
        public void MakingAStrokeLineAClickOnALineInsideAnAreaMakesThatLinesStrokeLine()
        {
            // Seen from 10 km straight above 120E 30N on an 800x600 view, the area is about 116 pixels
            // square round the view centre (400,300) and the line crosses it from west to east through the centre.
            var area = new Feature { Name = "面", Geometry = new PolygonGeometry(new PolygonHierarchy { Positions = new[] { new GeoPoint(119.99, 29.99, 0.0), new GeoPoint(120.01, 29.99, 0.0), new GeoPoint(120.01, 30.01, 0.0), new GeoPoint(119.99, 30.01, 0.0) } }) };
            var line = new Feature { Name = "线", Style = new PolylineStyle { LineSymbol = new LineSymbol { Width = 3 } }, Geometry = new PolylineGeometry(new[] { new GeoPoint(119.98, 30.0, 0.0), new GeoPoint(120.02, 30.0, 0.0) }) };
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            var globe = new TxSceneControl { Size = new System.Drawing.Size(800, 600) };
            // The globe stands in the main window, which runs the pick's work on the window's thread, as in the program.
            var window = new Form { ClientSize = globe.Size, Controls = { globe } };
            window.Show();
            main.Setup(m => m.InvokeTask(It.IsAny<Action>())).Callback<Action>(a => window.Invoke(a));
            main.Setup(m => m.GlobeControl).Returns(globe);
            VelviVio.Instance._mainForm = main.Object;
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            VelviVio.Instance._logManager = logManager.Object;
            IBuried buried = VelviVio.Instance.BuriedMgr;
            VelviVio.Instance.BuriedMgr = new Mock<IBuried>().Object;
            Mouse.RegisterAcion();
            globe.GlobeManipulator.FlyTo(new Viewpoint(string.Empty, new GeoPoint(120.0, 30.0, 0.0), 0.0, -90.0, 10000.0));
            var layer = new FeatureLayer { Name = "标绘" };
            layer.Root.Add(line);
            layer.Root.Add(area);
            globe.Scene.Layers.Add(layer);
            // The layer is the tree's favourites node, which is also the layer that new features go to.
            var tree = Mock.Get(main.Object.TreeView);
            var node = new TxFeatureLayer { TxLayer = layer, TreeList = tree.Object };
            node.TxNodes.Add(new TxFeature(line) { ParentNode = node, TxLayer = layer });
            node.TxNodes.Add(new TxFeature(area) { ParentNode = node, TxLayer = layer });
            tree.Setup(t => t.Favorites).Returns(node);
            tree.Setup(t => t.LayerGroup).Returns(new TxLayerGroup());
            tree.Setup(t => t.DestLayerNode).Returns(node);
            try
            {
                new OnSelectLineToSrokeLineCtrlAction().Run();
                // On the line 30 pixels right of the view centre, inside the area.
                Raise(globe, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 430, 300, 0));
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (!Application.OpenForms.OfType<FrmFeatureEdit>().Any() && watch.ElapsedMilliseconds < 5000)
                    Application.DoEvents();

                Feature stroke = layer.Root.Cast<Feature>().Single(f => f != line && f != area);
                Assert.Equal(TxFeatureKind.StrokeLineKind, stroke.GetUserDefineInfo().FeatureKind);
                Assert.Equal(((PolylineGeometry)line.Geometry).Positions, ((PolylineGeometry)stroke.Geometry).Positions);
            }
            finally
            {
                // The stroke line's window is closed as 确定 closes it, so the program lets go of it (a later test opens its own).
                foreach (FrmFeatureEdit edit in Application.OpenForms.OfType<FrmFeatureEdit>().ToList())
                {
                    edit.DialogResult = DialogResult.OK;
                    edit.Close();
                }
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    form.Dispose();
                VelviVio.Instance._mainForm = null;
                VelviVio.Instance.BuriedMgr = buried;
            }
        }

        private static void Raise(Control control, string method, MouseEventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }
    }
}
