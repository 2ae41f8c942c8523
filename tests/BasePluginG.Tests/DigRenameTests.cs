using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarneVex.BasePlugin;
using GarneVex.BasePlugin.Classes.Dig;
using GarneVex.BasePlugin.CtrlActions;
using GarneVex.Core;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.Core.Scene;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using Moq;
using Xunit;

namespace BasePluginG.Tests
{
    /// <summary>Program G's dig panel with its window's queued calls run: a plan added by 添加方案 takes the name typed in its editor.</summary>
    public class DigRenameTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bpgdigname-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IWorkSpace> workSpace = new Mock<IWorkSpace> { DefaultValue = DefaultValue.Mock };
        private readonly TxSceneControl globe = new TxSceneControl();

        public DigRenameTests()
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
        public void ANewPlanKeepsItsNameEditorOpenOnceTheWindowRunsItsQueuedCallsAndTakesTheTypedName()
        {
            workSpace.Raise(w => w.AfterOpenProject += null, new AfterOpenProjectArgs());
            var panel = new Control_Dig(globe) { Size = new System.Drawing.Size(300, 400) };
            var host = new Form();
            host.Controls.Add(panel);
            host.Show();
            try
            {
                var tree = (DigTree)typeof(Control_Dig).GetField("digTree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                typeof(Control_Dig).GetMethod("btn_addPlan_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { null, EventArgs.Empty });
                Application.DoEvents();

                // The name editor is still open after the window's queued calls; the name typed in it is the plan's, in the saved file too.
                Assert.True(tree.IsEditing);
                tree.Controls.OfType<TextBox>().Single().Text = "北区开挖";
                tree.CloseEditor();
                Assert.Equal("北区开挖", TxDigManager.DigCases.Last().NodeCaption);
                Assert.Contains("北区开挖", File.ReadAllText(TxDigManager.PitFile));
                // The file lists the plans in the panel's order.
                Assert.Equal(TxDigManager.DigCases.Select(c => c.NodeCaption), new DalnoLin.Scene.FeatureLayer(TxDigManager.PitFile).Root.Select(f => f.Name));
            }
            finally { host.Close(); }
        }
    }
}
