using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalnoLin.BasePlugin;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Core;
using Moq;
using Xunit;

namespace BasePluginD.Tests
{
    /// <summary>
    /// Plug-ins installed through the plug-in manager, after a restart of program D.
    /// </summary>
    // Both classes write the program's StdPlugin folder: they run one after the other.
    [Collection("StdPlugin")]
    public class InstalledPluginsTests : IDisposable
    {
        private readonly string stdPluginDir = Path.Combine(ConfigPath.CurrentPath, "StdPlugin");
        private readonly List<PluginInfo> kept = PluginHelper.PluginList;
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };

        public InstalledPluginsTests()
        {
            var app = DalnoLin.Core.GarneVex.Instance;
            if (app.LogManager == null)
            {
                app._logManager = new DalnoLin.Frame._LogManager();
                app.Init();
            }
            app._mainForm = main.Object;
        }

        public void Dispose()
        {
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            PluginHelper.PluginList = kept;
            try { Directory.Delete(stdPluginDir, true); } catch (IOException) { }
        }

        /// <summary>
        /// The inventory the manager wrote before the restart is read again once the main window has loaded: the
        /// manager lists the installed plug-in.
        /// </summary>
        [Fact]
        public void TheInventoryIsReadAgainWhenTheMainWindowHasLoaded()
        {
            Assert.False(Directory.Exists(stdPluginDir), "the test writes the program's plug-in folder " + stdPluginDir);
            Directory.CreateDirectory(Path.Combine(stdPluginDir, "测试插件"));
            PluginHelper.PluginList = new List<PluginInfo> { new PluginInfo { PluginName = "测试插件", PluginDirPath = "测试插件", Status = PluginStatus.Deactivate } };
            PluginHelper.WriteData();
            PluginHelper.PluginList = new List<PluginInfo>();

            new _BasePlugin().Init();
            main.Raise(m => m.FormLoaded += null, EventArgs.Empty);

            Assert.Equal(new[] { "测试插件" }, PluginHelper.PluginList.Select(p => p.PluginName).ToArray());
        }
    }
}
