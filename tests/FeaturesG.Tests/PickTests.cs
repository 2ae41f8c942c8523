using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Features.CtrlActions;
using Moq;
using Xunit;

namespace FeaturesG.Tests
{
    public class PickTests
    {
        [Fact]
        public void AClickOnALineInTheSelectModePicksThatLineAndAClickOnEmptyGroundPicksNothing()
        {
            var line = new Feature { Geometry = new PolylineGeometry(new[] { new GeoPoint(120.0, 30.0, 0.0), new GeoPoint(120.0, 30.01, 0.0) }) };
            TxSceneControl globe = GlobeShowing(line);
            try
            {
                var picks = new List<MouseActionEventArgs>();
                globe.SetAction(EnumMouseAction.SelectObject, a => { lock (picks) picks.Add(a); });
                // The line runs from the view centre (400,300) about 58 pixels up; the first click is 2 pixels beside it.
                Raise(globe, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 402, 270, 0));
                WaitFor(() => picks.Count == 1);
                Raise(globe, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 600, 300, 0));
                WaitFor(() => picks.Count == 2);

                Assert.Equal(2, picks.Count);
                Assert.Same(line, picks[0].Feature);
                Assert.Null(picks[1].Feature);
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
            }
        }

        [Fact]
        public void ABoxDraggedOverTwoFeaturesWithBoxSelectSelectsThoseTwoOnly()
        {
            var line = new Feature { Geometry = new PolylineGeometry(new[] { new GeoPoint(120.0, 30.0, 0.0), new GeoPoint(120.0, 30.01, 0.0) }) };
            var point = new Feature { Geometry = new PointGeometry(new GeoPoint(120.001, 30.0, 0.0)) };
            var far = new Feature { Geometry = new PointGeometry(new GeoPoint(120.05, 30.0, 0.0)) };
            TxSceneControl globe = GlobeShowing(line, point, far);
            try
            {
                new OnBoxSelectFeaturesCtrlAction().Run();
                // Pressed above left of the view centre, dragged and released below right of it, short of the far point.
                Raise(globe, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 350, 200, 0));
                Raise(globe, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 420, 280, 0));
                Raise(globe, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 450, 320, 0));
                WaitFor(() => globe.HasBoxSelection);

                Assert.True(line.Highlight);
                Assert.True(point.Highlight);
                Assert.False(far.Highlight);
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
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

        private static void WaitFor(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 5000)
                Thread.Sleep(20);
        }

        private static void Raise(Control control, string method, MouseEventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }
    }
}
