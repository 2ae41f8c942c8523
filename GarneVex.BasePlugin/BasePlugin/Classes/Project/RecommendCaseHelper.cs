/*
 * Loads the recommended-case catalogue and its API settings, optionally refreshes the catalogue
 * from a server, and hands the cases to WinForms controls through a shared BindingSource. The
 * static constructor creates that binding source and runs DownloadConfigFile before any member is
 * used, so ApiConfig and the configured paths are set before GetRecommendCases reads them.
 * DownloadConfigFile reads or creates the local API config and redirects the catalogue file and
 * image folder paths. When enabled, it then replaces the local catalogue with the server copy if
 * the server's version is higher. GetRecommendCases reads the local catalogue, turns relative URLs
 * into full ones, and binds the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Http;
using GarneVex.Core;

namespace GarneVex.BasePlugin.Classes.Project
{
    public class RecommendCaseHelper
    {
        /// <summary>
        /// Assigned only in DownloadConfigFile; a missing or unreadable config file falls back to a
        /// default instance, so later reads of its members have an object to use.
        /// </summary>
        public static RecomendCaseApiConfig ApiConfig;
        /// <summary>
        /// One instance shared by all callers: each GetRecommendCases call swaps its DataSource, so
        /// controls already bound to it show the new list.
        /// </summary>
        private static BindingSource bindingSource;
        static RecommendCaseHelper()
        {
            bindingSource = new BindingSource();
            DownloadConfigFile();
        }

        /// <summary>
        /// Prefers the first existing .tpz in the cache folder named by the case id; otherwise
        /// builds a Title-based path that may not exist yet. Returns null for a null item or when
        /// the id or title would resolve outside its folder, e.g. an id of "..\x".
        /// </summary>
        public static string GetRecomendCaseTpzFilePath(RecommendCaseItem caseItem)
        {
            if(caseItem==null) return null;
            string tpzPath = Path.Combine(ConfigPathBase.RecommendCaseCacheDirPath, caseItem.id);
            if (!IsUnderDir(tpzPath, ConfigPathBase.RecommendCaseCacheDirPath)) return null;
            if (Directory.Exists(tpzPath))
            {
                string[] files = Directory.GetFiles(tpzPath, "*.tpz");
                if (files.Length > 0)
                {
                    return files[0];
                }
            }
            string tpzFile = Path.Combine(tpzPath, caseItem.Title + ".tpz");
            return IsUnderDir(tpzFile, tpzPath) ? tpzFile : null;
        }

        private static bool IsUnderDir(string path, string dir)
        {
            // The trailing separator keeps a sibling such as "Cache2" from matching the root
            // "Cache"; the comparison ignores case.
            string root = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        public static string GetRecomendCaseZipFilePath(RecommendCaseItem caseItem)
        {
            if (caseItem == null) return null;
            // The zip sits beside the id-named folder that GetRecomendCaseTpzFilePath searches.
            return Path.Combine(ConfigPathBase.RecommendCaseCacheDirPath, caseItem.id + ".zip");
        }


        public static BindingSource GetRecommendCases()
        {
            List<RecommendCaseItem> list=null;
            if (File.Exists(ConfigPathBase.RecommendCaseConfigFilePath))
            {
                list=JsonHelp.Readjson<RecommendCases>(ConfigPathBase.RecommendCaseConfigFilePath)?.projects;
            }

            // A missing or unreadable catalogue yields an empty list, so binding still succeeds.
            if (list == null) list=new List<RecommendCaseItem>();
            else
            {
                // Items are deserialized afresh on each call, so the URL prefix is added once per
                // item rather than stacking across calls.
                for (int i = 0; i < list.Count; i++)
                {
                    var item = list[i];
                    if (item.Promotion != null && item.Promotion.files != null)
                    {
                        for (int j = 0; j < item.Promotion.files.Count; j++)
                        {
                            var imgUrl = item.Promotion.files[j];
                            if (!string.IsNullOrWhiteSpace(imgUrl))
                                item.Promotion.files[j] = ApiConfig.RecomendCaseConfigDirUrl + imgUrl;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(item.TpzUrl))
                    {
                        item.TpzUrl = ApiConfig.RecomendCaseConfigDirUrl+ item.TpzUrl;
                    }
                }
            }

            foreach (var recommendCaseItem in list)
            {
                // Attaches to the newly read items so that an image change refreshes the shared
                // binding.
                recommendCaseItem.ImgChanged += Item_ImgChanged;
            }
            bindingSource.DataSource = list;
           
            return bindingSource;
        }

        private static void Item_ImgChanged(object sender, ImgChangedArgs e)
        {
            // false means values changed but the item schema did not, so bound controls repaint
            // without rebuilding columns.
            bindingSource.ResetBindings(false);
        }

        public static void DownloadConfigFile()
        {
            string configLocalPath = ConfigPathBase.ApiConfigFilePath;
            if (File.Exists(configLocalPath))
            {
                ApiConfig= JsonHelp.Readjson<RecomendCaseApiConfig>(configLocalPath);
                if (ApiConfig == null) ApiConfig = new RecomendCaseApiConfig();
            }
            else
            {
                ApiConfig = new RecomendCaseApiConfig();
                JsonHelp.Writejson(ApiConfig, configLocalPath);
            }

            // These path overrides run before the Enable check, so they apply even when online
            // updates are off.
            if (!string.IsNullOrEmpty(ApiConfig.LocalRecommendCaseConfigFileName))
            {
                ConfigPathBase.RecommendCaseConfigFilePath=Path.Combine(ConfigPath.ConifgTxUserDataPath, ApiConfig.LocalRecommendCaseConfigFileName);
            }

            if (!string.IsNullOrEmpty(ApiConfig.LocalRecommendCaseImageDirName))
            {
                ConfigPathBase.RecommendCaseConfigImageDirPath = Path.Combine(ConfigPath.ConifgTxUserDataPath, ApiConfig.LocalRecommendCaseImageDirName);
            }

            if(!ApiConfig.Enable) return;
            try
            {
                HttpHelp httpHelp = new HttpHelp();
                // Appending the current ticks makes each request URL unique, so intermediate
                // caches cannot serve an older catalogue.
                var jsonConfig = httpHelp.HttpGet(VelviVio.Instance.MainForm.ProxyInfo, ApiConfig.RecomendCaseConfigFileUrl+"?t="+DateTime.Now.Ticks.ToString());
                if (!string.IsNullOrEmpty(jsonConfig))
                {
                    RecommendCases recommendCases = JsonHelp.JsonToObject<RecommendCases>(jsonConfig);

                    if (File.Exists(ConfigPathBase.RecommendCaseConfigFilePath))
                    {
                        RecommendCases localRecommendCases = JsonHelp.Readjson<RecommendCases>(ConfigPathBase.RecommendCaseConfigFilePath);
                        //服务端和本地版本对比
                        if (localRecommendCases.VersionToInt < recommendCases.VersionToInt)
                        {
                            // Images cached for the older catalogue are removed before the newer
                            // one is written.
                            if (Directory.Exists(ConfigPathBase.RecommendCaseConfigImageDirPath)) Directory.Delete(ConfigPathBase.RecommendCaseConfigImageDirPath, true);

                             JsonHelp.Writejson(recommendCases, ConfigPathBase.RecommendCaseConfigFilePath);
                        }
                    }
                    else
                     JsonHelp.Writejson(recommendCases, ConfigPathBase.RecommendCaseConfigFilePath);
                }
            }
            catch (Exception e)
            {
                // Any failure in fetching, parsing or writing is logged and swallowed, leaving the
                // local catalogue as it was.
                VelviVio.Instance.LogManager.Logger.Error("在线案例配置文件访问失败！",e);
               
            }
            
               
        }
    }
}
