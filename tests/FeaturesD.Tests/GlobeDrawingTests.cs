using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Core.Interface.Control.Ribbon;
using GeoScene.Data;
using GeoScene.Globe;
using Moq;
using Xunit;

namespace FeaturesD.Tests
{
    /// <summary>The core's mouse actions fed by clicks sent to the globe control, as a user gives them.</summary>
    public class GlobeDrawingTests : IDisposable
    {
        private readonly SceneControl globe;

        public GlobeDrawingTests()
        {
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            DalnoLin.Core.GarneVex.Instance._logManager = logManager.Object;
            globe = new SceneControl { Size = new Size(800, 600) };
            var ribbon = new Mock<IRibbonControl>();
            ribbon.As<IControl>().Setup(c => c.childControls).Returns(new List<IControl>());
            var main = new Mock<IFormMain>();
            main.Setup(m => m.GlobeControl).Returns(globe);
            main.Setup(m => m.RibbonManager).Returns(ribbon.Object);
            DalnoLin.Core.GarneVex.Instance._mainForm = main.Object;
            // The camera looks down on 116E 39N from 10 km.
            globe.Globe.JumpToPosition(new GSOPoint3d(116, 39, 0), EnumAltitudeMode.Absolute, 10000);
        }

        public void Dispose()
        {
            MouseActionType.ActionType.ClearKeyAndAction();
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
        }

        private void Raise(string method, int clicks, int x, int y) =>
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(globe, new object[] { new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0) });

        [Fact]
        public void ClicksAndADoubleClickInTheLineModeEndInALineAtThoseGlobePositions()
        {
            MouseActionEventArgs drawn = null;
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolyline, a => drawn = a);
            // Left of the centre, then a double click above it (its first click places the vertex).
            Raise("OnMouseClick", 1, 300, 300);
            Raise("OnMouseClick", 1, 400, 200);
            Raise("OnMouseDoubleClick", 2, 400, 200);

            Assert.NotNull(drawn);
            GSOPoint3ds points = ((GSOGeoPolyline3D)drawn.Feature.Geometry)[0];
            Assert.Equal(2, points.Count);
            Assert.True(points[0].X < 116 && Math.Abs(points[0].Y - 39) < 1e-6);
            Assert.True(points[1].Y > 39 && Math.Abs(points[1].X - 116) < 1e-6);
        }

        [Fact]
        public void AClickOnAnAreaInTheSelectModeSelectsIt()
        {
            var ring = new GSOPoint3ds();
            foreach (var c in new[] { (-1, -1), (1, -1), (1, 1), (-1, 1) })
                ring.Add(new GSOPoint3d(116 + c.Item1 * 0.01, 39 + c.Item2 * 0.01, 0));
            GSOLayer layer = globe.Globe.Layers.Add(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".kml"));
            GSOFeature area = layer.AddFeature(new GSOFeature { Name = "面1", Geometry = new GSOGeoPolygon3D(ring) });
            MouseActionEventArgs selected = null;
            MouseActionType.ActionType.AddAction(EnumMouseAction.SelectObject, a => selected = a);

            Raise("OnMouseClick", 1, 400, 300);

            Assert.Same(area, selected?.Feature);
            Assert.Same(area, globe.Globe.SelectedObject);
        }
    }
}
