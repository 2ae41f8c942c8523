/*
 * Builds the file and directory paths for the web pages, image, icon and model libraries,
 * templates and user settings by joining the base directories from ConfigPath with fixed relative
 * names. Each property recomputes its path on every read, so it follows any change in the base
 * values. Many properties are built on others, such as a library's JSON file on that library's
 * folder. Nothing here creates or checks a path, so a returned path may not exist.
 */
using System.IO;
using System.Reflection;
using GarneVex.Core;

namespace GarneVex.Features.Class
{
    public class ConfigPathCommon : ConfigPath
    {
        public static string CarouselFilePath
        {
            // The relative part uses forward slashes, which Path.Combine keeps as they are;
            // Windows file APIs accept either separator.
            get { return Path.Combine(CurrentPackageDirPath, "html/carousel/index.html"); }
        }

        public static string RichEditorFilePath
        {
            get { return Path.Combine(CurrentPackageDirPath, "html/WangEditor/WangEditor.html"); }
        }

        /// <summary>
        /// Returns the same page as CarouselFilePath.
        /// </summary>
        public static string MultipleImagesPath
        {
            get { return Path.Combine(CurrentPackageDirPath, "html/carousel/index.html"); }
        }

        public static string PanoramaFilePath
        {
            get { return Path.Combine(CurrentPackageDirPath, "html/panorama/index.html"); }
        }

        public static string PanoramashowFilePath
        {
            get { return Path.Combine(CurrentPackageDirPath, "html/panorama/show.html"); }
        }

        public static string IconLibaryDirPath
        {
            // The icon and ground overlay libraries sit under the resource image directory, while
            // the model, texture and arrow paths further down sit under the resources directory.
            get { return Path.Combine(CurrentResourceImageDirPath, "MarkIcon"); }
        }

        public static string GroundOverlayImgLibDirPath
        {
            get { return Path.Combine(CurrentResourceImageDirPath, "地面贴图"); }
        }

        public static string GroundOverlayImgLibJsonPath
        {
            // Built on GroundOverlayImgLibDirPath, so moving that folder also moves this JSON
            // file.
            get { return Path.Combine(GroundOverlayImgLibDirPath, "ImageResourceLibrary.json"); }
        }

        /// <summary>
        /// Built by string concatenation, not Path.Combine, so it relies on ConifgTxUserDataPath
        /// having no trailing backslash.
        /// </summary>
        public static string PlotSettingsConfigPath
        {
            get { return ConifgTxUserDataPath + "\\PlotSettings.xml"; }
        }

        /// <summary>
        /// The directory of the executing assembly, not the process working directory.
        /// </summary>
        public static string DllConfigDirPath
        {
            get
            {
                // The path of the assembly that contains this class, including its file name.
                string location = Assembly.GetExecutingAssembly().Location;
                // GetDirectoryName removes the file name, so "X:\app\lib.dll" becomes "X:\app".
                // Path.Combine with one argument returns that argument unchanged.
                return Path.Combine(Path.GetDirectoryName(location));
            }
        }

        public static string DefaultGroundOverlayImageDirPath
        {
            // The relative part has a backslash inside it, so this one argument adds two directory
            // levels.
            get { return Path.Combine(DllConfigDirPath, "Icon\\GroundOverlay"); }
        }

        public static string DefaultGroundOverlayImageFilePath
        {
            get { return Path.Combine(DefaultGroundOverlayImageDirPath, "组1-1.png"); }
        }

        public static string LocalModelLibraryDirPath
        {
            // The model library paths share the same three folder segments, and each property
            // repeats them instead of sharing one base.
            get { return Path.Combine(CurrentResourcesDirPath, "模型库", "在线内置模型库", "models"); }
        }

        public static string LocalModelLibraryInfoFilePath
        {
            get { return Path.Combine(CurrentResourcesDirPath, "模型库", "在线内置模型库", "ModelLibrary.json"); }
        }

        public static string LocalModelLibraryInfoDefaultFilePath
        {
            // The default JSON sits in the same folder as LocalModelLibraryInfoFilePath.
            get { return Path.Combine(CurrentResourcesDirPath, "模型库", "在线内置模型库", "DefaultModelLibrary.json"); }
        }

        public static string TempLocalModelLibraryModelsDirPath
        {
            // This is the models subfolder of TempLocalModelLibraryDirPath, but it is rebuilt from
            // the segments rather than from that property, so both must be changed together.
            get { return Path.Combine(CurrentResourcesDirPath, "模型库", "ModelLibraryTemp", "models"); }
        }

        public static string TempLocalModelLibraryDirPath
        {
            get { return Path.Combine(CurrentResourcesDirPath, "模型库", "ModelLibraryTemp"); }
        }

        public static string DefaultArrowImagePath
        {
            // The file lies inside DefaultArrowImageDirPath, but the path is rebuilt from the
            // segments instead of being built on that property.
            get { return Path.Combine(CurrentResourcesDirPath, "Icon", "DynamicArrow", "2.png"); }
        }

        public static string TexturePath
        {
            get { return Path.Combine(CurrentResourcesDirPath, "纹理图片"); }
        }

        public static string GCMModelLibrary
        {
            get { return Path.Combine(CurrentResourcesDirPath, "本地GCM模型库"); }
        }

        public static string FeatureTemplateSystemDirPath
        {
            get { return Path.Combine(CurrentResourcesDirPath, "标注标绘模板"); }
        }

        public static string FeatureTemplateSystemFilePath
        {
            // The system template lives under the resources directory, while the custom and recent
            // template files live under the user data directory.
            get { return Path.Combine(FeatureTemplateSystemDirPath, "system.tpkg"); }
        }

        /// <summary>
        /// Returns an empty string when the template directory is empty, so callers must check
        /// before opening it.
        /// </summary>
        public static string FeatureTemplateCustomFilePath
        {
            get
            {
                if (!string.IsNullOrEmpty(FeatureTemplateDirPath))
                    return Path.Combine(FeatureTemplateDirPath, "custom.tpkg");
                return "";
            }
        }

        /// <summary>
        /// Unlike FeatureTemplateCustomFilePath, this path is combined without an empty check.
        /// </summary>
        public static string FeatureTemplateRecentlyFilePath
        {
            get { return Path.Combine(FeatureTemplateDirPath, "recently.json"); }
        }

        public static string FeatureTemplateDirPath
        {
            // The template folder and the UserMarkIcon folder both end in a "Default" subfolder
            // under the user data directory.
            get { return Path.Combine(ConifgTxUserDataPath, "FeatureTemplate", "Default"); }
        }

        public static string UserMarkIconDirPath
        {
            get { return Path.Combine(ConifgTxUserDataPath, "UserMarkIcon", "Default"); }
        }

        public static string UserMarkIconInfoFile
        {
            // Built on UserMarkIconDirPath, so the XML file always sits inside the user mark icon
            // folder.
            get { return Path.Combine(UserMarkIconDirPath, "UserIconTypeInfo.xml"); }
        }

        public static string LabelDefaultBKImgDir
        {
            get { return Path.Combine(CurrentResourcesDirPath, "标签背景图"); }
        }

        public static string DefaultArrowImageDirPath
        {
            get { return Path.Combine(CurrentResourcesDirPath, "Icon", "DynamicArrow"); }
        }

        public static string DefaultArrowPolygonImageDirPath
        {
            get { return Path.Combine(CurrentResourcesDirPath, "Icon", "DynamicPolygonArrow"); }
        }

        public static string DefaultArrowPolygonImagePath
        {
            // Points to the same file name as DefaultArrowImagePath, but in the polygon arrow
            // folder.
            get { return Path.Combine(CurrentResourcesDirPath, "Icon", "DynamicPolygonArrow", "2.png"); }
        }

        public static string DefaultLabelImageDir
        {
            // Like the ground overlay path, the relative part has a backslash inside it and adds
            // two directory levels in one argument.
            get { return Path.Combine(CurrentResourcesDirPath, "Icon\\BackgroundIMG"); }
        }
    }
}
