using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Match = System.Text.RegularExpressions.Match;
using GarneVex.CommonTools.DecEncry;
using GarneVex.Core;
using GarneVex.Frame;
using Moq;
using Xunit;

namespace FrameG.Tests
{
    /// <summary>
    /// The rules program G's start rests on: the menu config names every action of the program's plug-ins by the key
    /// the plug-in manager registers it under, and the plug-in manager takes an assembly only when it holds exactly one
    /// _Plugin class.
    /// </summary>
    public class FrameGTests
    {
        /// <summary>The part folders that hold program G's plug-ins.</summary>
        private static readonly string[] PluginParts =
        {
            "GarneVex.DataImport", "GarneVex.Features", "GarneVex.MapLayout", "GarneVex.AiCoordsAssistant",
            "GarneVex.BuriedInformation", "GarneVex.ProjectArchive.Classes", "GarneVex.EngineeringAnalysis",
            "GarneVex.Authentication", "GarneVex.BasePlugin", "GarneVex.PluginEditor"
        };

        private static string RepoRoot([CallerFilePath] string thisFile = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(thisFile), "..", ".."));
        }

        private static string MenuSource => Path.Combine(RepoRoot(), "GarneVex.Frame", "资源文件", "Config", "DefaultXml.xml");

        static FrameGTests()
        {
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            VelviVio.Instance._logManager = logManager.Object;
        }

        /// <summary>Every element of the ribbon section, depth first.</summary>
        private static IEnumerable<IElement> Walk(IElement element)
        {
            foreach (var child in element.ChildElement)
            {
                yield return child;
                foreach (var e in Walk(child))
                    yield return e;
            }
        }

        /// <summary>
        /// Full names of the concrete action classes that the plug-in parts build: classes deriving, directly or
        /// through another class of the parts, from _CtrlAction or ICtrlAction, in files their projects compile.
        /// </summary>
        private static HashSet<string> PluginActionClasses()
        {
            var classes = new Dictionary<string, (string[] bases, bool isAbstract)>();
            var byName = new Dictionary<string, List<string>>();
            var declaration = new Regex(@"\b((?:abstract\s+|public\s+|internal\s+|sealed\s+|partial\s+)*)class\s+(\w+)\s*(?:<[^>{]*>)?\s*(?::\s*([^{]+?))?\s*(?:where[^{]*)?\{");
            foreach (var part in PluginParts)
            {
                // Files a project of the part leaves out of its build (<Compile Remove>) hold no built action.
                var removed = new HashSet<string>(Directory.GetFiles(Path.Combine(RepoRoot(), part), "*.csproj", SearchOption.AllDirectories)
                    .SelectMany(p => Regex.Matches(File.ReadAllText(p), "<Compile Remove=\"([^\"]+)\"").Cast<Match>()
                        .Select(m => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(p), m.Groups[1].Value.Replace('\\', '/'))))));
                foreach (var file in Directory.GetFiles(Path.Combine(RepoRoot(), part), "*.cs", SearchOption.AllDirectories).Where(f => !removed.Contains(Path.GetFullPath(f))))
                {
                    string code = Regex.Replace(File.ReadAllText(file), @"//[^\n]*|/\*.*?\*/", m => new string(' ', m.Length), RegexOptions.Singleline);
                    var namespaces = Regex.Matches(code, @"\bnamespace\s+([\w.]+)").Cast<Match>().ToList();
                    foreach (Match m in declaration.Matches(code))
                    {
                        string ns = namespaces.LastOrDefault(n => n.Index < m.Index)?.Groups[1].Value;
                        string full = ns + "." + m.Groups[2].Value;
                        string[] bases = m.Groups[3].Value.Split(',').Select(b => b.Trim().Split('<')[0].Split('.').Last()).Where(b => b.Length > 0).ToArray();
                        // Partial declarations add up: a base named on any part counts.
                        if (classes.TryGetValue(full, out var known))
                            classes[full] = (known.bases.Concat(bases).ToArray(), known.isAbstract || m.Groups[1].Value.Contains("abstract"));
                        else
                            classes[full] = (bases, m.Groups[1].Value.Contains("abstract"));
                        if (!byName.TryGetValue(m.Groups[2].Value, out var list))
                            byName[m.Groups[2].Value] = list = new List<string>();
                        list.Add(full);
                    }
                }
            }
            bool IsAction(string full, HashSet<string> seen)
            {
                foreach (var b in classes[full].bases)
                {
                    if (b == "_CtrlAction" || b == "ICtrlAction")
                        return true;
                    if (byName.TryGetValue(b, out var candidates) && candidates.Any(c => seen.Add(c) && IsAction(c, seen)))
                        return true;
                }
                return false;
            }
            return new HashSet<string>(classes.Keys.Where(c => !classes[c].isAbstract && IsAction(c, new HashSet<string> { c })));
        }

        private const string BP = "GarneVex.BasePlugin.CtrlActions.", DI = "GarneVex.DataImport.CtrlActions.", FE = "GarneVex.Features.CtrlActions.";

        /// <summary>
        /// Actions with no entry: their Run is empty or does nothing without the data the code hands them, because the
        /// code reaches them another way (an event, a query, a start-up tool, a status item the sign-in updates, a page's link).
        /// </summary>
        private static readonly string[] Hooks =
        {
            BP + "OnSettingProjectCoordinateCtrlAction", BP + "OnCheckPPTPlayFlyLineCountCtrlAction", BP + "OnAuthLifeSpanCtrlAction",
            BP + "OnOnlineUserProfilePicCtrlAction", BP + "OnlineMap.OnOpenOnlineMapFloatingToolbarCtrlAction", DI + "OnBatchAddKMLtoTpkgCtrlAction",
            BP + "OnTpzConvertCtrlAction", BP + "OnTreeSearchAndReplaceCtrlAction", BP + "OnHandleHistoricalImageLayersCtrlAction",
            BP + "OnDigCaseCtrlAction", BP + "OnDigCaseVisibleCtrlAction", BP + "OnSetdigCaseVisibleCtrlAction", BP + "OnSetdigCaseHideCtrlAction",
            BP + "OnDigCaseRecoverCtrlAction", FE + "OnDrawFeatureCtrlAction", FE + "OnDrawFlameCtrlAction", FE + "OnDrawSpoutCtrlAction",
            FE + "OnDrawParticleCtrlAction", BP + "OnOpenOnlineMapResourceCtrlAction", BP + "OnOpenSpecialMapResourceCtrlAction"
        };

        /// <summary>Copies of another class's job: the layer-adding actions that OnAddDataCtrlAction serves.</summary>
        private static readonly string[] SameJob = { BP + "OnAddLayerCtrlAction", BP + "OnAddLayerAFCtrlAction", DI + "OnAddLayerCtrlAction" };

        private static List<IElement> AllEntries(MenuConfigHandle handle)
        {
            return new[] { handle.AnalysisRibbonConfig(), handle.AnalysisMenuConfig(), handle.AnalysisBackStageConfig() }.SelectMany(Walk).ToList();
        }

        [Fact]
        public void MenuConfigNamesEveryBuiltActionOnceByItsOwnName()
        {
            var handle = new MenuConfigHandle(MenuSource);
            var frame = Assert.IsType<FrameElement>(handle.AnalysisConfig());
            var entries = AllEntries(handle);
            var ribbon = (IElement)frame.Ribbon;
            var pages = ribbon.ChildElement.OfType<PluginPage>().ToList();
            Assert.NotEmpty(pages);
            Assert.All(pages, p => Assert.NotEmpty(p.ChildElement.OfType<PluginGroup>()));

            // Every key names an action the plug-ins build (an action is registered under its full type name).
            var actions = PluginActionClasses();
            var keys = entries.Select(e => e.ActionKey).Where(k => k != null).ToList();
            Assert.NotEmpty(actions);
            Assert.Empty(keys.Distinct().Except(actions));
            var ribbonKeys = Walk(ribbon).OfType<PluginButton>().Select(b => b.ActionKey).ToList();
            Assert.Equal(ribbonKeys.Count, ribbonKeys.Distinct().Count());

            // Every other built action is named, or is the copy of one named from another plug-in (one entry a job).
            string Short(string key) => key.Substring(key.LastIndexOf('.') + 1);
            var namedShort = new HashSet<string>(keys.Select(Short));
            Assert.Empty(actions.Except(keys).Except(Hooks).Except(SameJob).Where(a => !namedShort.Contains(Short(a))));

            // A caption is the action's name, never its class name.
            var classNames = new HashSet<string>(actions.Select(Short).SelectMany(n => new[] { n, n.Substring(2), Regex.Replace(n.Substring(2), "(CtrlAction|CtrAction|Action)\\d*$", "") }));
            Assert.All(entries.Where(e => e.ActionKey != null), e => Assert.False(string.IsNullOrEmpty(e.Caption) || classNames.Contains(e.Caption), e.ActionKey + ": " + e.Caption));

            // FormMain loads the authentication class the product classification names.
            Assert.NotNull(frame.ProductInfo?.ProductClassification);
        }

        [Fact]
        public void EntriesSitWhereTheirActionsRun()
        {
            var handle = new MenuConfigHandle(MenuSource);
            var ribbon = handle.AnalysisRibbonConfig();
            var contextKeys = Walk(handle.AnalysisMenuConfig()).Select(e => e.ActionKey).ToList();
            var backStage = Walk(handle.AnalysisBackStageConfig()).ToList();
            var ribbonButtons = Walk(ribbon).Where(e => e is PluginButton || e is PluginDropDown).Select(e => e.ActionKey).Where(k => k != null).ToList();

            // Hooks are no entries; actions run on a tree node handed to them sit in the right-click menus only; the
            // pages hosted in back-stage tabs are no ribbon buttons.
            Assert.Empty(ribbonButtons.Intersect(Hooks));
            Assert.Empty(contextKeys.Intersect(Hooks));
            var nodeActions = new[] { FE + "OnBatchFeatureAttributeCtrlAction", FE + "OnFeaturesNodeMoveTopCtrlAction", FE + "OnOpenTpkgAttributeTableCtrlAction",
                BP + "OnSetHeightColorAction", BP + "OnSetRealColorAction", DI + "OnLayerSaveAsEnableCtrlAction", BP + "OnFlyAroundCenterPointContextCtrlAction",
                "GarneVex.EngineeringAnalysis.CtrlActions.OnContextExtractElevationCtrlAction", FE + "OnContextSetLayerLabelTextFieldCtrlAction" };
            Assert.All(nodeActions, k => Assert.Contains(k, contextKeys));
            Assert.Empty(ribbonButtons.Intersect(nodeActions));
            var tabs = backStage.OfType<GarneVex.Frame.Entity.Config.BackStage.BackStageTabItem>().Select(t => t.ActionKey).ToList();
            Assert.Contains(BP + "OnMyWorkSpaceOnlineCtrlAction", tabs);
            Assert.Contains(BP + "OnAccountInfoOnlineCtrlAction", tabs);
            Assert.Empty(ribbonButtons.Intersect(tabs));

            // The slider, the picture picker 地面贴图 looks for among its children, and the picture 联系我们 reads from Args.
            Assert.Contains(Walk(ribbon).OfType<PluginTrackBar>(), t => t.ActionKey == BP + "OnTerrainPellucidityCtrlAction");
            var overlay = Assert.Single(Walk(ribbon).OfType<PluginDropDown>(), d => d.ActionKey == FE + "OnGroundOverlayCtrlAction");
            Assert.Contains(overlay.ChildElement.OfType<GarneVex.Controls.Entity.Config.Ribbon.PluginPopuContent>(), c => c.ClassType == "GarneVex.Features.UserControl.CtrlGroundoverlaySelectImg");
            var contactUs = Assert.Single(Walk(ribbon), e => e.ActionKey == BP + "OnContactUsCtrlAction");
            string[] args = contactUs.Args.Split(';');
            Assert.Equal(2, args.Length);
            Assert.True(File.Exists(Path.GetFullPath(Path.Combine(RepoRoot(), "GarneVex.Frame", "BIN", args[0]))), args[0]);
        }

        [Fact]
        public void ContextMenuHasAStripPerTreeNodeKeyListingExistingActions()
        {
            var menu = Assert.IsType<ContextMenu>(new MenuConfigHandle(MenuSource).AnalysisMenuConfig());
            var strips = menu.ChildElement.OfType<ContextMenuDown>().ToList();

            // A node's menu is the strip named by its StripMenuKey (KeyManager), or the multi-selection key of the tree.
            var nodeKeys = typeof(KeyManager).GetFields().Select(f => (string)f.GetValue(null)).ToList();
            nodeKeys.Add("MultiFeatureMenuKey");
            Assert.Contains("LayerMenuKey", strips.Select(s => s.Name));
            Assert.All(strips, s => Assert.Contains(s.Name, nodeKeys));

            var actions = PluginActionClasses();
            var keys = strips.SelectMany(Walk).Select(e => e.ActionKey).Where(k => k != null).ToList();
            Assert.NotEmpty(keys);
            Assert.Empty(keys.Except(actions));
        }

        [Fact]
        public void ProgramReadsTheShippedMenuEncryptedWithItsOwnCipher()
        {
            // The test assembly stands in <BuildRoot>bin/FrameG.Tests/Debug/, program G in <BuildRoot>../G/.
            string built = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(FrameGTests).Assembly.Location), "..", "..", "..", "..", "G", "资源文件", "Config", "DefaultXml.config"));
            Assert.True(File.Exists(built), built);
            string plain = DecEncryHelp.DecText(File.ReadAllText(built));
            Assert.Equal(File.ReadAllText(MenuSource), plain);
        }

        private static string Compile(string dir, string name, string source)
        {
            var provider = new Microsoft.CSharp.CSharpCodeProvider();
            var options = new CompilerParameters { OutputAssembly = Path.Combine(dir, name + ".dll") };
            options.ReferencedAssemblies.Add(typeof(_Plugin).Assembly.Location);
            options.ReferencedAssemblies.Add(typeof(System.ComponentModel.Composition.InheritedExportAttribute).Assembly.Location);
            options.ReferencedAssemblies.Add(typeof(System.Windows.Forms.CheckState).Assembly.Location);
            var result = provider.CompileAssemblyFromSource(options, source);
            Assert.False(result.Errors.HasErrors, string.Join("\n", result.Errors.Cast<CompilerError>()));
            return options.OutputAssembly;
        }

        private static string PluginSource(string ns, int plugins)
        {
            string code = "namespace " + ns + " {\n";
            for (int i = 0; i < plugins; i++)
                code += "public class Plugin" + i + " : GarneVex.Core._Plugin { public override void Init() { } }\n";
            code += "public class OnTestCtrlAction : GarneVex.Core._CtrlAction { public override void Run(params object[] data) { } }\n}";
            return code;
        }

        [Fact]
        public void PluginMefTakesAnAssemblyOnlyWithExactlyOnePlugin()
        {
            string dir = Path.Combine(Path.GetTempPath(), "FrameG.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var assemblies = new List<string>
            {
                Compile(dir, "NoPlugin", PluginSource("NoPlugin", 0)),
                Compile(dir, "OnePlugin", PluginSource("OnePlugin", 1)),
                Compile(dir, "TwoPlugins", PluginSource("TwoPlugins", 2))
            };

            var mef = new PluginMef();
            mef.LoadPlugins(assemblies);

            Assert.Equal(new[] { "OnePlugin.Plugin0" }, mef.Plugins.Select(p => p.Value.GetType().FullName).ToArray());
            Assert.Equal(new[] { "OnePlugin.OnTestCtrlAction" }, mef.CtlActions.Select(a => a.Value.GetType().FullName).ToArray());
        }

        /// <summary>A save by its shortcut that fails tells the user so; the main window's start is not run.</summary>
        [Fact]
        public void AFailedSaveByTheShortcutIsReported()
        {
            var workSpace = new Mock<GarneVex.Core.Interface.WorkSpace.IWorkSpace>();
            workSpace.Setup(w => w.Save()).Throws(new IOException("磁盘已满"));
            var alert = new Mock<IAlertMessage>();
            var form = (FormMain)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FormMain));
            typeof(FormMain).GetProperty("WorkSpaceMgr").SetValue(form, workSpace.Object);
            typeof(FormMain).GetProperty("AlertMessage").SetValue(form, alert.Object);

            typeof(FormMain).GetMethod("SaveWorkSpace", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, null);

            alert.Verify(a => a.AlertShow(It.IsAny<System.Windows.Forms.IWin32Window>(), It.Is<string>(m => m.Contains("磁盘已满")), InfoType.Error));
        }
    }
}
