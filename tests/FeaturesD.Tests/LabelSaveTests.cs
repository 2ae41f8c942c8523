using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class.AdvanceStyle.Point;
using DalnoLin.Feature.CtrlActions;
using DalnoLin.Feature.UserControl;
using GeoScene.Data;
using GeoScene.Globe;
using Moq;
using Xunit;

namespace FeaturesD.Tests
{
    /// <summary>标绘 ▸ Label标绘 on a layer of program D's layer tree, the label then saved with its layer and opened again.</summary>
    public class LabelSaveTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "FeaturesD.Tests", Guid.NewGuid().ToString("N"));
        private readonly SceneControl globe;
        private readonly DalnoLin.Frame._TreeViewList tree;

        public LabelSaveTests()
        {
            Directory.CreateDirectory(dir);
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            DalnoLin.Core.GarneVex.Instance._logManager = logManager.Object;
            globe = new SceneControl { Size = new Size(800, 600) };
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns(globe);
            // A ribbon with no items: the drawing tools refresh the ribbon's item states.
            var ribbon = new Mock<DalnoLin.Core.Interface.Control.Ribbon.IRibbonControl>();
            ribbon.As<IControl>().Setup(c => c.childControls).Returns(new System.Collections.Generic.List<IControl>());
            main.Setup(m => m.RibbonManager).Returns(ribbon.Object);
            tree = new DalnoLin.Frame._TreeViewList { GlobeControl = globe };
            IntPtr handle = tree.Handle;
            main.Setup(m => m.TreeView).Returns(tree);
            DalnoLin.Core.GarneVex.Instance._mainForm = main.Object;
            tree.RootLayerNode = globe.CreateHandle(new DalnoLin.Core.WorkSpace.LayerFolder { Caption = "root", DataPath = "root" }, tree)?.TreeListNode;
            globe.Globe.JumpToPosition(new GSOPoint3d(116, 39, 0), EnumAltitudeMode.Absolute, 10000);
        }

        public void Dispose()
        {
            MouseActionType.ActionType.ClearKeyAndAction();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            tree.Dispose();
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>A label drawn with Label标绘 and given a red text and 填充方式 ▸ 渐变色填充's third preset in its label page keeps its text, colour and gradient fill when its layer is saved and opened again.</summary>
        [Fact]
        public void ADrawnLabelKeepsItsTextColourAndGradientFillWhenItsLayerIsReopened()
        {
            string path = Path.Combine(dir, "labels.kml");
            ILayerHandle layer = globe.AddLayerToGlobe<LayerHandle>(path, true, (ITree)tree.RootLayerNode, false);
            tree.DestLayerNode = layer.TreeListNode;
            var action = (_CtrlAction)Activator.CreateInstance(typeof(OnDrawLabelCtrlAction), true);
            action.ActionControl = new Mock<IControl>().Object;
            action.Run();
            var click = new MouseEventArgs(MouseButtons.Left, 1, 400, 300, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(globe, new object[] { click });
            GSOFeature drawn = ((GSOLayer)layer.Data).GetAllFeatures().GetAllFeatures().Single();

            // The label page: 文字颜色 red, 填充方式 渐变色填充, then the third preset (紫).
            using (var page = new CtrlLabelStyle(false, new MarkManager(drawn)))
            {
                Field<CustomColorPickEdit>(page, "colorFore").EditValue = Color.Red;
                Field<DevExpress.XtraEditors.ComboBoxEdit>(Field<Control>(page, "currentBackground"), "cbxFillMode").EditValue = "渐变色填充";
                Field<DevExpress.XtraEditors.ImageListBoxControl>(Field<Control>(page, "currentBackground"), "imageListBoxControl1").SelectedIndex = 2;
            }
            layer.SaveLayer();
            layer.Remove();

            GSOFeature reopened = ((GSOLayer)globe.AddLayerToGlobe<LayerHandle>(path, true, (ITree)tree.RootLayerNode, false).Data).GetAllFeatures().GetAllFeatures().Single();
            Assert.Equal("新建标签1", reopened.Label?.Text);
            Assert.True(reopened.Label.Visible);
            Assert.Equal(Color.Red.ToArgb(), reopened.Label.Style.TextStyle.ForeColor.ToArgb());
            Assert.Equal(EnumLabelBackEffect.GRADIENT_COLOR, reopened.Label.Style.BackFillEffect);
            Assert.Equal(Color.FromArgb(255, 146, 84, 222).ToArgb(), reopened.Label.Style.BackBeginColor.ToArgb());
        }

        /// <summary>A Label标绘 marker given 批量设置要素 ▸ 文字 red with 显示文字 keeps its text style, its alignment and its blank text when its layer is saved and opened again.</summary>
        [Fact]
        public void AMarkersTextStyleAndBlankTextAreKeptWhenItsLayerIsReopened()
        {
            string path = Path.Combine(dir, "markers.kml");
            ILayerHandle layer = globe.AddLayerToGlobe<LayerHandle>(path, true, (ITree)tree.RootLayerNode, false);
            tree.DestLayerNode = layer.TreeListNode;
            var action = (_CtrlAction)Activator.CreateInstance(typeof(OnDrawLabelCtrlAction), true);
            action.ActionControl = new Mock<IControl>().Object;
            action.Run();
            var click = new MouseEventArgs(MouseButtons.Left, 1, 400, 300, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(globe, new object[] { click });
            using (var form = new DalnoLin.Feature.FrmBatchUpdateStyleMarkerText(globe, (GSOLayer)layer.Data))
            {
                form.Show();
                Field<DevExpress.XtraEditors.CheckEdit>(form, "chkVisible").Checked = true;
                Field<DevExpress.XtraEditors.ColorPickEdit>(form, "colorText").EditValue = Color.Red;
                form.AcceptButton.PerformClick();
            }
            layer.SaveLayer();
            layer.Remove();

            GSOLayer reopened = (GSOLayer)globe.AddLayerToGlobe<LayerHandle>(path, true, (ITree)tree.RootLayerNode, false).Data;
            var marker = (GSOGeoMarker)reopened.GetAllFeatures().GetAllFeatures().Single().Geometry;
            var style = (GSOMarkerStyle3D)marker.Style;
            Assert.Equal("", marker.Text);
            Assert.Equal(EnumAlign.BOTTOM_LEFT, style.Align);
            Assert.Equal(EnumAlign.AlignCentreBottom, style.TextStyle?.Alignment);
            using (var form = new DalnoLin.Feature.FrmBatchUpdateStyleMarkerText(globe, reopened))
            {
                form.Show();
                Assert.True(Field<DevExpress.XtraEditors.CheckEdit>(form, "chkVisible").Checked);
                Assert.Equal(Color.Red.ToArgb(), ((Color)Field<DevExpress.XtraEditors.ColorPickEdit>(form, "colorText").EditValue).ToArgb());
            }
        }

        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }
}
