using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.CtrlActions;
using Moq;
using Xunit;

namespace FeaturesG.Tests
{
    public class ClickJobsGTests
    {
        // Seen from 10 km straight above 120E 30N on an 800x600 view, the line runs from the view centre
        // (400,300) up to (400,242) and right to about (450,242).
        private static readonly GeoPoint[] Corner = { new GeoPoint(120.0, 30.0, 0.0), new GeoPoint(120.0, 30.01, 0.0), new GeoPoint(120.01, 30.01, 0.0) };

        [Fact]
        public void DeletingLineVerticesAClickOnTheCornerTakesItOut()
        {
            var line = new Feature { Geometry = new PolylineGeometry(Corner) };
            TxSceneControl globe = GlobeShowing(line);
            try
            {
                new OnSelectLineToDeleteNodeCtrlAction().Run(new TxFeature(line));
                Click(globe, 400, 242);

                Assert.Equal(new[] { Corner[0], Corner[2] }, ((PolylineGeometry)line.Geometry).Positions);
            }
            finally
            {
                Reset(globe);
            }
        }

        [Fact]
        public void MovingALineADragCarriesTheWholeLineByTheDraggedGroundDistance()
        {
            var line = new Feature { Geometry = new PolylineGeometry(Corner) };
            TxSceneControl globe = GlobeShowing(line);
            try
            {
                new OnMovePolylineCtrlAction().Run(new TxFeature(line));
                var from = (GeoPoint)globe.Scene.PickPosition(410, 270, false);
                var to = (GeoPoint)globe.Scene.PickPosition(470, 330, false);
                Raise(globe, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 410, 270, 0));
                Raise(globe, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 470, 330, 0));

                GeoPoint[] moved = ((PolylineGeometry)line.Geometry).Positions;
                for (int i = 0; i < Corner.Length; i++)
                {
                    Assert.Equal(Corner[i].Longitude + to.Longitude - from.Longitude, moved[i].Longitude, 9);
                    Assert.Equal(Corner[i].Latitude + to.Latitude - from.Latitude, moved[i].Latitude, 9);
                }
                Assert.Equal(EnumMouseAction.DefaultMouse, globe.CurrentAction.MouseAction);
            }
            finally
            {
                Reset(globe);
            }
        }

        [Fact]
        public void EditingAFeatureInTheSceneADragFromAVertexPutsThatVertexWhereItIsReleased()
        {
            var line = new Feature { Geometry = new PolylineGeometry(Corner) };
            TxSceneControl globe = GlobeShowing(line);
            try
            {
                // The user has deleted vertices before and left that (ESC): a drag no longer deletes.
                new OnSelectLineToDeleteNodeCtrlAction().Run(new TxFeature(line));
                globe.SetDefaultCur();
                new OnSelectedFeatureEditCtrlAction().Run(new TxFeature(line));
                var to = (GeoPoint)globe.Scene.PickPosition(300, 200, false);
                Raise(globe, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 400, 242, 0));
                Raise(globe, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 300, 200, 0));

                Assert.Equal(new[] { Corner[0], to, Corner[2] }, ((PolylineGeometry)line.Geometry).Positions);
            }
            finally
            {
                Reset(globe);
            }
        }

        [Fact]
        public void DrawingARouteForAFeatureWhileALineIsHeldForSceneEditingTheRouteIsTheDrawnPointsAndTheLineStays()
        {
            var line = new Feature { Geometry = new PolylineGeometry(Corner) };
            var point = new Feature { Geometry = new PointGeometry(Corner[0]) };
            TxSceneControl globe = GlobeShowing(line, point);
            try
            {
                new OnSelectedFeatureEditCtrlAction().Run(new TxFeature(line));
                new OnFeatureAlongLineMotionCtrlAction().Run(new TxFeature(point));
                Raise(globe, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 300, 300, 0));
                Raise(globe, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 300, 200, 0));
                Raise(globe, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 300, 200, 0));
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (!(((PointGeometry)point.Geometry).Position is AlongRoutePositionProperty) && watch.ElapsedMilliseconds < 5000)
                    System.Threading.Thread.Sleep(20);

                var route = ((PointGeometry)point.Geometry).Position as AlongRoutePositionProperty;
                Assert.Equal(new[] { globe.Scene.PickPosition(300, 300, false), globe.Scene.PickPosition(300, 200, false) }, route?.Route.Cast<ValueType>());
                Assert.Equal(Corner, ((PolylineGeometry)line.Geometry).Positions);
            }
            finally
            {
                Reset(globe);
            }
        }

        [Fact]
        public void DrawingARouteForAFeatureAPointerThatLandsOnTheHintPushesItOnSoTheClickReachesTheGlobe()
        {
            var point = new Feature { Geometry = new PointGeometry(Corner[0]) };
            TxSceneControl globe = GlobeShowing(point);
            try
            {
                new OnFeatureAlongLineMotionCtrlAction().Run(new TxFeature(point));
                Label hint = globe.Controls.OfType<Label>().Single(l => l.Text.Length > 0);
                Raise(globe, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 300, 300, 0));
                // A quick move puts the pointer 5 pixels into the hint, which sits 10 pixels beside where it was.
                var landing = new System.Drawing.Point(hint.Left + 5, hint.Top + 5);
                Raise(hint, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0));

                Assert.False(hint.Bounds.Contains(landing));
            }
            finally
            {
                Reset(globe);
            }
        }

        [Fact]
        public void PickingARouteLineForAModelAClickOnTheSkyAboveTheGlobeIsIgnored()
        {
            var point = new Feature { Geometry = new PointGeometry(Corner[0]) };
            TxSceneControl globe = GlobeShowing(point);
            // The action listens for Ctrl on the main window, so the main window here is a form.
            var window = new Mock<Form> { CallBase = true };
            var main = window.As<IFormMain>();
            main.DefaultValue = DefaultValue.Mock;
            main.Setup(m => m.GlobeControl).Returns(globe);
            VelviVio.Instance._mainForm = main.Object;
            // The whole globe in view, so the top of the view is sky.
            globe.GlobeManipulator.FlyTo(new Viewpoint(string.Empty, new GeoPoint(120.0, 30.0, 0.0), 0.0, -90.0, 20000000.0));
            try
            {
                var action = (ICtrlAction)Activator.CreateInstance(typeof(OnFeatureAlongLineMotionCtrlAction).Assembly.GetType("GarneVex.Features.CtrlActions.OnModelAlongLineMotionCtrlAction"), true);
                action.Run(new TxFeature(point));
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window.Object, new object[] { new KeyEventArgs(Keys.Control | Keys.ControlKey) });
                Assert.Null(globe.Scene.PickPosition(400, 0, true));

                Raise(globe, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 400, 0, 0));
            }
            finally
            {
                Reset(globe);
                window.Object.Dispose();
            }
        }

        /// <summary>A globe control of the main window, 800x600, looking straight down on 120E 30N from 10 km, with a feature layer of the features.</summary>
        private static TxSceneControl GlobeShowing(params Feature[] features)
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.InvokeTask(It.IsAny<Action>())).Callback<Action>(a => a());
            var globe = new TxSceneControl { Size = new System.Drawing.Size(800, 600) };
            main.Setup(m => m.GlobeControl).Returns(globe);
            VelviVio.Instance._mainForm = main.Object;
            Mouse.RegisterAcion();
            globe.GlobeManipulator.FlyTo(new Viewpoint(string.Empty, new GeoPoint(120.0, 30.0, 0.0), 0.0, -90.0, 10000.0));
            var layer = new FeatureLayer();
            foreach (Feature feature in features)
                layer.Root.Add(feature);
            globe.Scene.Layers.Add(layer);
            return globe;
        }

        /// <summary>The engine's editors are shared by every view: the next test finds them as the program leaves them at start.</summary>
        private static void Reset(TxSceneControl globe)
        {
            globe.PolylineEditor.StopEditing(true);
            VelviVio.Instance._mainForm = null;
        }

        private static void Click(Control control, int x, int y)
        {
            Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Raise(control, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        private static void Raise(Control control, string method, MouseEventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }
    }
}
