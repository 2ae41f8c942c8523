using GarneVex.CommonTools.DataBase;

namespace GarneVex.BuriedInformation
{
    /// <summary>
    /// 埋点信息查询条件
    /// </summary>
    public class BuriedPointSearch : BaseSearch
    {
    }
}
