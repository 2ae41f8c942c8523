/*
 * Builds file and directory paths for plugin resources each time a property is read. Nothing is
 * cached or created on disk. CommonFilePath resolves against the folder of the executing assembly
 * or against inherited ConfigPath roots. ConfigPathCommon mostly builds on CurrentPackageDirPath,
 * CurrentResourcesDirPath, CurrentResourceImageDirPath and ConifgTxUserDataPath. The per-license
 * template and icon paths read GarneVex.Instance.MainForm, so they can only be read once that main
 * form and its license exist. CommonFilePath.FeatureStyleTemplatePath has the same requirement
 * because it goes through them.
 */
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using DalnoLin.Core;

namespace DalnoLin.Feature.Class
{
    /// <summary>
    /// 一些插件共有配置路径的配置类
    /// </summary>
    public class CommonFilePath: ConfigPath
    {
        public static string PluginDirectoryPath
        {
            get {
                // Path.Combine with a single argument returns it unchanged, so this is just the
                // directory that holds the executing plugin assembly.
                return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }
        }

        public static string RichEditorFilePath
        {
            get
            {
                // Resolves beside the plugin assembly, unlike ConfigPathCommon.RichEditorFilePath,
                // which sits under CurrentPackageDirPath/html; the two can point at different
                // copies of the editor page.
                return Path.Combine(CommonFilePath.PluginDirectoryPath, "WangEditor/WangEditor.html");
            }
        }

        public static string PanoramaFilePath
        {
            get
            {
                // Plugin-folder counterpart of ConfigPathCommon.PanoramaFilePath, which lives
                // under CurrentPackageDirPath/html instead.
                return Path.Combine(CommonFilePath.PluginDirectoryPath, "panorama/index.html");
            }
        }

        /// <summary>
        /// 特效标绘模板
        /// </summary>
        public static string FeatureStyleTemplatePath
        {
            get
            {
                // Goes through ConfigPathCommon.FeatureTemplateDirPath, so the result is per
                // license (the online Id, else the LicenseKey, else a Default folder) and needs
                // the main form to exist.
                return Path.Combine(ConfigPathCommon.FeatureTemplateDirPath, "FeatureStyleTemplate.kml");
            }
        }

        /// <summary>
        /// 通用标签背景图路径
        /// </summary>
        public static string LabelDefaultBKImgDir
        {         
            get
            {
                // A fixed subfolder of CurrentResourcesDirPath, which is inherited from
                // ConfigPath.
                return System.IO.Path.Combine(CurrentResourcesDirPath, "标签背景图");
            }
        }
    }

    /// <summary>
    /// 配置文件统一路径
    /// </summary>
    public class ConfigPathCommon: ConfigPath
    {
        #region 配置文件路径
        /// <summary>
        /// 轮播图图片文件路径
        /// </summary>
        public static string CarouselFilePath
        {
            get
            {
                return Path.Combine(CurrentPackageDirPath, "html/carousel/index.html");
            }
        }
        /// <summary>
        /// 富文本编辑器路径
        /// </summary>
        public static string RichEditorFilePath
        {
            get
            {
                return Path.Combine(CurrentPackageDirPath, "html/WangEditor/WangEditor.html");
            }
        }
        /// <summary>
        /// 多图文标注
        /// </summary>
        public static string MultipleImagesPath
        {
            get
            {
                // Resolves to exactly the same file as CarouselFilePath.
                return Path.Combine(CurrentPackageDirPath, "html/carousel/index.html");
            }
        }
        /// <summary>
        /// 编辑环视漫游图片文件路径
        /// </summary>
        public static string PanoramaFilePath
        {
            get
            {
                return Path.Combine(CurrentPackageDirPath, "html/panorama/index.html");
            }
        }
        /// <summary>
        /// 展示环视漫游图片文件路径
        /// </summary>
        public static string PanoramashowFilePath
        {
            get
            {
                // Sits in the same html/panorama folder as PanoramaFilePath, as show.html beside
                // index.html.
                return Path.Combine(CurrentPackageDirPath, "html/panorama/show.html");
            }
        }
        #endregion
        #region 图标库等资源
        public static string IconLibaryDirPath
        {
            get
            {
                // Built on CurrentResourceImageDirPath, not on CurrentResourcesDirPath like the
                // other resource folders in this class.
                return Path.Combine(CurrentResourceImageDirPath, "MarkIcon");

            }
        }

        /// <summary>
        /// 标绘设置配置文件路径
        /// </summary>
        public static string PlotSettingsConfigPath
        {
            get
            {
                // Joined with a literal Windows backslash rather than with Path.Combine.
                return ConifgTxUserDataPath + @"\PlotSettings.xml";
            }
        }

        /// <summary>
        /// 插件配置文件路径
        /// </summary>
        public static string DllConfigDirPath
        {
            get
            {
                string path = Assembly.GetExecutingAssembly().Location;
                // Same single-argument Path.Combine as PluginDirectoryPath, so this is the folder
                // of the executing assembly.
                return Path.Combine(Path.GetDirectoryName(path));
            }
        }

        /// <summary>
        /// 贴图图片存放路径
        /// </summary>
        public static string DefaultGroundOverlayImageDirPath
        {
            get {
                // Relative to the assembly folder, so ground overlay images sit beside the plugin
                // and not under the resource root.
                return Path.Combine(ConfigPathCommon.DllConfigDirPath,@"Icon\GroundOverlay");
            }
        }

        /// <summary>
        /// 默认贴图图片路径
        /// </summary>
        public static string DefaultGroundOverlayImageFilePath
        {
            get
            {
                // A fixed default image inside DefaultGroundOverlayImageDirPath; the file's
                // existence is not checked here.
                return Path.Combine(ConfigPathCommon.DefaultGroundOverlayImageDirPath, "组1-1.png");
            }
        }
        /// <summary>
        /// 在线模型库模型目录
        /// </summary>
        public static string LocalModelLibraryDirPath
        {
            get
            {
                // The info files below sit one level above this models folder, in the same library
                // directory.
                return Path.Combine(CurrentResourcesDirPath,"模型库","在线内置模型库","models");
            }
        }

        /// <summary>
        /// 在线模型库信息文件
        /// </summary>
        public static string LocalModelLibraryInfoFilePath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "模型库", "在线内置模型库", "ModelLibrary.json");
            }
        }
        /// <summary>
        /// 在线模型库信息文件默认
        /// </summary>
        public static string LocalModelLibraryInfoDefaultFilePath
        {
            get
            {
                // Sibling of LocalModelLibraryInfoFilePath in the same folder.
                return Path.Combine(CurrentResourcesDirPath, "模型库", "在线内置模型库", "DefaultModelLibrary.json");
            }
        }
        /// <summary>
        /// 临时模型目录
        /// </summary>
        public static string TempLocalModelLibraryModelsDirPath
        {
            get {
                // The models subfolder of TempLocalModelLibraryDirPath, with the same layout as
                // the non-temporary library.
                return Path.Combine(CurrentResourcesDirPath, "模型库", "ModelLibraryTemp", "models");
            }
        }

        /// <summary>
        /// 临时在线模型库目录
        /// </summary>
        public static string TempLocalModelLibraryDirPath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "模型库", "ModelLibraryTemp");
            }
        }

        /// <summary>
        /// 构件库中纹理图片存放路径
        /// </summary>
        public static string TexturePath
        {
            get
            {
                // 暂时使用本地路径
                return Path.Combine(CurrentResourcesDirPath, "纹理图片");
            }
        }
        /// <summary>
        /// 构件GCM模型库
        /// </summary>
        public static string GCMModelLibrary
        {
            get
            {
                // 暂时使用本地路径
                return Path.Combine(CurrentResourcesDirPath, "本地GCM模型库");
            }
        }

        /// <summary>
        /// 系统特效标签模板目录
        /// </summary>
        public static string FeatureTemplateSystemDirPath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "标注标绘模板");
            }
        }
        public static string FeatureTemplateSystemFilePath
        {
            get
            {
                // The system template file sits under the shared resource root, while the custom
                // and recently-used files below sit in the per-license user folder.
                return Path.Combine(FeatureTemplateSystemDirPath, "system.lgd");
            }
        }
        /// <summary>
        /// 用户特效模板目录
        /// </summary>
        public static string FeatureTemplateDirPath
        {
            get
            {
                // Requires GarneVex.Instance.MainForm and its Authority.UserLicense to be set. A
                // null Online license selects the shared Default folder.
                IFormMain main = GarneVex.Instance.MainForm;
                string dirName = "";
                if (main.Authority.UserLicense.Online == null)
                {
                    dirName = Path.Combine(ConifgTxUserDataPath, "FeatureTemplate", "Default");
                }
                else
                {
                    // Prefers the online license Id and falls back to LicenseKey when Id is null.
                    // For example, a null Id with LicenseKey K gives
                    // ConifgTxUserDataPath/FeatureTemplate/K.
                    dirName = Path.Combine(ConifgTxUserDataPath, "FeatureTemplate", main.Authority.UserLicense.Online.Id??main.Authority.UserLicense.Online.LicenseKey);
                }
                return dirName;
            }
        }
        /// <summary>
        /// 用户特效模板文件
        /// </summary>
        public static string FeatureTemplateCustomFilePath
        {
            get
            {
                string path = FeatureTemplateDirPath;
                // Returns an empty string instead of a file path when the template directory comes
                // back null or empty.
                if(!string.IsNullOrEmpty(path))
                 return Path.Combine(path, "custom.lgd");
                else
                    return "";
            }
        }
        /// <summary>
        /// 最近我主题文件
        /// </summary>
        public static string FeatureTemplateRecentlyFilePath
        {
            get
            {
                string path = FeatureTemplateDirPath;
                // Uses the same per-license folder as custom.lgd.
                return Path.Combine(path, "recently.json");
            }
        }

        /// <summary>
        /// 用户特效图片，图标库路经
        /// </summary>
        public static string UserMarkIconDirPath
        {
            get
            {
                IFormMain main = GarneVex.Instance.MainForm;
                string dirName = "";
                if (main.Authority.UserLicense.Online == null)
                {
                    dirName = Path.Combine(ConifgTxUserDataPath, "UserMarkIcon", "Default");
                }
                else
                {
                    // Same Id-then-LicenseKey choice as FeatureTemplateDirPath, but under
                    // UserMarkIcon instead of FeatureTemplate.
                    dirName = Path.Combine(ConifgTxUserDataPath, "UserMarkIcon", main.Authority.UserLicense.Online.Id ?? main.Authority.UserLicense.Online.LicenseKey);
                }
                return dirName;
            }
        }
        /// <summary>
        /// 图片库存放图片信息
        /// </summary>
        public static string UserMarkIconInfoFile
        {
            get
            {
                string dir = UserMarkIconDirPath;
                // Sits inside the per-license icon folder, so each license gets its own icon info
                // file.
                return Path.Combine(dir,"UserIconTypeInfo.xml");
            }
        }
        #endregion
    }
}
