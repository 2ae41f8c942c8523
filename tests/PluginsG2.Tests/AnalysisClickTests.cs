using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.EngineeringAnalysis.Forms;
using Moq;
using Xunit;

namespace PluginsG2.Tests
{
    /// <summary>The analysis pickers (工程分析) driven by clicks on the globe, as the user draws or picks the area or line.</summary>
    public class AnalysisClickTests
    {
        /// <summary>
        /// 提取高程点 → 选择区域: a click on a line is refused with the program's message and the picker
        /// stays; a click inside an area closes it with a copy of that area, and the area is hidden.
        /// </summary>
        [Fact]
        public void SelectingAnAreaOnTheGlobeClosesThePolygonPickerWithThatArea()
        {
            var area = new Feature { Style = new TxPolygonStyle(), Geometry = new PolygonGeometry { Hierarchy = new PolygonHierarchy { Positions = new[] { new GeoPoint(119.999, 29.999, 0), new GeoPoint(120.001, 29.999, 0), new GeoPoint(120.001, 30.001, 0), new GeoPoint(119.999, 30.001, 0) } } } };
            var line = new Feature { Geometry = new PolylineGeometry(new[] { new GeoPoint(120.01, 30.0, 0), new GeoPoint(120.01, 30.01, 0) }) };
            Mock<IFormMain> main;
            TxSceneControl globe = GlobeShowing(out main, area, line);
            try
            {
                var picker = new FormSelectOrDrawPolygon(DestType.ExtractElevation) { RestoreRibbonTreeOnClose = false };
                picker.FrmShow(globe);
                ((IButtonControl)picker.Controls.Find("btnSelectPolygn", true).Single()).PerformClick();
                // The line runs about 50 px right of the view centre (400,300) upwards; the area covers the centre.
                Raise(globe, new MouseEventArgs(MouseButtons.Left, 1, 450, 270, 0));
                WaitFor(() => { Application.DoEvents(); return false; }, 300);
                Assert.False(picker.IsDisposed);
                main.Verify(m => m.Output("请选择面要素进行提取！", InfoType.Failed), Times.Once());

                Raise(globe, new MouseEventArgs(MouseButtons.Left, 1, 400, 300, 0));
                WaitFor(() => { Application.DoEvents(); return picker.IsDisposed; }, 5000);

                Assert.True(picker.IsDisposed);
                Assert.Equal(((PolygonGeometry)area.Geometry).Hierarchy.Positions, ((PolygonGeometry)picker.polygonFeature.Geometry).Hierarchy.Positions);
                Assert.False(area.Show);
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
            }
        }

        /// <summary>
        /// 提取高程点 → 选择区域: the copy of a picked area keeps that area's height reference.
        /// </summary>
        [Fact]
        public void SelectingAnAreaKeepsItsHeightReference()
        {
            var area = new Feature { Style = new TxPolygonStyle { HeightReference = HeightReference.None }, Geometry = new PolygonGeometry { Hierarchy = new PolygonHierarchy { Positions = new[] { new GeoPoint(119.999, 29.999, 0), new GeoPoint(120.001, 29.999, 0), new GeoPoint(120.001, 30.001, 0), new GeoPoint(119.999, 30.001, 0) } } } };
            Mock<IFormMain> main;
            TxSceneControl globe = GlobeShowing(out main, area);
            try
            {
                var picker = new FormSelectOrDrawPolygon(DestType.ExtractElevation) { RestoreRibbonTreeOnClose = false };
                picker.FrmShow(globe);
                ((IButtonControl)picker.Controls.Find("btnSelectPolygn", true).Single()).PerformClick();
                Raise(globe, new MouseEventArgs(MouseButtons.Left, 1, 400, 300, 0));
                WaitFor(() => { Application.DoEvents(); return picker.IsDisposed; }, 5000);

                Assert.True(picker.IsDisposed);
                Assert.Equal(HeightReference.None, picker.polygonFeature.Style.HeightReference);
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
            }
        }

        /// <summary>
        /// 提取剖面线 → 绘制线: clicks and a double click on the globe end the line picker and hand the
        /// drawn line, at those positions, to the section-line step.
        /// </summary>
        [Fact]
        public void ALineDrawnOnTheGlobeIsHandedOnByTheLinePicker()
        {
            Mock<IFormMain> main;
            TxSceneControl globe = GlobeShowing(out main);
            try
            {
                Feature drawn = null;
                var picker = new FormSelectOrDrawLine(f => drawn = f) { RestoreRibbonTreeOnClose = false };
                picker.FrmShow(globe);
                Raise(globe, new MouseEventArgs(MouseButtons.Left, 1, 300, 300, 0));
                Raise(globe, new MouseEventArgs(MouseButtons.Left, 1, 400, 200, 0));
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(globe, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 400, 200, 0) });
                WaitFor(() => { Application.DoEvents(); return drawn != null; }, 5000);

                Assert.True(picker.IsDisposed);
                GeoPoint[] positions = ((PolylineGeometry)drawn.Geometry).Positions;
                Assert.Equal(2, positions.Length);
                Assert.True(positions[0].Longitude < 120.0 && positions[1].Latitude > 30.0);
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
            }
        }

        /// <summary>A globe control of the main window, 800x600, looking straight down on 120E 30N from 10 km, with a feature layer of the features.</summary>
        private static TxSceneControl GlobeShowing(out Mock<IFormMain> main, params Feature[] features)
        {
            main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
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

        private static void WaitFor(Func<bool> done, int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
                System.Threading.Thread.Sleep(20);
        }

        private static void Raise(Control control, MouseEventArgs e)
        {
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }
    }
}
