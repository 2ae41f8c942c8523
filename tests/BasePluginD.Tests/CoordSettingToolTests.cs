using System;
using System.Data;
using System.IO;
using System.Reflection;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;
using GeoScene.Data;
using GeoScene.Globe;
using Xunit;

namespace BasePluginD.Tests
{
    /// <summary>Program D's conversion of a drawing's local plane coordinates to longitude and latitude (微地 CAD to model).</summary>
    public class CoordSettingToolTests
    {
        /// <summary>A point on the central meridian of a 3-degree zone, with a four-parameter shift that moves nothing: it lands on that meridian.</summary>
        [Fact]
        public void APlanePointWithFourParametersLandsAtItsLongitudeAndLatitude()
        {
            var info = new CoordinateInfo
            {
                Project = new DalnoLin.DataProcessingBuilder.CoordinateSystem.Project { Param = "+proj=tmerc +lat_0=0 +lon_0=117 +k=1 +x_0=500000 +y_0=0 +ellps=GRS80 +units=m +no_defs" },
                EllipsoidTransParam = new EllipsoidTransParam { Enabled = 1, Type = EllipsoidTransParamType.FourParam, InversParam = "0,0,0,1" },
            };

            GSOPoint3d lonLat = CLS_PrjInfo_Config.Local2LonLat(new GSOPoint3d(500000, 3500000, 12), info);

            Assert.Equal(117, lonLat.X, 6);
            Assert.InRange(lonLat.Y, 31.5, 31.7);
            Assert.Equal(12, lonLat.Z, 6);
        }

        /// <summary>导入CAD ▸ 快速坐标匹配 with two control points whose mean longitude is 119.9: the drawing is placed in the zone of central meridian 120, the nearest.</summary>
        [Fact]
        public void QuickMatchTakesTheZoneWhoseCentralMeridianIsNearestTheControlPoints()
        {
            // The zone list is read from the program folder, here the test runner's; it gets the list of this build for the test.
            string srid = Path.Combine(System.Windows.Forms.Application.StartupPath, "packages", "DalnoLinDll", "DataBuilder", "SRID.csv");
            bool placed = !File.Exists(srid);
            if (placed)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(srid));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "packages", "DalnoLinDll", "DataBuilder", "SRID.csv"), srid);
            }
            var control = new DalnoLin.BasePlugins.UserControl.Control_QuickCoordinateSetting(null);
            var form = new System.Windows.Forms.Form { Controls = { control } };
            try
            {
                form.Show();
                var rows = (DataTable)control.GetType().GetField("ctrlPointsData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
                rows.Rows.Add("119.85", "30.1", "1000", "2000", null);
                rows.Rows.Add("119.95", "30.2", "9000", "13000", null);

                CoordinateInfo info = control.toCoordinateInfo();

                Assert.Contains("+lon_0=120 ", info.Project.Proj4.Proj4Str);
            }
            finally
            {
                form.Dispose();
                if (placed)
                    File.Delete(srid);
            }
        }

        /// <summary>
        /// Seven parameters fitted from four control points whose grid coordinates are on Beijing 1954 (Krassowsky):
        /// the grid points become earth-centred X, Y, Z on their own ellipsoid, so a plain shift between the two
        /// datums comes back as that shift.
        /// </summary>
        [Fact]
        public void SevenParametersFittedOnABeijing1954GridGiveTheShiftBetweenTheDatums()
        {
            // Beijing 1954 / 3-degree Gauss-Kruger CM 114E, as the coordinate catalogue holds it.
            var entity = new CoordinateEntity
            {
                projection_proj4 = "tmerc", ellipsoid_proj4 = "krass", ellipsoid_a = 6378245, ellipsoid_b = 6356863.018773047, ellipsoid_alpha = 298.3,
                meridian = 114, false_east = 500000, false_north = 0, latitude = 0, scale_factor = 1, unit = "metre", unit_value = 1,
            };
            string grid = entity.toCoordinateInfo().Project.Proj4.Proj4Str;
            // WGS84 X, Y, Z = Beijing 1954 X, Y, Z + shift.
            var shift = new GSOPoint3d(-15, 120, 80);
            var wgs84 = new[] { new GSOPoint3d(113.5, 30, 20), new GSOPoint3d(114.5, 30.2, 150), new GSOPoint3d(113.8, 31, 60), new GSOPoint3d(114.3, 30.8, 200) };

            using (var form = new FrmParamCalculate(entity, EllipsoidTransParamType.SevenParam))
            {
                const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                typeof(FrmParamCalculate).GetMethod("FrmParamCalculate_Load", flags).Invoke(form, new object[] { form, EventArgs.Empty });
                var rows = (DataTable)typeof(FrmParamCalculate).GetField("ctrlPointsData", flags).GetValue(form);
                for (int i = 0; i < wgs84.Length; i++)
                {
                    GSOGeoTransform.GeodeticToGeocentic(wgs84[i], "+proj=longlat +datum=WGS84 +no_defs", out GSOPoint3d xyz);
                    GSOGeoTransform.GeocenticToGeodetic(new GSOPoint3d(xyz.X - shift.X, xyz.Y - shift.Y, xyz.Z - shift.Z), grid, out GSOPoint3d onGrid);
                    GSOGeoTransform.GeodeticToProjected(onGrid, grid, out GSOPoint3d cad);
                    rows.Rows.Add(i + 1, wgs84[i].X, wgs84[i].Y, wgs84[i].Z, cad.X, cad.Y, cad.Z, "");
                }

                typeof(FrmParamCalculate).GetMethod("CalculateSevenParam", flags).Invoke(form, null);

                GSOPoint3d delta = form.transParam.Param7.delta;
                Assert.Equal(shift.X, delta.X, 2);
                Assert.Equal(shift.Y, delta.Y, 2);
                Assert.Equal(shift.Z, delta.Z, 2);
            }
        }
    }
}
