using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Features.Class;
using GarneVex.Features.UserControl;
using Moq;
using Xunit;
using Path = System.IO.Path;

namespace FeaturesG.Tests
{
    public class ModelLibraryTests
    {
        [Fact]
        public void PickingADownloadedModelInAFreshSessionStartsPlacingIt()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            var globe = new TxSceneControl();
            main.Setup(m => m.GlobeControl).Returns(globe);
            VelviVio.Instance._mainForm = main.Object;
            // Fills the table of the globe's mouse modes, where SetAction looks up the add-model mode.
            Mouse.RegisterAcion();
            // A model already in the local library (its file on disk), so the click needs no download.
            var model = new ModelsItem { id = "test-" + Guid.NewGuid().ToString("N"), title = "box", labelType = "建筑", isDownload = true };
            string libraryFile = ConfigPathCommon.LocalModelLibraryInfoFilePath;
            string before = File.Exists(libraryFile) ? File.ReadAllText(libraryFile) : null;
            Directory.CreateDirectory(model.localModelDir);
            File.WriteAllText(Path.Combine(model.localModelDir, "box.glb"), "glTF");
            try
            {
                var library = new CtrlModelLibrary();
                var localLibrary = new ModelLibrary { version = "1" };
                localLibrary.models.Add(model);
                localLibrary.modelLabelType.Add(model.labelType);
                typeof(CtrlModelLibrary).GetField("localModelLibraty", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(library, localLibrary);

                var view = new WinExplorerView();
                typeof(CtrlModelLibrary).GetMethod("winExplorerView1_ItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(library,
                    new object[] { view, new WinExplorerViewItemClickEventArgs(new WinExplorerItemViewInfo(0, model, Rectangle.Empty), new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0)) });

                Assert.Equal(EnumMouseAction.DrawPointToAddModel, globe.CurrentAction?.MouseAction);
            }
            finally
            {
                VelviVio.Instance._mainForm = null;
                Directory.Delete(model.localModelDir, true);
                if (before == null)
                    File.Delete(libraryFile);
                else
                    File.WriteAllText(libraryFile, before);
            }
        }
    }
}
