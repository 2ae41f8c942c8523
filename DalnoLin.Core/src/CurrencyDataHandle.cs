/*
 * System-level handler for raster and grid files such as .tif, .dem and .img that loads a file as
 * terrain only when the globe control reports it as a terrain TIF, and as a layer otherwise.
 */
using DalnoLin.Core;

namespace DalnoLin.Core
{
    /// <summary>
    /// 系统支持数据处理
    /// </summary>
    [DataHandle]
    public class CurrencyDataHandle : BaseLayerDataHandle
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
                return ".tif,.tiff,.dem,.img,.dom,.gtt,.grd";
            }
        }

        public override bool IsTerrain()
        {
            if (GlobeControl.IsTifTerrain(FilePath))
            {
                return true;
            }
            return false;
        }
    }
}
