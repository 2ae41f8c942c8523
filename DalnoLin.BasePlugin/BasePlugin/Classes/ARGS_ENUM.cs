/*
 * Lists numbered argument codes for import, merge and conversion jobs, with DEFAULT as zero and
 * each job code given a fixed integer from 1 to 14.
 */
namespace DalnoLin.BasePlugin.Classes
{
    public enum ARGS_ENUM
    {
        DEFAULT = 0,//默认参数
        IMPORT_RASTER = 1,
        MERGE_RASTER = 2,
        IMPORT_TERRAIN = 3,
        MERGE_TERRAIN = 4,
        MERGE_ROOTNODE = 5,
        IMPORT_LOB = 6,//导入LOB数据
        IMPORT_LAS = 7,//导入LAS
        IMPORT_LXM = 8,
        IMPORT_DWG = 9,
        CONVERTER_GCM = 10,
        CONVERTER_LCAD = 11,
        LASTO3DTILES=12,
        SHPTO3DTILES = 13,
        SKPTO3DTILES = 14,
    }
}
