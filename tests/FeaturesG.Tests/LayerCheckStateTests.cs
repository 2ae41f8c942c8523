using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using GarneVex.Controls.Entity.Control.TreeView;
using GarneVex.Controls.Entity.WorkSpace;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.CtrlActions;
using GarneVex.Features.Forms;
using Moq;
using Xunit;
using Path = System.IO.Path;

namespace FeaturesG.Tests
{
    public class LayerCheckStateTests
    {
        /// <summary>
        /// A layer of three lines: unchecking the second in the layer tree leaves the layer shown with
        /// the other two; after 保存 and opening the project again the layer is half-checked and shows
        /// the same two.
        /// </summary>
        [Fact]
        public void AHalfCheckedLayerStaysShownAndComesBackHalfCheckedAfterSaving()
        {
            string dir = WriteLayers(3, "线");
            string layerPath = Path.Combine(dir, "线.tpkg");
            var main = MainWindow();
            try
            {
                _TreeViewList tree = Start(main);
                var workSpace = new WorkSpace();
                main.Setup(m => m.WorkSpaceMgr).Returns(workSpace);
                workSpace.Create(Path.Combine(dir, "工程.tpz"));
                var layer = (TxFeatureLayer)main.Object.GlobeControl.AddDataWithoutBeyondMax(layerPath);

                // The user unchecks 线1 in the layer tree (focused, then the space bar).
                tree.ExpandAll();
                tree.FocusedNode = (TreeListNode)layer.TxNodes[1].TreeListNode;
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new KeyEventArgs(Keys.Space) });

                Assert.Equal(NodeCheckState.Indeterminate, layer.TxCheckState);
                Assert.True(layer.TxLayer.Show);

                workSpace.Save();
                workSpace.Close();
                tree = Start(main);
                var reopened = new WorkSpace();
                main.Setup(m => m.WorkSpaceMgr).Returns(reopened);
                reopened.Open(Path.Combine(dir, "工程.tpz"));

                var back = (TxFeatureLayer)tree.LayerGroup.TxNodes.Single();
                Assert.Equal(NodeCheckState.Indeterminate, back.TxCheckState);
                Assert.Equal(CheckState.Indeterminate, ((TreeListNode)back.TreeListNode).CheckState);
                Assert.True(back.TxLayer.Show);
                Assert.Equal(new[] { true, false, true }, back.FteLayer.Root.Select(f => f.Show));
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Under 图层, layer A with one of its three lines unchecked and layer B unchecked: after 保存
        /// and opening the project again 图层 is half-checked, A half-checked with the same two lines
        /// shown, and B unchecked.
        /// </summary>
        [Fact]
        public void TheLayerGroupComesBackHalfCheckedOverAHalfCheckedAndAnUncheckedLayer()
        {
            string dir = WriteLayers(3, "A", "B");
            var main = MainWindow();
            try
            {
                _TreeViewList tree = Start(main);
                var workSpace = new WorkSpace();
                main.Setup(m => m.WorkSpaceMgr).Returns(workSpace);
                workSpace.Create(Path.Combine(dir, "工程.tpz"));
                var a = (TxFeatureLayer)main.Object.GlobeControl.AddDataWithoutBeyondMax(Path.Combine(dir, "A.tpkg"));
                var b = (TxFeatureLayer)main.Object.GlobeControl.AddDataWithoutBeyondMax(Path.Combine(dir, "B.tpkg"));

                // The user unchecks A's 线1 and then B in the layer tree (focused, then the space bar).
                tree.ExpandAll();
                foreach (ITxNode node in new[] { a.TxNodes[1], b })
                {
                    tree.FocusedNode = (TreeListNode)node.TreeListNode;
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new KeyEventArgs(Keys.Space) });
                }
                Assert.Equal(NodeCheckState.Indeterminate, tree.LayerGroup.TxCheckState);

                workSpace.Save();
                workSpace.Close();
                tree = Start(main);
                var reopened = new WorkSpace();
                main.Setup(m => m.WorkSpaceMgr).Returns(reopened);
                reopened.Open(Path.Combine(dir, "工程.tpz"));

                var group = tree.LayerGroup;
                var backA = (TxFeatureLayer)group.TxNodes.Single(n => n.NodeCaption == "A");
                var backB = (TxFeatureLayer)group.TxNodes.Single(n => n.NodeCaption == "B");
                Assert.Equal(NodeCheckState.Indeterminate, group.TxCheckState);
                Assert.Equal(CheckState.Indeterminate, ((TreeListNode)group.TreeListNode).CheckState);
                Assert.Equal(NodeCheckState.Indeterminate, backA.TxCheckState);
                Assert.Equal(new[] { true, false, true }, backA.FteLayer.Root.Select(f => f.Show));
                Assert.Equal(NodeCheckState.Unchecked, backB.TxCheckState);
                Assert.False(backB.TxLayer.Show);
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Under 图层, layers A and B checked: unticking 显示图层 in B's 图层属性Tab and 确定 unchecks B in the tree as
        /// a click on its check box does: 图层 half-checked, B's lines hidden in its layer file, the project changed.
        /// </summary>
        [Fact]
        public void UntickingShowInTheLayerPropertyWindowUnchecksTheLayerAsTheTreeDoes()
        {
            string dir = WriteLayers(2, "A", "B");
            var main = MainWindow();
            try
            {
                _TreeViewList tree = Start(main);
                var workSpace = new WorkSpace();
                main.Setup(m => m.WorkSpaceMgr).Returns(workSpace);
                workSpace.Create(Path.Combine(dir, "工程.tpz"));
                main.Object.GlobeControl.AddDataWithoutBeyondMax(Path.Combine(dir, "A.tpkg"));
                var b = (TxFeatureLayer)main.Object.GlobeControl.AddDataWithoutBeyondMax(Path.Combine(dir, "B.tpkg"));
                workSpace.Save();

                // B's right-click menu → 图层属性Tab; the user unticks 显示图层 and presses 确定.
                new OnLayerAttributeCtrlAction().Run(b);
                var form = Application.OpenForms.OfType<FrmLayerAttribute>().Single();
                var page = form.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages[0];
                page.Controls.OfType<CheckEdit>().Single().Checked = false;
                ((IButtonControl)form.Controls.OfType<SimpleButton>().Single(x => x.Text == "确定")).PerformClick();

                Assert.Equal(CheckState.Unchecked, ((TreeListNode)b.TreeListNode).CheckState);
                Assert.Equal(CheckState.Indeterminate, ((TreeListNode)tree.LayerGroup.TreeListNode).CheckState);
                Assert.Equal(WorKSpaceStatus.Edit, workSpace.Status);
                Assert.All(new FeatureLayer(Path.Combine(dir, "B.tpkg")).Root, f => Assert.False(f.Show));
            }
            finally
            {
                foreach (Form f in Application.OpenForms.OfType<FrmLayerAttribute>().ToList()) f.Close();
                VelviVio.Instance._mainForm = null;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Renaming B to C and unticking 显示图层 in one 确定 leaves C unchecked with its lines hidden in C.tpkg, and no
        /// file under the old name B.
        /// </summary>
        [Fact]
        public void RenamingAndUntickingInOneOkUnchecksTheRenamedLayerAndLeavesNoOldFile()
        {
            string dir = WriteLayers(2, "A", "B");
            var main = MainWindow();
            main.Setup(m => m.Authority).Returns(new Mock<GarneVex.Core.Interface.Authority.IAuthentication>().Object); // no layer limit
            try
            {
                _TreeViewList tree = Start(main);
                var workSpace = new WorkSpace();
                main.Setup(m => m.WorkSpaceMgr).Returns(workSpace);
                workSpace.Create(Path.Combine(dir, "工程.tpz"));
                main.Object.GlobeControl.AddDataWithoutBeyondMax(Path.Combine(dir, "A.tpkg"));
                var b = (TxFeatureLayer)main.Object.GlobeControl.AddDataWithoutBeyondMax(Path.Combine(dir, "B.tpkg"));

                new OnLayerAttributeCtrlAction().Run(b);
                var form = Application.OpenForms.OfType<FrmLayerAttribute>().Single();
                var page = form.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages[0];
                page.Controls.OfType<TextEdit>().Single(x => !(x is CheckEdit)).Text = "C";
                page.Controls.OfType<CheckEdit>().Single().Checked = false;
                ((IButtonControl)form.Controls.OfType<SimpleButton>().Single(x => x.Text == "确定")).PerformClick();

                var c = (TxFeatureLayer)tree.LayerGroup.TxNodes.Single(n => n.NodeCaption != "A");
                Assert.Equal(CheckState.Unchecked, ((TreeListNode)c.TreeListNode).CheckState);
                Assert.False(File.Exists(Path.Combine(dir, "B.tpkg")));
                Assert.All(new FeatureLayer(Path.Combine(dir, "C.tpkg")).Root, f => Assert.False(f.Show));
            }
            finally
            {
                foreach (Form f in Application.OpenForms.OfType<FrmLayerAttribute>().ToList()) f.Close();
                VelviVio.Instance._mainForm = null;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// 收藏夹's 图层属性Tab shows its name and takes no new one; unticking 显示图层 and 确定 unchecks 收藏夹 and
        /// adds no layer under 图层.
        /// </summary>
        [Fact]
        public void TheFavoritesKeepTheirNameInTheLayerPropertyWindowAndAreHiddenThere()
        {
            string dir = WriteLayers(2, "A");
            var main = MainWindow();
            try
            {
                _TreeViewList tree = Start(main);
                var workSpace = new WorkSpace { FavoritesCaption = "收藏夹" };
                main.Setup(m => m.WorkSpaceMgr).Returns(workSpace);
                workSpace.Create(Path.Combine(dir, "工程.tpz"));
                main.Object.GlobeControl.AddDataWithoutBeyondMax(Path.Combine(dir, "A.tpkg"));
                var favorites = (TxFeatureLayer)tree.Favorites;

                new OnLayerAttributeCtrlAction().Run(favorites);
                var form = Application.OpenForms.OfType<FrmLayerAttribute>().Single();
                var page = form.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages[0];
                var name = page.Controls.OfType<TextEdit>().Single(x => !(x is CheckEdit));
                Assert.Equal(favorites.NodeCaption, name.Text);
                Assert.True(name.Properties.ReadOnly);
                page.Controls.OfType<CheckEdit>().Single().Checked = false;
                ((IButtonControl)form.Controls.OfType<SimpleButton>().Single(x => x.Text == "确定")).PerformClick();

                Assert.Same(favorites, tree.Favorites);
                Assert.Equal(CheckState.Unchecked, ((TreeListNode)favorites.TreeListNode).CheckState);
                Assert.Single(tree.LayerGroup.TxNodes);
            }
            finally
            {
                foreach (Form f in Application.OpenForms.OfType<FrmLayerAttribute>().ToList()) f.Close();
                VelviVio.Instance._mainForm = null;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Layer files of the given names in a new folder, each of that many lines.</summary>
        internal static string WriteLayers(int lines, params string[] names)
        {
            string dir = Path.Combine(Path.GetTempPath(), "layercheck_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string name in names)
            {
                var source = new FeatureLayer();
                for (int i = 0; i < lines; i++)
                    source.Root.Add(new Feature { Name = "线" + i, Geometry = new PolylineGeometry(new[] { new GeoPoint(120 + i * 0.01, 30, 0), new GeoPoint(120 + i * 0.01, 30.01, 0) }) });
                source.SaveAs(Path.Combine(dir, name + ".tpkg"));
            }
            return dir;
        }

        /// <summary>The main window (its tasks run at once) and the log, as the program's start sets them.</summary>
        internal static Mock<IFormMain> MainWindow()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.InvokeTask(It.IsAny<Action>())).Callback<Action>(a => a());
            main.Setup(m => m.BeginInvokeTask(It.IsAny<Action>())).Callback<Action>(a => a()).Returns((IAsyncResult)null);
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            VelviVio.Instance._logManager = logManager.Object;
            VelviVio.Instance._mainForm = main.Object;
            return main;
        }

        /// <summary>The program's start: a new layer tree and globe for the main window.</summary>
        internal static _TreeViewList Start(Mock<IFormMain> main)
        {
            var tree = new _TreeViewList();
            var globe = new TxSceneControl { TreeView = tree };
            main.Setup(m => m.TreeView).Returns(tree);
            main.Setup(m => m.GlobeControl).Returns(globe);
            IntPtr handle = tree.Handle;
            return tree;
        }
    }
}
