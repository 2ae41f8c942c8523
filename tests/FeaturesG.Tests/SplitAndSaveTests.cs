using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.CtrlActions;
using Moq;
using Xunit;

namespace FeaturesG.Tests
{
    public class SplitAndSaveTests
    {
        /// <summary>What the main window's Invoke does with a call; the split test holds the calls until the click is over, as the window's thread does.</summary>
        private Action<Action> invokeTask = a => a();
        private readonly BlockingCollection<Action> invoked = new BlockingCollection<Action>();
        private TxSceneControl globe;
        private FeatureLayer layer;
        private string path;

        [Fact]
        public void SplittingALineAClickOnItsThirdVertexGivesALineOfThreeVerticesAndOneOfTwo()
        {
            TxFeature node = LineNode(400, 300, 400, 250, 450, 250, 450, 300);
            var parent = new Mock<ITxNode>();
            var parts = new List<Feature>();
            parent.Setup(p => p.AddFeature(It.IsAny<Feature>(), false, true)).Callback<Feature, bool, bool>((f, o, a) => parts.Add(f));
            node.ParentNode = parent.Object;
            invokeTask = invoked.Add;
            string told = null;
            // A failure is told in a message box; it is noted and closed so the test goes on.
            var closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f => { told = f.Text; f.Close(); });
            closer.Start();
            try
            {
                new OnPolylineSplitCtrlAction().Run(node);
                Click(450, 250);
                // The pick's result comes back through the window's queue; what is queued is run in turn, as the window does.
                while (parts.Count == 0 && told == null && invoked.TryTake(out Action queued, 30000))
                    queued();

                Assert.Null(told);
                Assert.Equal(new[] { 3, 2 }, parts.Select(f => ((PolylineGeometry)f.Geometry).Positions.Length));
            }
            finally
            {
                closer.Dispose();
                Reset();
            }
        }

        [Fact]
        public void DeletingLineVerticesAClickOnAVertexWritesTheShorterLineToTheLayersFile()
        {
            TxFeature node = LineNode(400, 300, 400, 250, 450, 250);
            try
            {
                new OnSelectLineToDeleteNodeCtrlAction().Run(node);
                Click(400, 250);

                Assert.Equal(2, SavedPositions().Length);
            }
            finally
            {
                Reset();
            }
        }

        [Fact]
        public void ReversingALineWritesTheReversedLineToTheLayersFile()
        {
            TxFeature node = LineNode(400, 300, 400, 250, 450, 250);
            GeoPoint[] before = ((PolylineGeometry)node.Fture.Geometry).Positions.ToArray();
            try
            {
                new OnPolylineReverseCtrlAction().Run(node);

                Assert.Equal(Enumerable.Reverse(before), SavedPositions());
            }
            finally
            {
                Reset();
            }
        }

        [Fact]
        public void EditingALineInTheSceneWritesTheDraggedVertexToTheLayersFileWhenTheEditEnds()
        {
            TxFeature node = LineNode(400, 300, 400, 250, 450, 250);
            try
            {
                new OnSelectedFeatureEditCtrlAction().Run(node);
                var to = (GeoPoint)globe.Scene.PickPosition(300, 200, false);
                Raise(globe, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 400, 250, 0));
                Raise(globe, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 300, 200, 0));
                // ESC ends the edit.
                globe.SetDefaultCur();

                Assert.Equal(to, SavedPositions()[1]);
            }
            finally
            {
                Reset();
            }
        }

        [Fact]
        public void DrawingARouteForAPointWritesThePointOnItsRouteToTheLayersFile()
        {
            TxFeature node = Node(new PointGeometry((GeoPoint)PickPosition(400, 300)), new PointStyle());
            try
            {
                new OnFeatureAlongLineMotionCtrlAction().Run(node);
                Raise(globe, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 300, 300, 0));
                Raise(globe, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 300, 200, 0));
                Raise(globe, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 300, 200, 0));
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (!(SavedPosition() is AlongRoutePositionProperty) && watch.ElapsedMilliseconds < 5000)
                    System.Threading.Thread.Sleep(20);

                Assert.IsType<AlongRoutePositionProperty>(SavedPosition());
            }
            finally
            {
                Reset();
            }
        }

        /// <summary>A line through the screen points of the view, in a layer saved to its file, and its tree node.</summary>
        private TxFeature LineNode(params int[] xy)
        {
            Globe();
            return Node(new PolylineGeometry(Enumerable.Range(0, xy.Length / 2).Select(i => (GeoPoint)PickPosition(xy[2 * i], xy[2 * i + 1])).ToArray()), new PolylineStyle());
        }

        private TxFeature Node(Geometry geometry, Style style)
        {
            Globe();
            var feature = new Feature { Name = "要素", Geometry = geometry, Style = style };
            layer.Root.Add(feature);
            Assert.True(layer.SaveAs(path));
            return new TxFeature(feature) { TxLayer = layer };
        }

        private object PickPosition(int x, int y)
        {
            Globe();
            return globe.Scene.PickPosition(x, y, false);
        }

        /// <summary>A globe control of the main window, 800x600, looking straight down on 120E 30N from 10 km, with a feature layer that has a file.</summary>
        private void Globe()
        {
            if (globe != null)
                return;
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.InvokeTask(It.IsAny<Action>())).Callback<Action>(a => invokeTask(a));
            main.Setup(m => m.BeginInvokeTask(It.IsAny<Action>())).Callback<Action>(a => a());
            globe = new TxSceneControl { Size = new System.Drawing.Size(800, 600) };
            main.Setup(m => m.GlobeControl).Returns(globe);
            VelviVio.Instance._mainForm = main.Object;
            Mouse.RegisterAcion();
            globe.GlobeManipulator.FlyTo(new Viewpoint(string.Empty, new GeoPoint(120.0, 30.0, 0.0), 0.0, -90.0, 10000.0));
            layer = new FeatureLayer();
            globe.Scene.Layers.Add(layer);
            path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "splitsave_" + Guid.NewGuid().ToString("N") + ".tpkg");
        }

        private GeoPoint[] SavedPositions()
        {
            using (var saved = new FeatureLayer(path))
                return ((PolylineGeometry)saved.Root.Single().Geometry).Positions;
        }

        private PositionProperty SavedPosition()
        {
            using (var saved = new FeatureLayer(path))
                return (saved.Root.SingleOrDefault()?.Geometry as PointGeometry)?.Position;
        }

        /// <summary>The engine's editors are shared by every view: the next test finds them as the program leaves them at start.</summary>
        private void Reset()
        {
            globe.PolylineEditor.StopEditing(true);
            VelviVio.Instance._mainForm = null;
            File.Delete(path);
        }

        /// <summary>A click as the window gives it: press, click, release.</summary>
        private void Click(int x, int y)
        {
            Raise(globe, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Raise(globe, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Raise(globe, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        private static void Raise(Control control, string method, MouseEventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }
    }
}
