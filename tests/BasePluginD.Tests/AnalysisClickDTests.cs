using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.BasePlugin;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.CtrlActions;
using DalnoLin.Core;
using Moq;
using Xunit;

namespace BasePluginD.Tests
{
    /// <summary>Program D's analysis jobs that wait for a click on the globe, fed with clicks as the globe control raises them.</summary>
    public class AnalysisClickDTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bpclick-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IWorkSpace> workSpace = new Mock<IWorkSpace> { DefaultValue = DefaultValue.Mock };
        private readonly SceneControl globe;

        public AnalysisClickDTests()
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
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace.Object);
            workSpace.Setup(w => w.WorkPath).Returns(Path.Combine(dir, "demo.tpz"));
            app._mainForm = main.Object;
            // The project opens: the dig action reads its plans. The camera looks down on 117E 31N from 1 km.
            new OnDigByFileCtrlAction();
            workSpace.Raise(w => w.AfterOpenProject += null, EventArgs.Empty);
            globe.Globe.CameraState = new GSOCameraState { Longitude = 117, Latitude = 31, Distance = 1000 };
            // No draw or select mode is left from an earlier job: the panel takes plain clicks only.
            MouseActionType.ActionType.ClearKeyAndAction();
        }

        public void Dispose()
        {
            workSpace.Raise(w => w.BeforeCloseProject += null, EventArgs.Empty);
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>The mouse pressed and released at one point of the globe control.</summary>
        private void Click(int x, int y)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(name, Any).Invoke(globe, new object[] { e });
        }

        /// <summary>地形开挖: a click on a pit's cut on the globe focuses that pit in the dig panel and shows its outline.</summary>
        [Fact]
        public void AClickOnAPitOnTheGlobeFocusesItInTheDigPanel()
        {
            DigCase plan = DigManager.DigCases[0];
            var ring = new GSOPoint3ds();
            foreach (var c in new[] { (-1, -1), (1, -1), (1, 1), (-1, 1) })
                ring.Add(new GSOPoint3d(117 + c.Item1 * 0.001, 31 + c.Item2 * 0.001, 0));
            var feature = new GSOFeature { Name = "坑1", Geometry = new GSOGeoPolygon3D(ring) };
            DigManager.DigLayer.AddFeatureToFolder(plan.FeatureFolder, feature);
            var pit = new DigPit(feature, plan);
            plan.Digs.Add(pit);
            var panel = new Control_Dig(globe) { Dock = DockStyle.Fill };
            using (var form = new Form())
            {
                form.Controls.Add(panel);
                form.Show();
                var tree = (DevExpress.XtraTreeList.TreeList)panel.GetType().GetField("digTree", Any).GetValue(panel);
                tree.FocusedNode = plan.Node;

                Click(400, 300);

                Assert.Same(pit.Node, tree.FocusedNode);
                Assert.True(pit.Feature.Visible);
            }
        }
    }
}
