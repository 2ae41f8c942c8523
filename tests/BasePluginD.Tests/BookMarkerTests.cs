using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Core;
using Moq;
using Xunit;

namespace BasePluginD.Tests
{
    /// <summary>Program D's bookmarks (书签管理), kept in the project's bookmark layer across a restart.</summary>
    public class BookMarkerTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bpbook-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IWorkSpace> workSpace = new Mock<IWorkSpace> { DefaultValue = DefaultValue.Mock };

        public BookMarkerTests()
        {
            Directory.CreateDirectory(dir);
            var app = DalnoLin.Core.GarneVex.Instance;
            if (app.LogManager == null)
            {
                app._logManager = new DalnoLin.Frame._LogManager();
                app.Init();
            }
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace.Object);
            workSpace.Setup(w => w.WorkPath).Returns(Path.Combine(dir, "default.tpz"));
            app._mainForm = main.Object;
        }

        public void Dispose()
        {
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static object Field(object form, string name) => form.GetType().GetField(name, Any).GetValue(form);

        private static void Click(object form, string button) => Field(form, button).GetType().GetMethod("OnClick", Any).Invoke(Field(form, button), new object[] { EventArgs.Empty });

        [Fact]
        public void ABookmarkLocatedAfterARestartPutsTheCameraBackAtItsView()
        {
            var view = new GSOCameraState { Longitude = 116.4, Latitude = 39.9, Altitude = 50, AltitudeMode = EnumAltitudeMode.Absolute, Distance = 1500, Heading = 30, Tilt = 45 };
            var before = new SceneControl();
            before.Globe.CameraState = view;
            using (var add = new FrmBookMarkerAdd(before))
            {
                ((Control)Field(add, "textEditName")).Text = "view1";
                Click(add, "simpleButtonOk");
            }
            FrmBookMarkerAdd.BookMarkerLayer(before).Save();

            // The restarted program: a new globe whose bookmark manager opens the saved layer.
            var after = new SceneControl();
            using (var manager = new FrmBookMarkerManager(after))
            {
                manager.FrmBookMarkerManager_Load(null, null);
                var list = (ListView)Field(manager, "listView1");
                IntPtr handle = list.Handle;
                list.FocusedItem = list.Items[0];
                Click(manager, "buttonLocateBookMarker");
            }

            GSOCameraState camera = after.Globe.CameraState;
            Assert.Equal(new[] { view.Longitude, view.Latitude, view.Altitude, view.Distance, view.Heading, view.Tilt },
                new[] { camera.Longitude, camera.Latitude, camera.Altitude, camera.Distance, camera.Heading, camera.Tilt });
            Assert.Equal(view.AltitudeMode, camera.AltitudeMode);
        }
    }
}
