/*
 * Plain value holding a project file path, a float distance and four further strings.
 */
using GeoScene.Data;

namespace DalnoLin.BasePlugin.Classes
{
    public struct WeiDiPrjEntity
    {
        public string strPrjFilePath;
        public float KDistance;
        public string strGSKDistance;
        public string strGSPmFileName;
        public string strGSSqxFileName;
        public string strGS3drFileName;

    }
}
