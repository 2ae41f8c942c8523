using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.CtrlActions;
using DalnoLin.Core;
using GarneVex.CommonTools;
using GeoScene.Globe;
using Moq;
using Xunit;

namespace BasePluginD.Tests
{
    /// <summary>Program D's presentation route list (演示汇报漫游), laid over the globe as the presentation's 漫游 button opens it.</summary>
    public class PPTFlyLineTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bpdfly-" + Guid.NewGuid().ToString("N"));
        private readonly SceneControl globe;

        public PPTFlyLineTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "demo"));
            var app = DalnoLin.Core.GarneVex.Instance;
            if (app.LogManager == null)
            {
                app._logManager = new DalnoLin.Frame._LogManager();
                app.Init();
            }
            globe = new SceneControl();
            // The route page's bridge listens to the keys of the main window, so the main window is a form.
            var window = new Mock<Form> { CallBase = true, DefaultValue = DefaultValue.Mock };
            var main = window.As<IFormMain>();
            var workSpace = new Mock<IWorkSpace> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns(globe);
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace.Object);
            workSpace.Setup(w => w.WorkPath).Returns(Path.Combine(dir, "demo.tpz"));
            app._mainForm = main.Object;
        }

        public void Dispose()
        {
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>The button before any route is saved, then after one is: the list stays shut, then opens with the route.</summary>
        [Fact]
        public void TheRouteListOpensFromTheButtonOnceARouteIsSaved()
        {
            var action = new OnPPTPlayFlyLineCtrlAction();
            GSOHudControl panel = globe.Globe.GetHudControlByName("PPTFlylineView");

            // The presentation's button runs the action with no arguments.
            action.Run();
            Assert.False(panel.Visible);

            var route = new FlyAniListItem { Id = "r1", Name = "环湖", ViewPoints = new List<ViewPointsItem>() };
            route.ViewPoints.Add(new ViewPointsItem { Id = "v1", Name = "视点1", PointCameraState = new GSOCameraState { Longitude = 120, Latitude = 30, Distance = 1000 } });
            route.ViewPoints.Add(new ViewPointsItem { Id = "v2", Name = "视点2", PointCameraState = new GSOCameraState { Longitude = 120.01, Latitude = 30, Distance = 1000 } });
            JsonHelp.Writejson(new List<FlyAniListItem> { route }, Path.Combine(dir, "demo", "FlyAniInfos.json"));

            action.Run();
            // The panel is shown once the page has loaded and received the routes.
            Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return panel.Visible; }, 5000));
        }
    }
}
