using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using DalnoLin.UploadingManager;
using DalnoLin.Utility;
using GarneVex.CommonTools.DataBase.Sqlite;
using LocalServices;
using Xunit;

namespace SmallPrograms.Tests
{
    public class SmallProgramsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sp-" + Guid.NewGuid().ToString("N"));

        public SmallProgramsTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Starts a built program under Mono (with MONO_IOMAP=all, as the programs' backslash paths need).</summary>
        private static Process StartMono(string exe, string args, Dictionary<string, string> env = null)
        {
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(exe),
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            foreach (var kv in env ?? new Dictionary<string, string>())
            {
                info.EnvironmentVariables[kv.Key] = kv.Value;
            }
            return Process.Start(info);
        }

        /// <summary>Runs a built program under Mono and waits for it.</summary>
        private static int RunMono(string exe, string args, Dictionary<string, string> env = null)
        {
            using (Process p = StartMono(exe, args, env))
            {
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
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(folder, f));
            }
            return Path.Combine(folder, files[0]);
        }

        [Fact]
        public void UploadingManager_PostsStoredLogsToTheLogService_AndDeletesThemWhenAccepted()
        {
            string dbPath = Path.Combine(dir, "GlobeDll", "Resource", "offlineData.txs");
            var db = new SQLiteHelper(dbPath);
            db.Register<BuriedPointInfo>();
            db.Insert(new BuriedPointInfo { Id = "1", IntfCode = "programstartup", OfflineData = "{\"user\":\"u1\"}", CreateTime = "2025-01-01 09:00:00", Flag = 0 });
            db.Insert(new BuriedPointInfo { Id = "2", IntfCode = "programexception", OfflineData = "{\"error\":\"e1\"}", CreateTime = "2025-01-01 09:01:00", Flag = 0 });

            using (var service = new LocalService(FreePort(), Path.Combine(dir, "logs"), Path.Combine(dir, "www")))
            {
                service.Start();
                Type program = typeof(BuriedPointInfo).Assembly.GetType("DalnoLin.UploadingManager.Program");
                const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static;
                program.GetField("baseUrl", flags).SetValue(null, service.BaseUrl);
                program.GetField("dbPath", flags).SetValue(null, dbPath);
                program.GetMethod("initInterfaceList", flags).Invoke(null, null);
                program.GetMethod("CheckSQLliteHelper", flags).Invoke(null, null);
                program.GetMethod("Upload", flags).Invoke(null, null);
            }

            string login = File.ReadAllText(Path.Combine(dir, "logs", "saveLoginLog.log"));
            Assert.Contains("\"userlogininfo\":\"{\\\"user\\\":\\\"u1\\\"}\"", login);
            Assert.Contains("/usercenter/api/userLog/v1.0.0/saveLoginLog", login);
            Assert.Contains("\"abnormalInfo\"", File.ReadAllText(Path.Combine(dir, "logs", "saveAbnormalLog.log")));
            // The service answered code 0, so both records left the database.
            Assert.Equal(0, db.GetCountBySql("select count(*) from BuriedPointInfo"));
        }

        [Fact]
        public void UploadingManager_ATickWhileAPassRunsPostsNoRecordTwice()
        {
            string dbPath = Path.Combine(dir, "GlobeDll", "Resource", "offlineData.txs");
            var db = new SQLiteHelper(dbPath);
            db.Register<BuriedPointInfo>();
            for (int i = 0; i < 100; i++)
                db.Insert(new BuriedPointInfo { Id = i.ToString(), IntfCode = "programstartup", OfflineData = "{\"user\":\"u" + i + "\"}", CreateTime = "2025-01-01 09:00:00", Flag = 0 });

            using (var service = new LocalService(FreePort(), Path.Combine(dir, "logs"), Path.Combine(dir, "www")))
            {
                service.Start();
                Type program = typeof(BuriedPointInfo).Assembly.GetType("DalnoLin.UploadingManager.Program");
                const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static;
                program.GetField("baseUrl", flags).SetValue(null, service.BaseUrl);
                program.GetField("dbPath", flags).SetValue(null, dbPath);
                program.GetField("sQLiteHelper", flags).SetValue(null, null);
                program.GetMethod("initInterfaceList", flags).Invoke(null, null);
                // The startup pass and a timer tick at the same time.
                MethodInfo pass = program.GetMethod("UploadProcess", flags);
                var tick = new System.Threading.Thread(() => pass.Invoke(null, null));
                tick.Start();
                pass.Invoke(null, null);
                tick.Join();
                // The next pass opens the database at dbPath again.
                program.GetField("sQLiteHelper", flags).SetValue(null, null);
            }

            string logPath = Path.Combine(dir, "logs", "saveLoginLog.log");
            string[] posted = File.Exists(logPath) ? Regex.Matches(File.ReadAllText(logPath), @"\\""user\\"":\\""(u\d+)\\""").Cast<Match>().Select(m => m.Groups[1].Value).ToArray() : new string[0];
            // Offline (no network interface up) the pass sends nothing; online each record is sent once.
            Assert.Equal(posted.Length, posted.Distinct().Count());
            Assert.Equal(100, posted.Length + db.GetCountBySql("select count(*) from BuriedPointInfo"));
        }

        [Fact]
        public void UploadingManager_ARecordThatCannotBePostedKeepsNoLaterRecordBack()
        {
            string dbPath = Path.Combine(dir, "GlobeDll", "Resource", "offlineData.txs");
            var db = new SQLiteHelper(dbPath);
            db.Register<BuriedPointInfo>();
            // A record with no data cannot be posted; the one after it can.
            db.Insert(new BuriedPointInfo { Id = "1", IntfCode = "programstartup", OfflineData = null, CreateTime = "2025-01-01 09:00:00", Flag = 0 });
            db.Insert(new BuriedPointInfo { Id = "2", IntfCode = "programstartup", OfflineData = "{\"user\":\"u2\"}", CreateTime = "2025-01-01 09:01:00", Flag = 0 });

            using (var service = new LocalService(FreePort(), Path.Combine(dir, "logs"), Path.Combine(dir, "www")))
            {
                service.Start();
                Type program = typeof(BuriedPointInfo).Assembly.GetType("DalnoLin.UploadingManager.Program");
                const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static;
                program.GetField("baseUrl", flags).SetValue(null, service.BaseUrl);
                program.GetField("dbPath", flags).SetValue(null, dbPath);
                program.GetField("sQLiteHelper", flags).SetValue(null, null);
                program.GetMethod("initInterfaceList", flags).Invoke(null, null);
                program.GetMethod("CheckSQLliteHelper", flags).Invoke(null, null);
                program.GetMethod("Upload", flags).Invoke(null, null);
                program.GetField("sQLiteHelper", flags).SetValue(null, null);
            }

            Assert.Contains("u2", File.ReadAllText(Path.Combine(dir, "logs", "saveLoginLog.log")));
            // Only the record that could not be posted stays for the next pass.
            Assert.Equal(1, db.GetCountBySql("select count(*) from BuriedPointInfo"));
        }

        [Fact]
        public void UpdateFile_CopiesThePackageFolderOverTheProgramFolder()
        {
            string root = Path.Combine(dir, "app");
            string exe = Place(Path.Combine(root, "BIN", "packages"), "DalnoLin.UpdateFile.exe");
            File.WriteAllText(Path.Combine(root, "BIN", "Note.txt"), "old");
            string package = Path.Combine(root, "UpdatePackage", "Update_1.0.1");
            Directory.CreateDirectory(Path.Combine(package, "BIN"));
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
            byte[] package = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Path.Combine(www, "Update_2.1.0.zip"), package);
            File.WriteAllText(Path.Combine(www, "UpdatePage.txt"),
                "{\"NowVersion\":\"2.1.0\",\"Path\":\"http://127.0.0.1:" + port + "/UpdatePackage/Update_2.1.0.zip\",\"FileName\":\"Update_2.1.0.zip\",\"MinVersion\":\"1.0.0\"}");

            string root = Path.Combine(dir, "app");
            string exe = Place(Path.Combine(root, "BIN", "packages"), "DalnoLin.DownLoadFile.exe", "Newtonsoft.Json.dll");
            Directory.CreateDirectory(Path.Combine(root, "资源文件", "Config"));
            File.WriteAllText(Path.Combine(root, "资源文件", "Config", "UpateVersion.config"),
                "{\"ProductVersion\":\"2.0.5\",\"OnlineUpdatePackageInfoUrl\":\"http://127.0.0.1:" + port + "/UpdatePackage/UpdatePage.txt\",\"LocalDownLoadDir\":\"TxUserData\\\\UpdatePackage\",\"AutoUpdate\":true}");
            // The download folder is written as on Windows (TxUserData\UpdatePackage); MONO_IOMAP maps it.
            string appData = Path.Combine(dir, "appdata");

            using (var service = new LocalService(port, Path.Combine(dir, "logs"), Path.Combine(dir, "www")))
            {
                service.Start();
                // Mono's ApplicationData folder is XDG_CONFIG_HOME.
                Assert.Equal(0, RunMono(exe, "", new Dictionary<string, string> { ["XDG_CONFIG_HOME"] = appData }));
            }

            string downloads = Path.Combine(appData, "TxUserData", "UpdatePackage");
            Assert.Equal(package, File.ReadAllBytes(Path.Combine(downloads, "Update_2.1.0.zip")));
            Assert.Contains("\"NowVersion\":\"2.1.0\"", File.ReadAllText(Path.Combine(downloads, "UpdatePage.txt")));
        }

        [Fact]
        public void DownLoadFile_EndsQuietly_WhenTheUpdateServerIsUnreachable()
        {
            // Nothing listens on the port: the update page cannot be read.
            int port = FreePort();
            string root = Path.Combine(dir, "app");
            string exe = Place(Path.Combine(root, "BIN", "packages"), "DalnoLin.DownLoadFile.exe", "Newtonsoft.Json.dll");
            Directory.CreateDirectory(Path.Combine(root, "资源文件", "Config"));
            File.WriteAllText(Path.Combine(root, "资源文件", "Config", "UpateVersion.config"),
                "{\"ProductVersion\":\"2.0.5\",\"OnlineUpdatePackageInfoUrl\":\"http://127.0.0.1:" + port + "/UpdatePackage/UpdatePage.txt\",\"AutoUpdate\":true}");

            Assert.Equal(0, RunMono(exe, "", new Dictionary<string, string> { ["XDG_CONFIG_HOME"] = Path.Combine(dir, "appdata") }));
        }

        private static void CopyFolder(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string dest = Path.Combine(to, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                File.Copy(file, dest);
            }
        }

        private static void WaitFor(Func<bool> done, string what)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.Elapsed.TotalSeconds < 90, "timed out waiting for " + what);
                System.Threading.Thread.Sleep(250);
            }
        }

        /// <summary>Ends the programs started from a folder, and those they started in turn (found by their command lines).</summary>
        private static void KillStartedFrom(string folder)
        {
            foreach (Process p in Process.GetProcesses())
            {
                try
                {
                    if (File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(folder))
                    {
                        p.Kill();
                        p.WaitForExit(5000);
                    }
                }
                catch (Exception)
                {
                    // The process ended meanwhile.
                }
            }
        }

        /// <summary>Runs program D's StartUp.Main from its BIN and answers its update window with 立即更新, as a user would.</summary>
        private const string UpdateClicker = @"
using System; using System.Linq; using System.Reflection; using System.Windows.Forms;
static class UpdateClicker
{
    [STAThread]
    static void Main()
    {
        bool pressed = false;
        Application.Idle += (s, e) =>
        {
            Form offer = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == ""FrmUpdateFile"" && f.Visible);
            Button update = offer == null ? null : offer.Controls.OfType<Button>().FirstOrDefault(b => b.Text == ""\u7acb\u5373\u66f4\u65b0"");
            if (update != null && !pressed) { pressed = true; update.PerformClick(); }
        };
        Assembly.LoadFrom(Application.StartupPath + ""/nordelia.exe"").GetType(""DalnoLin.Frame.StartUp"")
            .GetMethod(""Main"", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
    }
}";

        [Fact]
        public void ProgramD_DownloadsOffersAndInstallsTheNewerPackage_ThenRestartsOnce()
        {
            // Program D as the build lays it out beside the build folder (bin/SmallPrograms.Tests/Debug → ../D), with the
            // update config and the local service's update page pointed at this test's port.
            string app = Path.Combine(dir, "D"), bin = Path.Combine(app, "BIN"), appData = Path.Combine(dir, "appdata");
            CopyFolder(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../D")), app);
            CopyFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "www"), Path.Combine(dir, "www"));
            int port = FreePort();
            string config = Path.Combine(app, "资源文件", "Config", "UpateVersion.config");
            foreach (string file in new[] { config, Path.Combine(dir, "www", "UpdatePackage", "UpdatePage.txt") })
            {
                File.WriteAllText(file, Regex.Replace(File.ReadAllText(file), @"127\.0\.0\.1:\d+", "127.0.0.1:" + port));
            }
            var options = new CompilerParameters(new[] { "System.dll", "System.Core.dll", "System.Windows.Forms.dll" }, Path.Combine(bin, "UpdateClicker.exe")) { GenerateExecutable = true };
            Assert.False(new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, UpdateClicker).Errors.HasErrors);
            string log = Path.Combine(appData, "DalnoLin", "TxUserData", "Log");
            Func<string, int> logged = text => Directory.Exists(log) ? Directory.GetFiles(log).Sum(f => Regex.Matches(File.ReadAllText(f), text).Count) : 0;
            var env = new Dictionary<string, string> { ["XDG_CONFIG_HOME"] = appData };
            try
            {
                using (var service = new LocalService(port, Path.Combine(dir, "logs"), Path.Combine(dir, "www")))
                {
                    service.Start();
                    // First start: nothing to offer yet; the downloader fetches the package and the program opens its main window.
                    StartMono(Path.Combine(bin, "nordelia.exe"), "", env);
                    WaitFor(() => File.Exists(Path.Combine(appData, "TxUserData", "UpdatePackage", "UpdatePage.txt")) && logged("启动主窗体") == 1, "the download");
                    KillStartedFrom(dir);
                    // Second start: the package is offered and installed; UpdateFile starts the program again, which offers
                    // nothing more and opens its main window.
                    StartMono(options.OutputAssembly, "", env);
                    WaitFor(() => logged("软件开始启动") == 3 && logged("启动主窗体") == 2, "the restart after the update");
                }
            }
            finally
            {
                KillStartedFrom(dir);
            }
            Assert.Equal("Local test package 1.0.1", File.ReadAllText(Path.Combine(bin, "UpdateNote.txt")).Trim());
            Assert.Contains("\"ProductVersion\": \"1.0.1\"", File.ReadAllText(config));
        }

        [Fact]
        public void LicenseManager_CommandsReachTheLicenceChecker_AndNoLicenceIsRegistered()
        {
            MethodInfo main = Assembly.Load("DalnoLin.LicenseManager").EntryPoint;
            string lic = Path.Combine(dir, "made-up.lic");
            File.WriteAllText(lic, "not a licence");

            main.Invoke(null, new object[] { new[] { "Register&" + lic } });
            main.Invoke(null, new object[] { new[] { "RegisterServer&127.0.0.1&9999" } });
            main.Invoke(null, new object[] { new[] { "Remove" } });

            Assert.Equal(EnumLicType.None, LicenseChecker.GetLicType());
            // "Register" reads the named file, so a missing one stops the command there.
            var error = Assert.Throws<TargetInvocationException>(() => main.Invoke(null, new object[] { new[] { "Register&" + Path.Combine(dir, "none.lic") } }));
            Assert.IsType<FileNotFoundException>(error.InnerException);
        }
    }
}
