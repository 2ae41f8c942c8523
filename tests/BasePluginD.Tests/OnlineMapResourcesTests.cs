using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DalnoLin.BasePlugin;
using DalnoLin.BasePlugin.CtrlActions;
using DalnoLin.Core;
using DalnoLin.Frame;
using Moq;
using Xunit;

namespace BasePluginD.Tests
{
    /// <summary>The online map page of program D's ribbon: the layer files the program ships in 资源文件/在线地图.</summary>
    public class OnlineMapResourcesTests : IDisposable
    {
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
        private readonly SceneControl globe;
        private readonly _TreeViewList tree;

        public OnlineMapResourcesTests()
        {
            var app = DalnoLin.Core.GarneVex.Instance;
            if (app.LogManager == null)
            {
                app._logManager = new _LogManager();
                app.Init();
            }
            globe = new SceneControl();
            main.Setup(m => m.GlobeControl).Returns(globe);
            tree = new _TreeViewList { GlobeControl = globe, Size = new Size(300, 400) };
            IntPtr handle = tree.Handle;
            main.Setup(m => m.TreeView).Returns(tree);
            app._mainForm = main.Object;
            tree.RootLayerNode = globe.CreateHandle(new DalnoLin.Core.WorkSpace.LayerFolder { Caption = "root", DataPath = "root" }, tree)?.TreeListNode;
        }

        public void Dispose()
        {
            tree.Dispose();
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(ConfigPath.GISDataFilePath, true); } catch (IOException) { }
        }

        private static string RepoRoot([CallerFilePath] string path = "") => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));

        /// <summary>
        /// Before the main window builds its ribbon, the base plug-in lists each shipped layer file on the menu's
        /// OnlineMapResourcesPlugin page; a click on the entry adds that layer.
        /// </summary>
        [Fact]
        public void OnlineMapPageListsTheShippedLayerFilesAndAClickAddsTheLayer()
        {
            Assert.False(Directory.Exists(ConfigPath.GISDataFilePath), "the test writes the program's online map folder " + ConfigPath.GISDataFilePath);
            Directory.CreateDirectory(ConfigPath.GISDataFilePath);
            foreach (string file in Directory.GetFiles(Path.Combine(RepoRoot(), "DalnoLin.Frame.Start", "资源文件", "在线地图")))
                File.Copy(file, Path.Combine(ConfigPath.GISDataFilePath, Path.GetFileName(file)));
            IElement ribbon = new MenuConfigHandle(Path.Combine(RepoRoot(), "DalnoLin.Frame.Start", "资源文件", "Config", "DefaultXml.xml")).AnalysisRibbonConfig();

            new _BasePlugin().Init();
            main.Raise(m => m.BeforeInitRibbonControls += null, main.Object, new BeforeInitRibbonControlsEventArgs { Data = ribbon });

            IElement page = ribbon.ChildElement.Single(p => p.Name == "OnlineMapResourcesPlugin");
            IElement entry = page.ChildElement.Single().ChildElement.Single();
            string layer = Path.Combine(ConfigPath.GISDataFilePath, "示例图层.kml");
            Assert.Equal(new[] { "示例图层", layer, typeof(OnAddOnlineLayerCtrlAction).FullName },
                new[] { entry.Caption, entry.Name, ((PluginButton)entry).ActionKey });

            new OnAddOnlineLayerCtrlAction { ActionControl = entry.CreateControl() }.Run();

            Assert.True(globe.IsLayerExist(layer));
            Assert.Equal(new[] { layer }, tree.RootLayerNode.ChildNodes.Select(n => n.LayerHandle.XmlData.DataPath).ToArray());
        }
    }
}
