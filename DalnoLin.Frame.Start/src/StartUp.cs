/*
 * Starts the WinForms desktop application: Main sets up logging and exception logging, creates the
 * main form, reads the update config, registers DevExpress skins, then either runs the form
 * directly or, with auto update on, first lets CompareVision offer a downloaded package and then
 * launches the downloader beside the form. CompareVision reads the package description from
 * Core.ConfigPath.UpdateDirPath, so any override Main makes to that path must come before the
 * call. The remaining helpers test write access for files and directory trees, returning false
 * rather than throwing.
 */
using DevExpress.XtraEditors;
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    internal class StartUp
    {
        [STAThread]
        private static void Main(string[] args)
        {
			///--------------设置日志
			((GarneVex.Instance)._logManager)=(new _LogManager());
            // The log manager is assigned before Init and before the first Logger call, and every
            // later logging step relies on that order.
            GarneVex.Instance.Init();
            GarneVex.Instance.LogManager.Logger.Info("软件开始启动");

			///-------------设置异常拦截
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // SetUnhandledExceptionMode above runs before any form exists, as WinForms requires;
            // with CatchException, UI-thread exceptions reach this handler, are only logged, and
            // the application keeps running.
            Application.ThreadException+=Application_ThreadException;
			// Exceptions from other threads arrive here and are logged only.
			AppDomain.CurrentDomain.UnhandledException+=CurrentDomain_UnhandledException;

            ///------------设置窗体展示
			Application.EnableVisualStyles();
			// Like EnableVisualStyles, this must run before the first window is created, which is
			// why FormMain is built only after it.
			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            GarneVex.Instance.LogManager.Logger.Debug("主窗体创建开始");
            var frm = new FormMain();
            // The form is stored on the shared instance before Application.Run, so other code can
            // reach it from then on.
            GarneVex.Instance._mainForm=frm;
            GarneVex.Instance.LogManager.Logger.Debug("主窗体创建成功");
            ///--------============设置更新==========
            string pp = Path.Combine(new[] { Application.StartupPath, @"..\", "资源文件", "Config", "UpateVersion.config" });
             // When Readjson returns null, a default config is used instead, so later reads of ac
             // never meet null.
             var ac = JsonHelp.Readjson<DalnoLin.Core.Entity.UpdateApiConfig>(pp);
            if(ac==null)
                ac = new DalnoLin.Core.Entity.UpdateApiConfig();
            // The downloader saves into AppData/LocalDownLoadDir; CompareVision and the update window read it there.
            if (!string.IsNullOrWhiteSpace(ac.LocalDownLoadDir))
                Core.ConfigPath.UpdateDirPath = Path.Combine(Core.ConfigPath.AppDataPath, ac.LocalDownLoadDir);

			//-------------注册dev皮肤--------------------------
			GarneVex.Instance.LogManager.Logger.Debug("注册dev皮肤");
			// Skins are registered before FrmUpdateFile or the main form is shown, so both can use
			// them.
			DevExpress.UserSkins.BonusSkins.Register();
			System.Reflection.Assembly ad =
			    typeof(DevExpress.UserSkins.CustomBasicSkin).Assembly;
			DevExpress.XtraEditors.WindowsFormsSettings.RegisterUserSkins(ad);
			GarneVex.Instance.LogManager.Logger.Debug("注册dev皮肤成功");
            ///-----------启动
            if (ac.AutoUpdate)
            {
                // False means the user chose No in the update dialog; then neither the downloader
                // nor the main form starts and Main simply returns.
                bool IsNext = CompareVision(ac.ProductVersion, ac.LocalDownLoadUpdateInfoTXTName);
                if (IsNext)
                {
                    // The returned process is discarded, and the form runs whether or not the
                    // downloader exe was found.
                    StartDownLoadExe(ac.ProductVersion);
                    Start(frm);
                }
            }
            else
            {
                Start(frm);
			}
			
        }
        private static void Start(FormMain fram)
        {
            GarneVex.Instance.LogManager.Logger.Info("启动主窗体");
			Application.Run(fram);
        }
		private static bool CheckAppFile(string moveDir)
		{
			var resourceDir = System.IO.Path.Combine(moveDir, "资源文件");
			var packagesDir = System.IO.Path.Combine(moveDir, "BIN","packages");
			var pluginsDir = System.IO.Path.Combine(moveDir, "BIN", "Plugins");
			var exePath = System.IO.Path.Combine(moveDir, "BIN", "图新说.exe");
			// && stops at the first failing check; the three folders are checked recursively, the
			// exe path on its own.
			bool isAll = CheckWritePermission(resourceDir) && CheckWritePermission(packagesDir) && CheckWritePermission(pluginsDir) && CheckFileAndDir(exePath);
            return isAll;
        }
		/// <summary>
		/// 该方法用于检查一个目录是否为只读目录
		/// </summary>
		/// <param name="dir">目录路径</param>
		/// <returns>只读返回false，可读返回true</returns>
		private static bool CheckDirNotReadonly(string dir)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(dir);
            FileAttributes attributes = dirInfo.Attributes;
            // Only the directory's own ReadOnly attribute is read, not that of its contents.
            bool isReadonly = attributes.HasFlag(FileAttributes.ReadOnly);
            return !isReadonly;
        }
        private static bool CheckWritePermission(string folderPath)
        {
            // The folder is checked first, then its files, then each subfolder recursively; the
            // first failure returns false at once.
            bool isSubjet = CheckFileAndDir(folderPath);
            if (!isSubjet)
            {
                return false;
            }
            // 获取当前文件夹下的所有子文件夹和文件
            string[] dirs = Directory.GetDirectories(folderPath);
            string[] files = Directory.GetFiles(folderPath); 
            
            foreach (string file in files)
            {
                bool isble = CheckFileAndDir(file);
                if (!isble)
                {
                    return false;
                }
            }
            // 依次检查子文件夹和文件是否有写入权限
            foreach (string dir in dirs)
            {
                bool isOk = CheckWritePermission(dir);

                if (!isOk)
                {
                    return false;
                }
            }
            return true;
        }
        private static bool CheckFileAndDir(string path)
        {
            try
            {
                FileIOPermission permission = new FileIOPermission(FileIOPermissionAccess.Write, path);
                // Any exception from the demand counts as no write access.
                permission.Demand();
                return true;
            }
            catch (Exception)
            {
                // 没有写入权限
                return false;
            }
        }

       
        private static bool IsFileCanWrite(string filePath)
        {
            try
            {
                // FileShare.None makes the open fail while any other handle holds the file, so
                // files in use also report false; the failure is logged.
                using(File.Open(filePath, FileMode.Open,FileAccess.Write, FileShare.None))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
                return false;
            }
        }
        private static bool CompareVision(string version, string localDownLoadUpdateInfoTXTName)
        {
            string pathDir =Core.ConfigPath.UpdateDirPath;
            string pathXml = Path.Combine(pathDir, localDownLoadUpdateInfoTXTName);
            if (File.Exists(pathXml))
            {
                var para= JsonHelp.Readjson<DalnoLin.Core.Entity.UpdatePackage>(pathXml);
                if (para != null)
                {
                    // Versions are compared by removing dots and parsing the digits as one number,
                    // e.g. "2.1.0" gives 210 and "2.2.0" gives 220, so 210 < 220 means an update
                    // exists; any non-digit part makes long.Parse throw.
                    var productVersion = long.Parse(version.Replace(".", ""));
                    var nowVersion = long.Parse(para.NowVersion.Replace(".", ""));
                    var minVersion = long.Parse(para.MinVersion.Replace(".", ""));
                    // Below MinVersion, e.g. 105 against 110, CanJump is cleared before the dialog
                    // receives para.
                    if (productVersion < minVersion)
                    {
                        para.CanJump = false;
                    }
                    if (productVersion < nowVersion)
                    {
                        string pa = Path.Combine(pathDir, para.FileName);
                        // The dialog opens only when the package file is already in the update
                        // folder; otherwise the method returns true.
                        if (File.Exists(pa))
                        {
							var frm = new FrmUpdateFile(para,version,para.NowVersion);
							var de=frm.ShowDialog();
							if (de == DialogResult.No)
                            {
                                return false;
                            }

                        }
                    }
                }
            }
            return true;
        }

		private static Process StartDownLoadExe(string productVersion)
		{
			string pat = Path.Combine(System.Windows.Forms.Application.StartupPath, "packages", "DalnoLin.DownLoadFile.exe");
			if (File.Exists(pat))
			{
				ProcessStartInfo info = new ProcessStartInfo(pat);
				// This relative working directory resolves against the current process's working
				// directory, not the exe's folder.
				info.WorkingDirectory = @"packages";
				info.WindowStyle = ProcessWindowStyle.Normal;
				// A null version is passed as an empty argument string.
				info.Arguments = productVersion ==null ? "" : productVersion;
				return Process.Start(info);
			}

			return null;
		}

		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// An ExceptionObject that is not an Exception is logged as null.
			GarneVex.Instance.LogManager.Logger.Error(e.ExceptionObject as Exception);
        }

		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			GarneVex.Instance.LogManager.Logger.Error(e.Exception);
		}
	}
}
