using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.BasePlugin.CtrlActions;
using GarneVex.BasePlugin.Forms;
using GarneVex.BasePlugin.Forms.Project;
using GarneVex.Controls.Entity.Control.TreeView;
using GarneVex.Controls.Entity.WorkSpace;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using Moq;
using Xunit;
using Path = System.IO.Path;

namespace BasePluginG.Tests
{
    /// <summary>Program G's project jobs of the base plug-in: converting an old project, closing the open one, renaming a layer that the tree search found.</summary>
    public class ProjectTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bpg-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };

        public ProjectTests()
        {
            Directory.CreateDirectory(dir);
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            VelviVio.Instance._logManager = logManager.Object;
            // The main window runs a queued task on its own thread; the tests are on that thread already.
            main.Setup(m => m.BeginInvokeTask(It.IsAny<Action>())).Callback<Action>(a => a()).Returns((IAsyncResult)null);
            main.Setup(m => m.GlobeControl).Returns(new GarneVex.Core.Scene.TxSceneControl());
            VelviVio.Instance._mainForm = main.Object;
        }

        public void Dispose()
        {
            VelviVio.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void AnOldProjectOpensInTheConverterWithItsLayersListed()
        {
            string tpz = Path.Combine(dir, "old.tpz");
            File.WriteAllText(tpz, "<GlobeWorkSpace><GlobeLayers><Favorites><DataPath>oldFavorites.kml</DataPath></Favorites>"
                + "<LayerFolder><Layer><DataPath>roads.kml</DataPath></Layer></LayerFolder></GlobeLayers></GlobeWorkSpace>");
            var workSpace = new Mock<IWorkSpace>();
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace.Object);

            using (var form = new FrmTpzConvert(tpz))
            {
                form.Show();
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)typeof(FrmTpzConvert).GetField("gridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

                // The file columns stay fixed at the left while the view fills its width.
                Assert.Equal(5, view.Columns.Count);
                Assert.True(view.OptionsView.ColumnAutoWidth);
                Assert.Equal(1, view.RowCount);
                Assert.Equal("不存在", view.GetRowCellValue(0, "ConvertStatus"));
            }
        }

        [Fact]
        public void TheConverterWithItsDetailsOpenKeepsItsButtonsInTheWindow()
        {
            string tpz = Path.Combine(dir, "old.tpz");
            File.WriteAllText(tpz, "<GlobeWorkSpace><GlobeLayers><Favorites><DataPath>oldFavorites.kml</DataPath></Favorites>"
                + "<LayerFolder><Layer><DataPath>roads.kml</DataPath></Layer></LayerFolder></GlobeLayers></GlobeWorkSpace>");
            main.Setup(m => m.WorkSpaceMgr).Returns(new Mock<IWorkSpace>().Object);

            using (var form = new FrmTpzConvert(tpz))
            {
                form.Show();
                // 展开详情: the details panel shows and the window takes its full height.
                typeof(FrmTpzConvert).GetMethod("hyperlinkLabelControl1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

                Func<string, System.Drawing.Rectangle> bounds = name => ((System.Windows.Forms.Control)typeof(FrmTpzConvert).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Bounds;
                Assert.True(form.ClientRectangle.Contains(bounds("btnConvert")) && form.ClientRectangle.Contains(bounds("btnClose")));
                Assert.True(bounds("panelControl").Bottom <= bounds("btnConvert").Top);
            }
        }

        [Fact]
        public void ClosingTheWorkSpaceEmptiesTheLayerTree()
        {
            var tree = new GarneVex.Controls.Entity.Control.TreeView._TreeViewList();
            IntPtr handle = tree.Handle;
            main.Setup(m => m.TreeView).Returns(tree);
            var group = new TxLayerGroup { Caption = "图层" };
            tree.LayerGroup = group;
            tree.SetDataSource(new BindingList<ITxNode> { group });
            Assert.Equal(1, tree.Nodes.Count);
            var workSpace = new WorkSpace { Status = WorKSpaceStatus.Default };
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace);
            main.Setup(m => m.Backstage).Returns(new Mock<GarneVex.Core.IBackstage>().Object);

            new OnCloseWorkSpaceCtrlAction().Run();

            Assert.Equal(WorKSpaceStatus.No, workSpace.Status);
            Assert.Equal(0, tree.Nodes.Count);
        }

        [Fact]
        public void ClosingAChangedProjectAsksToSaveIt()
        {
            var workSpace = new WorkSpace { Status = WorKSpaceStatus.Default };
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace);
            // A change to a layer marks the project changed.
            new TxLayerGroup { Caption = "图层" }.SetTxNodeCaption("道路");
            string asked = null;
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                // The question is answered 取消, which leaves the project open.
                var box = System.Windows.Forms.Application.OpenForms.OfType<DevExpress.XtraEditors.XtraMessageBoxForm>().FirstOrDefault();
                if (box == null) return;
                answer.Stop();
                asked = string.Join("|", box.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text));
                box.Close();
            };
            answer.Start();

            new OnCloseWorkSpaceCtrlAction().Run();
            answer.Dispose();

            Assert.Contains("是否将更改保存到", asked);
            Assert.Equal(WorKSpaceStatus.Modified, workSpace.Status);
        }

        [Fact]
        public void SavingATempProjectWhoseFileDialogIsCancelledLeavesItOpen()
        {
            // The temporary project has no file of its own.
            var workSpace = new WorkSpace { Status = WorKSpaceStatus.Default };
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace);
            new TxLayerGroup { Caption = "图层" }.SetTxNodeCaption("道路");
            // The question is answered 保存, then the dialog asking for the project file is cancelled once it has listed its folder.
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            int shown = 0;
            answer.Tick += (s, e) =>
            {
                var box = System.Windows.Forms.Application.OpenForms.OfType<DevExpress.XtraEditors.XtraMessageBoxForm>().FirstOrDefault();
                var dialog = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(f => f.Modal && f.GetType().Name == "DialogForm");
                if (box != null)
                    box.DialogResult = System.Windows.Forms.DialogResult.Yes;
                else if (dialog != null && ++shown == 10)
                {
                    answer.Stop();
                    dialog.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
            };
            answer.Start();

            new OnCloseWorkSpaceCtrlAction().Run();
            answer.Dispose();

            Assert.Equal(WorKSpaceStatus.Modified, workSpace.Status);
        }

        [Fact]
        public void ReplaceAllRenamesAFeatureLayerFoundByTheTreeSearch()
        {
            var source = new FeatureLayer();
            source.Root.Add(new Feature { Name = "H1", Geometry = new PointGeometry(new GeoPoint(120, 30, 0)) });
            source.SaveAs(Path.Combine(dir, "pts.tpkg"));
            main.Setup(m => m.InvokeTask(It.IsAny<Action>())).Callback<Action>(a => a());
            var tree = new _TreeViewList();
            var globe = new TxSceneControl { TreeView = tree };
            var workSpace = new WorkSpace { FavoritesCaption = "收藏夹", RootLayerCaption = "图层" };
            main.Setup(m => m.TreeView).Returns(tree);
            main.Setup(m => m.GlobeControl).Returns(globe);
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace);
            IntPtr handle = tree.Handle;
            workSpace.Create(Path.Combine(dir, "工程.tpz"));
            var layer = (TxFeatureLayer)globe.AddDataWithoutBeyondMax(Path.Combine(dir, "pts.tpkg"));
            // The question before renaming is answered 确认替换.
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) => System.Windows.Forms.Application.OpenForms.OfType<DevExpress.XtraEditors.XtraMessageBoxForm>().ToList().ForEach(f => { answer.Stop(); f.DialogResult = System.Windows.Forms.DialogResult.Yes; });
            answer.Start();

            using (var form = new FormReplaceFeaturesName("pts"))
            {
                form.Controls.Find("txtReplaceText", true).Single().Text = "站点";
                typeof(FormReplaceFeaturesName).GetMethod("btnReplaceAll_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            answer.Dispose();

            Assert.Equal("站点", layer.Caption);
        }
    }
}
