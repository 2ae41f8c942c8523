using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.DataProcessingBuilder;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;
using GarneVex.CommonTools.DataBase.Sqlite;
using GeoScene.Data;
using Path = System.IO.Path;
using Xunit;
using G = GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace DataProcessingBuilder.Tests
{
    public class DataProcessingBuilderTests : IDisposable
    {
        // The library ships its data beside the program: packages/DalnoLinDll/DataBuilder in the output folder.
        private static readonly string dataBuilder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "packages", "DalnoLinDll", "DataBuilder");
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dpb-" + Guid.NewGuid().ToString("N"));

        public DataProcessingBuilderTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        private static void Near(double expected, double actual, double tolerance)
        {
            Assert.True(Math.Abs(expected - actual) <= tolerance, $"expected {expected} ± {tolerance}, got {actual}");
        }

        [Fact]
        public void SridListKeepsTheNationalProjectedSystemsAndGivesTheirProj4()
        {
            var list = SRIDReader.GetSRIDsEx(Path.Combine(dataBuilder, "SRID.csv")).ToList();
            // Geographic 4326 lies outside the national WKID ranges that GetSRIDsEx keeps.
            Assert.DoesNotContain(list, w => w.WKID == 4326);
            WKTstring cgcs114 = list.Single(w => w.WKID == 4547);
            Assert.Equal("China_2000", cgcs114.DATUM);
            Assert.Equal("+proj=tmerc +lat_0=0 +lon_0=114 +k=1 +x_0=500000 +y_0=0 +ellps=GRS80 +units=m +no_defs", cgcs114.ToProj4String());
        }

        [Fact]
        public void SridListUtmEntryProjectsAKnownPoint()
        {
            WKTstring utm50 = SRIDReader.GetSRIDsEx(Path.Combine(dataBuilder, "SRID.csv")).Single(w => w.WKID == 32650);
            // 119.5°E 31.2°N in WGS 84 / UTM zone 50N (PROJ: E 738200.868, N 3454460.415).
            Assert.True(G.CoordinateHelper.LatLong2Prj(utm50.ToProj4String(), new GeoPoint(119.5, 31.2, 0), out Point3d xy));
            Near(738200.868, xy.X, 0.01);
            Near(3454460.415, xy.Y, 0.01);
        }

        [Fact]
        public void CornerSmoothingKeepsTheLineEndWhenTheLastSegmentIsShort()
        {
            // A right angle about 1 km along, then an 11 m last segment, closer than the 20 m spacing kept after smoothing.
            var line = new[] { new GeoPoint(120, 30, 0), new GeoPoint(120.01, 30, 0), new GeoPoint(120.01, 30.0001, 0) };
            GeoPoint[] smoothed = DalnoLin.DataProcessingBuilder.Class.Analysis.AngleBasedLineCornerSmoother.SmoothByAngleFixed(line, 0, 180, 1, 4, 50, 20);
            Assert.Equal(120.01, smoothed.Last().Longitude);
            Assert.Equal(30.0001, smoothed.Last().Latitude);
        }

        public class Samples
        {
            public List<double> Heights = new List<double>();
        }

        [Fact]
        public void EntityCopyKeepsAListFieldUsable()
        {
            var samples = new Samples();
            samples.Heights.Add(12.5);
            Samples copy = LSEntityHelper.Copy(samples);
            copy.Heights.Add(13);
            Assert.Equal(new[] { 12.5, 13 }, copy.Heights);
            Assert.Equal(new[] { 12.5 }, samples.Heights);
        }

        public class Named
        {
            public string Name { get; set; }
        }

        public class NamedSamples : Named
        {
        }

        [Fact]
        public void EntityCopyKeepsTheBaseClassFields()
        {
            var samples = new NamedSamples { Name = "pit" };
            Assert.Equal("pit", LSEntityHelper.Copy(samples).Name);
            Assert.Equal("pit", GarneVex.DataProcessingBuilder.LSEntityHelper.Copy(samples).Name);
        }

        [Fact]
        public void CoordinateDatabaseEntryProjectsAKnownPointByGaussKruger()
        {
            var helper = new SQLiteHelper(Path.Combine(dir, "EngineeringCoordinate.db"));
            helper.Register<CoordinateEntity>();
            Assert.Equal(5, SQLiteSeed.Fill<CoordinateEntity>(helper, Path.Combine(dataBuilder, "EngineeringCoordinate", "EngineeringCoordinate.csv")));
            CoordinateEntity cgcs114 = helper.QueryList<CoordinateEntity, CoordinateEntitySearch>(new CoordinateEntitySearch()).Single(c => c.epsg == 4547);

            // 114.5°E 30°N on CGCS2000 / 3-degree Gauss-Kruger CM 114E (PROJ: E 548243.449, N 3320218.650); the height is kept.
            Assert.True(CoordTransformation.LatLong2Prj(cgcs114, new GSOPoint3d(114.5, 30, 12), out GSOPoint3d xy));
            Near(548243.449, xy.X, 0.01);
            Near(3320218.650, xy.Y, 0.01);
            Assert.Equal(12, xy.Z);
        }

        [Fact]
        public void SevenParametersShiftAPointBeforeItIsProjected()
        {
            var info = new CoordinateInfo
            {
                Project = new Project { Param = "+proj=longlat +datum=WGS84 +no_defs" },
                EllipsoidTransParam = new EllipsoidTransParam(EllipsoidTransParamType.SevenParam) { Param = "0,100,0,0,0,0,0" }
            };
            GSOPoint3d p = CoordinateHelper.LonLat2Local(new GSOPoint3d(0, 0, 0), info);
            // Earth-centred (a, 0, 0) moved 100 m along Y: longitude atan(100 / 6378137) = 0.000898315284°, latitude 0,
            // height sqrt(a² + 100²) - a = 0.000784 m.
            Near(0.000898315284, p.X, 1e-11);
            Near(0, p.Y, 1e-11);
            Near(0.000784, p.Z, 1e-5);
        }

        [Fact]
        public void SevenParametersOnABeijing1954SystemLandOnItsOwnEllipsoid()
        {
            var helper = new SQLiteHelper(Path.Combine(dir, "EngineeringCoordinate.db"));
            helper.Register<CoordinateEntity>();
            SQLiteSeed.Fill<CoordinateEntity>(helper, Path.Combine(dataBuilder, "EngineeringCoordinate", "EngineeringCoordinate.csv"));
            CoordinateInfo info = helper.QueryList<CoordinateEntity, CoordinateEntitySearch>(new CoordinateEntitySearch()).Single(c => c.epsg == 2435).toCoordinateInfo();
            string grid = info.Project.Proj4.Proj4Str;
            // Beijing 1954 X, Y, Z = WGS84 X, Y, Z + (15.8, -154.4, -82.3).
            info.EllipsoidTransParam = new EllipsoidTransParam(EllipsoidTransParamType.SevenParam) { Param = "15.8,-154.4,-82.3,0,0,0,0" };
            var wgs84 = new GSOPoint3d(114.5, 30, 50);

            GSOPoint3d p = CoordinateHelper.LonLat2Local(wgs84, info);

            // The shifted point read on the Krassowsky ellipsoid of Beijing 1954, then projected.
            GeoScene.Globe.GSOGeoTransform.GeodeticToGeocentic(wgs84, "+proj=longlat +datum=WGS84 +no_defs", out GSOPoint3d xyz);
            GeoScene.Globe.GSOGeoTransform.GeocenticToGeodetic(new GSOPoint3d(xyz.X + 15.8, xyz.Y - 154.4, xyz.Z - 82.3), grid, out GSOPoint3d onGrid);
            GeoScene.Globe.GSOGeoTransform.GeodeticToProjected(onGrid, grid, out GSOPoint3d expected);
            Near(expected.X, p.X, 0.001);
            Near(expected.Y, p.Y, 0.001);
        }

        [Fact]
        public void LocalLonLatWithoutAShiftIsTakenAsWgs84InBothPrograms()
        {
            var info = new CoordinateInfo { Project = new Project { Param = "+proj=longlat +datum=WGS84 +no_defs" }, EllipsoidTransParam = new EllipsoidTransParam() };
            GSOPoint3d p = CoordinateHelper.LocalLatLon2WGS84LatLon(new GSOPoint3d(114.5, 30, 12), info);
            Assert.Equal(new[] { 114.5, 30, 12 }, new[] { p.X, p.Y, p.Z });

            var g = new G.CoordinateInfo { Project = new G.Project { Param = "+proj=longlat +datum=WGS84 +no_defs" } };
            Point3d q = G.CoordinateHelper.LocalLatLon2WGS84LatLon(new Point3d(114.5, 30, 12), g);
            Assert.Equal(new[] { 114.5, 30, 12 }, new[] { q.X, q.Y, q.Z });
        }

        [Fact]
        public void GeographicWktIsRefusedAsAProjectedSystem()
        {
            string wgs84 = File.ReadLines(Path.Combine(dataBuilder, "SRID.csv")).First(l => l.StartsWith("4326;")).Split(';')[1];
            Assert.Null(CoordinateHelper.decodeWKTstr(wgs84));
        }

        [Fact]
        public void ProgramGProjectsAKnownPointToUtm()
        {
            var info = new G.CoordinateInfo { Project = new G.Project { Param = "+proj=utm +zone=50 +datum=WGS84 +units=m +no_defs" } };
            // 119.5°E 31.2°N in WGS 84 / UTM zone 50N (PROJ: E 738200.868, N 3454460.415).
            Assert.True(G.CoordinateHelper.LatLong2Prj(info, new GeoPoint(119.5, 31.2, 5), out Point3d xy));
            Near(738200.868, xy.X, 0.01);
            Near(3454460.415, xy.Y, 0.01);
            Assert.Equal(5, xy.Z);
        }

        [Fact]
        public void ProgramGCatalogueResolvesAnEpsgCodeToItsGaussKrugerParameters()
        {
            // Program G's catalogue as CoordinateHelper fills it: its own entity, text source and query.
            var helper = new SQLiteHelper(Path.Combine(dir, "EngineeringCoordinate.db"));
            helper.Register<G.CoordinateSQLData>();
            string csv = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "packages", "GarneVexDll", "DataBuilder", "EngineeringCoordinate", "EngineeringCoordinate.csv");
            Assert.Equal(95, SQLiteSeed.Fill<G.CoordinateSQLData>(helper, csv));
            var coordinates = helper.QueryList<G.CoordinateSQLData, G.CoordinateDataSQLSearch>(new G.CoordinateDataSQLSearch());

            // The EPSG lookup of program G's forms (catalogue entries, type 0).
            G.CoordinateSQLData cgcs120 = coordinates.FirstOrDefault(item => item.type == 0 && item.epsg == 4549);
            Assert.NotNull(cgcs120);
            Assert.Equal("Gauss-Kruger", cgcs120.projection_real);
            Assert.Equal("CGCS2000(国家2000)", cgcs120.datum_cn_name);
            Assert.Equal("", cgcs120.zone);
            G.Proj4Entity proj4 = cgcs120.ToCoordinateInfo().Project.Proj4;
            Assert.Equal(120, proj4.Meridian);
            Assert.Equal(500000, proj4.Easting);
            Assert.Equal(1, proj4.Factor);
            // 120.5°E 30°N on CGCS2000 / 3-degree Gauss-Kruger CM 120E (PROJ: E 548243.449, N 3320218.650).
            Assert.True(G.CoordinateHelper.LatLong2Prj(cgcs120.ToCoordinateInfo(), new GeoPoint(120.5, 30, 0), out Point3d xy));
            Near(548243.449, xy.X, 0.01);
            Near(3320218.650, xy.Y, 0.01);

            // A geographic code is no Gauss or UTM system: the lookup finds nothing and the form refuses it.
            Assert.Null(coordinates.FirstOrDefault(item => item.type == 0 && item.epsg == 4326));
        }

        [Fact]
        public void ProgramGUsesTheInverseSevenParametersTowardsThePlane()
        {
            var info = new G.CoordinateInfo
            {
                Project = new G.Project { Param = "+proj=longlat +datum=WGS84 +no_defs" },
                EllipsoidTransParam = new G.EllipsoidTransParam(G.EllipsoidTransParamType.SevenParam) { Enabled = 1, Param = "0,100,0,0,0,0,0", InversParam = "0,-100,0,0,0,0,0" }
            };
            Assert.True(G.CoordinateHelper.LatLong2Prj(info, new GeoPoint(0, 0, 0), out Point3d p));
            // The inverse set moves (a, 0, 0) 100 m along -Y: longitude -0.000898315284°.
            Near(-0.000898315284, p.X, 1e-11);
            Near(0, p.Y, 1e-11);
        }
    }
}
