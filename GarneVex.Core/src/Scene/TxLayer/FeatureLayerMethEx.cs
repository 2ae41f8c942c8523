/*
 * Extension methods that turn a FeatureLayer's UserDefinedInfo JSON string into a
 * FeatureLayerUserDefInfo linked back to that layer, and that save such an object through its own
 * Save after linking it to the layer.
 */
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.CommonTools;

namespace GarneVex.Core.Scene.TxLayer
{
    public static class FeatureLayerMethEx
    {
        /// <summary>
        /// 得到用户自定的信息
        /// </summary>
        /// <returns></returns>
        public static FeatureLayerUserDefInfo GetUserDefineInfo(this FeatureLayer featureLayer)
        {
            var info = featureLayer.UserDefinedInfo;

            FeatureLayerUserDefInfo result = JsonHelp.JsonToObject<FeatureLayerUserDefInfo>(info);
            // A null result, when the JSON yields no object, is returned as is, so callers must
            // check for it.
            if (result != null)
            {
                result.FeatLayer = featureLayer;
            }
            return result;
        }

        /// <summary>
        /// 保存用户自定的信息
        /// </summary>
        /// <returns></returns>
        public static void SaveUserDefineInfo(this FeatureLayer featureLayer,FeatureLayerUserDefInfo userDefine)
        {
            var info = JsonHelp.ObjectToJson(userDefine);
            userDefine.FeatLayer = featureLayer;
            userDefine.Save();
        }
    }
}
