/*
 * Builds paths for the export plugin on top of ConfigPath: the folder holding the executing
 * assembly, and a Temp folder under CurrentPath with InfoZip inside it. Both temp getters create
 * their folder when it is absent before returning it. Reading TempZipDirPath first ensures Temp
 * through TempPath, so one call sets up both levels.
 */
using System.IO;
using DalnoLin.Core;

namespace DalnoLin.OutputWorkSpaceDB.Classes
{
    /// <summary>
    /// 项目导出插件专用配置文件工具
    /// </summary>
    public class OutputConfigPath : ConfigPath
    {
        /// <summary>
        /// 获取项目打包插件运行程序集的所在文件夹
        /// </summary>
        public static string DllConfigDirPath
        {
            get
            {
                var location = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // Returns the assembly's own folder as it stands, without checking or creating
                // anything.
                return Path.GetDirectoryName(location);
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
