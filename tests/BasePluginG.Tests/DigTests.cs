using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using GarneVex.BasePlugin;
using GarneVex.BasePlugin.Classes.Dig;
using GarneVex.BasePlugin.CtrlActions;
using GarneVex.BasePlugin.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using Moq;
using Xunit;

namespace BasePluginG.Tests
{
    /// <summary>Program G's dig and 3D tiles actions: the plans read when a project opens, the dig panel's survey-text converter, the tiles editor.</summary>
    public class DigTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bpgdig-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IWorkSpace> workSpace = new Mock<IWorkSpace> { DefaultValue = DefaultValue.Mock };
        private readonly TxSceneControl globe = new TxSceneControl();

        public DigTests()
        {
            Directory.CreateDirectory(dir);
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            VelviVio.Instance._logManager = logManager.Object;
            main.Setup(m => m.GlobeControl).Returns(globe);
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace.Object);
            workSpace.Setup(w => w.WorkPath).Returns(Path.Combine(dir, "demo.tpz"));
            workSpace.Setup(w => w.CurrentCoordinateInfo).Returns(new CoordinateInfo { CoordType = EnumCoordType.Project, Project = new Project { Param = "+proj=tmerc +lat_0=0 +lon_0=117 +k=1 +x_0=500000 +y_0=0 +ellps=GRS80 +units=m +no_defs" } });
            VelviVio.Instance._mainForm = main.Object;
            new OnDigByFileCtrlAction();
        }

        public void Dispose()
        {
            VelviVio.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void OpeningAProjectReadsItsDigPlansWhichTheDigCaseHookLists()
        {
            workSpace.Raise(w => w.AfterOpenProject += null, new AfterOpenProjectArgs());

            // A project without a pit file gets one, with a first plan.
            Assert.True(File.Exists(Path.Combine(dir, "demo", "terrainCasePit.tpkg")));
            Assert.Equal("方案1", TxDigManager.DigCases.Single().NodeCaption);
            var hook = (ICtrlAction)Activator.CreateInstance(typeof(Control_Dig).Assembly.GetType("GarneVex.BasePlugin.CtrlActions.OnDigCaseCtrlAction"), true);
            Assert.Same(TxDigManager.DigCases[0].FeatureFolder, ((IEnumerable<object>)hook.RunAction(null)).Single());
        }

        [Fact]
        public void TheTilesEditItemOpensTheLayerEditorTitledForTheTilesType()
        {
            var node = new TxTxe3DTilesLayer { TilesType = DalnoLin.Scene.Txe3DTileDataType.ObliquePhotography, TxLayer = new DalnoLin.Scene.Txe3DTilesLayer(Path.Combine(dir, "tileset.json")) };
            var ribbon = new Mock<GarneVex.Core.Interface.Control.Ribbon.IRibbonControl>();
            ribbon.As<IControl>().Setup(c => c.childControls).Returns(new List<IControl>());
            main.Setup(m => m.RibbonManager).Returns(ribbon.Object);
            var control = new Mock<IControl>();
            control.Setup(c => c.data).Returns(node);
            var action = new OnLayerEditBIMCtrlAction { ActionControl = control.Object };

            Assert.True(action.Visible());
            action.Run();
            var form = System.Windows.Forms.Application.OpenForms.OfType<GarneVex.Features.Forms.FrmBIMLayerEdit>().Single();
            Assert.Equal("倾斜模型编辑", form.Text);
            form.Close();
        }

        [Fact]
        public void TheConverterWritesEachOutlineOfASurveyTextFileAsAKmlPolygon()
        {
            workSpace.Raise(w => w.AfterOpenProject += null, new AfterOpenProjectArgs());
            string txt = Path.Combine(dir, "基坑.txt");
            File.WriteAllText(txt, "area:A坑\nP1,3500000,500000,12\nP2,3500000,500100,12\nP3,3500100,500100,12\narea:\n"
                + "3500200 500200\n3500200 500300\n3500300 500300\n", Encoding.UTF8);
            string written = null;
            var form = new FrmTongHaoTXT2Kml("");
            Assert.True(form.CheckTXTFileFormat(txt));
            form.currentTxtFilePath = txt;
            form.pitAction = path => written = path;
            form.Show();
            var ok = typeof(FrmTongHaoTXT2Kml).GetField("btnOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            ok.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ok, new object[] { EventArgs.Empty });

            Assert.Equal(Path.Combine(dir, "基坑.kml"), written);
            XNamespace kml = "http://www.opengis.net/kml/2.2";
            var placemarks = XDocument.Load(written).Descendants(kml + "Placemark").ToList();
            Assert.Equal(new[] { "A坑", "" }, placemarks.Select(p => p.Element(kml + "name").Value));
            string[] ring = placemarks[0].Descendants(kml + "coordinates").Single().Value.Split(' ');
            // The ring is closed; X is the northing and Y the easting, so the first point is on the central meridian.
            Assert.Equal(4, ring.Length);
            Assert.Equal(ring[0], ring[3]);
            double[] first = ring[0].Split(',').Select(double.Parse).ToArray();
            Assert.Equal(117, first[0], 6);
            Assert.InRange(first[1], 31.5, 31.7);
            Assert.Equal(12, first[2]);
        }

        [Fact]
        public void TheDigPanelTakesTheConvertedKmlAsANewPlanHoldingItsPits()
        {
            workSpace.Raise(w => w.AfterOpenProject += null, new AfterOpenProjectArgs());
            string txt = Path.Combine(dir, "基坑.txt");
            File.WriteAllText(txt, "area:A坑\n3500000,500000\n3500000,500100\n3500100,500100\narea:\n"
                + "3500200,500200\n3500200,500300\n3500300,500300\n3500300,500200\n", Encoding.UTF8);
            var panel = new Control_Dig(globe);
            var form = new FrmTongHaoTXT2Kml("") { currentTxtFilePath = txt };
            // The panel hands the converter its own handler, as its 同豪开挖文件转换 button does.
            form.pitAction = (Action<string>)Delegate.CreateDelegate(typeof(Action<string>), panel, "successConvertAction");
            form.Show();
            var ok = typeof(FrmTongHaoTXT2Kml).GetField("btnOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            ok.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ok, new object[] { EventArgs.Empty });

            TxDigCase plan = TxDigManager.DigCases.Last();
            Assert.Equal("基坑", plan.NodeCaption);
            // Each pit goes to the top; the unnamed outline is numbered; the ring is read open, as the engine keeps it.
            Assert.Equal(new[] { "开挖面1", "A坑" }, plan.TxNodes.Select(n => n.NodeCaption));
            var outline = ((TxDigPit)plan.TxNodes[0]).PitFeature.Geometry as DalnoLin.Data.PolygonGeometry;
            Assert.Equal(4, outline.Hierarchy.Positions.Length);
            Assert.Equal(117, outline.Hierarchy.Positions[0].Longitude, 2);
        }

        [Fact]
        public void ThePanelsMenusStayShutUntilAPlanIsRightClickedAndOpenThereAtThePointer()
        {
            workSpace.Raise(w => w.AfterOpenProject += null, new AfterOpenProjectArgs());
            var panel = new Control_Dig(globe) { Size = new System.Drawing.Size(300, 400) };
            var tree = (DigTree)typeof(Control_Dig).GetField("digTree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
            var menus = (Dictionary<string, GarneVex.Frame._ContextMenuStrip>)typeof(DigTree).GetField("rightButtons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree);
            Assert.DoesNotContain(menus.Values, m => m.Visible);

            var row = Enumerable.Range(0, 400).Select(y => new System.Drawing.Point(80, y)).First(p => tree.CalcHitInfo(p).Node != null);
            tree.OneNodeClick(tree.CalcHitInfo(row).Node, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Right, 1, row.X, row.Y, 0));
            try
            {
                Assert.True(menus["case"].Visible);
                Assert.Equal(tree.PointToScreen(row), menus["case"].Location);
            }
            finally { menus["case"].Close(); }
        }

        [Fact]
        public void AddingAPlanOpensItsNameForEditingAtOnce()
        {
            workSpace.Raise(w => w.AfterOpenProject += null, new AfterOpenProjectArgs());
            var panel = new Control_Dig(globe) { Size = new System.Drawing.Size(300, 400) };
            var host = new System.Windows.Forms.Form();
            host.Controls.Add(panel);
            host.Show();
            try
            {
                var tree = (DigTree)typeof(Control_Dig).GetField("digTree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                typeof(Control_Dig).GetMethod("btn_addPlan_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { null, EventArgs.Empty });

                // The new plan's row is focused and its name editor is open before the tree has repainted.
                Assert.Same(TxDigManager.DigCases.Last(), tree.FocuseNode);
                Assert.True(tree.IsEditing);
            }
            finally { host.Close(); }
        }

        [Fact]
        public void AConvertedPitShowsItsButtonsAndItsEditButtonOpensThePitWindow()
        {
            workSpace.Raise(w => w.AfterOpenProject += null, new AfterOpenProjectArgs());
            string txt = Path.Combine(dir, "基坑.txt");
            File.WriteAllText(txt, "area:A坑\n3500000,500000\n3500000,500100\n3500100,500100\n", Encoding.UTF8);
            var panel = new Control_Dig(globe);
            var form = new FrmTongHaoTXT2Kml("") { currentTxtFilePath = txt };
            form.pitAction = (Action<string>)Delegate.CreateDelegate(typeof(Action<string>), panel, "successConvertAction");
            form.Show();
            var ok = typeof(FrmTongHaoTXT2Kml).GetField("btnOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            ok.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ok, new object[] { EventArgs.Empty });
            var pit = (TxDigPit)TxDigManager.DigCases.Last().TxNodes.Single();
            var tree = (DigTree)typeof(Control_Dig).GetField("digTree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);

            // The pit's hover buttons are the dig ones; 编辑开挖面 opens the pit window on that pit.
            var buttons = tree.GetFloatMenus(pit);
            Assert.Equal(new[] { "编辑开挖面", "重命名", "删除" }, buttons.Select(b => b.tip));
            buttons[0].GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(buttons[0], new object[] { EventArgs.Empty });
            var window = System.Windows.Forms.Application.OpenForms.OfType<FrmDigPit>().Single();
            try { Assert.Same(pit, typeof(FrmDigPit).GetField("dig", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window)); }
            finally { window.Close(); }
        }
    }
}
