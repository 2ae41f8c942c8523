using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GeoScene.Globe;
using DalnoLin.BasePlugin.CtrlActions;
using DalnoLin.Core;
using Moq;
using Xunit;

namespace BasePluginD.Tests
{
    /// <summary>Program D's layer tree and the layers it holds, as the main window joins them.</summary>
    public class LayerTreeTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bpd3-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
        private readonly SceneControl globe;
        private readonly DalnoLin.Frame._TreeViewList tree;

        public LayerTreeTests()
        {
            Directory.CreateDirectory(dir);
            var app = DalnoLin.Core.GarneVex.Instance;
            if (app.LogManager == null)
            {
                app._logManager = new DalnoLin.Frame._LogManager();
                app.Init();
            }
            globe = new SceneControl();
            main.Setup(m => m.GlobeControl).Returns(globe);
            tree = new DalnoLin.Frame._TreeViewList { GlobeControl = globe, Size = new Size(300, 400) };
            IntPtr handle = tree.Handle;
            main.Setup(m => m.TreeView).Returns(tree);
            app._mainForm = main.Object;
            tree.RootLayerNode = globe.CreateHandle(new DalnoLin.Core.WorkSpace.LayerFolder { Caption = "root", DataPath = "root" }, tree)?.TreeListNode;
        }

        public void Dispose()
        {
            tree.Dispose();
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static void Raise(Control control, string method, MouseEventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        [Fact]
        public void ClickAndRightClickOnANodeSelectItAndOpenItsMenu()
        {
            // The tree's own selection handler narrows the selection inside the selection event; a guard placed before
            // it stops a loop of that event instead of letting it run until the stack is gone.
            var own = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), tree,
                typeof(DalnoLin.Frame._TreeViewList).GetMethod("_TreeViewList_SelectionChanged", BindingFlags.NonPublic | BindingFlags.Instance));
            int raised = 0;
            tree.SelectionChanged -= own;
            tree.SelectionChanged += (s, e) => { if (++raised > 20) throw new InvalidOperationException("the selection event runs again from inside itself"); };
            tree.SelectionChanged += own;

            TreeListNode node = tree.Nodes[0];
            Point at = Enumerable.Range(0, 200).Select(y => new Point(120, y)).First(p => tree.CalcHitInfo(p).Node == node);
            foreach (MouseButtons button in new[] { MouseButtons.Left, MouseButtons.Right })
            {
                var e = new MouseEventArgs(button, 1, at.X, at.Y, 0);
                Raise(tree, "OnMouseDown", e);
                Raise(tree, "OnMouseClick", e);
            }

            Assert.Equal(new[] { node }, tree.Selection.ToArray());
            Assert.Same(tree.RootLayerNode, tree.FocusNode);
            // The right click opens the node's own menu with the node as its data.
            Mock.Get(main.Object.MenuManager).Verify(m => m.ShwoContextMenuStrip(It.IsAny<object>(), It.IsAny<Point>(), tree.RootLayerNode, It.IsAny<List<string>>()), Times.Once());
        }

        private _CtrlAction Action(string name)
        {
            return (_CtrlAction)Activator.CreateInstance(typeof(OnSetRealColorAction).Assembly.GetType("DalnoLin.BasePlugin.CtrlActions." + name), true);
        }

        [Fact]
        public void AJsonPointCloudAndAJson3DTilesModelAreTheLayersTheirActionsLookFor()
        {
            string cloud = Path.Combine(dir, "cloud", "tileset.json");
            string model = Path.Combine(dir, "model", "tileset.json");
            Directory.CreateDirectory(Path.GetDirectoryName(cloud));
            Directory.CreateDirectory(Path.GetDirectoryName(model));
            File.WriteAllText(cloud, "{\"root\":{\"content\":{\"uri\":\"0.pnts\"}},\"extras\":\"RGB Intensity\"}");
            File.WriteAllText(model, "{\"root\":{\"content\":{\"uri\":\"0.b3dm\"}}}");
            var root = (ITree)tree.RootLayerNode;

            // Added as the layer menu adds a file: LayerHandle opens a .json as a point cloud or a 3D tiles model.
            ILayerHandle cloudHandle = globe.AddLayerToGlobe<LayerHandle>(cloud, true, root, false);
            tree.FocusNode = cloudHandle.TreeListNode;
            Assert.IsType<GSO3DTilesLayer>(cloudHandle.Data);
            foreach (string action in new[] { "OnSetHeightColorAction", "OnSetIntensityColorAction", "OnSetRealColorAction", "OnSetPointCloudSizeCtrlAction" })
                Assert.True(Action(action).Visible(), action);
            Assert.False(Action("OnSkipLodCtrlAction").Visible());

            ILayerHandle modelHandle = globe.AddLayerToGlobe<LayerHandle>(model, true, root, false);
            tree.FocusNode = modelHandle.TreeListNode;
            Assert.IsType<GSO3DTilesLayer>(modelHandle.Data);
            Assert.True(Action("OnSkipLodCtrlAction").Visible());
            Assert.True(Action("OnLayerCanOverrideCtrlAction").Visible());
            Assert.False(Action("OnSetHeightColorAction").Visible());
        }
    }
}
