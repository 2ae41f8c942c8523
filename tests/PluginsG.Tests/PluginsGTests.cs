using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarneVex.BuriedInformation;
using GarneVex.Core;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.MapLayout.Classes;
using GarneVex.PluginEditor.Class;
using GarneVex.ProjectArchive.Classes;
using Moq;
using Xunit;

// The tests share the application object (VelviVio.Instance), so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PluginsG.Tests
{
    public class RecordingAction : _CtrlAction
    {
        public override void Run(params object[] data) { }
    }

    public class PluginsGTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "PluginsG.Tests", Guid.NewGuid().ToString("N"));

        public PluginsGTests()
        {
            Directory.CreateDirectory(dir);
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            VelviVio.Instance._logManager = logManager.Object;
        }

        public void Dispose()
        {
            VelviVio.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private string Write(string relativePath, string text)
        {
            string path = Path.Combine(dir, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Map layout: "save as" takes the layouts of the old project ({name}/PrintLayout beside the
        /// project file) to the new project's folder, nested images included.
        /// </summary>
        [Fact]
        public void MapLayoutSaveAsCopiesThePrintLayoutFolderToTheNewProject()
        {
            string oldProject = Write("old/demo.xml", "<GlobeWorkSpace/>");
            Write("old/demo/PrintLayout/layout.json", "{\"items\":[{\"type\":\"map\"}]}");
            Write("old/demo/PrintLayout/Image/a.png", "png");
            string newProject = Path.Combine(dir, "new", "copy.xml");

            PrintLayoutStore.CopyOnSaveAs(oldProject, newProject);

            string copied = PrintLayoutStore.LoadLayoutJson(newProject);
            Assert.True(PrintLayoutStore.IsReadableLayoutJson(copied));
            Assert.True(File.Exists(Path.Combine(dir, "new", "copy", "PrintLayout", "Image", "a.png")));
        }

        /// <summary>
        /// Project archive: the resource step counts every file of the project's resource folder
        /// plus the project file, and copies the folder (sub-folders too) into the archive.
        /// </summary>
        [Fact]
        public void ProjectResourceArchiveCountsAndCopiesTheResourceFolder()
        {
            string project = Write("p/demo.xml", "<GlobeWorkSpace/>");
            Write("p/demo/icons/a.png", "a");
            Write("p/demo/b.txt", "b");
            var workSpace = new Mock<IWorkSpace>();
            workSpace.Setup(w => w.WorkPath).Returns(project);
            var main = new Mock<IFormMain>();
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace.Object);
            VelviVio.Instance._mainForm = main.Object;
            string archiveDir = Path.Combine(dir, "archive");
            var archive = new ProjectResourceArchive(archiveDir);
            var progress = new List<long>();
            archive.DoArchiveChanged += (s, e) => progress.Add(e.Current);

            var files = archive.CheckFile();
            bool done = archive.DoArchive();

            Assert.Equal(3, files.Count);
            Assert.Contains(files, f => f.FilePath == project && f.IsExist);
            Assert.True(done);
            Assert.Equal("a", File.ReadAllText(Path.Combine(archiveDir, "demo", "icons", "a.png")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(archiveDir, "demo", "b.txt")));
            Assert.Equal(new long[] { 1, 2 }, progress.OrderBy(o => o).ToArray());
        }

        /// <summary>
        /// Plug-in manager: removing a plug-in takes its own actions out of the program and leaves
        /// the actions of other plug-ins registered.
        /// </summary>
        [Fact]
        public void RemovingAPluginUnregistersOnlyItsActions()
        {
            var own = new RecordingAction { Key = "PluginsG.Tests.Own" };
            var other = new RecordingAction { Key = "PluginsG.Tests.Other" };
            VelviVio.Instance.AddCtlAction(own);
            VelviVio.Instance.AddCtlAction(other);
            var control = new Mock<IControl>();
            var plugin = new PluginInfo { PluginName = "test" };
            plugin.Actions.Add(own);
            plugin.Controls.Add(control.Object);

            plugin.RemoveControl();

            Assert.False(VelviVio.Instance.CtrlActions.ContainsKey("PluginsG.Tests.Own"));
            Assert.True(VelviVio.Instance.CtrlActions.ContainsKey("PluginsG.Tests.Other"));
            control.Verify(c => c.removeItem(), Times.Once);
        }

        /// <summary>
        /// Plug-in manager: a plug-in that fails to assemble (its entry names no menu config) is skipped; the
        /// progress window still closes and the success callback still runs.
        /// </summary>
        [Fact]
        public void APluginThatFailsToAssembleStillClosesTheProgressAndRunsTheCallback()
        {
            Assert.False(Directory.Exists(PluginEditorConfigPath.StdPluginDirPath), "the test writes the program's plug-in folder " + PluginEditorConfigPath.StdPluginDirPath);
            string pluginDir = Path.Combine(PluginEditorConfigPath.StdPluginDirPath, "FailingTestPlugin");
            Directory.CreateDirectory(pluginDir);
            try
            {
                var options = new System.CodeDom.Compiler.CompilerParameters { OutputAssembly = Path.Combine(pluginDir, "FailingTestPlugin.dll") };
                options.ReferencedAssemblies.Add(typeof(_Plugin).Assembly.Location);
                options.ReferencedAssemblies.Add("System.ComponentModel.Composition.dll");
                using (var provider = System.CodeDom.Compiler.CodeDomProvider.CreateProvider("CSharp"))
                    Assert.False(provider.CompileAssemblyFromSource(options, "public class P : GarneVex.Core._Plugin { public override void Init() { } }").Errors.HasErrors);
                var bar = new Mock<IProgressBar>();
                var main = new Mock<IFormMain>();
                main.Setup(m => m.ProgressBar).Returns(bar.Object);
                main.Setup(m => m.BeginInvokeTask(It.IsAny<Action>())).Callback<Action>(a => a());
                VelviVio.Instance._mainForm = main.Object;
                bool succeeded = false;

                new PluginInfoManager().LoadPlugins(new List<PluginInfo> { new PluginInfo { PluginDirPath = "FailingTestPlugin", DllName = "FailingTestPlugin.dll" } },
                    true, () => succeeded = true).Wait();

                Assert.True(succeeded);
                bar.Verify(b => b.CloseProgress(), Times.Once);
            }
            finally
            {
                try { Directory.Delete(PluginEditorConfigPath.StdPluginDirPath, true); } catch (IOException) { }
            }
        }

        /// <summary>
        /// Usage records: an error that any type logs becomes a programexception record.
        /// </summary>
        [Fact]
        public void AnErrorLoggedByAnyTypeIsRecordedAsAProgramException()
        {
            var authority = new Mock<GarneVex.Core.Interface.Authority.IAuthentication> { DefaultValue = DefaultValue.Mock };
            authority.Setup(a => a.UserId).Returns("demo");
            var main = new Mock<IFormMain>();
            main.Setup(m => m.Authority).Returns(authority.Object);
            main.Setup(m => m.ConfigHandle).Returns(new Mock<IConfigHandle>().Object);
            main.Setup(m => m.GlobeControl).Returns(new GarneVex.Core.Scene.TxSceneControl());
            VelviVio.Instance._mainForm = main.Object;
            VelviVio.Instance._logManager = new GarneVex.Frame._LogManager();
            // The usage database beside the running program, which the test takes away again.
            string database = Path.Combine(ConfigPath.CurrentPackageDirPath, "GlobeDll", "Resource", "offlineData.txs");
            try
            {
                new BuriedPlugin().Init();
                var manager = new BuriedManager(authority.Object);
                BuriedPlugin.buriedManager = manager;

                VelviVio.Instance._logManager.CreateLog(typeof(PluginInfo)).Error("test failure " + dir, new InvalidOperationException());

                bool Recorded() => manager.SQLHelper.QueryList<BuriedPointInfo, BuriedPointSearch>(new BuriedPointSearch())
                    .Any(r => r.IntfCode == "programexception" && GarneVex.CommonTools.StringHelper.Base64ToString(r.OfflineData).Contains(dir));
                var started = DateTime.Now;
                while (!Recorded() && DateTime.Now - started < TimeSpan.FromSeconds(10))
                    System.Threading.Thread.Sleep(100);
                Assert.True(Recorded());
            }
            finally
            {
                File.Delete(database);
            }
        }
    }
}
