using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Features.Class;
using GarneVex.Features.UserControl;
using GarneVex.Features.UserControl.FeatureStyleControl.Point;
using Moq;
using Xunit;
using Path = System.IO.Path;

namespace FeaturesG.Tests
{
    /// <summary>A click on an item of program G's pickers (model library, icon chooser), as their WinExplorer views raise it.</summary>
    public class PickerItemClickTests : IDisposable
    {
        private readonly TxSceneControl globe = new TxSceneControl();

        public PickerItemClickTests()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns(globe);
            VelviVio.Instance._mainForm = main.Object;
        }

        public void Dispose()
        {
            VelviVio.Instance._mainForm = null;
        }

        private static void ClickItem(object picker, object item, int index)
        {
            picker.GetType().GetMethod("winExplorerView1_ItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker,
                new object[] { new WinExplorerView(), new WinExplorerViewItemClickEventArgs(new WinExplorerItemViewInfo(index, item, Rectangle.Empty), new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0)) });
        }

        [Fact]
        public void PickingADownloadedModelInAFreshSessionStartsPlacingIt()
        {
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

                ClickItem(library, model, 0);

                Assert.Equal(EnumMouseAction.DrawPointToAddModel, globe.CurrentAction?.MouseAction);
            }
            finally
            {
                Directory.Delete(model.localModelDir, true);
                if (before == null)
                    File.Delete(libraryFile);
                else
                    File.WriteAllText(libraryFile, before);
            }
        }

        [Fact]
        public void AModelWhoseTitleNamesAFolderIsDownloadedAndUnpackedInsideItsOwnFolder()
        {
            Mouse.RegisterAcion();
            // A model of the online library not yet downloaded, with a folder part in its title.
            var model = new ModelsItem { id = "test-" + Guid.NewGuid().ToString("N"), title = "../box", downloadUrl = "box.zip", labelType = "建筑" };
            string outside = Path.Combine(Path.GetDirectoryName(model.localModelDir), "box");
            string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            File.WriteAllText(Path.Combine(work, "box.glb"), "glTF");
            string zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            new ICSharpCode.SharpZipLib.Zip.FastZip().CreateZip(zip, work, false, null);
            byte[] archive = File.ReadAllBytes(zip);
            string libraryFile = ConfigPathCommon.LocalModelLibraryInfoFilePath;
            string before = File.Exists(libraryFile) ? File.ReadAllText(libraryFile) : null;
            // The library's download server, on this machine.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new System.Net.HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            new System.Threading.Thread(() =>
            {
                while (server.IsListening)
                {
                    try
                    {
                        var context = server.GetContext();
                        context.Response.ContentLength64 = archive.Length;
                        context.Response.OutputStream.Write(archive, 0, archive.Length);
                        context.Response.Close();
                    }
                    catch
                    {
                    }
                }
            }) { IsBackground = true }.Start();
            try
            {
                var library = new CtrlModelLibrary();
                var localLibrary = new ModelLibrary { version = "1" };
                localLibrary.models.Add(model);
                localLibrary.modelLabelType.Add(model.labelType);
                typeof(CtrlModelLibrary).GetField("localModelLibraty", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(library, localLibrary);
                typeof(CtrlModelLibrary).GetField("baseUrl", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(library, "http://127.0.0.1:" + port + "/");
                // The library's tabs, as the panel shows them once its manifest is read.
                typeof(CtrlModelLibrary).GetMethod("InitModelLibrary", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(library, null);

                ClickItem(library, model, 0);

                Assert.True(File.Exists(model.localModelPath));
                Assert.False(Directory.Exists(outside));
            }
            finally
            {
                server.Stop();
                Directory.Delete(work, true);
                File.Delete(zip);
                if (Directory.Exists(model.localModelDir))
                    Directory.Delete(model.localModelDir, true);
                if (Directory.Exists(outside))
                    Directory.Delete(outside, true);
                File.Delete(outside + ".zip");
                if (before == null)
                    File.Delete(libraryFile);
                else
                    File.WriteAllText(libraryFile, before);
            }
        }

        [Fact]
        public void AnIconJustAddedToAUserCategoryCanBePickedAtOnce()
        {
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
                ClickItem(picker, new IconInfo { IconPath = icon, title = Path.GetFileNameWithoutExtension(icon), CanDelete = true }, 1);

                Assert.NotNull(picker.Image);
            }
            finally
            {
                picker.Image?.Dispose();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AUserIconFolderWithoutANameFileStillLetsThePickerShowItsCategories()
        {
            // The built-in library folder the picker scans first (empty here), and a user category
            // folder with a picture but no Name.txt and no saved entry.
            string made = Directory.Exists(ConfigPathCommon.IconLibaryDirPath) ? null : ConfigPathCommon.IconLibaryDirPath;
            while (made != null && !Directory.Exists(Path.GetDirectoryName(made)))
                made = Path.GetDirectoryName(made);
            Directory.CreateDirectory(ConfigPathCommon.IconLibaryDirPath);
            string dir = Path.Combine(ConfigPathCommon.UserMarkIconDirPath, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (var bmp = new Bitmap(8, 8))
                bmp.Save(Path.Combine(dir, "a.png"), ImageFormat.Png);
            string infoFile = ConfigPathCommon.UserMarkIconInfoFile;
            string before = File.Exists(infoFile) ? File.ReadAllText(infoFile) : null;
            var picker = new CtrlIconPicker(null) { Dock = DockStyle.Fill };
            var form = new Form();
            form.Controls.Add(picker);
            try
            {
                form.Show();
                Application.DoEvents();
                var tabs = (DevExpress.XtraTab.XtraTabControl)picker.Controls.Find("xtraTabControl1", true)[0];
                Assert.Contains(tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>(), p => p.Name == Path.GetFileName(dir));
            }
            finally
            {
                form.Close();
                Directory.Delete(dir, true);
                if (made != null)
                    Directory.Delete(made, true);
                if (before == null)
                    File.Delete(infoFile);
                else
                    File.WriteAllText(infoFile, before);
            }
        }
    }
}
