/*
 * Manages the catalog of online recommended cases. It loads endpoint settings from a local JSON
 * file, points the shared catalog and image paths at the user data folder, fetches the remote
 * catalog, and builds local paths for each case's downloaded files. The static constructor runs
 * DownloadConfigFile, so the first use of any member loads the settings and makes the HTTP
 * request, and apiConfig is set before GetRecommendCases reads it. GetRecommendCases then reads
 * the catalog file that DownloadConfigFile may have refreshed and turns relative file names into
 * full URLs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Http;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// 在线案例的配置类
    /// </summary>
    class RecomendCaseApiConfig
    {
        /// <summary>
        /// 可咨询配置文件的大文件下载路径
        /// </summary>
        public string RecomendCaseConfigDirUrl { get; set; } = "http://update.example/OnlineProject/";
        /// <summary>
        /// 案例配置文件的下载路径
        /// </summary>
        public string RecomendCaseConfigFileUrl { get; set; } = "http://update.example/OnlineProject/ProjectOnline.json";
        /// <summary>
        /// 案例配置文件的本地文件名称 RecommendCase.json
        /// </summary>
        public string LocalRecommendCaseConfigFileName { get; set; } = "RecommendCase.json";

        /// <summary>
        /// 其他图片路径
        /// </summary>
        public string LocalRecommendCaseImageDirName { get; set; } = "RecommendCaseImage";
    }

    /// <summary>
    /// 在线案例的业务逻辑实现类
    /// </summary>
    class RecommendCaseHelper
    {
        /// <summary>
        /// Set by the static constructor before any other member runs. If the config file cannot be
        /// read, the default settings are used.
        /// </summary>
        public static RecomendCaseApiConfig apiConfig;

        static RecommendCaseHelper()
        {
            DownloadConfigFile();
        }

        /// <summary>
        /// Looks first for an existing .tpz file in the case's cache folder. Otherwise it returns
        /// the expected path Title.tpz in that folder, even if the file does not exist yet. Returns
        /// null when caseItem is null or when id or Title makes the path resolve outside its base
        /// folder.
        /// </summary>
        public static string GetRecomendCaseTpzFilePath(DalnoLin.Core.RecommendCaseItem caseItem)
        {
            if (caseItem == null)
                return null;

            string caseDir = Path.Combine(ConfigPathBase.RecommendCaseCacheDirPath, caseItem.id);
            if (!IsUnderDirectory(caseDir, ConfigPathBase.RecommendCaseCacheDirPath))
                return null;

            if (System.IO.Directory.Exists(caseDir)) {
                // With several .tpz files, whichever GetFiles lists first is used.
                string[] tpzFiles = Directory.GetFiles(caseDir, "*.tpz");
                if (tpzFiles.Length > 0) {
                    return tpzFiles[0];
                }
            }
            string tpzPath = Path.Combine(caseDir, caseItem.Title+".tpz");
            if (!IsUnderDirectory(tpzPath, caseDir))
                return null;
            return tpzPath;
        }

        /// <summary>
        /// Compares full paths after adding a trailing separator to the base, so a sibling such as
        /// cacheX does not count as being under cache; the comparison ignores case. A null or empty
        /// base is taken as the current directory. Example: with base cache and id ..\other, the
        /// path resolves to a folder beside cache and the method returns false.
        /// </summary>
        private static bool IsUnderDirectory(string path, string baseDir)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Builds cache/{id}.zip without checking that the file exists, and returns null for a null
        /// item or for an id that leaves the cache folder.
        /// </summary>
        public static string GetRecomendCaseZipFilePath(DalnoLin.Core.RecommendCaseItem caseItem)
        {
            if (caseItem == null)
                return null;

            string zipPath = Path.Combine(ConfigPathBase.RecommendCaseCacheDirPath, caseItem.id + ".zip");
            if (!IsUnderDirectory(zipPath, ConfigPathBase.RecommendCaseCacheDirPath))
                return null;
            return zipPath;
        }

        /// <summary>
        /// Reads the catalog from disk on every call, so the URL prefixes added below are applied
        /// to fresh objects and never stack. Returns an empty list when the file is missing or
        /// unreadable or has no projects.
        /// </summary>
        public static List<RecommendCaseItem> GetRecommendCases()
        {
            List<RecommendCaseItem> recomendCases=null;

            if (File.Exists(ConfigPathBase.RecommendCaseConfigFilePath)) {
               var recomendCasesNew   = JsonHelp.Readjson<RecommendCases>(ConfigPathBase.RecommendCaseConfigFilePath);
                recomendCases = recomendCasesNew?.projects;
            }
            if (recomendCases == null)
                recomendCases = new List<RecommendCaseItem>();
            else {
                for (int i = 0; i < recomendCases.Count; i++) {
                    RecommendCaseItem caseItem = recomendCases[i];

                    if (caseItem.Promotion != null && caseItem.Promotion.files != null) {
                        for (int j = 0; j < caseItem.Promotion.files.Count; j++) {
                            string imageFile = caseItem.Promotion.files[j];
                            if (!string.IsNullOrWhiteSpace(imageFile))
                                caseItem.Promotion.files[j] = apiConfig.RecomendCaseConfigDirUrl + imageFile;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(caseItem.TpzUrl)) {
                        caseItem.TpzUrl = apiConfig.RecomendCaseConfigDirUrl + caseItem.TpzUrl;
                    }
                }
            }
            return recomendCases;
        }
        /// <summary>
        /// 下载配置文件的方法
        /// </summary>
        public static void DownloadConfigFile()
        {
            // Missing settings are written out as defaults so the file exists to be edited. An
            // unreadable file falls back to defaults without being rewritten.
            string apiConfigPath = ConfigPathBase.ApiConfigFilePath;
            if (File.Exists(apiConfigPath)) {
                apiConfig = JsonHelp.Readjson<RecomendCaseApiConfig>(apiConfigPath) ?? new RecomendCaseApiConfig();
            }
            else {
                apiConfig = new RecomendCaseApiConfig();
               JsonHelp.Writejson(apiConfig ,apiConfigPath);
            }
            // These path overrides run before the network call, so GetRecommendCases uses them
            // even when the download fails.
            if (!string.IsNullOrEmpty(apiConfig.LocalRecommendCaseConfigFileName)) {
                ConfigPathBase.RecommendCaseConfigFilePath = Path.Combine( DalnoLin.Core.ConfigPath.ConifgTxUserDataPath, apiConfig.LocalRecommendCaseConfigFileName);
            }
            if (!string.IsNullOrEmpty(apiConfig.LocalRecommendCaseImageDirName)) {
                ConfigPathBase.RecommendCaseConfigImageDirPath = Path.Combine(DalnoLin.Core.ConfigPath.ConifgTxUserDataPath, apiConfig.LocalRecommendCaseImageDirName);
            }
            try {
                HttpHelp httpHelp = new HttpHelp();
                // Appending the current tick count gives each request a distinct URL, which keeps
                // HTTP caches from returning an older catalog.
                string jsonStr = httpHelp.HttpGet(null, apiConfig.RecomendCaseConfigFileUrl + "?t=" + DateTime.Now.Ticks.ToString(),null,"application/json");

                if (!string.IsNullOrEmpty(jsonStr)) {
                    DalnoLin.Core.RecommendCases newRc = JsonHelp.JsonToObject<DalnoLin.Core.RecommendCases>(jsonStr);
                    if (File.Exists(ConfigPathBase.RecommendCaseConfigFilePath)) {
                        DalnoLin.Core.RecommendCases curRecomendCases = JsonHelp.Readjson<DalnoLin.Core.RecommendCases>(ConfigPathBase.RecommendCaseConfigFilePath);
                        // The local catalog is replaced only when the server version is higher or
                        // the local file cannot be read.
                        // The cached images are deleted first so they are fetched again for the
                        // new catalog.
                        if (curRecomendCases == null || curRecomendCases.VersionToInt < newRc.VersionToInt) {
                            if (Directory.Exists(ConfigPathBase.RecommendCaseConfigImageDirPath))
                                Directory.Delete(ConfigPathBase.RecommendCaseConfigImageDirPath, true);
                            JsonHelp.Writejson(newRc, ConfigPathBase.RecommendCaseConfigFilePath);
                        }
                    }
                    else {
                        // With no local catalog, the downloaded one is stored as it is, with no
                        // version check.
                        JsonHelp.Writejson(newRc, ConfigPathBase.RecommendCaseConfigFilePath);
                    }
                }
            }
            catch (Exception ex) {
                // Any failure in the download, parsing or writing of the catalog is logged and
                // swallowed, and the settings and paths set above stay in effect.
                GarneVex.Instance.LogManager.Logger.Error("在线案例配置文件访问失败！", ex);
                return;
            }
        }
    }
}
