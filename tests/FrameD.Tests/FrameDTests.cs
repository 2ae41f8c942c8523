/*
 * Checks the frame of program D against its plain menu config and its source tree. The config must
 * deserialise with the licence product data, and its ribbon and context-menu action keys must
 * match the action classes found by scanning the plug-in sources. An encrypted copy must read back
 * the same, a click must reach the named action through the application, and the plug-in loader
 * must accept only assemblies with exactly one plug-in class. All tests share the single
 * application instance, which the static constructor sets up once.
 */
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
        /// <summary>
        /// Each Run call appends the arguments it received, so tests can count the calls and
        /// inspect the data passed to the action.
        /// </summary>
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
            // Init runs only when no log manager exists yet, so the shared instance is set up once
            // however many tests touch it.
            var app = DalnoLin.Core.GarneVex.Instance;
            if (app.LogManager == null)
            {
                app._logManager = new _LogManager();
                app.Init();
            }
        }

        private static string RepoRoot([CallerFilePath] string path = "")
        {
            // The caller's file path is this source file, two levels below the repository root, so
            // the path stays valid whatever the working directory is.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));
        }

        /// <summary>The plain source of program D's menu config (the build encrypts it into 资源文件/Config/DefaultXml.config).</summary>
        private static string MenuSourcePath
        {
            get { return Path.Combine(RepoRoot(), "001_DalnoLinFrame", "资源文件", "Config", "DefaultXml.xml"); }
        }

        private static IEnumerable<PluginButton> Buttons(FrameElement frame)
        {
            // A group without buttons deserialises with a null list; the empty substitute keeps
            // SelectMany from throwing.
            return frame.Ribbon.Tab.SelectMany(t => t.Group).SelectMany(g => g.Button ?? new List<PluginButton>());
        }

        /// <summary>
        /// Full names of the action classes (non-abstract, deriving from _CtrlAction or ICtrlAction, directly or
        /// through another class of the same parts) declared in program D's plug-in parts.
        /// </summary>
        private static HashSet<string> PluginActionClasses()
        {
            // Paths are relative to the repository root and every .cs file below them is scanned.
            string[] parts = { "003_GarneVex/src/DalnoLin", "022_DalnoLin/src/DalnoLin", "025_DalnoLinEdit3DPPT", "027_DalnoLin", "028_DalnoLinProjectArchive" };
            // The pattern captures the modifiers before "class", the class name, and the base list
            // up to the brace or the end of the line.
            var decl = new Regex(@"(?<mods>(?:\b(?:public|internal|abstract|sealed|partial)\s+)*)class\s+(?<name>\w+)\s*(?::\s*(?<bases>[^{\r\n]+))?");
            var classes = new Dictionary<string, Tuple<string, bool, string[]>>();
            foreach (string part in parts)
            {
                foreach (string file in Directory.GetFiles(Path.Combine(RepoRoot(), part), "*.cs", SearchOption.AllDirectories))
                {
                    string text = File.ReadAllText(file);
                    // Only the first namespace in a file is taken, so every class in that file
                    // gets that namespace.
                    string ns = Regex.Match(text, @"namespace\s+([\w.]+)").Groups[1].Value;
                    foreach (Match m in decl.Matches(text))
                    {
                        // Each base is trimmed, stripped of generic arguments and of any namespace
                        // qualifier, so "Core._CtrlAction" and "_CtrlAction" compare equal.
                        string[] bases = m.Groups["bases"].Value.Split(',').Select(b => b.Trim().Split('<')[0].Split('.').Last()).Where(b => b.Length > 0).ToArray();
                        string full = ns + "." + m.Groups["name"].Value;
                        // The first declaration of a full name wins, so for a partial class only
                        // the part seen first gives its modifiers and bases.
                        if (!classes.ContainsKey(full))
                            classes[full] = Tuple.Create(m.Groups["name"].Value, m.Groups["mods"].Value.Contains("abstract"), bases);
                    }
                }
            }
            // Base names are bare, so a short name may match classes in several namespaces; each
            // of them is tried.
            var byName = classes.GroupBy(c => c.Value.Item1).ToDictionary(g => g.Key, g => g.Select(c => c.Key).ToList());
            var memo = new Dictionary<string, bool>();
            Func<string, int, bool> isAction = null;
            isAction = (full, depth) =>
            {
                if (memo.TryGetValue(full, out bool known)) return known;
                // A class counts as an action if a base is _CtrlAction or ICtrlAction by name, or
                // if a scanned class of that base name is one. Skipping the class itself and
                // stopping at depth 10 ends any cycles.
                bool result = depth < 10 && classes[full].Item3.Any(b => b == "_CtrlAction" || b == "ICtrlAction"
                    || (byName.ContainsKey(b) && byName[b].Any(c => c != full && isAction(c, depth + 1))));
                // Memoising avoids scanning the same chain again for each class derived from it.
                memo[full] = result;
                return result;
            };
            // Abstract classes can still make their subclasses count as actions, but they are left
            // out of the result.
            return new HashSet<string>(classes.Where(c => !c.Value.Item2 && isAction(c.Key, 0)).Select(c => c.Key));
        }

        [Fact]
        public void MenuConfigDeserialisesWithTheProductInfoTheMainWindowRequires()
        {
            var frame = new MenuConfigHandle(MenuSourcePath).FrameConfig as FrameElement;

            // FormMain ends the process when the menu cannot be read or names no licence product.
            Assert.NotNull(frame);
            // The product id must be present and not empty, and the classification must be set,
            // before the main window will start.
            Assert.False(string.IsNullOrEmpty(frame.ProductInfo?.LicProductId));
            Assert.True(frame.ProductInfo.ProductClassification.HasValue);
            Assert.NotEmpty(Buttons(frame));
        }

        [Fact]
        public void MenuButtonsNameExactlyTheActionsOfProgramDsPlugins()
        {
            var frame = (FrameElement)new MenuConfigHandle(MenuSourcePath).FrameConfig;
            var keys = Buttons(frame).Select(b => b.ActionKey).ToList();
            var actions = PluginActionClasses();

            // Every item runs an existing action, each action is reachable once, and none is left out.
            Assert.Empty(keys.Where(k => !actions.Contains(k)));
            // Comparing the count with the distinct count fails if two buttons name the same
            // action.
            Assert.Equal(keys.Count, keys.Distinct().Count());
            // Every action class found in the sources must be reachable from some ribbon button.
            Assert.Empty(actions.Where(a => !keys.Contains(a)));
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
                // The file on disk must differ from the plain text, so the later match is not a
                // plain read passing by accident.
                Assert.NotEqual(plain, File.ReadAllText(encrypted));
                // Keys read from the plain source give the expected list, and ReadConfig then
                // reloads the same handle from the encrypted file.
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
            // The recording action is registered under the first button's key, so the click should
            // run it.
            var action = new RecordingAction { Key = element.ActionKey };
            app.AddCtlAction(action);

            IControl button = element.CreateControl();
            Assert.Equal(element.ActionKey, button.actionKey);
            // FormMain binds every menu control's click to the application's RunControlAction.
            button.ItemMouseClick += (s, e) => app.RunControlAction(e);
            // Calling the control's click handler stands in for a real click; the subscription
            // above forwards it to RunControlAction.
            button.controlMouseClick(button, EventArgs.Empty);

            Assert.Single(action.Runs);
            // Running the action must also hand it the control that was clicked.
            Assert.Same(button, action.ActionControl);
        }

        /// <summary>Builds the context-menu controls from the config the way FormMain.InitMenuStrip does.</summary>
        private static void AddControls(IElement element)
        {
            // Children are added in ascending Index order and each subtree is built fully before
            // its next sibling.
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
            // Strips and drop-downs may be null after deserialisation, hence the empty
            // substitutes, and both direct buttons and drop-down buttons count.
            var keys = (layerStrip.Button ?? new List<ContextMenuButton>())
                .Concat((layerStrip.DropDown ?? new List<ContextMenuDropDown>()).SelectMany(d => d.Button))
                .Select(b => b.ActionKey).ToList();
            Assert.NotEmpty(keys);
            // This check covers every strip, not just the layer strip.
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
            // A plain object stands for the layer node; the test only needs to see that the same
            // instance reaches the action.
            var node = new object();
            ((IMenuManager)menu.ItemControl).ShwoContextMenuStrip(null, System.Drawing.Point.Empty, node, new List<string> { "LayerMenuKey" });
            // The key may belong to several controls, so the item is picked by the "LayerMenuKey."
            // prefix of its control key.
            var item = (System.Windows.Forms.ToolStripMenuItem)app.GetControlByActionkey(key).Single(c => c.controlKey.StartsWith("LayerMenuKey."));
            item.PerformClick();

            Assert.Single(action.Runs);
            // The node given when the strip was shown must arrive as the first argument of the
            // action.
            Assert.Same(node, action.Runs[0][0]);
        }

        /// <summary>Compiles a plug-in assembly with the given number of _Plugin classes and one action.</summary>
        private static string CompilePlugin(string name, int pluginClasses)
        {
            // A fresh folder for each assembly keeps the three compiled outputs and any later runs
            // apart.
            string dir = Path.Combine(Path.GetTempPath(), "FrameD.Tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Each plug-in class overrides Init with an empty body, and every assembly holds one
            // action named OnTestCtrlAction.
            string source = "namespace " + name + " {\n"
                + string.Concat(Enumerable.Range(0, pluginClasses).Select(i => "public class P" + i + " : DalnoLin.Core._Plugin { public override void Init() { } }\n"))
                + "public class OnTestCtrlAction : DalnoLin.Core._CtrlAction { public override void Run(params object[] data) { } }\n}\n";
            var options = new CompilerParameters { OutputAssembly = Path.Combine(dir, name + ".dll"), GenerateExecutable = false };
            // The assembly that declares _Plugin must be referenced for the generated classes to
            // compile.
            options.ReferencedAssemblies.Add(typeof(_Plugin).Assembly.Location);
            options.ReferencedAssemblies.Add("System.Windows.Forms.dll");
            options.ReferencedAssemblies.Add("System.ComponentModel.Composition.dll");
            using (var provider = CodeDomProvider.CreateProvider("CSharp"))
            {
                CompilerResults results = provider.CompileAssemblyFromSource(options, source);
                // On failure the compiler errors become the assertion message.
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

            // Only the assembly with exactly one plug-in class is loaded; those with none or two
            // contribute neither plug-ins nor actions.
            Assert.Equal(new[] { "FrameDTestOnePlugin.P0" }, manager.Plugins.Select(p => p.Value.GetType().FullName).ToArray());
            Assert.Equal(new[] { "FrameDTestOnePlugin.OnTestCtrlAction" }, manager.CtlActions.Select(a => a.Value.GetType().FullName).ToArray());
            // The action is registered with the application under its full type name.
            var app = DalnoLin.Core.GarneVex.Instance;
            // An action from a rejected assembly must not be found under its full name, even
            // though its class compiled.
            Assert.NotNull(app.GetControlActionBykey("FrameDTestOnePlugin.OnTestCtrlAction"));
            Assert.Null(app.GetControlActionBykey("FrameDTestNoPlugin.OnTestCtrlAction"));
            Assert.Null(app.GetControlActionBykey("FrameDTestTwoPlugins.OnTestCtrlAction"));
        }
    }
}
