using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using DalnoLin.UploadingManager;
using DalnoLin.Utility;
using GarneVex.CommonTools.DataBase.Sqlite;
using LocalServices;
using Xunit;

namespace SmallPrograms.Tests
{
    public class SmallProgramsTests : IDisposable
    {
        /// <summary>
        /// The Guid in format "N" gives 32 hex digits with no hyphens, so each test instance gets
        /// its own empty folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sp-" + Guid.NewGuid().ToString("N"));

        public SmallProgramsTests() { Directory.CreateDirectory(dir); }

        /// <summary>
        /// The recursive delete also removes everything the programs wrote, including the SQLite
        /// file.
        /// </summary>
        public void Dispose() { Directory.Delete(dir, true); }

        private static int FreePort()
        {
            // Port 0 asks the operating system for any free loopback port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            // The listener is stopped so LocalService or the program under test can bind the port
            // it reported.
            probe.Stop();
            return port;
        }

        /// <summary>Runs a built program under Mono (with MONO_IOMAP=all, as the programs' backslash paths need) and waits for it.</summary>
        private static int RunMono(string exe, string args, Dictionary<string, string> env = null)
        {
            // The executable path is quoted so spaces in the temp path survive, while args are
            // appended as given.
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(exe),
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            // A null env adds nothing beyond MONO_IOMAP, and caller entries are applied after it,
            // so they win on a clash.
            foreach (var kv in env ?? new Dictionary<string, string>())
            {
                info.EnvironmentVariables[kv.Key] = kv.Value;
            }
            using (Process p = Process.Start(info))
            {
                // A program that has not ended after two minutes fails the test with this message
                // instead of blocking it.
                Assert.True(p.WaitForExit(120000), exe + " did not end");
                return p.ExitCode;
            }
        }

        /// <summary>Copies a built program (and the files beside it that it needs) into a program folder layout.</summary>
        private static string Place(string folder, params string[] files)
        {
            Directory.CreateDirectory(folder);
            foreach (string f in files)
            {
                // Sources come from the test output folder, so the programs must be built beside
                // the test assembly; File.Copy throws if the target already exists.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(folder, f));
            }
            // Only the first file's path is returned, so callers list the executable first.
            return Path.Combine(folder, files[0]);
        }

        [Fact]
        public void UploadingManager_PostsStoredLogsToTheLogService_AndDeletesThemWhenAccepted()
        {
            string dbPath = Path.Combine(dir, "GlobeDll", "Resource", "offlineData.txs");
            var db = new SQLiteHelper(dbPath);
            // Register is called before any Insert so the table for BuriedPointInfo exists.
            db.Register<BuriedPointInfo>();
            // The two rows use different IntfCode values and end up in two different log files,
            // saveLoginLog.log and saveAbnormalLog.log.
            db.Insert(new BuriedPointInfo { Id = "1", IntfCode = "programstartup", OfflineData = "{\"user\":\"u1\"}", CreateTime = "2025-01-01 09:00:00", Flag = 0 });
            db.Insert(new BuriedPointInfo { Id = "2", IntfCode = "programexception", OfflineData = "{\"error\":\"e1\"}", CreateTime = "2025-01-01 09:01:00", Flag = 0 });

            using (var service = new LocalService(FreePort(), Path.Combine(dir, "logs"), Path.Combine(dir, "www")))
            {
                service.Start();
                Type program = typeof(BuriedPointInfo).Assembly.GetType("DalnoLin.UploadingManager.Program");
                const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static;
                // Both fields are set before any method runs, so the calls below use the test
                // service and this database.
                program.GetField("baseUrl", flags).SetValue(null, service.BaseUrl);
                program.GetField("dbPath", flags).SetValue(null, dbPath);
                program.GetMethod("initInterfaceList", flags).Invoke(null, null);
                program.GetMethod("CheckSQLliteHelper", flags).Invoke(null, null);
                program.GetMethod("Upload", flags).Invoke(null, null);
            }

            string login = File.ReadAllText(Path.Combine(dir, "logs", "saveLoginLog.log"));
            // OfflineData travels as a JSON string nested inside the posted JSON, hence the
            // escaped inner quotes.
            Assert.Contains("\"userlogininfo\":\"{\\\"user\\\":\\\"u1\\\"}\"", login);
            Assert.Contains("/usercenter/api/userLog/v1.0.0/saveLoginLog", login);
            Assert.Contains("\"abnormalInfo\"", File.ReadAllText(Path.Combine(dir, "logs", "saveAbnormalLog.log")));
            // The service answered code 0, so both records left the database.
            Assert.Equal(0, db.GetCountBySql("select count(*) from BuriedPointInfo"));
        }

        [Fact]
        public void UpdateFile_CopiesThePackageFolderOverTheProgramFolder()
        {
            string root = Path.Combine(dir, "app");
            // Placing the exe in BIN/packages makes ../../UpdatePackage resolve to
            // root/UpdatePackage.
            string exe = Place(Path.Combine(root, "BIN", "packages"), "DalnoLin.UpdateFile.exe");
            // This file exists before the update so the test can see it overwritten.
            File.WriteAllText(Path.Combine(root, "BIN", "Note.txt"), "old");
            string package = Path.Combine(root, "UpdatePackage", "Update_1.0.1");
            Directory.CreateDirectory(Path.Combine(package, "BIN"));
            // The non-ASCII folder checks that such names are copied as well.
            Directory.CreateDirectory(Path.Combine(package, "资源文件", "Config"));
            File.WriteAllText(Path.Combine(package, "BIN", "Note.txt"), "new");
            File.WriteAllText(Path.Combine(package, "资源文件", "Config", "Added.config"), "{}");

            // With no arguments it applies the first folder of ../../UpdatePackage (needs a display: run under xvfb-run).
            Assert.Equal(0, RunMono(exe, ""));

            Assert.Equal("new", File.ReadAllText(Path.Combine(root, "BIN", "Note.txt")));
            Assert.Equal("{}", File.ReadAllText(Path.Combine(root, "资源文件", "Config", "Added.config")));
        }

        [Fact]
        public void DownLoadFile_ReadsTheUpdatePage_AndFetchesTheNewerPackage()
        {
            int port = FreePort();
            string www = Path.Combine(dir, "www", "UpdatePackage");
            Directory.CreateDirectory(www);
            // The cast wraps, so i = 256 becomes 0 again, giving a 5000-byte pattern that can be
            // compared exactly.
            byte[] package = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Path.Combine(www, "Update_2.1.0.zip"), package);
            // The page advertises 2.1.0 at a URL on the same port the service will listen on.
            File.WriteAllText(Path.Combine(www, "UpdatePage.txt"),
                "{\"NowVersion\":\"2.1.0\",\"Path\":\"http://127.0.0.1:" + port + "/UpdatePackage/Update_2.1.0.zip\",\"FileName\":\"Update_2.1.0.zip\",\"MinVersion\":\"1.0.0\"}");

            string root = Path.Combine(dir, "app");
            string exe = Place(Path.Combine(root, "BIN", "packages"), "DalnoLin.DownLoadFile.exe", "Newtonsoft.Json.dll");
            Directory.CreateDirectory(Path.Combine(root, "资源文件", "Config"));
            // The local version 2.0.5 is below the advertised 2.1.0. The C# "\\\\" puts two
            // backslashes in the JSON text, which decode to one.
            File.WriteAllText(Path.Combine(root, "资源文件", "Config", "UpateVersion.config"),
                "{\"ProductVersion\":\"2.0.5\",\"OnlineUpdatePackageInfoUrl\":\"http://127.0.0.1:" + port + "/UpdatePackage/UpdatePage.txt\",\"LocalDownLoadDir\":\"TxUserData\\\\UpdatePackage\",\"AutoUpdate\":true}");
            // The download folder is written as on Windows (TxUserData\UpdatePackage); MONO_IOMAP maps it.
            string appData = Path.Combine(dir, "appdata");

            // The service starts on the port already written into both JSON files.
            using (var service = new LocalService(port, Path.Combine(dir, "logs"), Path.Combine(dir, "www")))
            {
                service.Start();
                // Mono's ApplicationData folder is XDG_CONFIG_HOME.
                Assert.Equal(0, RunMono(exe, "", new Dictionary<string, string> { ["XDG_CONFIG_HOME"] = appData }));
            }

            string downloads = Path.Combine(appData, "TxUserData", "UpdatePackage");
            // The downloaded package must match the served bytes exactly.
            Assert.Equal(package, File.ReadAllBytes(Path.Combine(downloads, "Update_2.1.0.zip")));
            Assert.Contains("\"NowVersion\":\"2.1.0\"", File.ReadAllText(Path.Combine(downloads, "UpdatePage.txt")));
        }

        [Fact]
        public void LicenseManager_CommandsReachTheLicenceChecker_AndNoLicenceIsRegistered()
        {
            // EntryPoint is the program's Main, taking one string[], so each call wraps the array
            // in an object[].
            MethodInfo main = Assembly.Load("DalnoLin.LicenseManager").EntryPoint;
            string lic = Path.Combine(dir, "made-up.lic");
            File.WriteAllText(lic, "not a licence");

            // Commands are passed as a name and its values joined by '&'.
            main.Invoke(null, new object[] { new[] { "Register&" + lic } });
            main.Invoke(null, new object[] { new[] { "RegisterServer&127.0.0.1&9999" } });
            main.Invoke(null, new object[] { new[] { "Remove" } });

            // Neither the made-up licence file nor the later Remove leaves a licence in place.
            Assert.Equal(EnumLicType.None, LicenseChecker.GetLicType());
            // "Register" reads the named file, so a missing one stops the command there.
            var error = Assert.Throws<TargetInvocationException>(() => main.Invoke(null, new object[] { new[] { "Register&" + Path.Combine(dir, "none.lic") } }));
            Assert.IsType<FileNotFoundException>(error.InnerException);
        }
    }
}
