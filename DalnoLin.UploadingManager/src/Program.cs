/*
 * Runs a background uploader that sends log records, saved offline in a local SQLite file, to HTTP
 * endpoints. Main can override the base address from a JSON file next to the executable, builds a
 * fixed table of five interface codes, runs one pass and then idles while a five-minute timer
 * starts more passes. Each pass reloads the rows with Flag 0. When there is no connection it only
 * trims the pending rows to 10000; otherwise it posts each row and deletes it when the reply has
 * code 0. The static fields keep shared state between passes, and a monitor stops two passes from
 * overlapping.
 */
using GarneVex.CommonTools;
using GarneVex.CommonTools.DataBase;
using GarneVex.CommonTools.DataBase.Sqlite;
using GarneVex.CommonTools.Http;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Timers.Timer;
using _PropertyInfo = GarneVex.CommonTools.DataBase._PropertyInfo;

namespace DalnoLin.UploadingManager
{
    class Program
    {
        ///   <summary>  
        ///   获取当前系统连接(网络)状态  
        ///   </summary>  
        ///   <param   name="dwFlag">连接状态标志</param>  
        ///   <param   name="dwReserved">值为0</param>  
        ///   <returns>是否已连接网络</returns>  
        [DllImport("winInet.dll")]
        private static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);
        private const int INTERNET_CONNECTION_MODEM = 0x1;
        private const int INTERNET_CONNECTION_LAN = 0x2;
        /// <summary>
        /// This default is used unless Main finds a non-blank UploadBaseUrl. Interface paths start
        /// with a slash and are appended directly, so the base should not end with one.
        /// </summary>
        private static string baseUrl = "http://service.logupload.example";

        /// <summary>
        /// Main's wait loop keeps the process alive while this stays true; the only assignment is
        /// in Main's catch.
        /// </summary>
        private static bool run = true;
        /// <summary>
        /// Upload matches each record's IntfCode against this code-to-endpoint table.
        /// </summary>
        private static List<WebIntfInfo> interfaceList = new List<WebIntfInfo>();
        /// <summary>
        /// Holds the pending rows from the latest reload. When the database file is missing, the
        /// list from the previous pass is kept, which starts out empty.
        /// </summary>
        private static List<BuriedPointInfo> buriedPointsData = new List<BuriedPointInfo>();
        /// <summary>
        /// Created on first upload and reused by later passes.
        /// </summary>
        static HttpHelp httpHelp = null;
        /// <summary>
        /// Created only once the database file exists, then reused for the rest of the run.
        /// </summary>
        static SQLiteHelper sQLiteHelper = null;
        static string dbPath = null;
        /// <summary>
        /// Held by the running pass, so a tick that comes while a pass (the startup one or an earlier
        /// tick's) is still running skips instead of running a second pass over the same list.
        /// </summary>
        private static readonly object uploadLock = new object();
        /// <summary>
        /// Main arms the timer, runs the first pass on this thread and then sleeps in a loop. Timer
        /// passes run on thread-pool threads while it waits.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                // The config name is the full executable path plus ".json", for example app.exe
                // becomes app.exe.json.
                string configPath = Application.ExecutablePath+".json";
                if (File.Exists(configPath))
                {
                    ApiConfig apiConfig = JsonHelp.Readjson<ApiConfig>(configPath);
                    // A missing file, a null result or a blank address keeps the default.
                    if (apiConfig != null && !String.IsNullOrWhiteSpace(apiConfig.UploadBaseUrl))
                    {
                        baseUrl = apiConfig.UploadBaseUrl;
                    }
                }

                // Passes read and delete rows in this file but never insert any.
                dbPath = Path.Combine(Application.StartupPath, "GlobeDll", "Resource", "offlineData.txs");
                // The interval is 1000 * 60 * 5 = 300000 ms, which is five minutes; AutoReset
                // makes it repeat.
                Timer timer = new Timer(1000 * 60 * 5);
                timer.AutoReset = true;
                timer.Elapsed += TimerHandler;
                timer.Enabled = true;
                // The table has to be filled before the first pass, because Upload skips records
                // whose code has no entry.
                initInterfaceList();
                // The first pass holds uploadLock, so a tick that arrives while it runs is
                // skipped.
                UploadProcess();
                while (run)
                {
                    Thread.Sleep(5000);
                }
            }
            catch (Exception ex)
            {
                run = false;
            }
        }
        /// <summary>
        /// Rebuilds the table with five fixed entries. BodyParam is the key the record's data is
        /// posted under, and programrunning and programclose share operationinfo. Header is left
        /// empty and Upload does not read it.
        /// </summary>
        private static void initInterfaceList()
        {
            interfaceList = new List<WebIntfInfo>();
            WebIntfInfo webIntfInfo1 = new WebIntfInfo();
            //登录
            webIntfInfo1.IntfCode = "programstartup";
            webIntfInfo1.IntfUrl = "/usercenter/api/userLog/v1.0.0/saveLoginLog";
            webIntfInfo1.BodyParam = "userlogininfo";
            webIntfInfo1.Header = "";
            interfaceList.Add(webIntfInfo1);

            //埋点
            WebIntfInfo webIntfInfo2 = new WebIntfInfo();
            webIntfInfo2.IntfCode = "programrunning";
            webIntfInfo2.IntfUrl = "/usercenter/api/userLog/v1.0.0/saveOperationLog";
            webIntfInfo2.BodyParam = "operationinfo";
            webIntfInfo2.Header = "";
            interfaceList.Add(webIntfInfo2);

            //关闭
            WebIntfInfo webIntfInfo3 = new WebIntfInfo();
            webIntfInfo3.IntfCode = "programclose";
            webIntfInfo3.IntfUrl = "/usercenter/api/userLog/v1.0.0/saveCloseLog";
            webIntfInfo3.BodyParam = "operationinfo";
            webIntfInfo3.Header = "";
            interfaceList.Add(webIntfInfo3);

            //异常
            WebIntfInfo webIntfInfo4 = new WebIntfInfo();
            webIntfInfo4.IntfCode = "programexception";
            webIntfInfo4.IntfUrl = "/usercenter/api/userLog/v1.0.0/saveAbnormalLog";
            webIntfInfo4.BodyParam = "abnormalInfo";
            webIntfInfo4.Header = "";
            interfaceList.Add(webIntfInfo4);

            //授权
            WebIntfInfo webIntfInfo5 = new WebIntfInfo();
            webIntfInfo5.IntfCode = "programauthorization";
            webIntfInfo5.IntfUrl = "/usercenter/api/userLog/v1.0.0/saveEmpowerLog";
            webIntfInfo5.BodyParam = "empowerInfo";
            webIntfInfo5.Header = "";
            interfaceList.Add(webIntfInfo5);
        }

        private static void TimerHandler(Object sender, ElapsedEventArgs e)
        {
            UploadProcess();
        }
        /// <summary>
        /// Reloads the pending rows on every pass, so rows deleted in the last pass are gone and
        /// new rows are picked up.
        /// </summary>
        private static void CheckSQLliteHelper()
        {
            if (File.Exists(dbPath))
            {
                if (sQLiteHelper == null)
                {
                    sQLiteHelper = new SQLiteHelper(dbPath);
                }
                buriedPointsData = QueryNoUploadData();
            }
        }
        /// <summary>
        /// A non-empty list means sQLiteHelper exists, because only QueryNoUploadData fills the
        /// list and it needs the helper.
        /// </summary>
        private static void Upload()
        {
            if (buriedPointsData == null) return;
            if (interfaceList == null) return;
            if (httpHelp == null)
            {
                httpHelp = new HttpHelp();
            }
            for (int i = 0; i < buriedPointsData.Count; i++)
            {
                BuriedPointInfo buriedPoint = buriedPointsData[i];
                // Codes are compared case-sensitively. A record with an unknown code stays in the
                // database and is seen again on every pass.
                WebIntfInfo webIntfInfo = interfaceList.Where(a => a.IntfCode.Equals(buriedPoint.IntfCode))?.FirstOrDefault();
                if (webIntfInfo == null) continue;
                Dictionary<String, String> strDict = new Dictionary<String, String>();
                // The whole OfflineData string is sent as the single body entry, keyed by the
                // endpoint's BodyParam.
                strDict.Add(webIntfInfo.BodyParam, buriedPoint.OfflineData);
                // Each record is posted on its own; a failed request or an unreadable reply keeps
                // that record for the next tick and the pass goes on to the later records.
                String result = httpHelp.HttpPost(null, baseUrl + webIntfInfo.IntfUrl, strDict, new Dictionary<string, string>());
                // Only a reply whose parsed code is 0 deletes the record. A null parse result
                // compares as false, so the record is kept.
                if (JsonHelp.JsonToObject<dynamic>(result)?.code == 0)
                {
                    sQLiteHelper.Delete(buriedPoint);
                }
            }
        }
        /// <summary>
        /// The raw condition Flag=0 is passed through the search attribute under the key "search".
        /// </summary>
        private static List<BuriedPointInfo> QueryNoUploadData()
        {
            BuriedPointSearch search = new BuriedPointSearch();
            search.DicProInfo = new Dictionary<string, _PropertyInfo>();
            search.DicProInfo.Add("search", new _PropertyInfo() { ShAttr = new SearchAttribute("Flag=0", "") });
            return sQLiteHelper.QueryList<BuriedPointInfo, BuriedPointSearch>(search);
        }

        private static List<WebIntfInfo> QueryInterfaceData()
        {
            return sQLiteHelper.QueryList<WebIntfInfo, BuriedPointSearch>(new BuriedPointSearch());
        }
        /// <summary>
        /// If anything throws, the pass ends silently and the next tick tries again. The finally
        /// block runs only after TryEnter has succeeded, so Exit always matches an entry.
        /// </summary>
        private static void UploadProcess()
        {
            // This does not block: an overlapping tick returns at once instead of waiting.
            if (!Monitor.TryEnter(uploadLock)) return;
            try
            {
                int connFlag = 0;

                CheckSQLliteHelper();
                // With no connection only the trim runs and nothing is posted.
                if (!WinInet.InternetGetConnectedState(ref connFlag, 0))
                {
                    //未联网时，大于10000条就删除较早的数据
                    if (buriedPointsData?.Count > 10000)
                    {
                        // ToList parses every CreateTime before any delete happens, so a bad date
                        // ends the pass with nothing removed.
                        List<BuriedPointInfo> oldestFirst = buriedPointsData.OrderBy(a => Convert.ToDateTime(a.CreateTime)).ToList();
                        // Deletes from the oldest end until 10000 remain; for example, 10250
                        // pending rows lose their 250 oldest. buriedPointsData itself is not
                        // shortened, and the next pass reloads it.
                        while (oldestFirst.Count > 10000)
                        {
                            sQLiteHelper.Delete(oldestFirst[0]);
                            oldestFirst.RemoveAt(0);
                        }
                    }
                    return;
                }
                // Only reached when a connection is reported.
                Upload();
            }
            catch (Exception ex)
            {
            }
            finally
            {
                Monitor.Exit(uploadLock);
            }
        }

    }
}
