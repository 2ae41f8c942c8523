using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Core.Interface.Control.Ribbon;
using DalnoLin.Feature.Forms;
using GeoScene.Data;
using GeoScene.Globe;
using Moq;
using Xunit;

namespace FeaturesD.Tests
{
    /// <summary>Program D's 标绘 page by use: the editing jobs that end in clicks on the globe.</summary>
    public class PlotClickTests : IDisposable
    {
        private readonly SceneControl globe;
        private readonly GSOLayer layer;

        public PlotClickTests()
        {
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            DalnoLin.Core.GarneVex.Instance._logManager = logManager.Object;
            globe = new SceneControl { Size = new Size(800, 600) };
            // The camera looks down on 116E 39N from 10 km.
            globe.Globe.JumpToPosition(new GSOPoint3d(116, 39, 0), EnumAltitudeMode.Absolute, 10000);
            layer = globe.Globe.Layers.Add(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".kml"));
            globe.Globe.DestLayerFeatureAdd = layer;
            // The layer tree: the favourites node and every node found by data hold the drawing layer.
            var handle = new Mock<ILayerHandle>();
            handle.Setup(h => h.Data).Returns(layer);
            handle.Setup(h => h.AddFeature(It.IsAny<GSOFeature>())).Callback<GSOFeature>(f => layer.AddFeature(f)).Returns((ILayerHandle)null);
            var node = new Mock<ITreeNode>();
            node.Setup(n => n.LayerHandle).Returns(handle.Object);
            var tree = new Mock<ITreeList>();
            tree.Setup(t => t.FavoriteNode).Returns(node.Object);
            tree.Setup(t => t.GetTreeNodeByData(layer, null)).Returns(node.Object);
            var ribbon = new Mock<IRibbonControl>();
            ribbon.As<IControl>().Setup(c => c.childControls).Returns(new List<IControl>());
            var main = new Mock<IFormMain>();
            main.Setup(m => m.GlobeControl).Returns(globe);
            main.Setup(m => m.RibbonManager).Returns(ribbon.Object);
            main.Setup(m => m.TreeView).Returns(tree.Object);
            DalnoLin.Core.GarneVex.Instance._mainForm = main.Object;
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            MouseActionType.ActionType.ClearKeyAndAction();
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
        }

        private void Raise(string method, int clicks, int x, int y) =>
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(globe, new object[] { new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0) });

        private void Click(int x, int y)
        {
            Raise("OnMouseDown", 1, x, y);
            Raise("OnMouseClick", 1, x, y);
            Raise("OnMouseUp", 1, x, y);
        }

        private GSOFeature Add(string name, GSOGeometry geometry) => layer.AddFeature(new GSOFeature { Name = name, Geometry = geometry });

        private GSOPoint3ds At(params int[] xy)
        {
            var points = new GSOPoint3ds();
            for (int i = 0; i < xy.Length; i += 2)
                points.Add(globe.Globe.ScreenToScene(xy[i], xy[i + 1]));
            return points;
        }

        private List<GSOFeature> Features()
        {
            GSOFeatures all = layer.GetAllFeatures();
            return Enumerable.Range(0, all.Length).Select(i => all[i]).Where(f => !f.IsDeleted).ToList();
        }

        /// <summary>The advanced editor (高级编辑) open on the globe with one of its tool buttons pressed.</summary>
        private FrmAdvancedEditor Editor(string button)
        {
            var form = new FrmAdvancedEditor(globe);
            form.Show();
            Application.DoEvents();
            ((IButtonControl)form.Controls.Find(button, true).Single()).PerformClick();
            return form;
        }

        /// <summary>
        /// 线分割面: a line drawn right across an area, with no node inside it, cuts the area in two; the pieces take its place.
        /// </summary>
        [Fact]
        public void ALineDrawnAcrossAnAreaCutsItInTwo()
        {
            Add("面1", new GSOGeoPolygon3D(At(300, 200, 500, 200, 500, 400, 300, 400)));
            Type cut = typeof(FrmAdvancedEditor).Assembly.GetType("DalnoLin.Feature.CtrlActions.OnPolylineCutPolygonCtrlAction");
            // A failure is told in a message box; it is closed so the test goes on.
            var closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f => f.Close());
            closer.Start();
            try
            {
                ((ICtrlAction)Activator.CreateInstance(cut, true)).Run();
                Click(200, 300);
                Raise("OnMouseClick", 1, 600, 300);
                Raise("OnMouseDoubleClick", 2, 600, 300);
            }
            finally
            {
                closer.Dispose();
            }

            Assert.Equal(new[] { "面1_分割面0", "面1_分割面1" }, Features().Select(f => f.Name).OrderBy(n => n));
        }

        /// <summary>
        /// 高级编辑 ▸ 分割线: a click selects the line, a second click on it puts a node there, and the line is cut at that node.
        /// </summary>
        [Fact]
        public void SplitLineToolCutsTheSelectedLineWhereItIsClicked()
        {
            Add("线", new GSOGeoPolyline3D(At(200, 300, 600, 300)));
            using (Editor("btnSplitline"))
            {
                Click(400, 300);
                Click(400, 300);
            }

            List<GSOFeature> pieces = Features();
            Assert.Equal(new[] { "线_分割线1", "线_分割线2" }, pieces.Select(f => f.Name).OrderBy(n => n));
            GSOPoint3d cut = globe.Globe.ScreenToScene(400, 300);
            GSOPoint3ds first = ((GSOGeoPolyline3D)pieces.Single(f => f.Name == "线_分割线1").Geometry)[0];
            Assert.Equal(2, first.Count);
            Assert.Equal(cut.X, first[1].X, 9);
        }

        /// <summary>
        /// 高级编辑 ▸ 删除节点: with the line selected, a click on its middle node removes that node.
        /// </summary>
        [Fact]
        public void DeleteNodeToolRemovesTheClickedNode()
        {
            GSOFeature line = Add("线", new GSOGeoPolyline3D(At(200, 300, 400, 200, 600, 300)));
            using (Editor("btnDeletePoint"))
            {
                Click(300, 250);
                Click(400, 200);
            }

            GSOPoint3ds points = ((GSOGeoPolyline3D)line.Geometry)[0];
            Assert.Equal(2, points.Count);
            Assert.Equal(globe.Globe.ScreenToScene(600, 300).X, points[1].X, 9);
        }

        /// <summary>
        /// 高级编辑 ▸ 继续绘制 (the scene menu's 继续绘制): a click selects the line, further clicks add nodes to it up to a double click.
        /// </summary>
        [Fact]
        public void ContinueDrawAddsTheClickedNodesToTheSelectedLine()
        {
            GSOFeature line = Add("线", new GSOGeoPolyline3D(At(200, 300, 400, 300)));
            using (Editor("btnContinue"))
            {
                Click(300, 300);
                Click(500, 200);
                Raise("OnMouseClick", 1, 600, 300);
                Raise("OnMouseDoubleClick", 2, 600, 300);
                Click(700, 400);
            }

            GSOPoint3ds points = ((GSOGeoPolyline3D)line.Geometry)[0];
            Assert.Equal(4, points.Count);
            Assert.Equal(globe.Globe.ScreenToScene(600, 300).X, points[3].X, 9);
        }
    }
}
