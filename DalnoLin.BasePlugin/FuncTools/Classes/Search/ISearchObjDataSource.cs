/*
 * Contract for a search source: keyword recommendations, POI results that are paged unless isPage
 * is false, and a list of 3D polygons per keyword.
 */
using GeoScene.Data;
using System.Collections.Generic;

namespace DalnoLin.FuncTools.Classes.Search
{
    public interface ISearchObjDataSource
    {
        MapResponse GetGeoRecommend(string keyword);

        MapResponse GetPoiSearchResult(string keyword, int page, int limit, bool isPage = true);
        List<GSOGeoPolygon3D> GetDisRange(string keyword);
    }
}
