using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.BasePlugin;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.CtrlActions;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;
using Moq;
using Xunit;

namespace BasePluginD.Tests
{
    /// <summary>Program D's dig plans: the dig panel, its survey-text converter and pit window, the hooks the presentation runs, zoom-to-object.</summary>
    public class DigTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bpdig-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IWorkSpace> workSpace = new Mock<IWorkSpace> { DefaultValue = DefaultValue.Mock };
        private readonly SceneControl globe;

        public DigTests()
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
            var ribbon = new Mock<DalnoLin.Core.Interface.Control.Ribbon.IRibbonControl>();
            ribbon.As<IControl>().Setup(c => c.childControls).Returns(new List<IControl>());
            main.Setup(m => m.RibbonManager).Returns(ribbon.Object);
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace.Object);
            workSpace.Setup(w => w.WorkPath).Returns(Path.Combine(dir, "demo.tpz"));
            workSpace.SetupProperty(w => w.CurrentCoordinateInfo, new CoordinateInfo
            {
                Project = new DalnoLin.DataProcessingBuilder.CoordinateSystem.Project { Param = "+proj=tmerc +lat_0=0 +lon_0=117 +k=1 +x_0=500000 +y_0=0 +ellps=GRS80 +units=m +no_defs" },
                EllipsoidTransParam = new EllipsoidTransParam(),
            });
            app._mainForm = main.Object;
            // The project opens: the dig action reads its plans.
            new OnDigByFileCtrlAction();
            workSpace.Raise(w => w.AfterOpenProject += null, EventArgs.Empty);
        }

        public void Dispose()
        {
            workSpace.Raise(w => w.BeforeCloseProject += null, EventArgs.Empty);
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static object Field(object o, string name) => o.GetType().GetField(name, Any).GetValue(o);

        private static void Click(object form, string button) => Field(form, button).GetType().GetMethod("OnClick", Any).Invoke(Field(form, button), new object[] { EventArgs.Empty });

        private static object Hook(string name, object data) =>
            ((ICtrlAction)Activator.CreateInstance(typeof(Control_Dig).Assembly.GetType("DalnoLin.BasePlugin.CtrlActions." + name), true)).RunAction(data);

        [Fact]
        public void ASurveyTextFileBecomesAPlanWhoseCutsThePresentationHooksShowAndHide()
        {
            string txt = Path.Combine(dir, "基坑.txt");
            File.WriteAllText(txt, "area:A坑\nP1,3500000,500000,12\nP2,3500000,500100,12\nP3,3500100,500100,12\narea:\n"
                + "3500200 500200\n3500200 500300\n3500300 500300\n", Encoding.UTF8);
            var panel = new Control_Dig(globe);
            var form = new FrmTongHaoTXT2Kml("");
            Assert.True(form.CheckTXTFileFormat(txt));
            form.currentTxtFilePath = txt;
            form.pitAction = panel.SuccessConvertAction;
            form.Show();
            Click(form, "btnOk");

            DigCase plan = DigManager.DigCases.Last();
            Assert.Equal("基坑", plan.Name);
            Assert.Equal(2, plan.Digs.Count);
            Assert.Contains(plan.Digs, d => d.Name == "A坑");
            GSOPoint3d first = (plan.Digs.Single(d => d.Name == "A坑").Feature.Geometry as GSOGeoPolygon3D)[0][0];
            Assert.Equal(117, first.X, 6);
            Assert.InRange(first.Y, 31.5, 31.7);
            Assert.True(plan.Digs.All(d => d.Pit != null));

            // The presentation lists the plans' folders, shows only the cuts of the plans it names and puts them back.
            var folders = (List<GSOFeatureFolder>)Hook("OnDigCaseCtrlAction", null);
            Assert.Equal(DigManager.DigCases.Select(o => o.FeatureFolder), folders);
            Hook("OnDigCaseVisibleCtrlAction", DigManager.DigCases[0].DigCaseSet.Id);
            Assert.True(plan.Digs.All(d => d.Pit == null));
            Hook("OnDigCaseRecoverCtrlAction", null);
            Assert.True(plan.Digs.All(d => d.Pit != null));
        }

        [Fact]
        public void APlainListOfPointsIsNoTonghaoFile()
        {
            string txt = Path.Combine(dir, "notes.txt");
            File.WriteAllText(txt, "area:\n3500000,500000\n3500000,500100\n挖方 12 m³\n");
            Assert.False(new FrmTongHaoTXT2Kml("").CheckTXTFileFormat(txt));
        }

        [Fact]
        public void PointsNumberedWithNumbersMakeTheSameOutlineAsNamedPoints()
        {
            Func<string, string, string> convert = (name, text) =>
            {
                string txt = Path.Combine(dir, name + ".txt"), written = null;
                File.WriteAllText(txt, text, Encoding.UTF8);
                var form = new FrmTongHaoTXT2Kml("") { currentTxtFilePath = txt, pitAction = path => written = path };
                Assert.True(form.CheckTXTFileFormat(txt));
                form.Show();
                Click(form, "btnOk");
                return System.Xml.Linq.XDocument.Load(written).Descendants().Single(e => e.Name.LocalName == "coordinates").Value;
            };

            Assert.Equal(convert("named", "area:A坑\nJ1,3500000,500000\nJ2,3500000,500100,12\nJ3,3500100,500100\n"),
                convert("numbered", "area:A坑\n1,3500000,500000\n2,3500000,500100,12\n3,3500100,500100\n"));
        }

        [Fact]
        public void ThePitWindowRenamesThePitAndBuildsItsCutAgain()
        {
            DigCase plan = DigManager.AddNewDigCase();
            var feature = new GSOFeature { Name = "坑1", Geometry = new GSOGeoPolygon3D(new GSOPoint3ds(new[] { new GSOPoint3d(117, 31, 0), new GSOPoint3d(117.001, 31, 0), new GSOPoint3d(117.001, 31.001, 0) })) };
            DigManager.DigLayer.AddFeatureToFolder(plan.FeatureFolder, feature);
            var pit = new DigPit(feature, plan);
            plan.Digs.Add(pit);
            new Control_Dig(globe).InitData();
            int cuts = globe.Globe.GetPitCount();

            using (var form = new FrmDigPit(pit.Node, globe))
            {
                form.Show();
                // The cut is lifted while the outline is edited.
                Assert.Equal(cuts - 1, globe.Globe.GetPitCount());
                ((TextEdit)Field(form, "textEdit")).Text = "东坑";
                Click(form, "btnSure");
            }

            Assert.Equal("东坑", pit.Name);
            Assert.Equal("东坑", pit.Node.GetValue(0));
            Assert.Equal(cuts, globe.Globe.GetPitCount());
        }

        /// <summary>A pit's 另存为 (save as KML) from its menu, the file dialog closed: the pit's outline stays hidden under its cut.</summary>
        [Fact]
        public void SavingAPitAsKmlLeavesItsOutlineHidden()
        {
            DigCase plan = DigManager.AddNewDigCase();
            var feature = new GSOFeature { Name = "坑1", Geometry = new GSOGeoPolygon3D(new GSOPoint3ds(new[] { new GSOPoint3d(117, 31, 0), new GSOPoint3d(117.001, 31, 0), new GSOPoint3d(117.001, 31.001, 0) })) };
            DigManager.DigLayer.AddFeatureToFolder(plan.FeatureFolder, feature);
            var pit = new DigPit(feature, plan);
            plan.Digs.Add(pit);
            var panel = new Control_Dig(globe);
            panel.InitData();

            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal)?.Close();
            answer.Start();
            panel.GetType().GetMethod("DigSave_ItemMouseClick", Any).Invoke(panel, new object[] { null, new ControlClickArgs { Data = pit.Node } });
            answer.Dispose();

            Assert.False(feature.Visible);
        }

        [Fact]
        public void ThePanelsMenusStayShutUntilAPlanIsRightClickedAndOpenThereAtThePointer()
        {
            var panel = new Control_Dig(globe) { Size = new System.Drawing.Size(300, 400) };
            panel.InitData();
            var menus = (Dictionary<string, DalnoLin.Frame._ContextMenuStrip>)Field(panel, "rightButtons");
            Assert.DoesNotContain(menus.Values, m => m.Visible);

            var tree = (DevExpress.XtraTreeList.TreeList)Field(panel, "digTree");
            var row = Enumerable.Range(0, 400).Select(y => new System.Drawing.Point(80, y)).First(p => tree.CalcHitInfo(p).Node != null);
            panel.GetType().GetMethod("DigTree_MouseClick", Any).Invoke(panel, new object[] { tree, new MouseEventArgs(MouseButtons.Right, 1, row.X, row.Y, 0) });
            try
            {
                Assert.True(menus["case"].Visible);
                Assert.Equal(tree.PointToScreen(row), menus["case"].Location);
            }
            finally { menus["case"].Close(); }
        }

        [Fact]
        public void ZoomObjectPutsTheGlobeInScaleMode()
        {
            new OnZoomObjectCtrlAction().Run();

            Assert.Equal(EnumAction3D.FeatureScale, globe.Globe.Action);
        }
    }
}
