using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using GarneVex.Controls.Entity.Control.TreeView;
using GarneVex.Controls.Entity.WorkSpace;
using GarneVex.Core;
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
    public class LayerAttributeTests
    {
        /// <summary>
        /// Under 图层, layers A and B checked: unticking 显示图层 in B's 图层属性Tab and 确定 unchecks B in the tree as
        /// a click on its check box does: 图层 half-checked, B's lines hidden in its layer file, the project changed.
        /// </summary>
        [Fact]
        public void UntickingShowInTheLayerPropertyWindowUnchecksTheLayerAsTheTreeDoes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "layerattr_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string name in new[] { "A", "B" })
            {
                var source = new FeatureLayer();
                for (int i = 0; i < 2; i++)
                    source.Root.Add(new Feature { Name = "线" + i, Geometry = new PolylineGeometry(new[] { new GeoPoint(120 + i * 0.01, 30, 0), new GeoPoint(120 + i * 0.01, 30.01, 0) }) });
                source.SaveAs(Path.Combine(dir, name + ".tpkg"));
            }
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.InvokeTask(It.IsAny<Action>())).Callback<Action>(a => a());
            main.Setup(m => m.BeginInvokeTask(It.IsAny<Action>())).Callback<Action>(a => a()).Returns((IAsyncResult)null);
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            VelviVio.Instance._logManager = logManager.Object;
            VelviVio.Instance._mainForm = main.Object;
            try
            {
                var tree = new _TreeViewList();
                main.Setup(m => m.TreeView).Returns(tree);
                main.Setup(m => m.GlobeControl).Returns(new TxSceneControl { TreeView = tree });
                IntPtr handle = tree.Handle;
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
    }
}
