using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.BasePlugin;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.CtrlActions;
using DalnoLin.Core;
using Moq;
using Xunit;

namespace BasePluginD.Tests
{
    /// <summary>Program D's pit list (挖坑-坑列表) and the pits dug by drawing on the globe.</summary>
    public class PitListTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bppit-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IWorkSpace> workSpace = new Mock<IWorkSpace> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IControl> menu = new Mock<IControl> { DefaultValue = DefaultValue.Mock };
        private readonly DalnoLin.Frame._DockBarManager docks = new DalnoLin.Frame._DockBarManager(null);
        private readonly SceneControl globe;

        public PitListTests()
        {
            Directory.CreateDirectory(dir);
            var app = DalnoLin.Core.GarneVex.Instance;
            if (app.LogManager == null)
            {
                app._logManager = new DalnoLin.Frame._LogManager();
                app.Init();
            }
            globe = new SceneControl { Size = new System.Drawing.Size(800, 600) };
            main.Setup(m => m.GlobeControl).Returns(globe);
            var ribbon = new Mock<DalnoLin.Core.Interface.Control.Ribbon.IRibbonControl>();
            ribbon.As<IControl>().Setup(c => c.childControls).Returns(new List<IControl>());
            main.Setup(m => m.RibbonManager).Returns(ribbon.Object);
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace.Object);
            main.Setup(m => m.DockBarManager).Returns(docks);
            workSpace.Setup(w => w.WorkPath).Returns(Path.Combine(dir, "default.tpz"));
            app._mainForm = main.Object;
            // The ribbon's 挖坑-坑列表 button.
            menu.Setup(c => c.controlKey).Returns("PitListTests");
            menu.Setup(c => c.actionKey).Returns(typeof(OnPitListCtrlAction).FullName);
            menu.Setup(c => c.itemCaption).Returns("挖坑-坑列表");
            app.AddControl(menu.Object);
            globe.Globe.CameraState = new GSOCameraState { Longitude = 117, Latitude = 31, Distance = 1000 };
            MouseActionType.ActionType.ClearKeyAndAction();
        }

        public void Dispose()
        {
            MouseActionType.ActionType.ClearKeyAndAction();
            DalnoLin.Core.GarneVex.Instance.Controls.Remove("PitListTests");
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private void Raise(string method, int x, int y) =>
            typeof(Control).GetMethod(method, Any).Invoke(globe, new object[] { new MouseEventArgs(MouseButtons.Left, method == "OnMouseClick" ? 1 : 2, x, y, 0) });

        /// <summary>挖坑-绘制面挖坑 over three clicks and a double click; the pit list it opens, by its caption, and the pits it lists.</summary>
        private string[] DigAndReadThePitList()
        {
            new OnPitWithPolygonCtrlAction().Run();
            Raise("OnMouseClick", 300, 200);
            Raise("OnMouseClick", 500, 200);
            Raise("OnMouseClick", 400, 400);
            Raise("OnMouseDoubleClick", 400, 400);

            IDockbar bar = docks[typeof(Control_PitList)];
            Assert.Equal("挖坑-坑列表", bar?.Title);
            var tree = (DevExpress.XtraTreeList.TreeList)bar.Control.GetType().GetField("treeView1", Any).GetValue(bar.Control);
            return tree.Nodes[0].Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => ((GSOFeature)n.Tag).Name).ToArray();
        }

        /// <summary>挖坑-坑列表 closed with ×, then 挖坑-绘制面挖坑: the list opens again with its caption and holds the new pit.</summary>
        [Fact]
        public void APitDugAfterThePitListWasClosedOpensTheListWithThePit()
        {
            // The pit helper keeps the globe of the main window it first met.
            PitHelper.globeControl = globe;
            new OnPitListCtrlAction { ActionControl = menu.Object }.Run();
            ((DockPanel)docks[typeof(Control_PitList)]).Close();
            Assert.Null(docks[typeof(Control_PitList)]);

            Assert.Equal(new[] { "坑1" }, DigAndReadThePitList());
            Assert.Contains("坑1", File.ReadAllText(Path.Combine(dir, "default-pit.lgd")));
        }

        /// <summary>A fresh session with 坑1 in default-pit.lgd and 挖坑-坑列表 never opened, then 挖坑-绘制面挖坑: the list and the file hold 坑1 and the new pit.</summary>
        [Fact]
        public void APitDugBeforeThePitListIsOpenedIsKeptWithTheStoredPits()
        {
            string path = Path.Combine(dir, "default-pit.lgd");
            // An earlier session stores 坑1 far from where this one digs; this session starts with no pit layer loaded.
            PitHelper.globeControl = globe;
            PitHelper.InitPit();
            PitHelper.AddPit(new GSOGeoPolygon3D(new GSOPoint3ds(new[] { new GSOPoint3d(118, 32, 0), new GSOPoint3d(118.001, 32, 0), new GSOPoint3d(118.001, 32.001, 0) })), true, false);
            globe.Globe.Layers.Remove(path);
            globe.Globe.RemoveAllPits();
            PitHelper.PitsPolygonList.Clear();

            Assert.Equal(new[] { "坑2", "坑1" }, DigAndReadThePitList());
            Assert.Contains("坑2", File.ReadAllText(path));
            Assert.Contains("坑1", File.ReadAllText(path));
        }

        /// <summary>挖坑-坑列表: 坑1 renamed 北坑, then deleted by that name: it leaves the globe; a name that another pit has is refused.</summary>
        [Fact]
        public void ARenamedPitIsDeletedFromTheGlobeByItsNewName()
        {
            PitHelper.globeControl = globe;
            DigAndReadThePitList();
            PitHelper.AddPit(new GSOGeoPolygon3D(new GSOPoint3ds(new[] { new GSOPoint3d(118, 32, 0), new GSOPoint3d(118.001, 32, 0), new GSOPoint3d(118.001, 32.001, 0) })), true, false);
            PitHelper.InitPit();
            Assert.Equal(2, globe.Globe.GetPitCount());

            Assert.False(PitHelper.RenamePit("坑1", "坑2"));
            Assert.True(PitHelper.RenamePit("坑1", "北坑"));
            PitHelper.DeletePit("北坑");
            Assert.Equal(1, globe.Globe.GetPitCount());
            Assert.Equal(1, PitHelper.PitLayer.GetFeatureByName("坑2", true).Length);
        }

        /// <summary>挖坑设置 set to 8 m after a 3 m pit was dug, the list's root box ticked (all pits shown), then a new pit: it is dug 8 m deep.</summary>
        [Fact]
        public void ShowingAllPitsKeepsTheDepthSetForTheNextPit()
        {
            PitHelper.globeControl = globe;
            double depth = PitInfo.dDigPitValue;
            try
            {
                PitInfo.dDigPitValue = 3;
                DigAndReadThePitList();
                PitInfo.dDigPitValue = 8;
                var panel = docks[typeof(Control_PitList)].Control;
                var root = ((DevExpress.XtraTreeList.TreeList)panel.GetType().GetField("treeView1", Any).GetValue(panel)).Nodes[0];
                root.Checked = true;
                panel.GetType().GetMethod("treeView1_AfterCheckNode", Any).Invoke(panel, new object[] { null, new DevExpress.XtraTreeList.NodeEventArgs(root) });

                new OnPitWithPolygonCtrlAction().Run();
                Raise("OnMouseClick", 100, 100);
                Raise("OnMouseClick", 200, 100);
                Raise("OnMouseClick", 150, 180);
                Raise("OnMouseDoubleClick", 150, 180);
                Assert.Equal("8", PitHelper.PitLayer.GetFeatureByName("坑2", true)[0].GetUserDefine(3));
            }
            finally { PitInfo.dDigPitValue = depth; }
        }
    }
}
