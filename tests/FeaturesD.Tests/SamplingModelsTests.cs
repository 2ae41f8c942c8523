using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.CtrlActions;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using Moq;
using Xunit;

namespace FeaturesD.Tests
{
    public class SamplingModelsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "FeaturesD.Tests", Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            MouseActionType.ActionType.ClearKeyAndAction();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void AreaSamplingOfAKilometreSquareAt100MetresAddsAModelForEachPointOfAMetreGrid()
        {
            Directory.CreateDirectory(dir);
            string model = Path.Combine(dir, "tree.glb");
            File.WriteAllBytes(model, new byte[0]);
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            DalnoLin.Core.GarneVex.Instance._logManager = logManager.Object;
            // The main window is a form: the action shows its window over it and turns its cursor.
            var main = new Mock<Form> { CallBase = true, DefaultValue = DefaultValue.Mock }.As<IFormMain>();
            var globe = new SceneControl { Size = new Size(800, 600) };
            main.Setup(m => m.GlobeControl).Returns(globe);
            var ribbon = new Mock<DalnoLin.Core.Interface.Control.Ribbon.IRibbonControl>();
            ribbon.As<IControl>().Setup(c => c.childControls).Returns(new List<IControl>());
            main.Setup(m => m.RibbonManager).Returns(ribbon.Object);
            var tree = new DalnoLin.Frame._TreeViewList { GlobeControl = globe };
            IntPtr handle = tree.Handle;
            main.Setup(m => m.TreeView).Returns(tree);
            DalnoLin.Core.GarneVex.Instance._mainForm = main.Object;
            tree.RootLayerNode = globe.CreateHandle(new DalnoLin.Core.WorkSpace.LayerFolder { Caption = "root", DataPath = "root" }, tree)?.TreeListNode;
            ILayerHandle layer = globe.AddLayerToGlobe<LayerHandle>(Path.Combine(dir, "models.kml"), true, (ITree)tree.RootLayerNode, false);
            tree.DestLayerNode = layer.TreeListNode;
            globe.Globe.JumpToPosition(new GSOPoint3d(116, 39, 0), EnumAltitudeMode.Absolute, 10000);
            var control = new Mock<IControl>();
            control.Setup(c => c.itemCaption).Returns("面采样添加模型");
            var action = (_CtrlAction)Activator.CreateInstance(typeof(OnLayerAttributeCtrlAction).Assembly.GetType("DalnoLin.Feature.CtrlActions.OnAddCitySketchCtrlAction"), true);
            action.ActionControl = control.Object;
            var answer = new Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                // The window is given the model and 100 m both ways and answered 绘制区域; a message is closed.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (box is DalnoLin.Feature.Forms.FrmCitySketch sketch)
                {
                    Field<ButtonEdit>(sketch, "txtModel").Text = model;
                    Field<SpinEdit>(sketch, "spinX").Value = 100;
                    Field<SpinEdit>(sketch, "spinY").Value = 100;
                    ((IButtonControl)sketch.Controls.OfType<SimpleButton>().Single(b => b.Text == "绘制区域")).PerformClick();
                }
                else
                    box?.Close();
            };
            // An area of 1 km by 1 km round the view centre, drawn corner by corner and ended by a double click.
            double metresPerPixel = (globe.Globe.ScreenToScene(400, 200).Y - 39) * 111320 / 100;
            int h = (int)Math.Round(500 / metresPerPixel);
            answer.Start();
            try
            {
                action.Run();
                foreach (Point corner in new[] { new Point(400 - h, 300 - h), new Point(400 + h, 300 - h), new Point(400 + h, 300 + h), new Point(400 - h, 300 + h) })
                    Raise(globe, "OnMouseClick", 1, corner);
                Raise(globe, "OnMouseDoubleClick", 2, new Point(400 - h, 300 + h));
            }
            finally
            {
                answer.Dispose();
            }

            // The grid is laid in metres of the default plane (about 10 by 10 points over 1 km), one model at each point.
            List<GSOFeature> models = ((GSOLayer)layer.Data).GetAllFeatures().GetAllFeatures();
            Assert.InRange(models.Count, 90, 125);
            Assert.Equal(models.Count, models.Select(f => { GSOPoint3d p = ((GSOGeoModel)f.Geometry).Position; return p.X + "," + p.Y; }).Distinct().Count());
        }

        private static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        private static void Raise(Control control, string method, int clicks, Point at) =>
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, clicks, at.X, at.Y, 0) });
    }
}
