/*
 * Builds paths for the export plugin on top of ConfigPath: a Resource folder beside the executing
 * assembly, and a Temp folder under CurrentPath with InfoZip inside it. Both temp getters create
 * their folder when it is absent before returning it, so callers can write there at once. Reading
 * TempZipDirPath also ensures Temp exists, because it goes through TempPath.
 */
using System.IO;
using DalnoLin.Core;

namespace DalnoLin.OutputWorkSpaceDB.Classes
{
    /// <summary>
    /// 项目导出插件专用配置文件工具
    /// </summary>
    public class ConfigPathOutput : ConfigPath
    {
        /// <summary>
        /// 获取项目打包插件运行程序集中的资源目录
        /// </summary>
        public static string DllResourceDirPath
        {
            get
            {
                var location = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // The Resource path is only combined, not checked or created, so it may name a
                // folder that does not exist.
                return Path.Combine(Path.GetDirectoryName(location), "Resource");
            }
        }

        /// <summary>
        /// 获取输出临时目录
        /// </summary>
        public static string TempPath
        {
            get
            {
                if (!Directory.Exists(Path.Combine(CurrentPath, "Temp")))
                {
                    Directory.CreateDirectory(Path.Combine(CurrentPath, "Temp"));
                }
                return Path.Combine(CurrentPath, "Temp");
            }
        }

        /// <summary>
        /// 获取输出临时目录下压缩文件目录
        /// </summary>
        public static string TempZipDirPath
        {
            get
            {
                if (!Directory.Exists(Path.Combine(TempPath, "InfoZip")))
                {
                    Directory.CreateDirectory(Path.Combine(TempPath, "InfoZip"));
                }
                return Path.Combine(TempPath, "InfoZip");
            }
        }
    }
}
