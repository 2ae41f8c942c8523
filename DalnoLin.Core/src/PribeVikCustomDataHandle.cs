/*
 * System-level handler for .lra, .lrc and .lrp files that loads a file as terrain when GSOUtility
 * reports that the dataset supports terrain, and as a layer otherwise.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.Core
{
    /// <summary>
    /// 自定义数据处理
    /// </summary>
    [DataHandle]
    public class PribeVikCustomDataHandle : BaseLayerDataHandle
    {

        public override DataHandLevel HandLevel
        {
            get
            {
                return DataHandLevel.System;
            }
        }

        public override string SupportDataExt
        {
            get
            {
                return ".lra,.lrc,.lrp";
            }
        }

        public override bool IsTerrain()
        {
            if (GSOUtility.IsDatasetSupportTerrain(FilePath))
            {
                return true;
            }
            return false;
        }
    }
}
