/*
 * Adds the location of the authentication JSON settings under the inherited resources directory.
 */
using System.IO;
using GarneVex.Core;

namespace GarneVex.Authentication.Class
{
    //鉴权配置文件路径
    public class AuthConfigPath : ConfigPath
    {
        /// <summary>
        /// Recomputed on each read, so it follows CurrentResourcesDirPath.
        /// </summary>
        public static string ApiConfigFilePath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "Config", "Authentication.json");
            }
        }
    }
}
