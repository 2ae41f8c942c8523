using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GarneVex.Controls.Entity.Control.TreeView;
using GarneVex.Controls.Entity.WorkSpace;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.CtrlActions;
using Xunit;
using Path = System.IO.Path;

namespace FeaturesG.Tests
{
    public class FeatureDropTests
    {
        /// <summary>
        /// Layer A shows 线2, 线1, 线0, as its file holds them. 线2 and 线1, selected together and dropped on the lower
        /// edge of 线0, show below it in their order; then 线1 dropped on the upper edge of 线2 shows above it. Each time
        /// the layer file holds the features in the order the tree shows.
        /// </summary>
        [Fact]
        public void FeaturesDroppedOnARowsEdgeShowThereAndAreWrittenInTheTreesOrder()
        {
            string dir = LayerCheckStateTests.WriteLayers(3, "A");
            var main = LayerCheckStateTests.MainWindow();
            try
            {
                _TreeViewList tree = LayerCheckStateTests.Start(main);
                tree.Size = new Size(300, 400);
                var workSpace = new WorkSpace();
                main.Setup(m => m.WorkSpaceMgr).Returns(workSpace);
                workSpace.Create(Path.Combine(dir, "工程.tpz"));
                var layer = (TxFeatureLayer)main.Object.GlobeControl.AddDataWithoutBeyondMax(Path.Combine(dir, "A.tpkg"));
                tree.ExpandAll();
                Assert.Equal(new[] { "线2", "线1", "线0" }, layer.TxNodes.Select(n => n.NodeCaption));

                Select(tree, Row(layer, "线2"), Row(layer, "线1"));
                TreeListDrop.Drop(tree, Row(layer, "线2"), Row(layer, "线0"), 2);
                Assert.Equal(new[] { "线0", "线2", "线1" }, layer.TxNodes.Select(n => n.NodeCaption));
                Assert.Equal(new[] { "线0", "线2", "线1" }, new FeatureLayer(Path.Combine(dir, "A.tpkg")).Root.Select(f => f.Name));

                Select(tree, Row(layer, "线1"));
                TreeListDrop.Drop(tree, Row(layer, "线1"), Row(layer, "线2"), 0);
                Assert.Equal(new[] { "线0", "线1", "线2" }, layer.TxNodes.Select(n => n.NodeCaption));
                Assert.Equal(new[] { "线0", "线1", "线2" }, new FeatureLayer(Path.Combine(dir, "A.tpkg")).Root.Select(f => f.Name));
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Layer A holds the folder 组 of two lines. 剪切 on 组 and then 粘贴 on 组 itself changes nothing: the tree and the
        /// layer file still hold 组 with its two lines.
        /// </summary>
        [Fact]
        public void AFolderCutAndPastedOntoItselfKeepsItsFeatures()
        {
            string dir = Path.Combine(Path.GetTempPath(), "featuredrop_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var source = new FeatureLayer();
            var folder = new FeatureGroup { Name = "组" };
            for (int i = 0; i < 2; i++)
                folder.Add(new Feature { Name = "线" + i, Geometry = new PolylineGeometry(new[] { new GeoPoint(120 + i * 0.01, 30, 0), new GeoPoint(120 + i * 0.01, 30.01, 0) }) });
            source.Root.Add(folder);
            source.SaveAs(Path.Combine(dir, "A.tpkg"));
            var main = LayerCheckStateTests.MainWindow();
            try
            {
                _TreeViewList tree = LayerCheckStateTests.Start(main);
                var workSpace = new WorkSpace();
                main.Setup(m => m.WorkSpaceMgr).Returns(workSpace);
                workSpace.Create(Path.Combine(dir, "工程.tpz"));
                var layer = (TxFeatureLayer)main.Object.GlobeControl.AddDataWithoutBeyondMax(Path.Combine(dir, "A.tpkg"));
                var group = layer.TxNodes.Single();

                new OnCutNodeCtrlAction().Run(group);
                new OnPasteNodeCtrlAction().Run(group);

                Assert.Equal(new[] { "组" }, layer.TxNodes.Select(n => n.NodeCaption));
                Assert.Equal(2, layer.TxNodes.Single().TxNodes.Count);
                var saved = new FeatureLayer(Path.Combine(dir, "A.tpkg")).Root.OfType<FeatureGroup>().Single();
                Assert.Equal("组", saved.Name);
                Assert.Equal(2, saved.Count());
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
                Directory.Delete(dir, true);
            }
        }

        private static TreeListNode Row(TxFeatureLayer layer, string caption)
        {
            return (TreeListNode)layer.TxNodes.Single(n => n.NodeCaption == caption).TreeListNode;
        }

        private static void Select(_TreeViewList tree, params TreeListNode[] rows)
        {
            tree.Selection.UnselectNodes(tree.Selection.ToList());
            tree.Selection.SelectNodes(rows);
            tree.FocusedNode = rows[0];
        }
    }
}
