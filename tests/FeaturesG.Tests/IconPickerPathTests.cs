using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Features.Class;
using GarneVex.Features.UserControl.FeatureStyleControl.Point;
using Moq;
using Xunit;
using Path = System.IO.Path;

namespace FeaturesG.Tests
{
    public class IconPickerPathTests
    {
        [Fact]
        public void AnIconJustAddedToAUserCategoryCanBePickedAtOnce()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns(new TxSceneControl());
            VelviVio.Instance._mainForm = main.Object;
            // Where 添加图标 copies a picked picture: the category's folder under the user icon folder.
            string dir = Path.Combine(ConfigPathCommon.UserMarkIconDirPath, Guid.NewGuid().ToString("N"));
            string icon = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".png");
            Directory.CreateDirectory(dir);
            using (var bmp = new Bitmap(8, 8))
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                File.WriteAllBytes(icon, ms.ToArray());
            }
            var picker = new CtrlIconPicker(null);
            try
            {
                var item = new IconInfo { IconPath = icon, title = Path.GetFileNameWithoutExtension(icon), CanDelete = true };
                typeof(CtrlIconPicker).GetMethod("winExplorerView1_ItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker,
                    new object[] { new WinExplorerView(), new WinExplorerViewItemClickEventArgs(new WinExplorerItemViewInfo(1, item, Rectangle.Empty), new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0)) });

                Assert.NotNull(picker.Image);
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
                picker.Image?.Dispose();
                Directory.Delete(dir, true);
            }
        }
    }
}
