/*
 * Connects application events to a shared BuriedManager. After the main form loads, a background
 * task builds the manager, records startup with the GPU vendor and OpenGL version, and starts the
 * log-manager process. Imagery layers and tile files that are added become load records;
 * Error-level log entries become exception records; closing the form records shutdown and stops
 * the process. buriedManager is null until that load task finishes, so the handlers use ?. and
 * drop events that happen before then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.CommonTools.Other;

namespace GarneVex.BuriedInformation
{
    public class BuriedPlugin : _Plugin
    {
        /// <summary>
        /// Set from the background task in Main_FormLoaded and also published as
        /// VelviVio.Instance.BuriedMgr.
        /// </summary>
        public static BuriedManager buriedManager;

        /// <summary>
        /// Sent as the string "0" in layerType.
        /// </summary>
        private const int imageLayer = 0;

        private const int terrainLayer = 0;

        /// <summary>
        /// Subscribes to all four events; no handler is removed.
        /// </summary>
        public override void Init()
        {
            this.Main.FormLoaded += Main_FormLoaded;

            this.Main.GlobeControl.AfterAddLayerEvent += GlobeControl_AfterAddLayer;

            this.Main.AfterFormClosing += Main_AfterFormClosing;

            VelviVio.Instance.LogManager.Logger.AfterRecordLog += Logger_AfterRecordLog;
        }



        private void Logger_AfterRecordLog(object sender, RecordLogArgs e)
        {

            // Only Error-level entries are forwarded.
            if (e.RecordLogType == EnumRecordLogType.Error)
            {
                buriedManager?.RecordErrorMsg(e.ExceptionInfo,e.Message);
            }
         
        }

        /// <summary>
        /// InsertProgramClose is synchronous, so the close row is written before the log-manager
        /// process is killed.
        /// </summary>
        private void Main_AfterFormClosing(object sender, EventArgs e)
        {
            buriedManager?.InsertProgramClose();
            //结束后台日志管理器进程
            buriedManager?.StopUploadingManager();
        }

        private void GlobeControl_AfterAddLayer(object sender, LayerAddedEventArgs e)
        {
            if (e.Layer == null || e.Layer.Url == null)
            {
                return;
            }

            string layerType = string.Empty;
            var path=e.Layer?.Url;
            // Also rejects an empty Url, which the null check above lets through.
            if (string.IsNullOrEmpty(e.Layer?.Url))
                return;

            //满足如下情况都认为是加载影像文件
            if (e.Layer.Type == LayerType.Imagery)
            {
                layerType = imageLayer.ToString();
            }
            else
            {
                // Path.GetExtension keeps the case and the switch is case-sensitive, so
                // "a.mbtiles" matches but "A.MBTILES" does not. Any other extension leaves
                // layerType empty and nothing is recorded.
                switch (Path.GetExtension(path))
                {
                    case ".lrp":
                    case ".lra":
                    case ".lrc":
                    case ".mbtiles":
                        layerType = imageLayer.ToString();
                        break;

                };
            }
            // File-size and CPU sampling run off the event thread.
            Task.Run(() =>
            {
                //新加载影像地形
                if (!string.IsNullOrEmpty(layerType))
                {
                    Dictionary<string, string> info = new Dictionary<string, string>();
                    info.Add("projectId",
                      VelviVio.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig.ProjectID);
                    info.Add("layerType", layerType);
                    // A path that is not a local file, such as a web URL, reports size "0".
                    info.Add("fileSize", File.Exists(path) ? (new FileInfo(path).Length).ToString() : "0");

                    info.Add("cpuUsage", ProcessHelper.GetCurProcessCPUUsage().ToString());
                    info.Add("memoryUsage", ProcessHelper.GetCurProcessMemoryUsage().ToString());

                    // addPrjID is false because projectId is already in info; passing true would
                    // make the duplicate Add throw.
                    buriedManager?.AddProgramRunningDataToSQL((int)EnumFuncMenuCode.LoadImgTerrainData, false, info);
                }

            });
        }

        private void Main_FormLoaded(object sender, EventArgs e)
        {
            // The GPU details are read on the event thread before the task starts. The cast throws
            // if GlobeControl is not a SceneControl.
            var gpuModel = ((DalnoLin.Controls.SceneControl)Main.GlobeControl).Scene.Vendor;
            var gpuVersion = ((DalnoLin.Controls.SceneControl)Main.GlobeControl).Scene.OpenGLVersion;

            // Any failure here is only logged. If the constructor throws, buriedManager stays
            // null; if the process fails to start, the startup row has already been written.
            Task.Run(() =>
            {
                try
                {
                    VelviVio.Instance.LogManager.Logger.Debug("离线日志库创建");

                    //初始化埋点管理器
                    buriedManager = new BuriedManager(Main.Authority);
                    VelviVio.Instance.BuriedMgr = buriedManager;

                    //插入程序启动日志
                    buriedManager.InsertProgramStartupInfo(gpuModel, gpuVersion);

                    //启动后台日志管理器
                    buriedManager.StartUploadingManager();

                    VelviVio.Instance.LogManager.Logger.Debug("离线日志库创建成功");
                }
                catch (Exception ex)
                {

                    VelviVio.Instance.LogManager.Logger?.Error(ex);
                }
            });

        }
    }
}
