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
    /// <summary>模型沿线轨迹 on a model that moves along a route: the route window and a new line picked on the globe.</summary>
    public class DynamicRouteTests : IDisposable
    {
        private readonly SceneControl globe;
        private readonly Form host = new Form { Size = new Size(820, 640) };

        public DynamicRouteTests()
        {
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            DalnoLin.Core.GarneVex.Instance._logManager = logManager.Object;
            globe = new SceneControl { Size = new Size(800, 600) };
            host.Controls.Add(globe);
            host.Show();
            var ribbon = new Mock<IRibbonControl>();
            ribbon.As<IControl>().Setup(c => c.childControls).Returns(new List<IControl>());
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns(globe);
            main.Setup(m => m.RibbonManager).Returns(ribbon.Object);
            DalnoLin.Core.GarneVex.Instance._mainForm = main.Object;
            // The camera looks down on 116E 39N from 10 km.
            globe.Globe.JumpToPosition(new GSOPoint3d(116, 39, 0), EnumAltitudeMode.Absolute, 10000);
            MouseActionType.ActionType.ClearKeyAndAction();
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.OfType<FrmFeatureDynamicRoute>().ToList())
                form.Close();
            MouseActionType.ActionType.ClearKeyAndAction();
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            host.Dispose();
        }

        private static GSOPoint3ds Points(params double[] lonLat)
        {
            var points = new GSOPoint3ds();
            for (int i = 0; i < lonLat.Length; i += 2)
                points.Add(new GSOPoint3d(lonLat[i], lonLat[i + 1], 0));
            return points;
        }

        /// <summary>The route window opens without asking; a line picked on the globe asks once, and OK makes it the route.</summary>
        [Fact]
        public void TheRouteWindowAsksOnlyWhenALineIsPicked()
        {
            GSOLayer layer = globe.Globe.Layers.Add(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".kml"));
            var route = new GSOGeoDynamicRoute { ActorGeometry = new GSOGeoModel() };
            foreach (GSOPoint3d point in Points(116, 39.02, 116.01, 39.02).ToArray())
                route.Route.Add(point);
            GSOFeature model = layer.AddFeature(new GSOFeature { Name = "车", Geometry = route });
            layer.AddFeature(new GSOFeature { Name = "线1", Geometry = new GSOGeoPolyline3D(Points(115.99, 39, 116.01, 39, 116.01, 39.01)) });
            var node = new Mock<ITreeNode> { DefaultValue = DefaultValue.Mock };
            node.Setup(n => n.LayerHandle.Data).Returns(model);
            var item = new Mock<IControl> { DefaultValue = DefaultValue.Mock };
            item.Setup(c => c.data).Returns(node.Object);

            // Each "已选中新轨迹" question is counted; the first is answered OK, any later one Cancel.
            int asked = 0;
            var answer = new Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Text == "地图助手");
                if (box == null) return;
                box.DialogResult = ++asked == 1 ? DialogResult.OK : DialogResult.Cancel;
            };
            answer.Start();
            try
            {
                var action = (ICtrlAction)Activator.CreateInstance(typeof(FrmFeatureDynamicRoute).Assembly.GetType("DalnoLin.Feature.CtrlActions.OnModelAlongLineMotionCtrlAction"), true);
                action.ActionControl = item.Object;
                action.Run();
                Assert.Equal(0, asked);

                // A click on the line (the centre of the view) picks it.
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(globe, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 400, 300, 0) });
            }
            finally
            {
                answer.Dispose();
            }

            Assert.Equal(1, asked);
            GSORoute picked = ((GSOGeoDynamicRoute)model.Geometry).Route;
            Assert.Equal(3, picked.Count);
            Assert.Equal(115.99, picked[0].X, 6);
            Assert.Equal(39.01, picked[2].Y, 6);
        }

        /// <summary>A model given a picked line with 模型沿线轨迹 and saved by the route window's OK keeps its route when its layer is opened again.</summary>
        [Fact]
        public void ARouteSavedByTheRouteWindowIsThereWhenTheLayerIsReopened()
        {
            // The main window is a form: the action listens to its Ctrl key.
            var main = new Mock<Form> { CallBase = true, DefaultValue = DefaultValue.Mock }.As<IFormMain>();
            main.Setup(m => m.GlobeControl).Returns(globe);
            main.Setup(m => m.RibbonManager).Returns(DalnoLin.Core.GarneVex.Instance.MainForm.RibbonManager);
            DalnoLin.Core.GarneVex.Instance._mainForm = main.Object;
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".kml");
            GSOLayer layer = globe.Globe.Layers.Add(path);
            GSOFeature model = layer.AddFeature(new GSOFeature { Name = "车", Geometry = new GSOGeoModel { FilePath = "车.glb", Position = new GSOPoint3d(116, 39.02, 0) } });
            layer.AddFeature(new GSOFeature { Name = "线1", Geometry = new GSOGeoPolyline3D(Points(115.99, 39, 116.01, 39, 116.01, 39.01)) });
            Func<GSOFeature, _CtrlAction> action = feature =>
            {
                var node = new Mock<ITreeNode> { DefaultValue = DefaultValue.Mock };
                node.Setup(n => n.LayerHandle.Data).Returns(feature);
                var item = new Mock<IControl> { DefaultValue = DefaultValue.Mock };
                item.Setup(c => c.data).Returns(node.Object);
                var run = (_CtrlAction)Activator.CreateInstance(typeof(FrmFeatureDynamicRoute).Assembly.GetType("DalnoLin.Feature.CtrlActions.OnModelAlongLineMotionCtrlAction"), true);
                run.ActionControl = item.Object;
                return run;
            };

            // 模型沿线轨迹, Ctrl to pick a line, a click on the line, then the route window's 确定 (which saves the layer).
            action(model).Run();
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main.Object, new object[] { new KeyEventArgs(Keys.Control | Keys.ControlKey) });
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(globe, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 400, 300, 0) });
            FrmFeatureDynamicRoute window = Application.OpenForms.OfType<FrmFeatureDynamicRoute>().Single();
            ((IButtonControl)typeof(FrmFeatureDynamicRoute).GetField("buttonOk", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window)).PerformClick();
            for (DateTime end = DateTime.Now.AddSeconds(10); Application.OpenForms.OfType<FrmFeatureDynamicRoute>().Any() && DateTime.Now < end; System.Threading.Thread.Sleep(10))
                Application.DoEvents();
            Assert.Empty(Application.OpenForms.OfType<FrmFeatureDynamicRoute>());

            // The layer is opened again; 模型沿线轨迹 on its model opens the route window on the line's vertices.
            globe.Globe.Layers.Remove(layer);
            GSOFeature reopened = globe.Globe.Layers.Add(path).GetAllFeatures().GetAllFeatures().Single(f => f.Name == "车");
            action(reopened).Run();
            var line = (GSOFeature)typeof(FrmFeatureDynamicRoute).GetField("featureLine", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Application.OpenForms.OfType<FrmFeatureDynamicRoute>().Single());
            GSOPoint3ds vertices = ((GSOGeoPolyline3D)line.Geometry)[0];
            Assert.Equal(new[] { 115.99, 116.01, 116.01 }, vertices.ToArray().Select(p => Math.Round(p.X, 6)));
            Assert.Equal(new[] { 39.0, 39.0, 39.01 }, vertices.ToArray().Select(p => Math.Round(p.Y, 6)));
            Assert.Equal("车.glb", ((GSOGeoModel)((GSOGeoDynamicRoute)reopened.Geometry).ActorGeometry).FilePath);
        }

        /// <summary>A speed changed in the route window and dropped by 取消 is the old speed when 模型沿线轨迹 opens the window again.</summary>
        [Fact]
        public void ACancelledSpeedIsNotKept()
        {
            GSOLayer layer = globe.Globe.Layers.Add(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".kml"));
            var route = new GSOGeoDynamicRoute { ActorGeometry = new GSOGeoModel { FilePath = "车.glb" } };
            foreach (GSOPoint3d point in Points(116, 39.02, 116.01, 39.02).ToArray())
                route.Route.Add(point);
            route.Route.Speed = 15;
            GSOFeature model = layer.AddFeature(new GSOFeature { Name = "车", Geometry = route });
            var node = new Mock<ITreeNode> { DefaultValue = DefaultValue.Mock };
            node.Setup(n => n.LayerHandle.Data).Returns(model);
            var item = new Mock<IControl> { DefaultValue = DefaultValue.Mock };
            item.Setup(c => c.data).Returns(node.Object);
            Func<DevExpress.XtraEditors.SpinEdit> openSpeed = () =>
            {
                var action = (ICtrlAction)Activator.CreateInstance(typeof(FrmFeatureDynamicRoute).Assembly.GetType("DalnoLin.Feature.CtrlActions.OnModelAlongLineMotionCtrlAction"), true);
                action.ActionControl = item.Object;
                action.Run();
                Application.DoEvents();
                Control info = Application.OpenForms.OfType<FrmFeatureDynamicRoute>().Single().Controls.Find("numUpDownRouteSpeed", true).Single();
                return (DevExpress.XtraEditors.SpinEdit)info;
            };

            // 54 km/h set to 100, then 取消.
            DevExpress.XtraEditors.SpinEdit speed = openSpeed();
            Assert.Equal(54m, speed.Value);
            speed.Value = 100;
            FrmFeatureDynamicRoute window = Application.OpenForms.OfType<FrmFeatureDynamicRoute>().Single();
            ((IButtonControl)typeof(FrmFeatureDynamicRoute).GetField("buttonCancel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window)).PerformClick();
            Application.DoEvents();
            Assert.Empty(Application.OpenForms.OfType<FrmFeatureDynamicRoute>());

            Assert.Equal(54m, openSpeed().Value);
        }

        /// <summary>显示标签 unticked, then 取消: the model's label is shown again.</summary>
        [Fact]
        public void ACancelledLabelChangeIsNotKept()
        {
            GSOLayer layer = globe.Globe.Layers.Add(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".kml"));
            var route = new GSOGeoDynamicRoute { ActorGeometry = new GSOGeoModel { FilePath = "车.glb" }, Label = new GSOLabel { Text = "车", Style = new GSOLabelStyle() } };
            foreach (GSOPoint3d point in Points(116, 39.02, 116.01, 39.02).ToArray())
                route.Route.Add(point);
            GSOFeature model = layer.AddFeature(new GSOFeature { Name = "车", Geometry = route });
            var node = new Mock<ITreeNode> { DefaultValue = DefaultValue.Mock };
            node.Setup(n => n.LayerHandle.Data).Returns(model);
            var item = new Mock<IControl> { DefaultValue = DefaultValue.Mock };
            item.Setup(c => c.data).Returns(node.Object);
            var action = (ICtrlAction)Activator.CreateInstance(typeof(FrmFeatureDynamicRoute).Assembly.GetType("DalnoLin.Feature.CtrlActions.OnModelAlongLineMotionCtrlAction"), true);
            action.ActionControl = item.Object;
            action.Run();
            Application.DoEvents();
            FrmFeatureDynamicRoute window = Application.OpenForms.OfType<FrmFeatureDynamicRoute>().Single();
            var shown = (DevExpress.XtraEditors.CheckEdit)window.Controls.Find("checkLabelVisible", true).Single();
            Assert.True(shown.Checked);

            shown.Checked = false;
            Assert.False(model.Geometry.Label.Visible);
            ((IButtonControl)typeof(FrmFeatureDynamicRoute).GetField("buttonCancel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window)).PerformClick();
            Application.DoEvents();

            Assert.True(model.Geometry.Label.Visible);
        }

        /// <summary>创建3D缓冲区, 绘制一条线, then the window is closed: the globe no longer draws a line.</summary>
        [Fact]
        public void ClosingTheWindowEndsTheDrawingItStarted()
        {
            var action = (ICtrlAction)Activator.CreateInstance(typeof(FrmAddOrSelect).Assembly.GetType("DalnoLin.Feature.CtrlActions.OnCreateBuffer3DCtrlAction"), true);
            action.Run();
            FrmAddOrSelect window = Application.OpenForms.OfType<FrmAddOrSelect>().Single();
            ((IButtonControl)window.Controls.Find("button1", true).Single()).PerformClick();
            Assert.Equal(EnumAction3D.DrawPolyline, globe.Globe.Action);

            window.Close();

            Assert.Equal(EnumAction3D.ActionNull, globe.Globe.Action);
        }
    }
}
