using System.IO;

namespace GarneVex.DataCenter.Class.Api
{
    /// <summary>
    /// Files of the data centre: its connection settings beside the program's other configuration,
    /// and the folder that downloaded index files are saved in.
    /// </summary>
    public static class DataCenterConfigPath
    {
        /// <summary>
        /// Connection settings (LoginConfig as JSON, plain or as JsonHelp writes it).
        /// </summary>
        public static string ConfigPath
        {
            get
            {
                return Path.Combine(GarneVex.Core.ConfigPath.CurrentConfigDirPath, "DataCenterConfig.json");
            }
        }

        /// <summary>
        /// Folder of downloaded data index files, under the user's data folder.
        /// </summary>
        public static string DownLoadPathDir
        {
            get
            {
                return Path.Combine(GarneVex.Core.ConfigPath.DataRootPath, "DataCenter");
            }
        }
    }
}
