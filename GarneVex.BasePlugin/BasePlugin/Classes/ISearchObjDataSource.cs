using DalnoLin.Data;

namespace GarneVex.BasePlugin.Classes
{
    /// <summary>
    /// Place-search source: suggestions for a typed keyword, paged POI results, and the boundary
    /// polygons matching a keyword.
    /// </summary>
    public interface ISearchObjDataSource
    {
        /// <summary>
        /// 获得下拉提示列表
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        MapResponse GetGeoRecommend(string keyword);

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        /// <param name="isPage"></param>
        /// <returns></returns>
        MapResponse GetPoiSearchResult(string keyword, int page, int limit, bool isPage = true);

        /// <summary>
        /// 获得当前关键字的范围
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        System.Collections.Generic.List<PolygonGeometry> GetDisRange(string keyword);
    }
}
