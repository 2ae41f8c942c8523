using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;
using GarneVex.Features.Forms;
using Moq;
using Xunit;
using Path = System.IO.Path;

namespace FeaturesG.Tests
{
    public class DialogFocusTests
    {
        [Fact]
        public void AfterADrawnAreasDialogIsClosedWithOkAPressOnTheGlobeGivesItTheKeyboardFocus()
        {
            // The main window's globe, 800x600 over 120E 30N, with a feature layer that has a file.
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.InvokeTask(It.IsAny<Action>())).Callback<Action>(a => a());
            main.Setup(m => m.BeginInvokeTask(It.IsAny<Action>())).Callback<Action>(a => a());
            var globe = new TxSceneControl { Dock = DockStyle.Fill };
            main.Setup(m => m.GlobeControl).Returns(globe);
            VelviVio.Instance._mainForm = main.Object;
            ILogManager logs = VelviVio.Instance._logManager;
            VelviVio.Instance._logManager = logs ?? new Mock<ILogManager> { DefaultValue = DefaultValue.Mock }.Object;
            var form = new Form { Width = 800, Height = 600, KeyPreview = true };
            form.Controls.Add(globe);
            string path = Path.Combine(Path.GetTempPath(), "dialogfocus_" + Guid.NewGuid().ToString("N") + ".tpkg");
            try
            {
                form.Show();
                globe.Focus();
                Application.DoEvents();
                globe.GlobeManipulator.FlyTo(new Viewpoint(string.Empty, new GeoPoint(120.0, 30.0, 0.0), 0.0, -90.0, 10000.0));
                var layer = new FeatureLayer();
                globe.Scene.Layers.Add(layer);
                var ring = new[] { new System.Drawing.Point(300, 200), new System.Drawing.Point(500, 200), new System.Drawing.Point(500, 400) }
                    .Select(p => (GeoPoint)globe.Scene.PickPosition(p.X, p.Y, false)).ToArray();
                var fill = new PolygonSymbol { Fill = true, Enabled = true, Material = new ColorMaterial(System.Drawing.Color.LightGreen), OutLineSymbol = new LineSymbol { Material = new ColorMaterial(System.Drawing.Color.Purple) } };
                var area = new Feature { Name = "面", Geometry = new PolygonGeometry(new PolygonHierarchy { Positions = ring }), Style = new PolygonStyle { PolygonSymbol = fill, LabelSymbol = new LabelSymbol() } };
                layer.Root.Add(area);
                Assert.True(layer.SaveAs(path));

                // The drawn area's dialog, as the drawing opens it, closed with 确定.
                Unity.OpenOrReloadFeatureEdit(new TxFeature(area) { TxLayer = layer }, globe);
                Application.DoEvents();
                var dialog = Application.OpenForms.OfType<FrmFeatureEdit>().Single();
                var ok = (IButtonControl)typeof(FrmFeatureEdit).GetField("buttonOk", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                ok.PerformClick();
                Application.DoEvents();
                Assert.Empty(Application.OpenForms.OfType<FrmFeatureEdit>());

                // The user's next press on the globe (picking an area for a pit) gives it the keys again, so Esc reaches the main window.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(globe, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 400, 300, 0) });
                Application.DoEvents();
                Assert.True(globe.Focused);
            }
            finally
            {
                form.Close();
                VelviVio.Instance._mainForm = null;
                VelviVio.Instance._logManager = logs;
                File.Delete(path);
            }
        }
    }
}
