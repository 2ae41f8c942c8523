/*
 * Settings for fetching recommended cases: a remote directory and config file address, the local
 * file and image folder names, and an Enable switch, each with a default. RecommendCaseItem puts a
 * cover image name directly after the directory address, so that address must end with a slash.
 */
namespace GarneVex.BasePlugin.Classes.Project
{
    public class RecomendCaseApiConfig
    {
        public string RecomendCaseConfigDirUrl { get; set; } = "http://update.example/cases/OnlineProject/";
        public string RecomendCaseConfigFileUrl { get; set; } = "http://update.example/cases/OnlineProject/ProjectOnline.json";
        public string LocalRecommendCaseConfigFileName { get; set; } = "RecommendCase.json";
        public string LocalRecommendCaseImageDirName { get; set; } = "RecommendCaseImage";
        public bool Enable { get; set; } = true;
    }
}
