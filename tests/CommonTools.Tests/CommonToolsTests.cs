using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Coordinate;
using GarneVex.CommonTools.DataBase;
using GarneVex.CommonTools.DataBase.Sqlite;
using GarneVex.CommonTools.Http;
using GarneVex.CommonTools.TaskCyc;
using GarneVex.CommonTools.Xml;
using Xunit;

namespace CommonTools.Tests
{
    public class Setting
    {
        public string Name { get; set; }
        public int Count { get; set; }
    }

    public class Srid : BaseEntity
    {
        [Key, ColumnPro("INTEGER")]
        public long Code { get; set; }
        [ColumnPro("TEXT")]
        public string Name { get; set; }
    }

    public class SridSearch : BaseSearch
    {
        [Search(" and Name = '{0}'")]
        public string Name { get; set; }
    }

    public class CommonToolsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ct-" + Guid.NewGuid().ToString("N"));

        public CommonToolsTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void JsonWrittenIsReadBack_AndMissingFileGivesDefault()
        {
            // Writejson makes the folder it cuts from the path, whichever separator the path has.
            string file = Path.Combine(dir, "sub", "setting.json");
            Assert.True(JsonHelp.Writejson(new Setting { Name = "a", Count = 3 }, file));
            Setting read = JsonHelp.Readjson<Setting>(file);
            Assert.Equal("a", read.Name);
            Assert.Equal(3, read.Count);
            Assert.Null(JsonHelp.Readjson<Setting>(Path.Combine(dir, "none.json")));
        }

        [Fact]
        public void TextWrittenToABareFileNameLandsInTheCurrentFolder()
        {
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                Assert.True(JsonHelp.WriteText(new List<string> { "a", "b" }, "lines.txt"));
                Assert.True(JsonHelp.Writejson(new Setting { Name = "a" }, "setting.json"));
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }
            Assert.Equal(new[] { "a", "b" }, File.ReadAllLines(Path.Combine(dir, "lines.txt")));
            Assert.Equal("a", JsonHelp.Readjson<Setting>(Path.Combine(dir, "setting.json")).Name);
        }

        [Fact]
        public void DegreeMinuteSecondConvertsBothWays()
        {
            Assert.True(DuFenMiaoHelper.IsDMS("30°15′36″"));
            Assert.False(DuFenMiaoHelper.IsDMS("30.26"));
            Assert.Equal(30.26, DuFenMiaoHelper.ConvertDMSToDecimal("30°15′36″").Value, 9);
            Assert.Equal(30.25, DuFenMiaoHelper.ConvertDMSToDecimal("30:15").Value, 9);
            Assert.Null(DuFenMiaoHelper.ConvertDMSToDecimal("abc"));
            DuFenMiaoHelper.ConvertDecimaltoDMS(30.26, out int d, out int m, out double s);
            Assert.Equal(new[] { 30, 15 }, new[] { d, m });
            Assert.Equal(36, s, 6);
        }

        [Fact]
        public void WestLongitudeInDegreeMinuteSecondIsNegative()
        {
            Assert.Equal(-120.51, DuFenMiaoHelper.ConvertDMSToDecimal("120:30:36W").Value, 9);
        }

        [Fact]
        public void GbkCsvEndingInAChineseNameIsRead()
        {
            // "1,2,小昕" in GBK: its last character reads like a UTF-8 sequence cut short.
            string file = Path.Combine(dir, "points.csv");
            File.WriteAllBytes(file, new byte[] { 0x31, 0x2C, 0x32, 0x2C, 0xD0, 0xA1, 0xEA, 0xBF });
            Assert.Single(ExcelHelp.GetExcel(file).ReadToCsvLines(0));
        }

        [Fact]
        public void FormDataKeepsAnAmpersandInsideAValue()
        {
            string form = new HttpHelp().ObjectToFormData(new { mobile = "13800000000", company = "A&B" });
            Assert.Equal("mobile=13800000000&company=A%26B", form);
        }

        [Fact]
        public void XmlConfigSectionIsSavedAndReloaded()
        {
            string file = Path.Combine(dir, "config.xml");
            var mgr = new XmlConfigNodeMgr(file, "Root", "1.0", "utf-8");
            mgr.RegisterConfig<Setting>();
            mgr.Create();
            Setting setting = mgr.GetXmlConfig<Setting>("Setting");
            setting.Name = "saved";
            setting.Count = 7;
            mgr.Save();

            var reload = new XmlConfigNodeMgr(file, "Root", "1.0", "utf-8");
            Setting loaded = null;
            reload.RegisterConfig<Setting>(node => loaded = (Setting)node.Config);
            reload.Open(0);
            Assert.Equal("saved", loaded.Name);
            Assert.Equal(7, loaded.Count);
        }

        [Fact]
        public void FolderIsZippedAndUnzipped()
        {
            string src = Path.Combine(dir, "src");
            Directory.CreateDirectory(Path.Combine(src, "inner"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(src, "inner", "b.txt"), "beta");
            string zip = Path.Combine(dir, "out.zip");
            var helper = new ZipHelper();
            var finished = new ManualResetEventSlim();
            Exception error = null;
            helper.ZipFinish += (s, e) => finished.Set();
            helper.ZipException += (s, e) => { error = e.Exception; finished.Set(); };
            Assert.Equal(2, helper.ZipFile(src, zip));
            Assert.True(finished.Wait(20000));
            Assert.Null(error);

            string target = Path.Combine(dir, "unzipped");
            helper.UnZipFile(zip, target).Wait();
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(target, "a.txt")));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(target, "inner", "b.txt")));
        }

        [Fact]
        public void FolderGivenByARelativePathKeepsItsInnerNames()
        {
            Directory.CreateDirectory(Path.Combine(dir, "src", "inner"));
            File.WriteAllText(Path.Combine(dir, "src", "inner", "b.txt"), "beta");
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                var folder = new _FileInfo { FullPath = "src", FileType = FileType.Dir, IsHoldDirectory = false };
                Assert.Equal(Path.Combine("inner", "b.txt"), folder.GetZipEntries(new ICSharpCode.SharpZipLib.Checksum.Crc32()).Single().Name);
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }
        }

        [Fact]
        public void ExcelSheetIsWrittenAndReadBack()
        {
            string file = Path.Combine(dir, "data.xlsx");
            var table = new DataTable("points");
            table.Columns.Add("lon");
            table.Columns.Add("lat");
            table.Rows.Add("120.5", "30.25");
            var ds = new DataSet();
            ds.Tables.Add(table);
            ExcelHelp.CreateNewExcel(file, ds);

            DataSet read = ExcelHelp.GetExcelData(file);
            Assert.Equal("30.25", read.Tables["points"].Rows[0]["lat"]);
            var lines = ExcelHelp.GetExcel(file).ReadToCsvLines(0)
                .Select(line => string.Join(",", line.Split(',').Select(StringHelper.Base64ToString)));
            Assert.Equal(new List<string> { "lon,lat", "120.5,30.25" }, lines);
            Assert.Null(ExcelHelp.GetExcel(Path.Combine(dir, "data.txt")));
        }
    
        [Fact]
        public void SqliteRowsAreInsertedAndFoundBySearch()
        {
            var db = new SQLiteHelper(Path.Combine(dir, "db", "coords.db"));
            db.Register<Srid>();
            Assert.True(db.Insert(new Srid { Code = 4326, Name = "WGS 84" }));
            Assert.True(db.Insert(new Srid { Code = 4490, Name = "O'Brien" }));
            Srid found = db.Query<Srid, SridSearch>(new SridSearch { Name = "O'Brien" });
            Assert.Equal(4490, found.Code);
            Assert.Equal(2, db.QueryList<Srid, SridSearch>(new SridSearch()).Count);
        }

        [Fact]
        public void OfTwoCallsWithinTheDelayOnlyTheLastRuns()
        {
            var last = new ExuteLastAction(1);
            var ran = new List<string>();
            Task first = last.RunAction(() => { lock (ran) ran.Add("first"); });
            Task second = last.RunAction(() => { lock (ran) ran.Add("second"); });
            Task.WaitAll(first, second);
            Assert.Equal(new List<string> { "second" }, ran);
        }

        [Fact]
        public void FileMd5IsTheUsualHexDigest()
        {
            string file = Path.Combine(dir, "abc.txt");
            File.WriteAllText(file, "abc");
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", FileHelper.GetMD5HashFromFile(file));
        }
    }
}
