using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.CtrlActions;
using Moq;
using Xunit;
using Path = System.IO.Path;

namespace FeaturesG.Tests
{
    public class TryDrawingTests
    {
        [Fact]
        public void ClicksAndADoubleClickOnTheGlobeInTheLineModeEndInALineAtThoseGlobePositions()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.InvokeTask(It.IsAny<Action>())).Callback<Action>(a => a());
            var globe = new TxSceneControl { Size = new System.Drawing.Size(800, 600) };
            main.Setup(m => m.GlobeControl).Returns(globe);
            VelviVio.Instance._mainForm = main.Object;
            Mouse.RegisterAcion();
            try
            {
                globe.GlobeManipulator.FlyTo(new Viewpoint(string.Empty, new GeoPoint(120.0, 30.0, 0.0), 0.0, -90.0, 10000.0));
                MouseActionEventArgs drawn = null;
                globe.SetAction(EnumMouseAction.DrawPolyline, a => drawn = a);
                // The user clicks left of the centre, then double-clicks above the centre (the first click of a double click places its vertex).
                Raise(globe, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 300, 300, 0));
                Raise(globe, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 400, 200, 0));
                Raise(globe, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 400, 200, 0));
                var watch = Stopwatch.StartNew();
                while (drawn == null && watch.ElapsedMilliseconds < 5000)
                    Thread.Sleep(20);

                Assert.NotNull(drawn);
                GeoPoint[] positions = ((PolylineGeometry)drawn.Feature.Geometry).Positions;
                Assert.Equal(2, positions.Length);
                Assert.True(positions[0].Longitude < 120.0 && Math.Abs(positions[0].Latitude - 30.0) < 1e-9);
                Assert.True(positions[1].Latitude > 30.0 && Math.Abs(positions[1].Longitude - 120.0) < 1e-9);
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
            }
        }

        [Fact]
        public void APlacemarkClickedOnTheGlobeTakesTheShippedDefaultIcon()
        {
            Assert.Equal("点", KindOfAFeaturePlacedBy(new OnDrawMarkerCtrlAction(), ConfigPath.CurrentResourceDefaultIconPath));
        }

        [Fact]
        public void ALabelClickedOnTheGlobeTakesTheShippedDefaultLabelIcon()
        {
            Assert.Equal("标签", KindOfAFeaturePlacedBy(new OnDrawLabelCtrlAction(), ConfigPath.CurrentResourceDefaultLabelIconPath));
        }

        private static string RepoRoot([CallerFilePath] string path = "") => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));

        /// <summary>Runs the action's drawing with the icon the program ships in place, clicks the globe once and gives the kind that the action records on the new feature (none when it stops).</summary>
        private static string KindOfAFeaturePlacedBy(OnDrawFeatureCtrlAction action, string icon)
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.InvokeTask(It.IsAny<Action>())).Callback<Action>(a => a());
            var globe = new TxSceneControl { Size = new System.Drawing.Size(800, 600) };
            main.Setup(m => m.GlobeControl).Returns(globe);
            VelviVio.Instance._mainForm = main.Object;
            Mouse.RegisterAcion();
            string shipped = Path.Combine(RepoRoot(), "GarneVex.Frame", "资源文件", "Icon", Path.GetFileName(icon));
            bool placed = !File.Exists(icon) && File.Exists(shipped);
            try
            {
                if (placed)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(icon));
                    File.Copy(shipped, icon);
                }
                Feature drawn = null;
                globe.PointEditor.EndEditingEvent += e => drawn = e.Feature;
                action.DefaultDraw();
                Raise(globe, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 400, 300, 0));
                var watch = Stopwatch.StartNew();
                while ((drawn == null || string.IsNullOrEmpty(drawn.GetUserDefineInfo().FeatureKind)) && watch.ElapsedMilliseconds < 3000)
                    Thread.Sleep(20);
                return drawn?.GetUserDefineInfo().FeatureKind;
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
                if (placed && File.Exists(icon))
                    File.Delete(icon);
            }
        }

        private static void Raise(Control control, string method, MouseEventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }
    }
}
