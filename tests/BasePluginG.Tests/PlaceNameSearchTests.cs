using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GarneVex.BasePlugin.Classes;
using GarneVex.BasePlugin.CtrlActions;
using GarneVex.Core;
using GarneVex.Core.Interface.Buried;
using GarneVex.Core.Scene;
using LocalServices;
using Moq;
using Newtonsoft.Json.Linq;
using Xunit;

// Tests set the application's main window (VelviVio.Instance), so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BasePluginG.Tests
{
    /// <summary>
    /// The place-name search as the ribbon runs it: the action lays the search page over the globe and binds the object
    /// the page's script calls, which searches the place service (the local stand-in, on a free port).
    /// </summary>
    public class PlaceNameSearchTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bpg-search-" + Guid.NewGuid().ToString("N"));
        private readonly TxSceneControl globe = new TxSceneControl();
        private readonly LocalService service;

        public PlaceNameSearchTests()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns(globe);
            main.Setup(m => m.InvokeTask(It.IsAny<Action>())).Callback<Action>(a => a());
            VelviVio.Instance._mainForm = main.Object;
            VelviVio.Instance.BuriedMgr = new Mock<IBuried>().Object;

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            service = new LocalService(port, Path.Combine(dir, "logs"), Path.Combine(dir, "www"));
            service.Start();
            StarMapDataSource.ServiceUrl = service.BaseUrl + "/starmap/";
        }

        public void Dispose()
        {
            service.Dispose();
            VelviVio.Instance._mainForm = null;
            VelviVio.Instance.BuriedMgr = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>The last answer the program handed to the page's function (Base64 of the UTF-8 JSON).</summary>
        private static JObject Answer(TxWebView view, string function)
        {
            var frame = view.Browser.GetBrowser().MainFrame;
            var scripts = (List<string>)frame.GetType().GetProperty("Scripts").GetValue(frame);
            string call = scripts.Last(s => s.StartsWith(function + "('"));
            string base64 = call.Substring(function.Length + 2, call.Length - function.Length - 4);
            return JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(base64)));
        }

        [Fact]
        public void AListedNameIsListedDrawnAndFlownToAndAnUnlistedOneFindsNothing()
        {
            var action = new OnPlaceNameSearchCtrlAction();
            var button = new Mock<IControl>();
            button.SetupProperty(c => c.itemChecked, CheckState.Unchecked);
            action.ActionControl = button.Object;
            action.Run();
            Assert.Equal(CheckState.Checked, button.Object.itemChecked);

            // The object bound for the page under the name its script uses.
            var view = (SearchWebView)typeof(OnPlaceNameSearchCtrlAction).GetField("searchWebView", Any).GetValue(action);
            var repository = view.Browser.JavascriptObjectRepository;
            var bound = (Dictionary<string, object>)repository.GetType().GetField("_objects", Any).GetValue(repository);
            var page = (SearchObjectForJs)bound["searchObject"];
            // The browser is made on this thread: its start reaches it through the window messages.
            Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return view.Browser.IsBrowserInitialized; }, 5000));

            page.poiSearch("西湖");
            Assert.Equal(new[] { "西湖" }, Answer(view, "setPoiSearch")["data"]["rows"].Select(r => (string)r["name"]).ToArray());
            Assert.Equal(1, PointManager.SearchPointLayer.Root.Length);
            Assert.Equal(120.14132, globe.GlobeManipulator.Viewpoint.FocalPoint.Longitude, 5);
            Assert.Equal(30.259244, globe.GlobeManipulator.Viewpoint.FocalPoint.Latitude, 5);

            page.poiSearch("不在地名表里");
            JObject none = Answer(view, "setPoiSearch");
            Assert.Equal(200, (int)none["status"]);
            Assert.Empty(none["data"]["rows"]);
            Assert.Equal(0, PointManager.SearchPointLayer.Root.Length);
        }
    }
}
