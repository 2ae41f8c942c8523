/*
 * Records usage events (startup, shutdown, menu and layer actions, and logged exceptions) as rows
 * in a local SQLite table, and starts or stops an external log-manager process. Every record path
 * builds a payload object and passes it to AddDataToSQL, which turns it into JSON, Base64-encodes
 * it, tags it with the interface code, a new GUID and Flag 0, and inserts it under a static lock.
 * The OS name, software version and engine version are computed on first access and then cached in
 * fields. The constructor registers the BuriedPointInfo table, so inserts have a table to write
 * to. The menu-record methods run through CatchBuriedException, so they execute on the thread pool
 * and their exceptions are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Interface.Buried;
using GarneVex.CommonTools;
using System.IO.IsolatedStorage;
using GarneVex.CommonTools.DataBase.Sqlite;
using GarneVex.CommonTools.DataBase;
using GarneVex.Core.Classes;
using System.Windows.Forms;
using Microsoft.VisualBasic.Devices;
using GarneVex.Frame;
using System.Threading;
using GarneVex.CommonTools.Other;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;

namespace GarneVex.BuriedInformation
{
    /// <summary>
    /// 埋点信息管理器
    /// </summary>
    public class BuriedManager : IBuried
    {
        /// <summary>
        /// 鉴权管理对象
        /// </summary>
        IAuthentication Authority;

        /// <summary>
        /// 埋点日志管理器
        /// </summary>
        Process uploadingProcess;

        #region 静态信息字段

        /// <summary>
        /// mac地址
        /// </summary>
        string _macAddress;

        /// <summary>
        /// 计算机名称
        /// </summary>
        string computerName;

        /// <summary>
        /// 软件版本信息
        /// </summary>
        string _softVersion;

        /// <summary>
        /// 内核版本信息
        /// </summary>
        string _gsoVersion;

        #endregion

        /// <summary>
        /// 获取sqlite助手
        /// </summary>
        public SQLiteHelper SQLHelper { get; private set; }

        /// <summary>
        /// 获取当前计算机mac地址
        /// </summary>
        public string MacAddress
        {
            get
            {
                // An empty result is never cached: with no Ethernet or Wi-Fi adapter,
                // GetMacAddress returns "" and every access enumerates the adapters again.
                if (string.IsNullOrEmpty(_macAddress))
                {
                    _macAddress = GetMacAddress();
                }
                return _macAddress;
            }
        }
        /// <summary>
        /// 获取当前计算机名称
        /// </summary>
        public string ComputerName
        {
            get
            {
                // The cached value is whatever GetComputerName returns, which is the OS full name,
                // not the machine name.
                if (string.IsNullOrEmpty(computerName))
                {
                    computerName = GetComputerName();
                }
                return computerName;
            }
        }

        /// <summary>
        /// 获取当前软件版本信息
        /// </summary>
        public string SoftVersion
        {
            get
            {
                if (string.IsNullOrEmpty(_softVersion))
                {
                    // The path goes one folder above the startup directory. If the file is
                    // missing, _softVersion stays null and each access checks the disk again.
                    string UpdateVersionConfigPath = Path.Combine(Application.StartupPath, "..\\", "资源文件", "Config", "UpateVersion.config");
                    if (File.Exists(UpdateVersionConfigPath))
                    {
                        // The result is null when Readjson returns null or the config has no
                        // ProductVersion, so softVersion is then sent as null.
                        _softVersion = JsonHelp.Readjson<UpdateApiConfig>(UpdateVersionConfigPath)?.ProductVersion;
                    }

                }

                return _softVersion;
            }
        }

        /// <summary>
        /// 获取内核版本信息
        /// </summary>
        public string GSOVersion 
        {
            get
            {
                if (string.IsNullOrEmpty(_gsoVersion))
                {
           
                    // Read from the scene library's settings, and kept once the value is
                    // non-empty.
                    _gsoVersion = DalnoLin.Controls.Settings.ProductVersion;
                }
                return _gsoVersion;
            }
        }


        /// <summary>
        /// 是否持有离线授权 1持有离线授权 2持有普通授权
        /// </summary>
        public int  HaveOfflineLic
        {
            get
            {
                // Returns 1 when the user license has an offline part and 2 otherwise. Authority
                // and its UserLicense must be non-null here, because neither is null-checked.
                return Authority.UserLicense.Offline != null ? 1 : 2;          
            }
        }

        /// <summary>
        /// 产品类型
        /// </summary>
        int productTypeCode=13;


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="authentication"></param>
        public BuriedManager(IAuthentication authentication)
        {
            this.Authority = authentication;
            // The cast uses "as", so a config that is not a FrameElement, or one with no
            // ProductInfo, falls back to 13, the same default the payload classes use.
            var frameElement = (VelviVio.Instance.MainForm.ConfigHandle.AnalysisConfig() as Frame.FrameElement);
            productTypeCode = frameElement?.ProductInfo?.ProductType ?? 13;
            //获取sqlite
            this.SQLHelper = new SQLiteHelper(PluginConfigPath.OfflineDataDBPath);
            //初始化埋点数据缓存表
            this.SQLHelper.Register<BuriedPointInfo>();

        }

        /// <summary>
        /// 获取当前计算机mac地址
        /// </summary>
        /// <returns></returns>
        string GetMacAddress()
        {

            String cardAddress="";
            // Takes the first adapter, in enumeration order, whose type is Ethernet or
            // Wireless80211, so loopback and tunnel adapters are skipped.
            foreach (var item in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (item.NetworkInterfaceType == NetworkInterfaceType.Ethernet
                    || item.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                {
                    // PhysicalAddress.ToString gives upper-case hex digits with no separators, for
                    // example "001A2B3C4D5E".
                    cardAddress = item.GetPhysicalAddress().ToString();
                    break;
                }
            }

            return cardAddress;
        }

        /// <summary>
        /// 获取计算机名称
        /// </summary>
        /// <returns></returns>
        public string GetComputerName()
        {
            // Microsoft.VisualBasic's ComputerInfo.OSFullName is the operating system's full name,
            // and it is reported as the "os" field.
            ComputerInfo comp = new ComputerInfo();
            var vers = comp.OSFullName;
            return vers;
        }


        /// <summary>
        /// 插入程序启动基本信息（登录成功后调用）
        /// </summary>
        public void InsertProgramStartupInfo()
        {
            // Used when GPU details are not known; gpuModel and gpuVersion serialize as null.
            InsertProgramStartupInfo(null,null);
        }

        /// <summary>
        /// 插入程序启动基本信息（登录成功后调用）
        /// </summary>    
        public void InsertProgramStartupInfo(string gpuModel,string gpuVersion)
        {
            // Authority is null-checked here, unlike in the other record methods. Fields such as
            // mac, ip and memory are left unset. startupTime is local time with a two-digit year.
            ProgramStartupInfo programStartupInfo = new ProgramStartupInfo()
            {
                os =  this.ComputerName,
                licenseId=Authority?.License?.LicenseId,
                userId=Authority?.UserId,
                curUniqueId=Authority?.CurUniqueId,
                softVersion = this.SoftVersion,
                engineVersion = this.GSOVersion,//内核版本
                gpuModel = gpuModel,
                gpuVersion = gpuVersion,
                startupTime = DateTime.Now.ToString("yy-MM-dd HH:mm:ss"),
                productType=productTypeCode
            };
            // The insert runs synchronously on the caller's thread, unlike the menu-record
            // methods.
            AddDataToSQL(programStartupInfo, EnumInterCode.programstartup);
        }

        /// <summary>
        /// 插入程序关闭基本信息（退出时调用）
        /// </summary>    
        public void InsertProgramClose()
        {
            // Seconds since the Unix epoch. Convert.ToInt64 rounds TotalSeconds to the nearest
            // whole number, with ties to even, so 12.5 becomes 12 and 13.5 becomes 14. Close
            // records use seconds, while running records use milliseconds.
            var timeSpan = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0);
            // Reads the product type from the config again instead of using productTypeCode; the
            // fallback is the same 13.
            var frameElement = (VelviVio.Instance.MainForm.ConfigHandle.AnalysisConfig() as Frame.FrameElement);
            var data=new{ 
                userId=Authority.UserId,
                type=frameElement?.ProductInfo?.ProductType ?? 13,
                operateTime=Convert.ToInt64(timeSpan.TotalSeconds).ToString()
            };
            // The anonymous type's property names (userId, type, operateTime) become the JSON
            // keys.
            AddDataToSQL(data, EnumInterCode.programclose);
        }
        /// <summary>
        /// 添加账号对应操作数据至sql
        /// </summary>
        /// <param name="menuCode">操作按钮对应菜单码</param>
        /// <param name="target">发生更改的信息（例如发生位置状态更改 新状态为开启/关闭）</param>
        public void AddProgramRuntimeDataToSQL(int menuCode,JObject target=null)
        {
            // Returns before the record is written; the work runs on the thread pool.
            CatchBuriedException(() =>
            {

                var timeSpan = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0);
                ProgramRunningInfo programRunningInfo = new ProgramRunningInfo
                {
                    //受信系统登录账户
                    userId = Authority.UserId,
                    //操作时间
                    operationTime = Convert.ToInt64(timeSpan.TotalMilliseconds).ToString(),
                    //操作按钮对应菜单码
                    menuCode = menuCode,

                    target = target,
                    productType=productTypeCode
                };
                var jsdata = JsonHelp.ObjectToJson(programRunningInfo);
                AddDataToSQL(programRunningInfo, EnumInterCode.programrunning);
            });

        }

        /// <summary>
        /// 记录错误信息（异常信息记录）
        /// </summary>
        public void RecordErrorMsg(Exception exception,string message)
        {
            // Returns without recording when the main form is not set yet, which also keeps the
            // MainForm.Authority reads below from dereferencing null.
            if(VelviVio.Instance.MainForm==null) return;

            //获取当前进程的工作集内存
            Process proc = Process.GetCurrentProcess();
            // Working set of this process, in bytes, at the moment the error is recorded.
            long workingSetMemory = proc.WorkingSet64;

            // cpuUsage and gpuUsage stay 0, and the whole Exception object is serialized into the
            // JSON.
            ProgramExceptionInfo infoBody = new ProgramExceptionInfo()
            {
                errorMsg =exception,
                errorOperation =message,
                memoryUsage = workingSetMemory,
                errorTime = DateTime.Now.ToString("yy-MM-dd HH:mm:ss"),
                curUniqueId= VelviVio.Instance.MainForm.Authority.CurUniqueId,
                licenseId= VelviVio.Instance.MainForm.Authority.License.LicenseId
            };

            // Wrapped with type 2. The user comes from MainForm.Authority, not from this manager's
            // Authority field.
            PrivilegeInfo pritInfo = new PrivilegeInfo()
            {
                userId = VelviVio.Instance.MainForm.Authority.UserId,
                type=2,
                dataJson=infoBody,
                productType=productTypeCode
            };
            AddDataToSQL(pritInfo, EnumInterCode.programexception);
        }


        /// <summary>
        /// Static, so one lock is shared by every instance. It orders inserts coming from
        /// thread-pool tasks and from callers' threads.
        /// </summary>
        static Object lockObj = new Object();

        /// <summary>
        /// 添加数据到sql
        /// </summary>
        /// <param name="obj"></param>
        public void AddDataToSQL(object obj,EnumInterCode intfCode)
        {


            // Id is a GUID in "N" format, 32 hex digits with no hyphens. Casting to dynamic makes
            // ObjectToJson pick its overload from the object's runtime type, which anonymous
            // payloads need. Flag 0 marks the row as not yet uploaded.
            BuriedPointInfo addModel = new BuriedPointInfo
            {
                IntfCode = intfCode.ToString(),
                Id = Guid.NewGuid().ToString("N"),
                OfflineData = StringHelper.ToBase64(JsonHelp.ObjectToJson((dynamic)obj)),
                CreateTime = DateTime.Now.ToString("yy-MM-dd HH:mm:ss"),
                Flag = 0
            };
            lock (lockObj)
            {
                // Skips the insert while SQLHelper is null; the constructor sets it.
                SQLHelper?.Insert(addModel);
            }
     
        }

        /// <summary>
        /// 自动开启后台埋点日志管理器
        /// </summary>
        public void StartUploadingManager()
        {

            // Under a debugger nothing is started, so uploadingProcess stays null and
            // StopUploadingManager returns early.
            if (Debugger.IsAttached)
            {
                return;
            }
            //关闭后台相关日志管理器进程
            Process[] processes = Process.GetProcessesByName("GarneVex.LogManager");
            // Kills the first process found with that name before starting a new one.
            if (processes.Length > 0)
            {
                processes[0].Kill();

                // Process.Kill does not wait for the process to exit, so the short pause gives it
                // time to end before the new one starts.
                Thread.Sleep(100);
            }

            //启动后台相关日志管理器进程
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // UseShellExecute false starts the exe directly. Process.Start throws when the file is
            // missing, and that exception reaches the caller.
            startInfo.FileName = Path.Combine(ConfigPath.CurrentPackageDirPath, "GarneVex.LogManager.exe");
            startInfo.UseShellExecute = false;

            // The handle is kept so that StopUploadingManager can end this process.
            this.uploadingProcess = Process.Start(startInfo);
        }

        /// <summary>
        /// 关闭后台埋点日志管理器
        /// </summary>
        public void StopUploadingManager()
        {
            if (uploadingProcess == null)
            {
                return;
            }

            // Killing a process that has already exited throws, so the exit is checked first.
            if (!uploadingProcess.HasExited)
            {
                uploadingProcess?.Kill();
            }
        }

        #region 地球控件操作打点

        /// <summary>
        /// 添加账号对应操作数据至sql
        /// </summary>
        /// <param name="menuCode">操作按钮对应菜单码</param>
        /// <param name="addPrjID">是否添加当前项目id</param>
        /// <param name="info">其他信息</param>
        public void AddProgramRunningDataToSQL(int menuCode,bool addPrjID,Dictionary<string,string> info=null)
        {
            CatchBuriedException(() =>
            {
                // A caller's dictionary is changed in place. If it already holds "projectId" and
                // addPrjID is true, Add throws, and the record is dropped and only logged.
                if (info == null)
                {
                    info = new Dictionary<string, string>();
                }
                if (addPrjID)
                {
                    // The value is null when the workspace has no config.
                    info.Add("projectId",
              VelviVio.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig?.ProjectID);
                }

                // An empty dictionary gives a null target.
                var target = info.Count > 0 ? StringHelper.DictionaryToJsonStr(info) : null;
                // Milliseconds since the Unix epoch, the same basis as AddProgramRuntimeDataToSQL.
                var timeSpan = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0);
                ProgramRunningInfo programRunningInfo = new ProgramRunningInfo
                {
                    //受信系统登录账户
                    userId = Authority.UserId,
                    //操作时间
                    operationTime = Convert.ToInt64(timeSpan.TotalMilliseconds).ToString(),
                    //操作按钮对应菜单码
                    menuCode = menuCode,
                    //发生更改的信息（例如发生位置状态更改 新状态为开启/关闭）
                    target = target,
                    productType=productTypeCode
                };
                AddDataToSQL(programRunningInfo, EnumInterCode.programrunning);
            });
        }

        /// <summary>
        /// 执行异步操作，并捕获异常
        /// </summary>
        /// <param name="action"></param>
        public void CatchBuriedException(Action action)
        {
            // Fire-and-forget: the caller never waits, and Task.Run does not keep order, so two
            // quick calls may insert in either order.
            Task.Run(() =>
            {
                try
                {
                    action?.Invoke();

                }
                catch (Exception ex)
                {
                    // Failures are only logged, so a failed record is lost without notice to the
                    // caller.
                    VelviVio.Instance.LogManager.Logger.Error(ex);
                }
            });
        }

        /// <summary>
        /// 当前程序运行时官方正式菜单记录
        /// </summary>
        /// <param name="menuCode"></param>
        public void BuriedInfo(int menuCode)
        {
            // Adds the current project id and no other info.
            AddProgramRunningDataToSQL(menuCode,true);
        }

        /// <summary>
        ///当前程序运行时菜单记录
        /// </summary>
        /// <param name="menuCode"></param> <param name="addPrjID"></param> <param name="info"></param>
        public void BuriedInfo(int menuCode, bool addPrjID, Dictionary<string, string> info = null)
        {
            AddProgramRunningDataToSQL(menuCode, addPrjID,info);
        }
        #endregion





    }
}
