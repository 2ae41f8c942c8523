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
    /// <summary>Features of program D's KML layers, as the layer tree and its actions handle them.</summary>
    public class LayerFeatureTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bpd4-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
        private readonly SceneControl globe;
        private readonly DalnoLin.Frame._TreeViewList tree;

        public LayerFeatureTests()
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

        /// <summary>A KML layer file of points (name, lon, lat) without descriptions, added to the tree as the layer menu adds a file.</summary>
        private ITreeNode AddKml(string name, params (string Name, double Lon, double Lat)[] points)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document>"
                + string.Concat(points.Select(p => FormattableString.Invariant($"<Placemark><name>{p.Name}</name><Point><coordinates>{p.Lon},{p.Lat},0</coordinates></Point></Placemark>")))
                + "</Document></kml>");
            return globe.AddLayerToGlobe<LayerHandle>(path, true, (ITree)tree.RootLayerNode, false).TreeListNode;
        }

        [Fact]
        public void APointCutFromOneKmlLayerAndPastedIntoAnotherIsSavedInTheSecondFileOnly()
        {
            ITreeNode from = AddKml("from.kml", ("moved", 116.40, 39.90), ("stays", 116.41, 39.91));
            ITreeNode to = AddKml("to.kml", ("there", 116.42, 39.92));
            ITreeNode moved = from.ChildNodes.Single(n => n.LayerHandle.Caption == "moved");

            new OnCutNodeCtrlAction().Run(moved);
            new OnPasteNodeCtrlAction().Run(to);

            Assert.DoesNotContain("moved", File.ReadAllText(Path.Combine(dir, "from.kml")));
            Assert.Contains("moved", File.ReadAllText(Path.Combine(dir, "to.kml")));
        }

        [Fact]
        public void LocatingAKmlLayerFliesToItsPoints()
        {
            ITreeNode layer = AddKml("points.kml", ("a", 116.38, 39.88), ("b", 116.42, 39.92));

            new OnLocationCtrlAction().Run(layer);

            var camera = globe.Globe.CameraState;
            Assert.Equal(116.4, camera.Longitude, 2);
            Assert.Equal(39.9, camera.Latitude, 2);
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

        /// <summary>A sheet of towers on two lines is turned into power lines: each line is saved in its own layer file with its towers.</summary>
        [Fact]
        public void PowerLinesFromASheetOfTwoLinesAreEachSavedInTheirOwnLayerFile()
        {
            Directory.CreateDirectory(Path.Combine(dir, "ZM1"));
            File.WriteAllText(Path.Combine(dir, "ZM1", "ZM1.len"), "");
            var sheet = new System.Data.DataTable();
            foreach (string column in new[] { "杆塔号", "杆塔名称", "线路名称", "地市局", "运行部门", "维护班组", "经度", "纬度", "海拔高度", "运行状态", "电压等级", "旋转角度" })
                sheet.Columns.Add(column);
            sheet.Rows.Add("N1", "ZM1", "甲线", "", "", "", "113.10", "23.10", "12", "", "", "0");
            sheet.Rows.Add("N2", "ZM1", "甲线", "", "", "", "113.20", "23.10", "15", "", "", "0");
            sheet.Rows.Add("M1", "ZM1", "乙线", "", "", "", "113.30", "23.20", "20", "", "", "0");
            sheet.Rows.Add("M2", "ZM1", "乙线", "", "", "", "113.40", "23.20", "18", "", "", "0");

            using (var form = new DalnoLin.BasePlugin.Forms.FrmExcelToPowerLine())
            {
                Type type = form.GetType();
                ((Control)Field(form, type, "txtTemplate")).Text = dir;
                ((DataGridView)Field(form, type, "dataGridView1")).DataSource = sheet;
                Assert.True((bool)type.GetMethod("CreatePowerLine", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null));
            }

            Assert.True(File.Exists(Path.Combine(dir, "甲线.lgd")));
            Assert.Contains("N2", File.ReadAllText(Path.Combine(dir, "甲线.lgd")));
            Assert.Contains("M2", File.ReadAllText(Path.Combine(dir, "乙线.lgd")));
        }

        private static object Field(object target, Type type, string name) =>
            type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }
}
