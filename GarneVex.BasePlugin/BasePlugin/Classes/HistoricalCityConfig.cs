/*
 * Holds a historical-city tile catalogue read from JSON and lets a web page switch one
 * ImageryLayer's imagery between cities and years. The constructor starts on city "01" and its
 * last listed year. selectYearChanged and selectCityChanged look up the matching CityYearItem,
 * rewrite its tile URL template and point curLayer at it. initDataTrigger sends the whole
 * catalogue to the page. curLayer is public and must be assigned before either select method finds
 * an enabled entry, because both call it directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.Classes
{
    #region json相关实体
    public class HistoricalCityInfo
    {
        public List<CityInfoListItem> cityInfoList { get; set; }
    }
    public class CityYearItem
    {
        public int year { get; set; }

        public bool enable { get; set; }
        public string tilesPath = string.Empty;
        public List<double> bounds { get; set; } = new List<double>();
    }
    public class CityInfoListItem
    {
        public string cityName { get; set; }

        public string cityId { get; set; }

        public string citySpellName { get; set; }
        public List<CityYearItem> years { get; set; }
    }
    #endregion

    /// <summary>
    /// 历史图层管理页面回调
    /// </summary>
    public class HistoricalLayerManageCallBack
    {
        HistoricalCityInfo cityInfos = new HistoricalCityInfo();
        TxWebView webView = null;
        public DalnoLin.Scene.ImageryLayer curLayer = null;

        string curCityId = "01";
        int curYear = 0;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="info"></param>
        /// <param name="webView"></param>
        public HistoricalLayerManageCallBack(HistoricalCityInfo info, TxWebView webView)
        {
            cityInfos = info;

            var cityInfo = info?.cityInfoList?.Where(p => p.cityId.Equals(curCityId)).FirstOrDefault();
            var years = cityInfo?.years;
            if (years != null)
            {
                // The year taken is the last element in stored order, not necessarily the highest
                // year value.
                curYear = years[years.Count - 1].year;
            }
            this.webView = webView;
        }
        /// <summary>
        /// 选中年份改变时
        /// </summary>
        /// <param name="year">年份</param>
        public void selectYearChanged(int year)
        {
            var town = cityInfos?.cityInfoList?.FirstOrDefault(p => p?.cityId == curCityId);
            // A year that is missing or has enable false leaves the layer and curYear as they
            // were.
            var y = town?.years?.FirstOrDefault(item => item != null ? item.year == year : false);

            if (y != null && y.enable)
            {
                curYear = year;
                // Turns the {z}/{x}/{y} placeholders into %d format slots. For example,
                // "tiles/{z}/{x}/{y}.webp" becomes "tiles/%d/%d/%d.webp", and a template without
                // that exact suffix is passed on unchanged.
                var imgPath = y.tilesPath.Replace("/{z}/{x}/{y}.webp", "/%d/%d/%d.webp");
                curLayer.SetImageryNetPath(imgPath);
            }
        }
        /// <summary>
        /// 选中城市改变时
        /// </summary>
        /// <param name="cityid"></param>
        public void selectCityChanged(string cityid)
        {
            var town = cityInfos?.cityInfoList?.FirstOrDefault(p => p?.cityId == cityid);
            // The city's newest year is chosen by sorting on year, so list order does not matter
            // here. If that newest year is disabled, the whole city switch is ignored.
            var y = town?.years?.OrderBy(a => a.year).LastOrDefault();
            if (y != null && y.enable)
            {
                curCityId = cityid;
                var imgPath = y.tilesPath.Replace("/{z}/{x}/{y}.webp", "/%d/%d/%d.webp");
                curLayer.SetImageryNetPath(imgPath);
                // The fly-to rectangle comes from the first stored year's bounds, read as west,
                // south, east, north. Any count other than four skips the camera move but keeps
                // the new imagery.
                if (town.years[0].bounds?.Count == 4)
                {
                    DalnoLin.Data.BoundingRegion region = new DalnoLin.Data.BoundingRegion()
                    { Rectangle = new DalnoLin.Data.GlobeRectangle() { West = town.years[0].bounds[0], South = town.years[0].bounds[1], East = town.years[0].bounds[2], North = town.years[0].bounds[3] } };
                    GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlyTo(region);
                }
            }
        }

        /// <summary>
        /// 初始化数据触发
        /// </summary>
        public void initDataTrigger()
        {
            if (cityInfos != null)
            {
                var csStr = JsonHelp.ObjectToJson(cityInfos);
                // The catalogue is embedded as a single-quoted string argument to the page's
                // initData function, and the call is not awaited.
                webView?.ExecuteJavaScriptAsync($"initData('{csStr}')");
            }
        }
    }
}
