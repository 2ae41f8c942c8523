using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using GarneVex.BasePlugin.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using Moq;
using Xunit;

namespace BasePluginG.Tests
{
    /// <summary>Program G's survey-text converter (同豪开挖文件转换): lines "[点号,]X,Y[,H]".</summary>
    public class TongHaoTxtTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bpgtonghao-" + Guid.NewGuid().ToString("N"));

        public TongHaoTxtTests()
        {
            Directory.CreateDirectory(dir);
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            var workSpace = new Mock<IWorkSpace> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace.Object);
            workSpace.Setup(w => w.CurrentCoordinateInfo).Returns(new CoordinateInfo { CoordType = EnumCoordType.Project, Project = new Project { Param = "+proj=tmerc +lat_0=0 +lon_0=117 +k=1 +x_0=500000 +y_0=0 +ellps=GRS80 +units=m +no_defs" } });
            VelviVio.Instance._mainForm = main.Object;
        }

        public void Dispose()
        {
            VelviVio.Instance._mainForm = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private string Convert(string name, string text)
        {
            string txt = Path.Combine(dir, name + ".txt");
            File.WriteAllText(txt, text, Encoding.UTF8);
            string written = null;
            var form = new FrmTongHaoTXT2Kml("");
            Assert.True(form.CheckTXTFileFormat(txt));
            form.currentTxtFilePath = txt;
            form.pitAction = path => written = path;
            form.Show();
            var ok = typeof(FrmTongHaoTXT2Kml).GetField("btnOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            ok.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ok, new object[] { EventArgs.Empty });
            XNamespace kml = "http://www.opengis.net/kml/2.2";
            return XDocument.Load(written).Descendants(kml + "coordinates").Single().Value;
        }

        [Fact]
        public void PointsNumberedWithNumbersMakeTheSameOutlineAsNamedPoints()
        {
            string named = Convert("named", "area:A坑\nJ1,3500000,500000\nJ2,3500000,500100,12\nJ3,3500100,500100\n");
            string numbered = Convert("numbered", "area:A坑\n1,3500000,500000\n2,3500000,500100,12\n3,3500100,500100\n");

            Assert.Equal(named, numbered);
        }
    }
}
