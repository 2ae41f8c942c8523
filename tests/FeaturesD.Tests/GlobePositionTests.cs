using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature;
using DalnoLin.Feature.Forms;
using GeoScene.Data;
using GeoScene.Globe;
using Moq;
using Xunit;

namespace FeaturesD.Tests
{
    /// <summary>Program D's jobs that start with a position clicked on the globe or end in a layer's saved file.</summary>
    public class GlobePositionTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "FeaturesD.Tests", Guid.NewGuid().ToString("N"));
        private readonly SceneControl globe;

        public GlobePositionTests()
        {
            Directory.CreateDirectory(dir);
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            DalnoLin.Core.GarneVex.Instance._logManager = logManager.Object;
            globe = new SceneControl { Size = new System.Drawing.Size(400, 300) };
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns(globe);
            // A ribbon with no items: the mouse actions refresh the ribbon's item states.
            var ribbon = new Mock<DalnoLin.Core.Interface.Control.Ribbon.IRibbonControl>();
            ribbon.As<IControl>().Setup(c => c.childControls).Returns(new System.Collections.Generic.List<IControl>());
            main.Setup(m => m.RibbonManager).Returns(ribbon.Object);
            DalnoLin.Core.GarneVex.Instance._mainForm = main.Object;
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>The mouse pressed and released on the globe control, as the control raises it.</summary>
        private void Click(int x, int y)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(globe, new object[] { e });
        }

        /// <summary>
        /// 新建地标 and the other "click a position" tools (the core's DrawPoint mouse action): the marker is put where the
        /// globe was clicked, east of the camera's point for a click right of the view's centre, not at 0,0.
        /// </summary>
        [Fact]
        public void DrawPointPutsTheMarkerWhereTheGlobeWasClicked()
        {
            globe.Globe.CameraState = new GSOCameraState { Longitude = 116, Latitude = 39, Distance = 1000 };
            MouseActionEventArgs got = null;
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPoint, a => got = a);
            try
            {
                Click(300, 150);
            }
            finally
            {
                MouseActionType.ActionType.ClearKeyAndAction();
            }

            Assert.NotNull(got);
            Assert.InRange(got.point3D.X, 116.0001, 116.01);
            Assert.Equal(39, got.point3D.Y, 9);
            Assert.Equal(got.point3D, ((GSOGeoMarker)got.Feature.Geometry).Position);
        }

        /// <summary>
        /// 批量设置要素 ▸ 图标风格 on a KML layer of points: the chosen icon is written into every placemark's style, and the
        /// saved file holds it.
        /// </summary>
        [Fact]
        public void BatchIconStyleReachesEveryPlacemarkOfTheSavedKml()
        {
            string path = Path.Combine(dir, "points.kml");
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document>"
                + "<Placemark><name>甲</name><Point><coordinates>116,39,0</coordinates></Point></Placemark>"
                + "<Placemark><name>乙</name><Point><coordinates>116.1,39.1,0</coordinates></Point></Placemark></Document></kml>");
            GSOLayer layer = globe.Globe.Layers.Add(path);
            string icon = Path.Combine(dir, "icon.png");

            using (var form = new FrmBatchUpdateStyleMarkerIcon(globe, layer))
            {
                form.Show();
                Application.DoEvents();
                form.Controls.Find("textEditIconPath", true).Single().Text = icon;
                ((IButtonControl)form.Controls.Find("simpleButtonOk", true).Single()).PerformClick();
            }
            layer.Save();

            string saved = File.ReadAllText(path);
            Assert.Equal(2, saved.Split(new[] { "<href>" + icon + "</href>" }, StringSplitOptions.None).Length - 1);
        }

        /// <summary>贴图编辑 of a ground overlay: 起始点 picked at 100,30 and 目标点 at 100.5,30.2: the overlay moves by that offset and keeps its size.</summary>
        [Fact]
        public void GroundOverlayEditMovesTheOverlayFromTheStartPointToTheTarget()
        {
            // The editor lists the background images of the plug-in's Icon/GroundOverlay folder.
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(FrmFeatureGroundOverlayEdit).Assembly.Location), "Icon", "GroundOverlay"));
            GSOLayer layer = globe.Globe.Layers.Add(Path.Combine(dir, "overlays.kml"));
            GSOFeature overlay = layer.AddFeature(new GSOFeature { Name = "贴图", Geometry = new GSOGeoGroundOverlay { Bounds = new GSORect2d(101, 31, 101.1, 31.05) } });

            FrmFeatureGroundOverlayEdit editor = FrmFeatureGroundOverlayEdit.GetFrmModelEdit(overlay, overlay.Layer, globe);
            editor.Show();
            foreach (var pick in new[] { Tuple.Create("GetStartNormalHitLoc", 100.0, 30.0), Tuple.Create("GetEndNormalHitLoc", 100.5, 30.2) })
                typeof(FrmFeatureGroundOverlayEdit).GetMethod(pick.Item1, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(editor, new object[] { new MouseActionEventArgs { point3D = new GSOPoint3d(pick.Item2, pick.Item3, 0) } });

            GSORect2d moved = ((GSOGeoGroundOverlay)overlay.Geometry).Bounds;
            Assert.Equal(101.5, moved.Left, 9);
            Assert.Equal(31.2, moved.Bottom, 9);
            Assert.Equal(101.6, moved.Right, 9);
            Assert.Equal(31.25, moved.Top, 9);

            // 缩放 2 after the move: the overlay doubles about where it now lies.
            ((DevExpress.XtraEditors.SpinEdit)typeof(FrmFeatureGroundOverlayEdit).GetField("spinEditScale", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor)).Value = 2;
            GSORect2d scaled = ((GSOGeoGroundOverlay)overlay.Geometry).Bounds;
            Assert.Equal(101.45, scaled.Left, 9);
            Assert.Equal(31.275, scaled.Top, 9);
            editor.Close();
        }
    }
}
