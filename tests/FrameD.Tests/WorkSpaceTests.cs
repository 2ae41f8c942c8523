using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;
using DalnoLin.Core.Scene.Description.DescContent;
using DalnoLin.Feature.Class.PopupContent;
using DalnoLin.Feature.Class.PopupContent.Class;
using DalnoLin.Frame;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GarneVex.CommonTools;
using GeoScene.Data;
using Moq;
using Xunit;

namespace FrameD.Tests
{
    /// <summary>Program D's work space, opened as the main window opens it once shown.</summary>
    public class WorkSpaceTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "FrameD.Tests-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
        private readonly SceneControl globe = new SceneControl();
        private readonly _TreeViewList tree;

        public WorkSpaceTests()
        {
            Directory.CreateDirectory(dir);
            var app = DalnoLin.Core.GarneVex.Instance;
            if (app.LogManager == null)
            {
                app._logManager = new _LogManager();
                app.Init();
            }
            tree = new _TreeViewList { GlobeControl = globe, Size = new Size(300, 400) };
            IntPtr handle = tree.Handle;
            main.Setup(m => m.GlobeControl).Returns(globe);
            main.Setup(m => m.TreeView).Returns(tree);
            main.Setup(m => m.WorkSpaceMgr).Returns(WorkSpace.Instance);
            app._mainForm = main.Object;
        }

        public void Dispose()
        {
            WorkSpace.Instance.CloseWorkSpace();
            tree.Dispose();
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void TheStartsCacheProjectTakesALayerUnderItsRootAndSavesIt()
        {
            string kml = Path.Combine(dir, "places.kml");
            File.WriteAllText(kml, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document>"
                + "<Placemark><name>A</name><Point><coordinates>116.39,39.9,0</coordinates></Point></Placemark></Document></kml>");
            IWorkSpace workSpace = WorkSpace.Instance;

            // FormMain opens the cache project once it is shown: the tree gets its root layer folder.
            workSpace.CreateCache();
            Assert.NotNull(workSpace.WorkSpaceConfig);
            Assert.Equal("数据图层", tree.RootLayerNode.LayerHandle.XmlData.Caption);

            // The ribbon's add-layer actions hand no parent node: the layer goes under the root.
            ILayerHandle layer = globe.AddData(kml, null, true, false);
            Assert.Same(tree.RootLayerNode, layer.TreeListNode.ParentTreeNode);

            // Saved with the project, and the saved project is an open one (not WorKSpaceStatus.Default, which
            // the back stage's option settings read as no project).
            string tpz = Path.Combine(dir, "p1.tpz");
            workSpace.Save(tpz);
            var paths = XDocument.Load(tpz).Descendants("LayerFolder").Descendants("DataPath").Select(e => e.Value);
            Assert.Contains(kml, paths);
            Assert.NotEqual(WorKSpaceStatus.Default, workSpace.WorKSpaceStatus);
        }

        [Fact]
        public void TheSaveWritesAFeatureAddedToALayerInAFolder()
        {
            string kml = Path.Combine(dir, "t15.kml");
            File.WriteAllText(kml, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document></Document></kml>");
            IWorkSpace workSpace = WorkSpace.Instance;
            workSpace.CreateCache();
            ILayerHandle folder = tree.RootLayerNode.LayerHandle.AddGroup("组");
            ILayerHandle layer = globe.AddData(kml, folder.TreeListNode as ITree, true, false);

            // A drawn marker is added as the draw's end adds it, and no window saves the layer.
            layer.AddFeature(new GSOFeature { Name = "M", Geometry = new GSOGeoMarker { X = 116.39, Y = 39.9 } });
            workSpace.Save(Path.Combine(dir, "p15.tpz"));
            Assert.Contains("<name>M</name>", File.ReadAllText(kml));
        }

        /// <summary>
        /// A layer's folder F shows Z1, Q3, U2, S3, Q2, U1 (its file holds them the other way round). Rows dropped on a row's
        /// edge within F, one at a time moving down or up or two together, show there, and two of the layer's rows dropped
        /// together on F's row go first in it; the file holds F as the tree shows it, read backwards.
        /// </summary>
        [Fact]
        public void FeaturesDroppedWithinTheirFolderShowThereAndAreWrittenInTheTreesOrder()
        {
            string kml = Path.Combine(dir, "f.kml");
            File.WriteAllText(kml, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document><Folder><name>F</name>"
                + string.Concat(new[] { "U1", "Q2", "S3", "U2", "Q3", "Z1" }.Select(n => "<Placemark><name>" + n + "</name><Point><coordinates>116.39,39.9,0</coordinates></Point></Placemark>"))
                + "</Folder><Placemark><name>T1</name><Point><coordinates>116.39,39.9,0</coordinates></Point></Placemark>"
                + "<Placemark><name>T2</name><Point><coordinates>116.39,39.9,0</coordinates></Point></Placemark></Document></kml>");
            WorkSpace.Instance.CreateCache();
            ILayerHandle layer = globe.AddData(kml, null, true, false);
            tree.ExpandAll();
            TreeListNode layerRow = ((_TreeNode)layer.TreeListNode).Node;
            TreeListNode folder = ((_TreeNode)layer.TreeListNode.ChildNodes.Single(n => n.LayerHandle is FeatureFolderHandle)).Node;
            Func<string, TreeListNode> row = name => layerRow.Nodes.Cast<TreeListNode>().Concat(folder.Nodes.Cast<TreeListNode>())
                .Single(n => ((_TreeNode)n.Tag).itemCaption == name);

            Drop(row("Q3"), row("U1"), 0, row("Q3"));
            AssertOrder(folder, kml, "Z1", "U2", "S3", "Q2", "Q3", "U1");
            Drop(row("Z1"), row("U1"), 2, row("Z1"), row("U2"));
            AssertOrder(folder, kml, "S3", "Q2", "Q3", "U1", "Z1", "U2");
            Drop(row("U2"), row("S3"), 2, row("U2"));
            AssertOrder(folder, kml, "S3", "U2", "Q2", "Q3", "U1", "Z1");
            Drop(row("T2"), folder, 1, row("T2"), row("T1"));
            AssertOrder(folder, kml, "T2", "T1", "S3", "U2", "Q2", "Q3", "U1", "Z1");
        }

        /// <summary>
        /// The only layer of a folder, dropped on the upper edge of an empty layer outside it, is a change to the project,
        /// so a close asks to save it.
        /// </summary>
        [Fact]
        public void ALayerDroppedOnAnotherLayersUpperEdgeMarksTheProjectChanged()
        {
            IWorkSpace workSpace = WorkSpace.Instance;
            workSpace.CreateCache();
            ILayerHandle folder = tree.RootLayerNode.LayerHandle.AddGroup("组");
            var rows = new[] { "a.kml", "b.kml" }.Select(name =>
            {
                string kml = Path.Combine(dir, name);
                File.WriteAllText(kml, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document></Document></kml>");
                return ((_TreeNode)globe.AddData(kml, name == "a.kml" ? folder.TreeListNode as ITree : null, true, false).TreeListNode).Node;
            }).ToArray();
            workSpace.Save(Path.Combine(dir, "p.tpz"));
            Assert.False(workSpace.GetNeedSave());

            tree.ExpandAll();
            Drop(rows[0], rows[1], 0, rows[0]);
            Assert.True(workSpace.GetNeedSave());
        }

        /// <summary>
        /// On close the user chooses to save a project that was never saved, then cancels the file dialog: the window stays
        /// open and nothing is saved.
        /// </summary>
        [Fact]
        public void CancellingTheFileDialogOfTheCloseSaveKeepsTheWindowOpen()
        {
            var workSpace = new Mock<IWorkSpace>();
            workSpace.Setup(w => w.NeedSave).Returns(true);
            FormMain form = MainWindow(workSpace.Object);
            var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (box is DevExpress.XtraEditors.XtraMessageBoxForm)
                    box.DialogResult = DialogResult.Yes; // 保存
                else if (box != null && box.GetType().Name == "DialogForm")
                    box.Close(); // the file dialog is cancelled
            };
            answer.Start();
            try
            {
                typeof(FormMain).GetMethod("FormMain_FormClosing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, closing });
            }
            finally
            {
                answer.Dispose();
            }
            Assert.True(closing.Cancel);
            workSpace.Verify(w => w.Save(It.IsAny<string>()), Times.Never());
        }

        /// <summary>A save by Ctrl+S that fails tells the user so.</summary>
        [Fact]
        public void AFailedSaveByTheShortcutIsReported()
        {
            var workSpace = new Mock<IWorkSpace>();
            workSpace.Setup(w => w.RealWorkPath).Returns(Path.Combine(dir, "p.tpz"));
            workSpace.Setup(w => w.Save()).Throws(new IOException("磁盘已满"));
            var alert = new Mock<IAlertMessage>();
            FormMain form = MainWindow(workSpace.Object);
            typeof(FormMain).GetProperty("AlertMessage").SetValue(form, alert.Object);

            typeof(FormMain).GetMethod("SaveWorkSpace", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);

            alert.Verify(a => a.AlertShow(It.IsAny<IWin32Window>(), It.Is<string>(m => m.Contains("磁盘已满")), InfoType.Error));
        }

        /// <summary>Program D's main window as far as its save and close use it; its start, behind the licence window, is not run.</summary>
        private static FormMain MainWindow(IWorkSpace workSpace)
        {
            var form = (FormMain)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FormMain));
            typeof(DevExpress.XtraBars.Ribbon.RibbonForm).GetConstructor(Type.EmptyTypes).Invoke(form, null);
            typeof(FormMain).GetField("ribbonControl", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new _RibbonControl());
            typeof(FormMain).GetProperty("WorkSpaceMgr").SetValue(form, workSpace);
            return form;
        }

        private static void AssertOrder(TreeListNode folder, string kml, params string[] shown)
        {
            Assert.Equal(shown, folder.Nodes.Cast<TreeListNode>().Select(n => ((_TreeNode)n.Tag).itemCaption));
            var written = XDocument.Load(kml).Descendants().First(e => e.Name.LocalName == "Folder").Elements().Where(e => e.Name.LocalName == "Placemark")
                .Select(p => p.Elements().First(e => e.Name.LocalName == "name").Value);
            Assert.Equal(shown, written.Reverse());
        }

        /// <summary>The user selects the rows, and drops them by the pressed one on a part of the target (see TreeListDrop).</summary>
        private void Drop(TreeListNode pressed, TreeListNode target, int part, params TreeListNode[] rows)
        {
            tree.Selection.UnselectNodes(tree.Selection.ToList());
            tree.Selection.SelectNodes(rows);
            tree.FocusedNode = pressed;
            TreeListDrop.Drop(tree, pressed, target, part);
        }

        [Fact]
        public void TheFirstSaveOfTheCacheProjectKeepsAFavouritesPictureRelativeToTheSavedLayerFile()
        {
            PopUpContentFactory.Register();
            string pic = Path.Combine(dir, "in", "pic.png");
            Directory.CreateDirectory(Path.GetDirectoryName(pic));
            using (var bmp = new Bitmap(4, 4))
                bmp.Save(pic, System.Drawing.Imaging.ImageFormat.Png);
            IWorkSpace workSpace = WorkSpace.Instance;
            workSpace.CreateCache();

            // 标注内容 writes the picture relative to the cache project's layer file (TempDir/defaultFavorites.kml, whose folder
            // the test never writes).
            var favorites = (LayerHandle)workSpace.GlobeLayersConfig.Favorites.LayerHandle;
            var feature = new GSOFeature { Name = "A", Geometry = new GSOGeoPoint3D { X = 116.39, Y = 39.9 } };
            favorites._layer.AddFeature(feature);
            string rel = PathWrap.GetRelativePath(Path.GetDirectoryName(ConfigPath.TempDirPath), pic);
            var content = (BasePopUpContent)FeatureDescHelp.GetDescOntentObj("MultipleImages", feature);
            content.Description = "<html><body style='margin:0;padding:0;'><img src=\"" + rel + "\" /></body></html>";
            feature.Description = content.SetWindowParams(300, 200, null);

            // Saved into a folder deeper than the cache folder, where the old relative path names another file.
            string tpz = Path.Combine(dir, "a", "b", "c", "d", "e", "f", "g", "h", "p1.tpz");
            workSpace.Save(tpz);
            string kml = Path.Combine(Path.GetDirectoryName(tpz), "p1Favorites.kml");
            string desc = XDocument.Load(kml).Descendants().First(e => e.Name.LocalName == "description").Value;
            IBaseDescContent saved = FeatureDescHelp.GetDescOntentObj(new GSOFeature { Description = desc });
            saved.GsoLayerPath = kml;
            Assert.Equal(new[] { pic }, saved.GetResources());
        }
    }
}
