using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Core;
using Moq;
using Xunit;

namespace BasePluginD.Tests
{
    /// <summary>
    /// The progress window of the plug-in loader at start (a plug-in installed through the plug-in manager).
    /// </summary>
    // Both classes write the program's StdPlugin folder: they run one after the other.
    [Collection("StdPlugin")]
    public class PluginProgressTests : IDisposable
    {
        private readonly string stdPluginDir = Path.Combine(ConfigPath.CurrentPath, "StdPlugin");
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };

        public PluginProgressTests()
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
            try { Directory.Delete(stdPluginDir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Mono's window thread may run calls posted to it together out of order (its queue loses their order when
        /// it grows); the loader's progress window must still end closed, so the main window is not left disabled.
        /// </summary>
        [Fact]
        public void ProgressWindowEndsClosedWhateverOrderTheWindowThreadRunsPostsIn()
        {
            Assert.False(Directory.Exists(stdPluginDir), "the test writes the program's plug-in folder " + stdPluginDir);
            string dir = Path.Combine(stdPluginDir, "ProgressTestPlugin");
            Directory.CreateDirectory(dir);
            var options = new CompilerParameters { OutputAssembly = Path.Combine(dir, "ProgressTestPlugin.dll") };
            options.ReferencedAssemblies.Add(typeof(_Plugin).Assembly.Location);
            options.ReferencedAssemblies.Add("System.ComponentModel.Composition.dll");
            using (var provider = CodeDomProvider.CreateProvider("CSharp"))
                Assert.False(provider.CompileAssemblyFromSource(options, "public class P : DalnoLin.Core._Plugin { public override void Init() { } }").Errors.HasErrors);
            File.WriteAllText(Path.Combine(dir, "menu.xml"), "<Frame Name=\"Frame\"><Ribbon Name=\"Ribbon\" /></Frame>");

            var calls = new List<string>();
            var bar = new Mock<IProgressBar>();
            bar.Setup(b => b.ShowProgress(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<int>(), It.IsAny<int>()))
                .Callback<string, string, int, int>((title, info, now, all) => calls.Add(title + " " + now + "/" + all));
            bar.Setup(b => b.CloseProgress()).Callback(() => calls.Add("close"));
            main.Setup(m => m.ProgressBar).Returns(bar.Object);
            main.Setup(m => m.ThirdConfigHandles).Returns(new List<IConfigHandle>());
            var posted = new List<Action>();
            main.Setup(m => m.BeginInvoleTask(It.IsAny<Action>())).Callback<Action>(posted.Add);
            main.Setup(m => m.InvokeTask(It.IsAny<Action>())).Callback<Action>(a => a());

            var info = new PluginInfo { PluginName = "ProgressTestPlugin", PluginDirPath = "ProgressTestPlugin", DllName = "ProgressTestPlugin.dll", PluginConfig = "menu.xml" };
            PluginHelper.InitThirdPlugin(new List<PluginInfo> { info }).Wait();
            // The window thread runs what was posted, last first.
            posted.Reverse();
            posted.ForEach(a => a());

            Assert.True(info.IsCompose);
            Assert.Equal("初始化插件成功 2/2", calls[calls.Count - 2]);
            Assert.Equal("close", calls.Last());
        }
    }
}
