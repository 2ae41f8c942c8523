using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DalnoLin.BasePlugin.CtrlActions;
using DalnoLin.Core;
using GeoScene.Data;
using Moq;
using Xunit;

namespace BasePluginD.Tests
{
    /// <summary>图层另存为 of program D's layer menu on a layer file holding a label.</summary>
    public class LayerSaveAsLabelTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bpd-saveas-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
        private readonly SceneControl globe;
        private readonly DalnoLin.Frame._TreeViewList tree;

        public LayerSaveAsLabelTests()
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

        /// <summary>A layer file holding a Label标绘 label (text, red, no background image) is saved as KML through the layer menu: the file is written and holds the label.</summary>
        [Fact]
        public void ALayerHoldingALabelWithoutBackgroundImageIsSavedAs()
        {
            string source = Path.Combine(dir, "labels.kml"), target = Path.Combine(dir, "saved.kml");
            File.WriteAllText(source, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document>"
                + "<Placemark><name>新建标签1</name><Point><coordinates>116,39,0</coordinates></Point>"
                + "<Label><text>新建标签1</text><Style><textColor>ff0000ff</textColor></Style></Label></Placemark></Document></kml>");
            tree.FocusNode = globe.AddLayerToGlobe<LayerHandle>(source, true, (ITree)tree.RootLayerNode, false).TreeListNode;
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                // The file dialog is given the target path and saved.
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (box != null && box.GetType().Name == "DialogForm")
                {
                    object dialog = Field(box, box.GetType(), "owner");
                    ((ComboBox)Field(dialog, typeof(FileDialog), "fileNameComboBox")).Text = target;
                    ((Button)Field(dialog, typeof(FileDialog), "openSaveButton")).PerformClick();
                }
            };
            answer.Start();
            new OnLayerSaveAsCtrlAction().Run();
            answer.Dispose();

            // The save runs on a worker thread.
            for (int i = 0; i < 100 && !File.Exists(target); i++)
                Thread.Sleep(100);
            Thread.Sleep(200);
            Assert.True(File.Exists(target));
            using (var gdm = new GeoScene.Engine.GSODataManager())
            {
                GSOFeature saved = ((GeoScene.Engine.GSOFeatureDataset)gdm.AddFileDataset(target)).GetAllFeatures()[0];
                Assert.Equal("新建标签1", saved.Label?.Text);
                Assert.Equal(Color.Red.ToArgb(), saved.Label.Style.TextStyle.ForeColor.ToArgb());
            }
        }

        private static object Field(object target, Type type, string name) =>
            type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }
}
