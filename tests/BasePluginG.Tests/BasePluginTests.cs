using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GarneVex.BasePlugin.Classes;
using GarneVex.BasePlugin.Classes.DataBuilder.DataConvert;
using GarneVex.BasePlugin.Forms;
using GarneVex.BasePlugin.Forms.DataBuilder;
using GarneVex.BasePlugin.CtrlActions;
using GarneVex.Core;
using GarneVex.Core.Classes;
using GarneVex.Controls.Entity.WorkSpace;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.Forms.Coordinate;
using Moq;
using Xunit;

namespace BasePluginG.Tests
{
    public class BasePluginTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bp-" + Guid.NewGuid().ToString("N"));

        public BasePluginTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        private ConvertBase Read(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text, new UTF8Encoding(false));
            ConvertBase convert = ConvertBase.GetConvertByExtension(path);
            convert.GetEncoding();
            convert.ReadText();
            return convert;
        }

        [Fact]
        public void CsvWithHeaderGivesCommaAndNamedColumns()
        {
            ConvertBase convert = Read("points.csv", "name,lat,lon,height\nA,39.907123,116.391234,50\nB,39.917123,116.401234,60\n");

            Assert.IsType<CsvConvert>(convert);
            Assert.Equal(SplitSymbolEnu.逗号, convert.SplitSymbol);
            Assert.True(convert.HasHeader);
            Assert.Equal(2, convert.XIndex);
            Assert.Equal(1, convert.YIndex);
            Assert.Equal(3, convert.HIndex);
            Assert.Equal(1, convert.StartLineIndex);
            Assert.True(convert.IsLonLat);
        }

        [Fact]
        public void ChoosingAnotherSeparatorAfterAHeaderStillListsEveryLine()
        {
            ConvertBase convert = Read("points.csv", "name,lat,lon,height\nA,39.907123,116.391234,50\nB,39.917123,116.401234,60\n");

            // The user picks 空格 in the separator list: no line holds a space, so each line is one cell and none is a header.
            convert.SetSplitSymbol(SplitSymbolEnu.空格);

            Assert.Equal(3, convert.SplitDataTable.Rows.Count);
        }

        [Fact]
        public void TabTextWithoutHeaderFindsColumnsFromValues()
        {
            // No header: the 39.x column (below 90) is latitude, the 116.x column longitude, whatever their order.
            ConvertBase convert = Read("points.txt", "P1\t39.9071234\t116.3912345\t12\nP2\t39.9171234\t116.4012345\t13\n");

            Assert.IsType<TxtConvert>(convert);
            Assert.Equal(SplitSymbolEnu.Tab制表符, convert.SplitSymbol);
            Assert.Equal(2, convert.XIndex);
            Assert.Equal(1, convert.YIndex);
            Assert.Equal(0, convert.StartLineIndex);
            Assert.True(convert.IsLonLat);
        }

        [Fact]
        public void ProjectedRowsMarkTheZonedEastingAsX()
        {
            // An 8-digit easting carries the zone number, a 7-digit northing is Y.
            ConvertBase convert = Read("survey.dat", "1 3512345.125 38512345.625 20.5\n2 3512400.000 38512400.000 21.0\n");

            Assert.Equal(SplitSymbolEnu.空格, convert.SplitSymbol);
            Assert.False(convert.IsLonLat);
            Assert.Equal(2, convert.XIndex);
            Assert.Equal(1, convert.YIndex);
            Assert.True(convert.IsSetCoordinate);
            Assert.Equal("38512345", convert.CoordinateString);
        }

        [Fact]
        public void ReadPointsSkipsBadRowsAndReadsDegreeText()
        {
            ConvertBase convert = Read("mixed.csv",
                "name,lon,lat,height\nA,116.5,39.5,10\nbad,abc,39.5,10\n,116°30′0″,39°30′0″,x\n");

            List<FtPoint> points = FrmConvertDataToTpkg.ReadPoints(convert, convert.XIndex, convert.YIndex, convert.HIndex, 0,
                convert.StartLineIndex, true, null, Altmodel.Rel);

            Assert.Equal(2, points.Count);
            Assert.Equal("A", points[0].FtName);
            Assert.Equal(116.5, points[0].Point.Longitude, 6);
            Assert.Equal(10, points[0].Point.Height, 6);
            // A row without a name is named by its line number; an unreadable height is 0.
            Assert.Equal("4", points[1].FtName);
            Assert.Equal(116.5, points[1].Point.Longitude, 6);
            Assert.Equal(39.5, points[1].Point.Latitude, 6);
            Assert.Equal(0, points[1].Point.Height, 6);
            Assert.All(points, p => Assert.Equal(Altmodel.Rel, p.Altmodel));
        }

        [Fact]
        public void AnimationTimesTheFirstKeyframeByTheGivenDuration()
        {
            var items = new List<ViewPointsItem>
            {
                new ViewPointsItem { PointCameraState = new GSOCameraState { Longitude = 116, Latitude = 39, Altitude = 10, Distance = 500, Tilt = 45 }, FlyDelayTime = 7 },
                new ViewPointsItem { PointCameraState = null, FlyDelayTime = 9 },
                new ViewPointsItem { PointCameraState = new GSOCameraState { Longitude = 117, Latitude = 40, Distance = 800 }, FlyDelayTime = 3 },
            };

            var path = Animation.CreateAnimation(items, 1.5);

            Assert.Equal(2, path.Keyframes.Length);
            Assert.Equal(1.5, path.Keyframes[0].duration);
            Assert.Equal(3, path.Keyframes[1].duration);
            Assert.Equal(117, path.Keyframes[1].viewpoint.FocalPoint.Longitude, 6);
            Assert.Equal(-45, path.Keyframes[0].viewpoint.Pitch, 6);
        }

        [Fact]
        public void GuidePagesAreTheFolderPicturesInNameOrder()
        {
            foreach (string name in new[] { "2.PNG", "10.jpg", "1.png", "notes.txt" })
            {
                File.WriteAllBytes(Path.Combine(dir, name), new byte[] { 1 });
            }

            List<string> pages = FormGuideBeginner.GuidePages(dir);

            Assert.Equal(new[] { "1.png", "10.jpg", "2.PNG" }, pages.Select(Path.GetFileName).ToArray());
            Assert.Empty(FormGuideBeginner.GuidePages(Path.Combine(dir, "missing")));
        }
    

        [Fact]
        public void ProjectCoordinateChosenWithOkBecomesTheWorkSpaceSystem()
        {
            var workSpace = new WorkSpace();
            var start = new CoordinateInfo { CoordType = EnumCoordType.Project, Project = new Project { Param = "+proj=tmerc +lat_0=0 +lon_0=117 +k=1 +x_0=500000 +y_0=0 +ellps=GRS80 +units=m +no_defs" } };
            workSpace.CurrentCoordinateInfo = start;
            int changes = 0;
            workSpace.CurrentCoordinateInfoChanged += (s, e) => changes++;
            var main = new Mock<IFormMain>();
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace);
            main.Setup(m => m.GlobeControl).Returns(new GarneVex.Core.Scene.TxSceneControl());
            VelviVio.Instance._mainForm = main.Object;
            new OnSettingProjectCoordinateCtrlAction();

            // A click on the status bar's coordinate text opens the setting on the project's system; closing with OK applies it.
            main.Raise(m => m.CoordinateInfoTextClick += null, EventArgs.Empty);
            var form = System.Windows.Forms.Application.OpenForms.OfType<FormCoordinateSetting>().Single();
            form.DialogResult = System.Windows.Forms.DialogResult.OK;
            form.Close();

            Assert.Equal(1, changes);
            Assert.Equal(117, workSpace.CurrentCoordinateInfo.Project.Proj4.Meridian);
        }

        [Fact]
        public void TheOpenTableItemIsHiddenForDataThatIsNoTreeNode()
        {
            var control = new Mock<IControl>();
            control.Setup(c => c.data).Returns(new List<object>());
            var action = new OnOpenTpkgAttributeTableCtrlAction { ActionControl = control.Object };

            Assert.False(action.Visible());
        }
    }
}
