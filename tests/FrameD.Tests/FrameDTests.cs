using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using GarneVex.CommonTools.DecEncry;
using DalnoLin.Core;
using DalnoLin.Frame;
using Xunit;

namespace FrameD.Tests
{
    public class RecordingAction : _CtrlAction
    {
        public List<object[]> Runs = new List<object[]>();

        public override void Run(params object[] data)
        {
            Runs.Add(data);
        }
    }

    public class FrameDTests
    {
        static FrameDTests()
        {
            var app = DalnoLin.Core.GarneVex.Instance;
            if (app.LogManager == null)
            {
                app._logManager = new _LogManager();
                app.Init();
            }
        }

        private static string RepoRoot([CallerFilePath] string path = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));
        }

        /// <summary>The plain source of program D's menu config (the build encrypts it into 资源文件/Config/DefaultXml.config).</summary>
        private static string MenuSourcePath
        {
            get { return Path.Combine(RepoRoot(), "DalnoLin.Frame.Start", "资源文件", "Config", "DefaultXml.xml"); }
        }

        private static IEnumerable<PluginButton> Buttons(FrameElement frame)
        {
            return frame.Ribbon.Tab.SelectMany(t => t.Group).SelectMany(g => g.Button ?? new List<PluginButton>());
        }

        /// <summary>An action class of program D's plug-ins: its [ActionAttr] name (a base class's when it has none, as
        /// GetAttribute reads it) and whether its Run is empty.</summary>
        private class ActionClass
        {
            public string Name;
            public string AttrName;
            public bool EmptyRun;
        }

        /// <summary>
        /// The action classes (non-abstract, deriving from _CtrlAction or ICtrlAction, directly or through another class
        /// of the same parts) declared in program D's plug-in parts, by full name.
        /// </summary>
        private static Dictionary<string, ActionClass> PluginActions()
        {
            string[] parts = { "DalnoLin.Feature", "DalnoLin.BasePlugin", "DalnoLin.Edit3DPPT", "DalnoLin.OutputWorkSpaceDB", "DalnoLin.ProjectArchive" };
            var decl = new Regex(@"(?<attrs>(?:\[[^\]\r\n]*\]\s*)*)(?<mods>(?:\b(?:public|internal|abstract|sealed|partial)\s+)*)class\s+(?<name>\w+)\s*(?::\s*(?<bases>[^{\r\n]+))?");
            var attrName = new Regex(@"ActionAttr\(\s*""(?<n>[^""]*)""");
            var emptyRun = new Regex(@"override\s+(?:async\s+)?void\s+Run\s*\([^)]*\)\s*\{(?:\s|//[^\n]*)*\}");
            var classes = new Dictionary<string, Tuple<ActionClass, bool, string[]>>();
            foreach (string part in parts)
            {
                foreach (string file in Directory.GetFiles(Path.Combine(RepoRoot(), part), "*.cs", SearchOption.AllDirectories))
                {
                    string text = File.ReadAllText(file);
                    string ns = Regex.Match(text, @"namespace\s+([\w.]+)").Groups[1].Value;
                    var matches = decl.Matches(text).Cast<Match>().ToList();
                    for (int i = 0; i < matches.Count; i++)
                    {
                        Match m = matches[i];
                        string body = text.Substring(m.Index, (i + 1 < matches.Count ? matches[i + 1].Index : text.Length) - m.Index);
                        string[] bases = m.Groups["bases"].Value.Split(',').Select(b => b.Trim().Split('<')[0].Split('.').Last()).Where(b => b.Length > 0).ToArray();
                        string full = ns + "." + m.Groups["name"].Value;
                        Match attr = attrName.Match(m.Groups["attrs"].Value);
                        var info = new ActionClass { Name = m.Groups["name"].Value, AttrName = attr.Success ? attr.Groups["n"].Value : null, EmptyRun = emptyRun.IsMatch(body) };
                        if (!classes.ContainsKey(full))
                            classes[full] = Tuple.Create(info, m.Groups["mods"].Value.Contains("abstract"), bases);
                    }
                }
            }
            var byName = classes.GroupBy(c => c.Value.Item1.Name).ToDictionary(g => g.Key, g => g.Select(c => c.Key).ToList());
            var memo = new Dictionary<string, bool>();
            Func<string, int, bool> isAction = null;
            isAction = (full, depth) =>
            {
                if (memo.TryGetValue(full, out bool known)) return known;
                bool result = depth < 10 && classes[full].Item3.Any(b => b == "_CtrlAction" || b == "ICtrlAction"
                    || (byName.ContainsKey(b) && byName[b].Any(c => c != full && isAction(c, depth + 1))));
                memo[full] = result;
                return result;
            };
            Func<string, int, string> inheritedName = null;
            inheritedName = (full, depth) => classes[full].Item1.AttrName ?? (depth < 10 ? classes[full].Item3.Where(byName.ContainsKey)
                .SelectMany(b => byName[b]).Where(c => c != full).Select(c => inheritedName(c, depth + 1)).FirstOrDefault(n => n != null) : null);
            foreach (var c in classes)
                c.Value.Item1.AttrName = inheritedName(c.Key, 0);
            return classes.Where(c => !c.Value.Item2 && isAction(c.Key, 0)).ToDictionary(c => c.Key, c => c.Value.Item1);
        }

        private static HashSet<string> PluginActionClasses()
        {
            return new HashSet<string>(PluginActions().Keys);
        }

        /// <summary>Every element of the menu config that runs an action: ribbon pages and their items (drop-downs
        /// included), the ribbon's tool bars, the back stage's tabs and buttons, and the right-click menus' items.</summary>
        private static List<ElementBase> ActionEntries(FrameElement frame)
        {
            var entries = new List<ElementBase>();
            foreach (PluginPage page in frame.Ribbon.Tab)
            {
                entries.Add(page);
                foreach (PluginGroup group in page.Group)
                {
                    entries.AddRange(group.Button ?? new List<PluginButton>());
                    entries.AddRange((group.DropDown ?? new List<PluginDropDown>()).SelectMany(d => d.Button ?? new List<PluginButton>()));
                }
            }
            foreach (PluginToolbar bar in frame.Ribbon.Toolbar ?? new List<PluginToolbar>())
            {
                entries.AddRange(bar.Button ?? new List<PluginButton>());
                entries.AddRange(bar.TrackBar ?? new List<PluginTrackBar>());
            }
            entries.AddRange(frame.BackStage?.TabGroup ?? new List<DalnoLin.Frame.Entity.Config.BackStage.BackStageTabItem>());
            entries.AddRange(frame.BackStage?.Buttons ?? new List<DalnoLin.Frame.Entity.Config.BackStage.BackStageButtonItem>());
            foreach (ContextMenuDown strip in frame.ContextMenu.MenuStrip)
            {
                entries.AddRange(strip.Button ?? new List<ContextMenuButton>());
                entries.AddRange((strip.DropDown ?? new List<ContextMenuDropDown>()).SelectMany(d => d.Button ?? new List<ContextMenuButton>()));
            }
            return entries.Where(e => !string.IsNullOrEmpty(e.ActionKey)).ToList();
        }

        [Fact]
        public void MenuConfigDeserialisesWithTheProductInfoTheMainWindowRequires()
        {
            var frame = new MenuConfigHandle(MenuSourcePath).FrameConfig as FrameElement;

            // FormMain ends the process when the menu cannot be read or names no licence product.
            Assert.NotNull(frame);
            Assert.False(string.IsNullOrEmpty(frame.ProductInfo?.LicProductId));
            Assert.True(frame.ProductInfo.ProductClassification.HasValue);
            Assert.NotEmpty(Buttons(frame));
        }

        [Fact]
        public void MenuEntriesRunProgramDsActionsNamedByTheirOwnNames()
        {
            var frame = (FrameElement)new MenuConfigHandle(MenuSourcePath).FrameConfig;
            var entries = ActionEntries(frame);
            var actions = PluginActions();

            // Every entry runs an existing action, captioned with its [ActionAttr] name (items that differ only by their
            // Args are named by it), never with the class name.
            Assert.Empty(entries.Where(e => !actions.ContainsKey(e.ActionKey)).Select(e => e.Name));
            Assert.Empty(entries.Where(e => string.IsNullOrEmpty(e.Caption) || e.Caption == actions[e.ActionKey].Name
                || e.Caption == Regex.Replace(actions[e.ActionKey].Name, "^On|Ctr(l)?Action$", "")).Select(e => e.Name));
            Assert.Empty(entries.Where(e => string.IsNullOrEmpty(e.Args) && actions[e.ActionKey].AttrName != null
                && e.Caption != actions[e.ActionKey].AttrName).Select(e => e.Name));
            // An action whose Run is empty (others call its RunAction; a base class) is no entry.
            Assert.Empty(entries.Where(e => actions[e.ActionKey].EmptyRun).Select(e => e.Name));
            // Every other action has an entry, except those whose code puts up its own: the layer tree's header
            // button (OnCreateLayerTreeBtnCtrlAction), the dig panel's convert button (OnTonghaoTXT2KmlCtrlAction), and
            // the buttons OnlineMapResources makes from the files of 资源文件/在线地图 (OnAddOnlineLayerCtrlAction).
            string[] ownEntries = { "OnCreateLayerTreeBtnCtrlAction", "OnTonghaoTXT2KmlCtrlAction", "OnAddOnlineLayerCtrlAction" };
            var keys = new HashSet<string>(entries.Select(e => e.ActionKey));
            Assert.Empty(actions.Where(a => !a.Value.EmptyRun && !ownEntries.Contains(a.Value.Name) && !keys.Contains(a.Key)).Select(a => a.Key));
            // The ribbon holds each action once.
            var ribbonKeys = entries.Where(e => e is PluginButton || e is PluginPage).Select(e => e.ActionKey).ToList();
            Assert.Equal(ribbonKeys.Count, ribbonKeys.Distinct().Count());
        }

        [Fact]
        public void EncryptedMenuConfigReadsBackAsThePlainSource()
        {
            // The build writes the menu with the program's own cipher; MenuConfigHandle decrypts it on reading.
            string plain = File.ReadAllText(MenuSourcePath);
            string encrypted = Path.Combine(Path.GetTempPath(), "FrameD.Tests-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(encrypted, DecEncryHelp.EncodeText(plain));
            try
            {
                Assert.NotEqual(plain, File.ReadAllText(encrypted));
                var handle = new MenuConfigHandle(MenuSourcePath);
                var expected = Buttons((FrameElement)handle.FrameConfig).Select(b => b.ActionKey).ToList();
                handle.ReadConfig(encrypted);
                Assert.Equal(expected, Buttons((FrameElement)handle.FrameConfig).Select(b => b.ActionKey).ToList());
            }
            finally
            {
                File.Delete(encrypted);
            }
        }

        [Fact]
        public void RibbonButtonClickRunsTheActionItsActionKeyNames()
        {
            var app = DalnoLin.Core.GarneVex.Instance;
            var frame = (FrameElement)new MenuConfigHandle(MenuSourcePath).FrameConfig;
            PluginButton element = Buttons(frame).First();
            var action = new RecordingAction { Key = element.ActionKey };
            app.AddCtlAction(action);

            IControl button = element.CreateControl();
            Assert.Equal(element.ActionKey, button.actionKey);
            // FormMain binds every menu control's click to the application's RunControlAction.
            button.ItemMouseClick += (s, e) => app.RunControlAction(e);
            button.controlMouseClick(button, EventArgs.Empty);

            Assert.Single(action.Runs);
            Assert.Same(button, action.ActionControl);
        }

        /// <summary>Builds the context-menu controls from the config the way FormMain.InitMenuStrip does.</summary>
        private static void AddControls(IElement element)
        {
            foreach (IElement child in element.ChildElement.OrderBy(o => o.Index).ToList())
            {
                var control = child.ItemControl;
                control.ItemMouseClick += (s, e) => DalnoLin.Core.GarneVex.Instance.RunControlAction(e);
                element.AddElement(child);
                AddControls(child);
            }
        }

        [Fact]
        public void ContextMenuOfALayerNodeListsExistingActionsThatRunOnTheNode()
        {
            var menu = (DalnoLin.Frame.ContextMenu)new MenuConfigHandle(MenuSourcePath).AnalysisMenuConfig();
            var actions = PluginActionClasses();

            // A layer node's menu is the strip named by LayerHandle's menu key; every item names an existing action.
            ContextMenuDown layerStrip = menu.MenuStrip.Single(s => s.Name == "LayerMenuKey");
            var keys = (layerStrip.Button ?? new List<ContextMenuButton>())
                .Concat((layerStrip.DropDown ?? new List<ContextMenuDropDown>()).SelectMany(d => d.Button))
                .Select(b => b.ActionKey).ToList();
            Assert.NotEmpty(keys);
            Assert.Empty(menu.MenuStrip.SelectMany(s => (s.Button ?? new List<ContextMenuButton>())
                .Concat((s.DropDown ?? new List<ContextMenuDropDown>()).SelectMany(d => d.Button)))
                .Select(b => b.ActionKey).Where(k => !actions.Contains(k)));

            // Right-clicking the node shows the strip with the node as data, and a click runs the action on it.
            var app = DalnoLin.Core.GarneVex.Instance;
            string key = "DalnoLin.BasePlugin.CtrlActions.OnLocationCtrlAction";
            Assert.Contains(key, keys);
            var action = new RecordingAction { Key = key };
            app.AddCtlAction(action);
            menu.CreateControl();
            AddControls(menu);
            var node = new object();
            ((IMenuManager)menu.ItemControl).ShwoContextMenuStrip(null, System.Drawing.Point.Empty, node, new List<string> { "LayerMenuKey" });
            var item = (System.Windows.Forms.ToolStripMenuItem)app.GetControlByActionkey(key).Single(c => c.controlKey.StartsWith("LayerMenuKey."));
            item.PerformClick();

            Assert.Single(action.Runs);
            Assert.Same(node, action.Runs[0][0]);
        }

        /// <summary>Compiles a plug-in assembly with the given number of _Plugin classes and one action.</summary>
        private static string CompilePlugin(string name, int pluginClasses)
        {
            string dir = Path.Combine(Path.GetTempPath(), "FrameD.Tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string source = "namespace " + name + " {\n"
                + string.Concat(Enumerable.Range(0, pluginClasses).Select(i => "public class P" + i + " : DalnoLin.Core._Plugin { public override void Init() { } }\n"))
                + "public class OnTestCtrlAction : DalnoLin.Core._CtrlAction { public override void Run(params object[] data) { } }\n}\n";
            var options = new CompilerParameters { OutputAssembly = Path.Combine(dir, name + ".dll"), GenerateExecutable = false };
            options.ReferencedAssemblies.Add(typeof(_Plugin).Assembly.Location);
            options.ReferencedAssemblies.Add("System.Windows.Forms.dll");
            options.ReferencedAssemblies.Add("System.ComponentModel.Composition.dll");
            using (var provider = CodeDomProvider.CreateProvider("CSharp"))
            {
                CompilerResults results = provider.CompileAssemblyFromSource(options, source);
                Assert.False(results.Errors.HasErrors, string.Join("\n", results.Errors.Cast<CompilerError>().Select(e => e.ToString())));
            }
            return options.OutputAssembly;
        }

        [Fact]
        public void PluginLoaderTakesAnAssemblyOnlyWithExactlyOnePluginClass()
        {
            string none = CompilePlugin("FrameDTestNoPlugin", 0);
            string one = CompilePlugin("FrameDTestOnePlugin", 1);
            string two = CompilePlugin("FrameDTestTwoPlugins", 2);

            var manager = new PluginMef();
            manager.LoadPlugins(new List<string> { none, one, two });
            manager.InitPlugins();

            Assert.Equal(new[] { "FrameDTestOnePlugin.P0" }, manager.Plugins.Select(p => p.Value.GetType().FullName).ToArray());
            Assert.Equal(new[] { "FrameDTestOnePlugin.OnTestCtrlAction" }, manager.CtlActions.Select(a => a.Value.GetType().FullName).ToArray());
            // The action is registered with the application under its full type name.
            var app = DalnoLin.Core.GarneVex.Instance;
            Assert.NotNull(app.GetControlActionBykey("FrameDTestOnePlugin.OnTestCtrlAction"));
            Assert.Null(app.GetControlActionBykey("FrameDTestNoPlugin.OnTestCtrlAction"));
            Assert.Null(app.GetControlActionBykey("FrameDTestTwoPlugins.OnTestCtrlAction"));
        }
    }
}
