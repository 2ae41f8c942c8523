/*
 * Resolves the file and folder locations the application uses, as static properties that are
 * recomputed each time they are read. The locations hang off three bases: the startup folder
 * (CurrentPath); its parent folder, which holds the product root and the sibling 资源文件 resources
 * folder; and a per-user folder under the roaming AppData directory. Some getters create their
 * folder before returning it. DataRootPath also reads an installer-written config file on every
 * access, so UserProjectsDir and the default-project paths repeat that read too. GetRelativePath
 * is a standalone string helper that turns an absolute path into one relative to a folder.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GarneVex.Core
{
    public class ConfigPath
    {

        /// <summary>
        /// 默认临时工程文件路径
        /// </summary>
        public static string TempDirPath
        {
            // This path sits in the startup folder, not the per-user data folder, and neither the
            // folder nor the file is created here; ConifgTempDirPath, by contrast, lives under the
            // user data folder and is created on access.
            get
            {
                string path = Path.Combine(CurrentPath, "TempDir", "default.tpz");
                return path;
            }
        }
        /// <summary>
        /// 升级包更新路径
        /// </summary>
        private static string _updateDirPath { get; set; } = null;
        public static string UpdateDirPath
        {
            get
            {
                // The default is computed on the first get and then cached. Assigning null or an
                // empty string through the setter makes the next get fall back to the
                // UpdatePackage folder under the user data directory. The default is joined with a
                // forward slash onto a Path.Combine result, so it mixes separator styles.
                if(string.IsNullOrEmpty(_updateDirPath))
                {
                    _updateDirPath = ConifgTxUserDataPath + "/UpdatePackage";
                }
                return _updateDirPath;
            }
            set
            {
                _updateDirPath = value;
            }
        }
        /// <summary>
        /// 用户配置文件路径
        /// 存储在 AppData\Roaming\DalnoLin\TxUserData\UserConfig.json
        /// </summary>
        public static string UserConfigFilePath { get; set; } = Path.Combine(ConifgTxUserDataPath, "UserConfig.json");

        /// <summary>
        /// 启动目录
        /// </summary>
        public static string CurrentPath
        {
            get
            {
                // Application.StartupPath is the folder holding the running executable; every path
                // built from CurrentPath joins onto that folder.
                return Application.StartupPath;
            }
        }

        /// <summary>
        /// 获取我的产品目录
        /// </summary>
        public static string ProductRootPath
        {
            // The product root is the parent of the startup folder, so a startup folder of
            // C:\Prod\bin gives C:\Prod.
            get { return FindProductRoot(); }
        }

        /// <summary>
        /// 数据根目录（资源文件 + 项目文件 + 离线地图）
        /// 优先使用安装程序写入的 DataRoot.config，否则默认 ProductRoot/UserData
        /// </summary>
        public static string DataRootPath
        {
            get
            {
                // Nothing is cached, so every read re-reads DataRoot.config from disk, and changes
                // to that file take effect on the next access.
                var fromConfig = ReadInstalledDataRoot();
                // A null result from the config falls back to UserData under the product root; for
                // example, a startup folder of C:\Prod\bin gives C:\Prod\UserData.
                var rootPath = string.IsNullOrEmpty(fromConfig)
                    ? Path.Combine(ProductRootPath, "UserData")
                    : fromConfig;
                // The folder is created on demand so callers can write into it straight away; if
                // creation fails, the exception propagates out of this getter.
                if (!Directory.Exists(rootPath))
                    Directory.CreateDirectory(rootPath);
                return rootPath;
            }
        }

        /// <summary>
        /// 用户项目目录
        /// </summary>
        public static string UserProjectsDir
        {
            get
            {
                // Because this is built on DataRootPath, each access also re-reads the data-root
                // config and may create both the data root and this folder.
                var projDir = Path.Combine(DataRootPath, "Projects");
                if (!Directory.Exists(projDir))
                    Directory.CreateDirectory(projDir);
                return projDir;
            }
        }

        /// <summary>
        /// 默认项目目录
        /// </summary>
        public static string DefaultProjectDir
        {
            get
            {
                // Directory.CreateDirectory also creates missing intermediate folders, so Projects
                // comes into existence here without going through UserProjectsDir.
                var dir = Path.Combine(DataRootPath, "Projects", "默认项目");
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>
        /// 默认项目 TPZ 路径
        /// </summary>
        public static string DefaultProjectTpzPath
        {
            // Reading this creates the default project folder as a side effect, but never the .tpz
            // file itself, so callers must check for the file.
            get { return Path.Combine(DefaultProjectDir, "默认项目.tpz"); }
        }

        /// <summary>
        /// 读取安装程序写入的 DataRoot.config
        /// </summary>
        private static string ReadInstalledDataRoot()
        {
            try
            {
                // The config lives in the Config subfolder of the sibling resources folder, not in
                // the per-user data folder.
                var configFile = Path.Combine(CurrentResourcesDirPath, "Config", "DataRoot.config");
                if (File.Exists(configFile))
                {
                    // The whole file is taken as a single path after trimming surrounding
                    // whitespace and line breaks. It is accepted only if that folder already
                    // exists, and GetFullPath resolves a relative value against the process's
                    // current directory.
                    var dataRoot = File.ReadAllText(configFile).Trim();
                    if (!string.IsNullOrEmpty(dataRoot) && Directory.Exists(dataRoot))
                        return Path.GetFullPath(dataRoot);
                }
            }
            catch (Exception ex)
            {
                // 旧配置损坏时不应阻塞路径解析，记录后继续走默认路径。
                var app = VelviVio.Instance;
                // Logging is skipped when the application object or its logger is not available
                // yet, so a failure here never throws during early startup.
                if (app?.LogManager?.Logger != null)
                    app.LogManager.Logger.Error("读取DataRoot配置失败", ex);
            }
            // A missing file, an empty or non-existent folder value, and a caught exception all
            // end here; null tells DataRootPath to use the default location.
            return null;
        }

        /// <summary>
        /// 查找产品目录
        /// </summary>
        /// <returns></returns>
        private static string FindProductRoot()
        {
            // When CurrentPath is a drive root, GetDirectoryName returns null.
            return Path.GetDirectoryName(CurrentPath);
        }

        /// <summary>
        /// 当前程序的配置文件夹
        /// </summary>
        public static string CurrentConfigDirPath
        {
            get
            {
                // This path is joined with forward slashes and ends in a separator, unlike most
                // properties here, so names can be appended by plain concatenation.
                return CurrentPath + "/ConfigSet/";
            }
        }
        /// <summary>
        /// 图标库路径
        /// </summary>
        public static string ICONDBPath
        {
            get
            {
                return Path.Combine(CurrentPackageDirPath, "DalnoLinResources", "Icon.db");
            }
        }
        /// <summary>
        /// 当前程序的功能配置文件夹
        /// </summary>
        public static string CurrentFuncConfigDirPath
        {
            get
            {
                // This gives the same result as combining CurrentResourcesDirPath with FuncConfig,
                // but is computed separately; if the resources location changes, both must be
                // changed together.
                var resourcesFuncDirPath = Path.Combine(Path.GetDirectoryName(CurrentPath), "资源文件", "FuncConfig");
                return resourcesFuncDirPath;
            }
        }
        /// <summary>
        /// 当前程序的资源文件夹
        /// </summary>
        public static string CurrentResourcesDirPath
        {
            get
            {
                // The resources folder sits beside the startup folder under its parent; for
                // example, a startup folder of C:\Prod\bin gives C:\Prod\资源文件. Most of the Config
                // file paths below derive from it.
                var resourcesDirPath = Path.Combine(Path.GetDirectoryName(CurrentPath), "资源文件");
                return resourcesDirPath;
            }
        }

        /// <summary>
        /// 当前程序的皮肤配置文件夹
        /// </summary>
        public static string CurrentSkinConfigDirPath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "SkinConfig");
            }
        }

        /// <summary>
        /// 当前程序的皮肤配置文件路径
        /// </summary>
        public static string CurrentSkinConfigPath
        {
            get
            {
                return Path.Combine(CurrentSkinConfigDirPath, "SkinConfig.config");
            }
        }

        /// <summary>
        /// 当前程序的资源图片文件夹
        /// </summary>
        public static string CurrentResourceImageDirPath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "Icon");
            }
        }
        /// <summary>
        /// 当前程序资源的新手指导文件夹
        /// </summary>
        public static string CurrentGuideBeginnerImageDirPath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "新手指导");
            }
        }


        /// <summary>
        /// 供应表默认图标
        /// </summary>
        public static string CurrentResourceDefaultIconPath
        {
            get
            {
                return Path.Combine(CurrentResourceImageDirPath, "DefaultIcon.png");
            }
        }
        /// <summary>
        /// 供应表动态默认图标
        /// </summary>
        public static string CurrentResourceDefaultDynIconPath
        {
            get
            {
                return Path.Combine(CurrentResourceImageDirPath, "DefaultDynIcon.gif");
            }
        }
        /// <summary>
        /// 供应表标签默认图标
        /// </summary>
        public static string CurrentResourceDefaultLabelIconPath
        {
            get
            {
                return Path.Combine(CurrentResourceImageDirPath, "DefaultLabelIcon.png");
            }
        }
        /// <summary>
        /// 当前程序图层的系统图标
        /// </summary>
        public static string ConifgLayerImageDirPath
        {
            get
            {
                // The second argument contains an embedded backslash, so the result is
                // Icon\SystemIcon\LayerImage with Windows separators only.
                return Path.Combine(CurrentResourceImageDirPath, "SystemIcon\\LayerImage");
            }
        }
        /// <summary>
        /// 当前程序矢量图层的系统图标
        /// </summary>
        public static string ConifgVectorLayerImageDirPath
        {
            get
            {
                return Path.Combine(ConifgLayerImageDirPath, "VectorLayer");
            }
        }


        /// <summary>
        /// 当前程序的包目录
        /// </summary>
        public static string CurrentPackageDirPath
        {
            get
            {
                // Unlike the resources folder, the packages and plugins folders sit inside the
                // startup folder itself.
                return CurrentPath + "/packages/";
            }
        }

        /// <summary>
        /// 获取当前插件配置文件目录
        /// </summary>
        public static string CurrentPluginFileConfigPath
        {
            get
            {
                // When this file exists, PluginManager.GetAssemblyParth reads an explicit list of
                // plugin paths from it instead of scanning the plugins folder.
                return Path.Combine(CurrentResourcesDirPath, "Config\\PluginConfig.txt");
            }
        }


        /// <summary>
        /// 当前程序的插件目录
        /// </summary>
        public static string CurrentPluginDirPath
        {
            get
            {
                // This is the same folder as PluginsDirPath but with a trailing forward slash.
                // PluginManager uses this one as the base for paths listed in the plugin config
                // file and PluginsDirPath for the folder scan.
                return CurrentPath + "/Plugins/";
            }
        }


        /// <summary>
        /// GSCore.dll 路径
        /// </summary>
        public static string CurrentPluginGSCoreDllPath
        {
            get
            {
                return CurrentPath + "/GSCore.dll";
            }
        }
        //旧的用户数据文件存储路径
        public static string OldGISDataFilePath
        {
            get
            {
                // The old location is in the shared resources folder beside the startup folder,
                // whereas OnlineMapDataDirPath points into the packages folder inside the startup
                // folder.
                var resourcesDirPath = Path.Combine(Path.GetDirectoryName(CurrentPath), "资源文件", "在线地图");
                return resourcesDirPath;
            }
        }
        //新的用户数据文件存储路径
        public static string OnlineMapDataDirPath
        {
            get
            {

                return Path.Combine(CurrentPackageDirPath, "DalnoLinResources", "onlineMap");
            }
        }

        public static string OnlineMapConfig
        {
            get
            {

                return Path.Combine(CurrentResourcesDirPath, "Config", "OnlineMapConfig.json");
            }
        }





        /// <summary>
        /// 菜单文件路径
        /// </summary>
        public static string ConifgMenuFilePath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "Config\\DefaultXml.config");
            }
        }
        /// <summary>
        /// 历史工程存储路径，方便在软件内选择
        /// </summary>
        public static string ConifgHistoryProjectFilePathDir
        {
            get
            {
                // Path.Combine with a single element returns that element unchanged, so this is
                // the same folder as ConifgTxUserDataPath.
                return Path.Combine(new string[] { ConifgTxUserDataPath});
            }
        }
        /// <summary>
        /// 临时文件存储
        /// </summary>
        public static string ConifgTempDirPath
        {
            get
            {
                // Unlike TempDirPath, this folder is under the user data folder and is created on
                // access.
                string path = Path.Combine(ConifgTxUserDataPath, "TempDir");
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }
        /// <summary>
        /// 资源文件支持数据导入
        /// </summary>
        public static string CurrentResourceDataTypeFilePath
        {
            get
            {
                return Path.Combine(ConifgTxUserDataPath, "SupportDataExt.txt");
            }
        }
        /// <summary>
        /// 指导信息路径
        /// </summary>
        public static string UserGuideFilePath
        {
            get
            {
                return Path.Combine(ConifgTxUserDataPath, "guide.txt");
            }
        }

        /// <summary>
        /// 5+触摸本日「升级授权/订阅到期扫码」消息互斥：按日期+类型，每天最多各 1 次
        /// </summary>
        public static string Pribevik5TouchPurchaseMsgFlagsFilePath
        {
            get
            {
                return Path.Combine(ConifgTxUserDataPath, "Pribevik5TouchPurchaseMsgFlags.json");
            }
        }

        /// <summary>
        /// 5+ 桌面过期通知「本日是否已拒绝」状态文件路径
        /// </summary>
        public static string Pribevik5DesktopNoticeFlagsFilePath
        {
            get
            {
                return Path.Combine(ConifgTxUserDataPath, "Pribevik5DesktopNoticeFlags.json");
            }
        }

        /// <summary>
        /// 桌面过期通知配置文件路径（资源文件/Config/desktopNotice.json）
        /// </summary>
        public static string DesktopNoticeConfigFilePath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "Config", "desktopNotice.json");
            }
        }

        /// <summary>
        /// 用户数据目录
        /// </summary>
        public static string ConifgTxUserDataPath
        {
            // This is the root of all per-user data, a fixed two-level subfolder of the roaming
            // AppData folder. The update, temp, cache, guide and flag-file paths all hang off it.
            get { return Path.Combine(new string[] { AppDataPath, "DalnoLin", "TxUserData" }); }
        }
        /// <summary>
        /// 附件缓存目录
        /// </summary>
        public static string ConifgAttachmentCachePath
        {
            // The attachment cache sits beside the user data folder, under the same parent folder,
            // rather than inside it.
            get { return Path.Combine(new string[] { AppDataPath, @"DalnoLin\AttachmentCache" }); }
        }
        /// <summary>
        /// AppData 目录
        /// </summary>
        public static string AppDataPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); }
        }

        public static string HistoricalToolHtmlPath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "历史影像工具", "index.html");
            }
        }
        public static string ViewFloatHtmlPath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "视角悬浮控件", "index.html");
            }
        }
        /// <summary>
        /// 获取三个城市信息的json
        /// </summary>
        public static string HistoricalCityInfoFilePath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "历史影像工具", "CityInfos.json");
            }
        }

        /// <summary>
        /// 获取更新公告配置信息的json
        /// </summary>
        public static string KeyValueInfoFilePath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "Config", "KeyValueInfo.json");
            }
        }

        /// <summary>
        /// 快捷键目录配置
        /// </summary>
        public static string ShortcutCatalogFilePath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "Config", "ShortcutCatalog.json");
            }
        }

        /// <summary>
        /// 地图浏览功能配置文件路径（初始视偏移参数）
        /// </summary>
        public static string MapBrowseConfigFilePath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "Config", "MapBrowse.json");
            }
        }

        /// <summary>
        /// 关于对话框配置文件路径
        /// </summary>
        public static string AboutConfigFilePath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "Config", "AboutConfig.json");
            }
        }
        /// <summary>
        /// 图层缓存
        /// </summary>
        public static string TempLayerDirPath
        {
            get
            {
                // Like ConifgTempDirPath and TempContourDirPath, this folder is created on access,
                // so callers can write cache files without checking first.
                string path = Path.Combine(ConifgTxUserDataPath, "TempLayerCache");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }
        /// <summary>
        /// 导出等值线
        /// </summary>
        public static string TempContourDirPath
        {
            get
            {
                string path = Path.Combine(ConifgTxUserDataPath, "TempContourCache");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        /// <summary>
        /// 引擎日志存放路径
        /// </summary>
        public static string ConfigEngineLogDirPath
        {
            // The embedded backslash gives a two-level subfolder under the user data folder;
            // nothing here creates it, and the same applies to the cache path below.
            get { return Path.Combine(ConifgTxUserDataPath, @"图新说\EngineLog"); }
        }
        /// <summary>
        /// 缓存存放路径
        /// </summary>
        public static string ConfigCacheDataDirPath
        {
            get { return Path.Combine(ConifgTxUserDataPath, @"图新说\Cache"); }
        }

        /// <summary>
        /// 代理配置
        /// </summary>
        public static string ProxyConfigPath
        {
            get { return Path.Combine(CurrentResourcesDirPath, "Config\\ProxyInfo.config"); }
        }
        /// <summary>
        /// 插件存储目录
        /// </summary>
        public static string PluginsDirPath { get { return Path.Combine(CurrentPath, "Plugins"); } }

        /// <summary>
        /// 验证信息插件路径
        /// </summary>
        public static string AuthenticationPath
        {
            // This is a fixed location under packages in the startup folder; nothing here checks
            // that the DLL exists.
            get { return Path.Combine(CurrentPath, "packages", "GarneVexDll", "GarneVex.Authentication.dll"); }
        }

        /// <summary>
        /// 获取相对路径
        /// </summary>
        /// <param name="strPathFolder"></param>
        /// <param name="targetFilePath"></param>
        /// <returns></returns>
        public static string GetRelativePath(string strPathFolder, string targetFilePath)
        {
            // Only the backslash counts as a separator anywhere in this method. Making the folder
            // end with one means its last segment is compared as a whole segment, so C:\A\B does
            // not match C:\A\Bx\f.txt. A null folder throws on this call.
            if (!strPathFolder.EndsWith("\\"))
                strPathFolder += "\\";
            //如果strPathFolder不是strPathDoc子路径则比较2个路径的根路径即可


            int index = -1;
            // index ends up as the length of the longest case-insensitive common prefix that ends
            // just after one of the folder's backslashes. It stays -1 when even the first segment,
            // such as the drive, differs.
            int startIndex = strPathFolder.IndexOf('\\');
            while (startIndex >= 0)
            {
                startIndex++;
                // This compares the first startIndex characters of both strings, ignoring case; a
                // target shorter than that compares as different.
                if (string.Compare(strPathFolder, 0, targetFilePath, 0, startIndex, true) != 0)
                {
                    break;
                }
                else
                    index = startIndex;
                startIndex = strPathFolder.IndexOf('\\', startIndex);
            }

            // For example, folder C:\A\B and target C:\A\C\x.txt share C:\A\ (index 5). The target
            // is cut to C\x.txt, and one ..\ is added for the single separator left in the folder
            // (after B), giving ..\C\x.txt. A target inside the folder, such as C:\A\B\f.txt,
            // gives f.txt.
            if (index >= 0)//strPathFolder是strPathDoc子路径则比较2个路径的根路径即可
            {
                targetFilePath = targetFilePath.Substring(index);
                startIndex = strPathFolder.IndexOf("\\", index);
                while (startIndex >= 0)
                {
                    targetFilePath = "..\\" + targetFilePath;
                    startIndex = strPathFolder.IndexOf("\\", startIndex + 1);
                }
            }
            // With no common root, such as paths on different drives, the target comes back
            // unchanged and still absolute.
            return targetFilePath;
        }
    }



}
