using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Builder.WinForm;
using DalnoLin.Core;
using GeoScene.Data;
using GeoScene.Globe;
using Moq;
using Xunit;

namespace BasePluginD.Tests
{
    /// <summary>Program D's windows that move an oblique model, edit its flatten areas and turn SketchUp models into tiles.</summary>
    public class ModelPlacementFormsTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bpdmodel-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
        private readonly SceneControl globe;

        public ModelPlacementFormsTests()
        {
            Directory.CreateDirectory(dir);
            var app = DalnoLin.Core.GarneVex.Instance;
            if (app.LogManager == null)
            {
                app._logManager = new DalnoLin.Frame._LogManager();
                app.Init();
            }
            globe = new SceneControl { Size = new System.Drawing.Size(800, 600) };
            main.Setup(m => m.GlobeControl).Returns(globe);
            var ribbon = new Mock<DalnoLin.Core.Interface.Control.Ribbon.IRibbonControl>();
            ribbon.As<IControl>().Setup(c => c.childControls).Returns(new List<IControl>());
            main.Setup(m => m.RibbonManager).Returns(ribbon.Object);
            app._mainForm = main.Object;
            // The camera looks down on 114.3E 30.5N from 1 km, so a click on the globe hits the ground.
            globe.Globe.CameraState = new GSOCameraState { Longitude = 114.3, Latitude = 30.5, Distance = 1000 };
            MouseActionType.ActionType.ClearKeyAndAction();
        }

        public void Dispose()
        {
            MouseActionType.ActionType.ClearKeyAndAction();
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static object Field(object o, string name) => o.GetType().GetField(name, Any).GetValue(o);

        private static void Click(object form, string button) => Field(form, button).GetType().GetMethod("OnClick", Any).Invoke(Field(form, button), new object[] { EventArgs.Empty });

        /// <summary>The mouse pressed and released at the middle of the globe control.</summary>
        private void ClickGlobe()
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, 400, 300, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(name, Any).Invoke(globe, new object[] { e });
        }

        /// <summary>倾斜模型平移: a height typed in, a start point picked, then 取消 puts the model back where it was.</summary>
        [Fact]
        public void CancelAfterAStartPickPutsTheModelBackWhereItWas()
        {
            var layer = (GSOPageLODFeatureLayer)globe.Globe.Layers.Add(Path.Combine(dir, "m.lfp"));
            layer.Position = new GSOPoint3d(114.3, 30.5, 20);
            layer.OffsetMeters = new GSOPoint3d(0, 0, 0);
            using (var form = new FrmPageLodLayerAttr(layer, globe))
            {
                form.Show();
                ((Control)Field(form, "currenthighttxt")).Text = "35";
                Assert.Equal(15, layer.OffsetMeters.Z, 6);
                Click(form, "btnselectstart");
                ClickGlobe();
                Click(form, "btncancel");
            }
            Assert.Equal(0, layer.OffsetMeters.Z, 6);
        }

        /// <summary>压平面编辑: 应用 under an empty name, then 取消 leaves only the original area in the layer.</summary>
        [Fact]
        public void CancelAfterApplyingAnEmptyNameLeavesOnlyTheOriginalArea()
        {
            var layer = (GSOPageLODFeatureLayer)globe.Globe.Layers.Add(Path.Combine(dir, "m.lfp"));
            var points = new GSOPoint3ds();
            foreach (var p in new[] { new GSOPoint3d(114, 30, 20), new GSOPoint3d(114.01, 30, 20), new GSOPoint3d(114.01, 30.01, 20) }) points.Add(p);
            var polygon = new GSOGeoPolygon3D(points) { Name = "压平面1" };
            layer.AddFlattenPolygon3D(polygon, "压平面1");
            using (var form = new FrmYaPingInfoEdit(globe, layer, polygon))
            {
                form.Show();
                ((Control)Field(form, "textBox1")).Text = "";
                Click(form, "simpleButtonApply");
                Click(form, "buttonX1");
            }
            Assert.Equal(new[] { "压平面1" }, Enumerable.Range(0, layer.FlattenPolygon3DCount).Select(layer.GetFlattenPolygon3DTag).ToArray());
        }

        /// <summary>SKP转3DTiles: when the conversion ends the window is still open to ask whether to load the result.</summary>
        [Fact]
        public void TheWindowAsksWhetherToLoadTheTilesBeforeItCloses()
        {
            string skp = Path.Combine(dir, "house.skp");
            File.WriteAllText(skp, "skp");
            var form = new FrmImportFbxSkpTo3Dtiles4 { FilePath = skp };
            form.Show();
            bool? openWhenAsked = null;
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "提示");
                if (box == null) return;
                openWhenAsked = !form.IsDisposed && form.Visible;
                box.Close();
            };
            answer.Start();
            try
            {
                Click(form, "simpleButtonOk");
                for (int i = 0; i < 100 && !form.IsDisposed; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
            finally
            {
                answer.Dispose();
                if (!form.IsDisposed) form.Close();
            }
            Assert.True(openWhenAsked);
        }
    }
}
