/*
 * Entry point: sets up crash dumps, WinForms rendering, optional GPU environment variables and
 * global exception handlers, then initializes logging and hands control to StartAnimation with
 * three delegates. Those delegates apply the skin, build FormMain and read the update
 * configuration, then stop the splash and run the main form's message loop on the main thread.
 * Each global exception handler logs what it caught and then calls CrashDump.WriteDump.
 */
using System;
using System.Configuration;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using DalnoLin.Utility;
using GarneVex.Core;
using GarneVex.Core.Classes;
using Application = System.Windows.Forms.Application;
using Clipboard = System.Windows.Clipboard;
using MessageBox = System.Windows.MessageBox;


namespace GarneVex.Frame
{
    internal class StartUp
    {
        /// <summary>
        /// WinForms and the WPF clipboard require the main thread to be a single-threaded
        /// apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Runs before anything else so the dump path is registered as early as possible.
            InitCrashDump();

            //以下属性或方法必须放在 Main 函数的第一行   
            Application.SetCompatibleTextRenderingDefault(false);

            Application.EnableVisualStyles();

            // 在启动时强制设置首选GPU为高性能GPU
            ForceHighPerformanceGPU();

            //.net 未处理异常
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // CatchException sends UI-thread exceptions to ThreadException; the domain handler
            // covers other threads, and the task handler covers faulted tasks whose exceptions
            // nobody read.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

            // The log manager must exist before StartAnimation, whose stages and splash thread all
            // log through it.
            VelviVio.Instance._logManager = new _LogManager();
            VelviVio.Instance.Init();
            VelviVio.Instance.LogManager.Logger.Info("软件开始启动");
            //启动耗时第0段：StartAnimation.Start 入口 → 返回
            var sw = GarneVex.CommonTools.StopWatch.TimeFactory.StartNew();
            // Returns only after the main form closes, because startUp runs the main message loop,
            // so the time logged below covers the whole session.
            StartAnimation.Start(
                skinAction: () =>
                {
                    VelviVio.Instance.LogManager.Logger.Debug("注册dev皮肤");
                    GarneVex.Controls.Classes.SkinEditor.Init();
                    DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "CustomBasic";
                },
                initFunc: (MenuConfigHandle configHandle) =>
                {
                    try
                    {
                        VelviVio.Instance.LogManager.Logger.Debug("主窗体创建开始");
                        var fram = new FormMain(configHandle);
                        VelviVio.Instance._mainForm = fram;
                        fram.Init();
                        VelviVio.Instance.LogManager.Logger.Debug("主窗体创建成功");

                        var configPath = System.IO.Path.Combine(Application.StartupPath,
                            @"..\", "资源文件", "Config", "UpateVersion.config");
                        // If Readjson returns null a default UpdateApiConfig is used, so startUp
                        // always gets a config when creation succeeds.
                        var config = GarneVex.CommonTools.JsonHelp.Readjson<UpdateApiConfig>(configPath) ?? new UpdateApiConfig();
                        return Tuple.Create(config, fram);
                    }
                    catch (Exception e)
                    {
                        VelviVio.Instance.LogManager.Logger.Error(e);
                        return null;
                    }
                },
                startUp: (UpdateApiConfig config, FormMain fram, MenuConfigHandle configHandle, SplashForm f) =>
                {
                    // Ends the splash before the main loop starts; Start then blocks here until
                    // the main form closes.
                    StartAnimation.Stop();
                    Start(fram);
                });
            VelviVio.Instance.LogManager.Logger.Info($"启动耗时-StartAnimation入口到返回，{sw.GetMillisecondStop()}ms");
        }

        private static void InitCrashDump()
        {
            // Every exception is swallowed, so crash-dump setup cannot stop startup.
            try
            {
                var baseName = "图新地球5";
                var ts = DateTime.Now.ToString("yyyyMMddHHmm");
                var dir = System.IO.Path.Combine(ConfigPath.ProductRootPath, "CrashDmp");
                // 滚动保留最近3份
                if (System.IO.Directory.Exists(dir))
                {
                    var files = System.IO.Directory.GetFiles(dir, "*.dmp");
                    // Ascending by last write time, so the oldest dumps come first.
                    System.Array.Sort(files, (a, b) =>
                        System.IO.File.GetLastWriteTimeUtc(a).CompareTo(System.IO.File.GetLastWriteTimeUtc(b)));
                    int keep = 3;
                    // Deletes oldest files until keep-1 remain, leaving room for this run's dump:
                    // with 5 dumps k runs 0 to 2 and removes 3, keeping 2; with 2 or fewer nothing
                    // is deleted.
                    for (int k = 0; k <= files.Length - keep; k++)
                        System.IO.File.Delete(files[k]);
                }
                // 拼装文件名：基础名 + 资源升级版本 + 编译时间戳 + 日期时间
                string upgradeVer = null;
                var cfgPath = System.IO.Path.Combine(Application.StartupPath,
                    @"..\", "资源文件", "Config", "UpateVersion.config");
                if (System.IO.File.Exists(cfgPath))
                    upgradeVer = GarneVex.CommonTools.JsonHelp.Readjson<GarneVex.Core.Classes.UpdateApiConfig>(cfgPath)?.ProductVersion;
                // 编译时间戳
                var compileTs = DalnoLin.Controls.Settings.ProductVersion;
                // Upgrade version and compile stamp are each appended only when non-empty, then
                // the minute-resolution timestamp, giving base_version_stamp_yyyyMMddHHmm.dmp at
                // most.
                var fileName = baseName;
                if (!string.IsNullOrEmpty(upgradeVer)) fileName += "_" + upgradeVer;
                if (!string.IsNullOrEmpty(compileTs)) fileName += "_" + compileTs;
                fileName += "_" + ts + ".dmp";
                var dumpPath = System.IO.Path.Combine(dir, fileName);
                // Only registers the path with a full dump type; the exception handlers below call
                // WriteDump later.
                DalnoLin.Utility.CrashDump.Initialize(dumpPath, DalnoLin.Utility.CrashDumpType.Full);
            }
            catch { /* 忽略 */ }
        }

        /// <summary>
        /// 在启动时强制设置首选GPU为高性能GPU，防止Windows Hybrid GPU自动切换
        /// </summary>
        private static void ForceHighPerformanceGPU()
        {
            try
            {
                // 检查配置是否启用了独立显卡
                string enable = ConfigurationManager.AppSettings["IndependentGPU"];
                // Only the exact lowercase string true enables this; a missing key gives null and
                // skips it.
                if (enable == "true")
                {
                    // 设置环境变量，优先使用高性能GPU
                    // 对于NVIDIA Optimus系统，设置这些环境变量可以强制使用独立显卡
                    Environment.SetEnvironmentVariable("SHIM_MCCOMPAT", "0x800000001");
                    // These change the environment of this process and anything it starts, before
                    // the skin and main form are created.
                    Environment.SetEnvironmentVariable("SHIM_MCCOMPAT64", "0x800000001");
                    Environment.SetEnvironmentVariable("CUDA_VISIBLE_DEVICES", "0");
                    Environment.SetEnvironmentVariable("GPU_FORCE_USE_DEVICE", "0");
                }
            }
            catch (Exception e)
            {
                VelviVio.Instance.LogManager.Logger.Error(e.Message);
            }
  
        }

        // 启动主程序
        private static void Start(FormMain fram)
        {
            VelviVio.Instance.LogManager.Logger.Info("启动主窗体");
            // Applies default settings before the loop; Application.Run then blocks the main
            // thread until the main form closes.
            fram.SetDefaultConfig();
            Application.Run(fram);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // 全域异常
            try
            {
                // Logging is null-guarded and has its own catch, so a failing logger cannot stop
                // the dump below.
                VelviVio.Instance?.LogManager?.Logger?.Error(e.ExceptionObject as Exception);
            }
            catch { /* 忽略 */ }
            DalnoLin.Utility.CrashDump.WriteDump();
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            //这是线程异常
            try
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(e.Exception);
            }
            catch { /* 忽略 */ }
            DalnoLin.Utility.CrashDump.WriteDump();
        }

        private static void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            try
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(e.Exception);
            }
            catch { /* 忽略 */ }
            DalnoLin.Utility.CrashDump.WriteDump();
            // Marks the exception observed so the runtime's unobserved-task policy does not
            // escalate it further.
            e.SetObserved();
        }
    }
}
