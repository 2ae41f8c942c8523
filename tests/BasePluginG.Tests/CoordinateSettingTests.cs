using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarneVex.BasePlugin.CtrlActions;
using GarneVex.CommonTools.DataBase.Sqlite;
using GarneVex.Controls.Entity.WorkSpace;
using GarneVex.Core;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.Forms.Coordinate;
using GarneVex.PluginCommon.UserControl.CoordinateControl;
using Moq;
using Xunit;

namespace BasePluginG.Tests
{
    public class CoordinateSettingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cs-" + Guid.NewGuid().ToString("N"));

        public CoordinateSettingTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { try { Directory.Delete(dir, true); } catch (IOException) { } }

        [Fact]
        public void ZoneChosenByArrowKeysGivesItsCentralMeridian()
        {
            // The catalogue is read beside the running exe (here the test runner): fill it from the one the build ships.
            if (CoordinateHelper.coordinates.Count == 0)
            {
                var helper = new SQLiteHelper(Path.Combine(dir, "EngineeringCoordinate.db"));
                helper.Register<CoordinateSQLData>();
                SQLiteSeed.Fill<CoordinateSQLData>(helper, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "packages", "GarneVexDll", "DataBuilder", "EngineeringCoordinate", "EngineeringCoordinate.csv"));
                CoordinateHelper.coordinates.AddRange(helper.QueryList<CoordinateSQLData, CoordinateDataSQLSearch>(new CoordinateDataSQLSearch()));
            }
            var workSpace = new WorkSpace();
            var main = new Mock<IFormMain>();
            main.Setup(m => m.WorkSpaceMgr).Returns(workSpace);
            main.Setup(m => m.GlobeControl).Returns(new GarneVex.Core.Scene.TxSceneControl());
            VelviVio.Instance._mainForm = main.Object;
            new OnSettingProjectCoordinateCtrlAction();
            main.Raise(m => m.CoordinateInfoTextClick += null, EventArgs.Empty);
            var form = Application.OpenForms.OfType<FormCoordinateSetting>().Single();

            // The arrow keys move the system list's selected index (the list opens on 3度带 75E).
            var list = form.Controls.Find("lookUpEditCoordinateSystem", true).Single().Controls.OfType<ComboBox>().Single();
            list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString().EndsWith("3度带 中央经线117E"));
            Assert.Equal(117, double.Parse(form.Controls.Find("textEditCentralMeridian", true).Single().Text));

            form.DialogResult = DialogResult.OK;
            form.Close();
            Assert.Equal(117, workSpace.CurrentCoordinateInfo.Project.Proj4.Meridian);
        }

        [Fact]
        public void NoCoordinateSystemClearsTheConversionParameters()
        {
            // The projection panel resets the globe's cursor when its projection type changes.
            var main = new Mock<IFormMain>();
            main.Setup(m => m.GlobeControl).Returns(new GarneVex.Core.Scene.TxSceneControl());
            VelviVio.Instance._mainForm = main.Object;
            using (var control = new Control_CoordinateSystemInfo())
            {
                var info = new CoordinateInfo
                {
                    Project = new Project { Param = "+proj=tmerc +lat_0=0 +lon_0=114 +k=1 +x_0=500000 +y_0=0 +ellps=GRS80 +units=m +no_defs" },
                    EllipsoidTransParam = new EllipsoidTransParam(EllipsoidTransParamType.FourParam) { Enabled = 1, Param = "12.5,-3,0,1" },
                };
                control.InitControls(info);
                Control moveX = control.Controls.Find("textEditMoveXParam4", true).Single();
                Assert.NotEqual("", moveX.Text);

                // No coordinate system: the parameter fields are emptied.
                control.InitControls((CoordinateInfo)null);
                Assert.Equal("", moveX.Text);
                Assert.False(((DevExpress.XtraEditors.CheckEdit)control.Controls.Find("checkEditUseParamConvert", true).Single()).Checked);
            }
        }

        [Fact]
        public void ACoordinateSystemWithoutParametersUnchecksTheConversion()
        {
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns(new GarneVex.Core.Scene.TxSceneControl());
            VelviVio.Instance._mainForm = main.Object;
            using (var control = new Control_CoordinateSystemInfo())
            {
                control.CreateControl();
                control.InitControls(new CoordinateInfo
                {
                    Project = new Project { Param = "+proj=tmerc +lat_0=0 +lon_0=114 +k=1 +x_0=500000 +y_0=0 +ellps=GRS80 +units=m +no_defs" },
                    EllipsoidTransParam = new EllipsoidTransParam(EllipsoidTransParamType.FourParam) { Enabled = 1, Param = "12.5,-3,0,1" },
                });
                var check = (DevExpress.XtraEditors.CheckEdit)control.Controls.Find("checkEditUseParamConvert", true).Single();
                Assert.True(check.Checked);

                // A coordinate system saved with no conversion parameters.
                control.InitControls(new CoordinateInfo { Project = new Project { Param = "+proj=tmerc +lat_0=0 +lon_0=117 +k=1 +x_0=500000 +y_0=0 +ellps=GRS80 +units=m +no_defs" } });
                Assert.False(check.Checked);
                Assert.Equal(0, control.CurrentCoordinateInfo.EllipsoidTransParam.Enabled);
            }
        }
    }
}
