using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Core.Interface;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Forms;
using Moq;
using Xunit;

namespace FeaturesD.Tests
{
    /// <summary>Program D's plotting page and layer menu, tried by use: the windows that read files the program ships.</summary>
    public class PlotDataTests : IDisposable
    {
        private readonly string iconDir = ConfigPathCommon.IconLibaryDirPath;

        public PlotDataTests()
        {
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            DalnoLin.Core.GarneVex.Instance._logManager = logManager.Object;
            DalnoLin.Core.GarneVex.Instance._mainForm = new Mock<IFormMain>().Object;
        }

        public void Dispose()
        {
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
            try { Directory.Delete(iconDir, true); } catch (IOException) { }
        }

        private static string RepoRoot([CallerFilePath] string path = "") => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));

        /// <summary>
        /// 标绘 ▸ Label标绘: the label drawn at the click gets the default label style, its text in 黑体 15.
        /// </summary>
        [Fact]
        public void DrawnLabelGetsTheDefaultLabelStyle()
        {
            var style = GlobalParameters.DefaultLabelStyle;
            Assert.Equal("黑体", style.TextStyle.FontName);
            Assert.Equal(15, style.TextStyle.FontSize);
        }

        /// <summary>
        /// 批量设置要素 ▸ 图标 ▸ the icon box: the icon chooser lists the icon library program D ships (资源文件/Icon/MarkIcon,
        /// one tab per folder), so an icon can be picked.
        /// </summary>
        [Fact]
        public void IconChooserListsTheShippedIconLibrary()
        {
            string shipped = Path.Combine(RepoRoot(), "DalnoLin.Frame.Start", "资源文件", "Icon", "MarkIcon");
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(iconDir, file.Substring(shipped.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }

            using (var form = new FrmIconSelect(""))
            {
                form.Show();
                Application.DoEvents();
                var tabs = form.Controls.Find("tabControl1", true).OfType<TabControl>().Single();
                Assert.NotEmpty(tabs.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.OfType<ListView>()).SelectMany(v => v.Items.Cast<ListViewItem>()));
            }
        }
    }
}
