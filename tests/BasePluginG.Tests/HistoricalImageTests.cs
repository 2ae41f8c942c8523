using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GarneVex.BasePlugin.CtrlActions;
using GarneVex.Core;
using GarneVex.Core.Scene;
using LocalServices;
using Moq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BasePluginG.Tests
{
    /// <summary>
    /// The historical imagery tool at the start of program G: the city list the program ships gets each city's years
    /// from the imagery service that the program's setting names (the local stand-in, on a free port).
    /// </summary>
    public class HistoricalImageTests
    {
        private static string RepoRoot([CallerFilePath] string path = "") => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));

        [Fact]
        public void TheShippedCitiesGetTheirYearsFromTheConfiguredService()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bpg-history-" + Guid.NewGuid().ToString("N"));
            string shipped = Path.Combine(RepoRoot(), "GarneVex.Frame", "资源文件");
            // The program's resource folder beside the running program: the test puts the two files there and takes them away.
            string resources = ConfigPath.CurrentResourcesDirPath;
            string cities = Path.Combine(resources, "历史影像工具", "CityInfos.json");
            string setting = Path.Combine(resources, "Config", "HistoricalImage.json");
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // One tile of 2019 at zoom 3: x 6, y 3 covers 90° to 135° east, 0° to 40.98° north.
            Directory.CreateDirectory(Path.Combine(dir, "www", "history", "beijing", "2019", "3", "6"));
            File.WriteAllText(Path.Combine(dir, "www", "history", "beijing", "2019", "3", "6", "3.webp"), "webp");
            var service = new LocalService(port, Path.Combine(dir, "logs"), Path.Combine(dir, "www"));
            service.Start();
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(cities));
                Directory.CreateDirectory(Path.GetDirectoryName(setting));
                File.Copy(Path.Combine(shipped, "历史影像工具", "CityInfos.json"), cities, true);
                File.WriteAllText(setting, File.ReadAllText(Path.Combine(shipped, "Config", "HistoricalImage.json")).Replace("127.0.0.1:8765", "127.0.0.1:" + port));
                var errors = new List<string>();
                var log = new Mock<ILog>();
                log.Setup(l => l.Error(It.IsAny<string>())).Callback<string>(errors.Add);
                var logManager = new Mock<ILogManager>();
                logManager.Setup(m => m.Logger).Returns(log.Object);
                logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(log.Object);
                VelviVio.Instance._logManager = logManager.Object;
                var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
                var globe = new TxSceneControl();
                // The tool's page is laid over the globe; its browser starts once the globe has a window.
                globe.CreateControl();
                main.Setup(m => m.GlobeControl).Returns(globe);
                VelviVio.Instance._mainForm = main.Object;

                var action = new OnHandleHistoricalImageLayersCtrlAction();
                main.Raise(m => m.FormLoaded += null, EventArgs.Empty);
                var fetch = (Task)typeof(OnHandleHistoricalImageLayersCtrlAction).GetField("updateHistoricaInfoTask", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(action);
                var started = DateTime.Now;
                while (!fetch.IsCompleted && DateTime.Now - started < TimeSpan.FromSeconds(10))
                    System.Windows.Forms.Application.DoEvents();
                Assert.True(fetch.IsCompleted);

                Assert.True(errors.Count == 0, string.Join("\n", errors));
                JObject year = (JObject)JObject.Parse(File.ReadAllText(cities))["cityInfoList"][0]["years"].Single();
                Assert.Equal(2019, (int)year["year"]);
                Assert.True((bool)year["enable"]);
                Assert.Equal(service.BaseUrl + "/history/beijing/2019/{z}/{x}/{y}.webp", (string)year["tilesPath"]);
                Assert.Equal(new[] { 90, 0, 135, 40.979898 }, year["bounds"].Select(b => Math.Round((double)b, 6)).ToArray());
            }
            finally
            {
                service.Dispose();
                VelviVio.Instance._mainForm = null;
                Directory.Delete(Path.GetDirectoryName(cities), true);
                File.Delete(setting);
                Directory.Delete(dir, true);
            }
        }
    }
}
