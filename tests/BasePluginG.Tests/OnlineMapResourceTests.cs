using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using GarneVex.BasePlugin.Classes.OnlineMap;
using GarneVex.BasePlugin.Forms.OnlineLayer;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using Moq;
using Newtonsoft.Json;
using Xunit;

namespace BasePluginG.Tests
{
    /// <summary>
    /// The floating base-map toolbar's "more" links open the online map resource window on its tab, with the resource
    /// list the program ships.
    /// </summary>
    public class OnlineMapResourceTests
    {
        private static string RepoRoot([CallerFilePath] string path = "") => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));

        [Fact]
        public void TheMoreLinksOpenTheResourceWindowOnTheirTab()
        {
            string config = ConfigPath.OnlineMapConfig;
            Directory.CreateDirectory(Path.GetDirectoryName(config));
            File.Copy(Path.Combine(RepoRoot(), "GarneVex.Frame", "资源文件", "Config", "OnlineMapConfig.json"), config, true);
            var failures = new List<Exception>();
            var log = new Mock<ILog>();
            log.Setup(l => l.Debug(It.IsAny<string>(), It.IsAny<Exception>())).Callback<string, Exception>((m, ex) => failures.Add(ex));
            var logManager = new Mock<ILogManager> { DefaultValue = DefaultValue.Mock };
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(log.Object);
            logManager.Setup(m => m.Logger).Returns(log.Object);
            VelviVio.Instance._logManager = logManager.Object;
            VelviVio.Instance.Init();
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            var globe = new TxSceneControl();
            globe.CreateControl();
            main.Setup(m => m.GlobeControl).Returns(globe);
            main.Setup(m => m.BeginInvokeTask(It.IsAny<Action>())).Callback<Action>(a => a()).Returns((IAsyncResult)null);
            VelviVio.Instance._mainForm = main.Object;
            try
            {
                // The plug-in's actions, registered under their full type names as the plug-in loader does.
                foreach (var type in typeof(OnlineMapFloatToollCallBack).Assembly.GetTypes().Where(t => typeof(ICtrlAction).IsAssignableFrom(t) && t.Name.EndsWith("MapResourceCtrlAction")))
                {
                    var action = (ICtrlAction)Activator.CreateInstance(type);
                    action.Key = type.FullName;
                    VelviVio.Instance.AddCtlAction(action);
                }
                var callBack = new OnlineMapFloatToollCallBack(null, null);

                foreach (var link in new[] { ("moreMap", FormOnlineMapResources.strOnlineMap), ("moreTopicMap", FormOnlineMapResources.strSpecialMap) })
                {
                    callBack.triggerOpenMoreImgery(link.Item1);
                    var form = Application.OpenForms.OfType<FormOnlineMapResources>().SingleOrDefault();
                    Assert.True(form != null, link.Item1 + " opened no window");
                    Assert.Equal(link.Item2, form.strMapType);
                    form.Close();
                }
                Assert.Empty(failures);
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
                File.Delete(config);
                File.Delete(Path.Combine(Path.GetDirectoryName(config), "OnlineMapTempConfig.json"));
            }
        }

        [Fact]
        public void TheToolbarPageGetsTheResourceListWhole_WithAnApostropheInALabel()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            var globe = new TxSceneControl();
            globe.CreateControl();
            main.Setup(m => m.GlobeControl).Returns(globe);
            VelviVio.Instance._mainForm = main.Object;
            try
            {
                var resource = new OnlineMapFloatToollResource
                {
                    version = "1.0",
                    resources = new List<FloatToolResourcesItem> { new FloatToolResourcesItem { id = "1", label = "Xi'an", resourceUrl = "http://127.0.0.1/xian.tif" } }
                };
                var view = new OnlineMapFloatWebView(Path.Combine(Path.GetTempPath(), "floatResouceDist", "index.html"), globe, 400, 300, resource);
                Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return view.Browser.IsBrowserInitialized; }, 5000));

                view.toollCallBack.triggerInit();

                // The page's initData takes the list as one string of JSON.
                var frame = view.Browser.GetBrowser().MainFrame;
                var scripts = (List<string>)frame.GetType().GetProperty("Scripts").GetValue(frame);
                string call = scripts.Last(s => s.StartsWith("initData("));
                string sent = JsonConvert.DeserializeObject<string>(call.Substring("initData(".Length, call.Length - "initData()".Length));
                Assert.Equal("Xi'an", JsonConvert.DeserializeObject<OnlineMapFloatToollResource>(sent).resources.Single().label);
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
            }
        }

        [Fact]
        public void ALayerAddedWithNoProjectOpenIsLetBe()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            var tree = new Mock<ITxTree>();
            main.Setup(m => m.TreeView).Returns(tree.Object);
            main.Setup(m => m.WorkSpaceMgr.WorkPath).Returns((string)null);
            VelviVio.Instance._mainForm = main.Object;
            try
            {
                new OnlineMapFloatToollCallBack(null, null);

                tree.Raise(t => t.AfterAddLayerTxNodeEvent += null, new LayerNodeArgs { Node = new Mock<ITxNode>().Object });
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
            }
        }
    }
}
