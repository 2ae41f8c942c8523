using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Core.Interface;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.TemplateStyle;
using DalnoLin.Feature.CtrlActions;
using DalnoLin.Feature.Forms;
using DalnoLin.Feature.UserControl.AdvanceStyle;
using GarneVex.CommonTools;
using GeoScene.Data;
using GeoScene.Engine;
using Moq;
using Xunit;

namespace FeaturesD.Tests
{
    /// <summary>图层属性Tab on KML layers: a plain KML point's marker style and the 高度模式 choices.</summary>
    public class KmlStyleAltitudeTests : IDisposable
    {
        private const string Kml = "<kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document><Placemark><name>{0}</name>{1}</Placemark></Document></kml>";
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "FeaturesD.Tests", Guid.NewGuid().ToString("N"));
        private readonly Mock<IFormMain> main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
        private readonly SceneControl globe;
        private readonly DalnoLin.Frame._TreeViewList tree;
        private readonly ITree root;

        public KmlStyleAltitudeTests()
        {
            Directory.CreateDirectory(dir);
            var app = DalnoLin.Core.GarneVex.Instance;
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            app._logManager = logManager.Object;
            globe = new SceneControl();
            main.Setup(m => m.GlobeControl).Returns(globe);
            main.Setup(m => m.Authority.UserLicense.Online).Returns((ILicenseInfo)null);
            tree = new DalnoLin.Frame._TreeViewList { GlobeControl = globe };
            IntPtr handle = tree.Handle;
            main.Setup(m => m.TreeView).Returns(tree);
            app._mainForm = main.Object;
            tree.RootLayerNode = globe.CreateHandle(new DalnoLin.Core.WorkSpace.LayerFolder { Caption = "root", DataPath = "root" }, tree)?.TreeListNode;
            root = (ITree)tree.RootLayerNode;
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            tree.Dispose();
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>Opens 图层属性Tab on a KML layer and selects its second tab (the first style page).</summary>
        private CtrlTemplateFeaturesStyle OpenStylePage(string kml, out FrmBatchFeaturesInfo form)
        {
            ILayerHandle handle = globe.AddLayerToGlobe<LayerHandle>(kml, true, root, false);
            var action = new OnLayerAttributeCtrlAction { ActionControl = new Mock<IControl>().Object };
            action.Run(handle.TreeListNode);
            form = Application.OpenForms.OfType<FrmBatchFeaturesInfo>().Single();
            var tabs = (DevExpress.XtraTab.XtraTabControl)typeof(FrmBatchFeaturesInfo).GetField("tabControl", Private).GetValue(form);
            tabs.SelectedTabPageIndex = 1;
            return (CtrlTemplateFeaturesStyle)tabs.TabPages[1].Controls[0];
        }

        private static void Ok(FrmBatchFeaturesInfo form) =>
            ((IButtonControl)typeof(FrmBatchFeaturesInfo).GetField("btnOk", Private).GetValue(form)).PerformClick();

        [Fact]
        public void APointTemplateSavedFromAPlainKmlPointIsAppliedByOk()
        {
            string kml = Path.Combine(dir, "pins.kml"), saved = Path.Combine(dir, "template.kml");
            File.WriteAllText(kml, string.Format(Kml, "A", "<Point><coordinates>116,39,0</coordinates></Point>"));
            File.WriteAllText(saved, string.Format(Kml, "模板", "<Style><LabelStyle><color>ff0000ff</color></LabelStyle></Style><Point><coordinates>0,0,0</coordinates></Point>"));
            GSOFeature feature = new GSODataManager().ReadFeatureData(saved)[0];
            feature.Description = JsonHelp.ObjectToJson(new FeatureTemplateDescription { Kind = "点", TemplateType = TemplateType.Point });

            // 图层属性Tab ▸ 地标: pick the template, then 确定.
            var page = OpenStylePage(kml, out var form);
            ((List<FeatureTemplate>)typeof(CtrlTemplateFeaturesStyle).GetField("templates", Private).GetValue(page)).Add(new FeatureTemplate(feature, dir, null) { Index = "C" });
            ((DevExpress.XtraGrid.GridControl)typeof(CtrlTemplateFeaturesStyle).GetField("gridControl1", Private).GetValue(page)).RefreshDataSource();
            ((DevExpress.XtraGrid.Views.Base.ColumnView)typeof(CtrlTemplateFeaturesStyle).GetField("winExplorerView", Private).GetValue(page)).FocusedRowHandle = 1;
            Ok(form);

            var style = Assert.IsType<GSOMarkerStyle3D>(new GSODataManager().ReadFeatureData(kml)[0].Geometry.Style);
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), style.TextStyle.ForeColor.ToArgb());
        }

        [Fact]
        public void EachAltitudeModeOfTheLayerAttributeWindowIsWrittenAndReadBack()
        {
            foreach (string mode in new[] { "紧贴地表", "相对地表", "海拔高度", "依附模型" })
            {
                string kml = Path.Combine(dir, mode + ".kml");
                File.WriteAllText(kml, string.Format(Kml, "面", "<Polygon><altitudeMode>absolute</altitudeMode><outerBoundaryIs><LinearRing><coordinates>116,39,0 116.1,39,0 116.1,39.1,0 116,39,0</coordinates></LinearRing></outerBoundaryIs></Polygon>"));

                // 图层属性Tab ▸ 面 ▸ 高度模式 ▸ 确定.
                var page = OpenStylePage(kml, out var form);
                ((DevExpress.XtraEditors.ComboBoxEdit)typeof(CtrlTemplateFeaturesStyle).GetField("cbxAltitudeMode", Private).GetValue(page)).SelectedItem = mode;
                Ok(form);
                form.Dispose();

                Assert.Equal(mode, new GSODataManager().ReadFeatureData(kml)[0].Geometry.AltitudeMode.ToDescription());
            }
        }
    }
}
