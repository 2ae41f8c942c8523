using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using DalnoLin.Core;
using DalnoLin.Feature;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.UserControl;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using Moq;
using Xunit;

namespace FeaturesD.Tests
{
    /// <summary>
    /// The panels of program D's feature plug-in that read files the program ships: the particle panel (its form
    /// resource and BIN/Plugins/addFeature/Particle) and the instrument panel (资源文件/本地GCM模型库).
    /// </summary>
    public class ShippedPanelFilesTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string particleDir = Path.Combine(ConfigPathCommon.DllConfigDirPath, "addFeature");
        private readonly SceneControl globe;

        public ShippedPanelFilesTests()
        {
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            DalnoLin.Core.GarneVex.Instance._logManager = logManager.Object;
            globe = new SceneControl();
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns(globe);
            // A ribbon with no items: closing the panel clears its mouse action and refreshes the ribbon's item states.
            var ribbon = new Mock<DalnoLin.Core.Interface.Control.Ribbon.IRibbonControl>();
            ribbon.As<IControl>().Setup(c => c.childControls).Returns(new List<IControl>());
            main.Setup(m => m.RibbonManager).Returns(ribbon.Object);
            DalnoLin.Core.GarneVex.Instance._mainForm = main.Object;
        }

        public void Dispose()
        {
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(particleDir, true); } catch (IOException) { }
        }

        private static string RepoRoot([CallerFilePath] string path = "") => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));

        /// <summary>
        /// AddParticle: the panel builds its image list from the form's resource, lists the shipped effect and puts its
        /// particle under the mouse on the globe's memory layer.
        /// </summary>
        [Fact]
        public void ParticlePanelListsTheShippedEffectAndShowsItsParticle()
        {
            string shipped = Path.Combine(RepoRoot(), "DalnoLin.Feature", "Feature", "addFeature", "Particle");
            Directory.CreateDirectory(Path.Combine(particleDir, "Particle"));
            foreach (string file in Directory.GetFiles(shipped))
                File.Copy(file, Path.Combine(particleDir, "Particle", Path.GetFileName(file)));

            using (var panel = new FrmAddParticle(globe))
            {
                typeof(FrmAddParticle).GetMethod("FrmAddParticle_Load", Any).Invoke(panel, new object[] { panel, EventArgs.Empty });

                var list = (DevExpress.XtraEditors.ImageListBoxControl)typeof(FrmAddParticle).GetField("listBox", Any).GetValue(panel);
                Assert.Equal(new[] { "火苗" }, list.Items.Cast<object>().Select(i => ((DevExpress.XtraEditors.Controls.ImageListBoxItem)i).Tag).ToArray());
                var particle = (GSOFeature)typeof(FrmAddParticle).GetField("feature", Any).GetValue(panel);
                Assert.IsType<GSOGeoParticle>(particle.Geometry);
                Assert.Equal(1, globe.Globe.MemoryLayer.GetAllFeatures().Length);
            }
        }

        /// <summary>
        /// BatchUpdateStyle, 面风格: the window shows the style of a layer whose polygons have no texture yet, and Apply
        /// gives its polygons the style set in the window.
        /// </summary>
        [Fact]
        public void PolygonStyleWindowOpensOnAnUntexturedLayerAndApplies()
        {
            var ring = new GSOPoint3ds();
            ring.Add(new GSOPoint3d(116, 39, 0));
            ring.Add(new GSOPoint3d(116.01, 39, 0));
            ring.Add(new GSOPoint3d(116.01, 39.01, 0));
            var polygon = new GSOFeature { Name = "地块", Geometry = new GSOGeoPolygon3D(ring) };
            var layer = new GSOFeatureLayer(new GSOFeatureDataset()) { Name = "地块.kml" };
            layer.AddFeature(polygon);

            using (var form = new FrmBatchUpdateStylePolygon(globe, layer))
            {
                typeof(FrmBatchUpdateStylePolygon).GetMethod("FrmBatchUpdateStylePolygon_Load", Any).Invoke(form, new object[] { form, EventArgs.Empty });
                ((System.Windows.Forms.Control)typeof(FrmBatchUpdateStylePolygon).GetField("pictureBoxFillColor", Any).GetValue(form)).BackColor = System.Drawing.Color.Red;
                typeof(FrmBatchUpdateStylePolygon).GetMethod("simpleButtonApply_Click", Any).Invoke(form, new object[] { null, null });
            }
            var style = (GSOSimplePolygonStyle3D)polygon.Geometry.Style;
            Assert.Equal(System.Drawing.Color.Red.ToArgb() & 0xFFFFFF, style.FillColor.ToArgb() & 0xFFFFFF);
            Assert.Equal("", style.TextureParam.TexturePath);
        }

        /// <summary>
        /// AddInstrument: the shipped model library has a folder for the panel's drop-down, and the panel finds a model
        /// of a kind it lists in it.
        /// </summary>
        [Fact]
        public void ShippedModelLibraryGivesThePanelAFolderAndAModel()
        {
            var root = new DirectoryInfo(Path.Combine(RepoRoot(), "DalnoLin.Frame.Start", "资源文件", "本地GCM模型库"));
            DirectoryInfo folder = root.GetDirectories().First();

            using (var panel = new Control_Instrument())
            {
                var models = new List<string>();
                typeof(Control_Instrument).GetMethod("GetModelFormFolder", Any).Invoke(panel, new object[] { folder, models });
                Assert.Equal(new[] { "占位模型.obj" }, models.Select(Path.GetFileName).ToArray());
            }
        }
    }
}
