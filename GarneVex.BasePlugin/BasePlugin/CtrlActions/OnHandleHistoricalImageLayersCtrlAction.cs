/*
 * Drives an embedded web-page tool for browsing historical imagery by year. When the form loads,
 * it creates a hidden web view and starts a background task, ml. That task reads the city list
 * from a config file, fetches each city's years over HTTP, fills gaps in the years, and writes the
 * result back. It then binds a HistoricalLayerManageCallBack into the page and pushes the data
 * through initData. Tree events for layers flagged IsHistoricalImageLayer show or hide the tool
 * and point the callback's curLayer at the affected layer; the add handler first blocks until the
 * background task ends. Full-screen switches and project close hide the tool, and
 * isHaveHistoricalTool records whether to restore it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CefSharp;
using DalnoLin.Controls;
using DalnoLin.Scene;
using GarneVex.BasePlugin.Classes;
using GarneVex.BasePlugin.Forms;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Http;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 处理历史影像图层
    /// </summary>
    public class OnHandleHistoricalImageLayersCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Set once in Main_FormLoaded. The add handler waits on it so that ml has finished
        /// creating the callback before curLayer is assigned.
        /// </summary>
        private Task updateHistoricaInfoTask =null; //获取历史影像图层信息任务
        private TxWebView historicalManageToolView = null; //历史影像管理工具
        /// <summary>
        /// Null until ml reads the config file. Whatever it holds at the time is what
        /// SetHistoricalToolVisible passes to a callback it creates.
        /// </summary>
        HistoricalCityInfo historicalCityInfos = null; //历史影像图层信息
        //历史影像管理工具类对象
        HistoricalLayerManageCallBack HistoricalImageManage = null;

        //线上历史影像token
        private string Token = "YOUR_TOKEN";
        /// <summary>
        /// {0} is replaced with each city's citySpellName, and the response object is keyed by that
        /// same name. The address is read from 资源文件/Config/HistoricalImage.json (YearsUrl) when it is set there.
        /// </summary>
        private string url= JsonHelp.Readjson<Newtonsoft.Json.Linq.JObject>(System.IO.Path.Combine(ConfigPath.CurrentResourcesDirPath, "Config", "HistoricalImage.json"))?["YearsUrl"]?.ToString()
            ?? "https://tiles.geovisearth.com/plus/v1/time-series/history/years/city/{0}?token=YOUR_TOKEN";

        /// <summary>
        /// Created once in the constructor and reused by ml for every city request.
        /// </summary>
        HttpHelp httpHelp;
        /// <summary>
        /// Set only when entering full screen hides a tool that was showing, and cleared once
        /// leaving full screen shows it again.
        /// </summary>
        bool isHaveHistoricalTool = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        public OnHandleHistoricalImageLayersCtrlAction()
        {
            // FormLoaded creates the view and starts the data task. A tree event that arrives
            // earlier still works, because SetHistoricalToolVisible creates a view itself when
            // none exists.
            Main.FormLoaded += Main_FormLoaded;
            Main.WorkSpaceMgr.AfterCloseProject += WorkSpaceMgr_AfterCloseProject;
            Main.TreeView.AfterAddLayerTxNodeEvent += TreeView_AfterAddLayerTxNodeEvent;
            Main.TreeView.AfterLayerTxNodeCheckStateEvent += TreeView_AfterLayerTxNodeCheckStateEvent;
            Main.TreeView.AfterRemoveLayerTxNodeEvent += TreeView_AfterRemoveLayerTxNodeEvent;
            Main.MainFormTypeChanged += Main_MainFormTypeChanged;
            httpHelp = new HttpHelp();
        }

        /// <summary>
        /// 移除图层后的触发委托事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView_AfterRemoveLayerTxNodeEvent(object sender, LayerNodeArgs e)
        {
            if (e?.Node == null)
                return;
            // TxLayer is required because curLayer is taken from it.
            if (e.Node.TxNodeType == NodeType.ImageryLayer && e.Node.TxLayer != null)
            {
                TxImageryLayer imageryLayer = e.Node as TxImageryLayer;
                //如果是历史影像，则显示历史影像管理工具
                if (imageryLayer.IsHistoricalImageLayer)
                {
                    // Removing any historical layer hides the tool. curLayer is cleared so the
                    // page callback no longer points at the removed layer.
                    SetHistoricalToolVisible(false);
                    if (HistoricalImageManage != null)
                        HistoricalImageManage.curLayer = null;
                }
            }
        }

        /// <summary>
        /// 主窗体类型转变,用来控制全屏和分屏的时候显示的情况
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_MainFormTypeChanged(object sender, EventArgs e)
        {
            if (Main.IsFullScreen)
            {
                // Only a tool that is currently showing is hidden and remembered. A tool that was
                // already hidden stays hidden after leaving full screen.
                if (historicalManageToolView?.Show == true)
                {
                    isHaveHistoricalTool = true;
                    historicalManageToolView.Show = false;
                }
            }
            else
            {
                if (isHaveHistoricalTool)
                {
                    historicalManageToolView.Show = true;
                    isHaveHistoricalTool = false;
                }
            }
        }

        /// <summary>
        /// 关闭工程重置状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkSpaceMgr_AfterCloseProject(object sender, EventArgs e)
        {

            // Closing a project only hides the tool. The view, callback and city data are kept for
            // the next project.
            if (historicalManageToolView != null)
                historicalManageToolView.Show = false;
        }

        /// <summary>
        /// 树图图层可见性变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView_AfterLayerTxNodeCheckStateEvent(object sender, LayerNodeArgs e)
        {
            if (e?.Node == null)
                return;
            if (e.Node.TxNodeType == NodeType.ImageryLayer && e.Node.TxLayer != null)
            {
                TxImageryLayer imageryLayer = e.Node as TxImageryLayer;
                //如果是历史影像，则显示历史影像管理工具
                if (imageryLayer.IsHistoricalImageLayer)
                {
                    // Tool visibility follows the layer's check state, and curLayer is set to the
                    // toggled layer in both directions.
                    SetHistoricalToolVisible(imageryLayer.Visible);
                    if (HistoricalImageManage != null)
                        HistoricalImageManage.curLayer = imageryLayer.TxLayer as ImageryLayer;
                }
            }
        }

        /// <summary>
        /// 树图添加图层后触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView_AfterAddLayerTxNodeEvent(object sender, LayerNodeArgs e)
        {
            if (e?.Node == null)
                return;
            if (e.Node.TxNodeType == NodeType.ImageryLayer)
            {
                TxImageryLayer imageryLayer = e.Node as TxImageryLayer;
                //如果是历史影像，则显示历史影像管理工具
                if (imageryLayer.IsHistoricalImageLayer && imageryLayer.Visible && imageryLayer.TxLayer != null)
                {
                    try
                    {
                        // This blocks the event thread in 200 ms steps until ml finishes. If Wait
                        // throws, the inner catch logs it and execution goes on to show the tool.
                        // The IsFaulted branch instead returns without showing it.
                        if (updateHistoricaInfoTask != null && !updateHistoricaInfoTask.IsCompleted)
                        {
                            try
                            {
                                while (!updateHistoricaInfoTask.Wait(200))
                                { }
                                if (updateHistoricaInfoTask.IsFaulted)
                                {
                                    VelviVio.Instance.LogManager.Logger.Error($"历史影像数据数据获取失败: {updateHistoricaInfoTask.Exception?.Message}");
                                    return;
                                }
                            }
                            catch (Exception ex)
                            {
                                VelviVio.Instance.LogManager.Logger.Error($"历史影像数据数据获取失败: {ex}");

                            }
                        }
                        // The outer catch logs anything thrown while showing the tool or setting
                        // curLayer on the callback.
                        SetHistoricalToolVisible(true);
                        HistoricalImageManage.curLayer = imageryLayer.TxLayer as ImageryLayer;
                    }
                    catch (Exception ex)
                    {
                        VelviVio.Instance.LogManager.Logger.Error($"历史影像数据数据获取失败: {ex}");

                    }
                }
            }
        }

        /// <summary>
        /// 设置历史影像管理工具显示
        /// </summary>
        /// <param name="visible"></param>
        private void SetHistoricalToolVisible(bool visible)
        {
            // The view is created here only if FormLoaded has not done it yet. This path also
            // creates and binds the callback with the current historicalCityInfos, and it hooks
            // FrameLoadEnd so page loads receive the data.
            if (historicalManageToolView == null)
            {
                int historicalToolLeftMargin = (int)(WinFormCommonHelper.GetComputerScreenScaleByDpi() * 400);
                int leftMarginCalculation = (int)(Globe.Width / 2 - WinFormCommonHelper.GetComputerScreenScaleByDpi() * 260);
                // The margin is the larger of Globe.Width/2 − 260·dpi and 400·dpi. For example,
                // width 1920 at dpi 1 gives max(700, 400) = 700, while width 1000 at dpi 1.5 gives
                // max(110, 600) = 600.
                int leftMargin = leftMarginCalculation < historicalToolLeftMargin ? historicalToolLeftMargin : leftMarginCalculation;
                historicalManageToolView = new TxWebView(ConfigPath.HistoricalToolHtmlPath, Main.GlobeControl, Globe.Width, Globe.Height);
                historicalManageToolView.Show = false;
                HistoricalImageManage = new HistoricalLayerManageCallBack(historicalCityInfos, historicalManageToolView);
                // The page reaches this object under the name HistoricalImageManage, the same name
                // ml's script checks for on window.
                historicalManageToolView.OnBindObject(HistoricalImageManage, "HistoricalImageManage");
                historicalManageToolView.Browser.FrameLoadEnd += Browser_FrameLoadEnd;
            }
            historicalManageToolView.Show = visible;
        }

        /// <summary>
        /// 窗体加载完成后执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_FormLoaded(object sender, EventArgs e)
        {
            //webView历史影像管理工具
            int historicalToolLeftMargin = (int)(WinFormCommonHelper.GetComputerScreenScaleByDpi() * 400);
            int leftMarginCalculation = (int)(Globe.Width / 2 - WinFormCommonHelper.GetComputerScreenScaleByDpi() * 260);
            int leftMargin = leftMarginCalculation < historicalToolLeftMargin ? historicalToolLeftMargin : leftMarginCalculation;

            // FormLoaded always creates a new view, replacing any view made earlier by
            // SetHistoricalToolVisible. It stays hidden until a historical layer shows it.
            historicalManageToolView = new TxWebView(ConfigPath.HistoricalToolHtmlPath, Main.GlobeControl, Globe.Width, Globe.Height);
            historicalManageToolView.Show = false;
            // ml runs on a thread-pool thread and reads historicalManageToolView from there, so
            // the view must be assigned before the task starts.
            updateHistoricaInfoTask=Task.Run(ml);
        }

        /// <summary>
        /// 地球控件大小发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Globe_SizeChanged(object sender, EventArgs e)
        {
            if (historicalManageToolView != null)
            {
                // The left margin is set to half the globe width minus 260 scaled pixels, with no
                // 400-pixel floor. For example, width 1600 at dpi 1 gives 540.
                int leftMarginCalculation = (int)(Globe.Width / 2 - WinFormCommonHelper.GetComputerScreenScaleByDpi() * 260);
                historicalManageToolView.LeftMargin = leftMarginCalculation;
            }
        }

        /// <summary>
        /// 浏览器加载完成后执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Browser_FrameLoadEnd(object sender, CefSharp.FrameLoadEndEventArgs e)
        {
            // Each finished page load resends the data. The step is skipped while the city info is
            // still null or the browser is still loading.
            if (historicalCityInfos != null && !e.Browser.IsLoading)
            {
                //为Html传递时间轴相关json数据
                string json = JsonHelp.ObjectToJson(historicalCityInfos);
                // The page's initData function receives the serialized city info as a single
                // string argument.
                historicalManageToolView.ExecuteJavaScriptAsync("initData('" + json + "')");
            }
        }

        /// <summary>
        /// 检查是否缺少图层数据
        /// </summary>
        /// <param name="cityData"></param>
        private void CheckMissYearsData(List<Classes.HistoricalMap.HistoticalYearDataItem> cityData)
        {
            // 提取并排序年份集合
            List<int> years = cityData
                .Select(x => int.Parse(x.year))
                .OrderBy(y => y)
                .ToList();

            // An empty list has no min or max year, so nothing is filled in.
            if (years.Count == 0)
                return;

            // 获取最小和最大年份
            int minYear = years.First();
            // Years are parsed with int.Parse, so a non-numeric year throws. ml's per-city catch
            // handles that exception.
            int maxYear = years.Last();

            // 查找并输出缺失的年份
            List<int> missingYears = Enumerable.Range(minYear, maxYear - minYear + 1)
                                               .Except(years)
                                               .ToList();

            // For example, years 2015, 2016 and 2019 give missing years 2017 and 2018. Each
            // missing year is inserted before the first later year, which yields 2015 through 2019
            // in order.
            foreach (int missingYear in missingYears)
            {
                // Placeholders carry only a year, with no tiles, so ml later marks them disabled
                // with an empty tilesPath.
                Classes.HistoricalMap.HistoticalYearDataItem item = new Classes.HistoricalMap.HistoticalYearDataItem() { year = missingYear.ToString() };
                var insertIndex = cityData.FindIndex(x => int.Parse(x.year) > missingYear);
                if (insertIndex >= 0)
                {
                    cityData.Insert(insertIndex, item);
                }
                else
                {
                    cityData.Add(item);
                }
            }

            //按照年份从小到大排序
            cityData.Sort((a, b) => int.Parse(a.year).CompareTo(int.Parse(b.year)));
        }

        /// <summary>
        /// 执行指令
        /// </summary>
        /// <param name="data">参数</param>
        public override void Run(params object[] data)
        {
            // The expected arguments are a bool for visibility and the ImageryLayer that becomes
            // the callback's current layer.
            if (data != null && data.Length == 2)
            {
                if (data[0] is bool && data[1] is DalnoLin.Scene.ImageryLayer)
                {
                    SetHistoricalToolVisible((bool)data[0]);
                    if (HistoricalImageManage != null)
                        HistoricalImageManage.curLayer = data[1] as DalnoLin.Scene.ImageryLayer;
                    if ((bool)data[0])
                    {
                    }
                }
            }
        }

        private void ml()
        {
            try
            {
                //加载配置文件
                historicalCityInfos = JsonHelp.Readjson<HistoricalCityInfo>(ConfigPath.HistoricalCityInfoFilePath);
                foreach (var CityInfoList in historicalCityInfos.cityInfoList)
                {
                    try
                    {
                    List<CityYearItem> yearItem = new List<CityYearItem>();
                    //用于访问的url
                    string url2 = string.Format(url, CityInfoList.citySpellName);
                    // The request goes through the main form's proxy settings and asks for JSON.
                    string metadataStr = httpHelp.HttpGet(VelviVio.Instance.MainForm.ProxyInfo, url2, null, "application/json");
                    
                    if (!string.IsNullOrEmpty(metadataStr))
                    {
                        //解析该文件
                        var jsonObj = Newtonsoft.Json.Linq.JObject.Parse(metadataStr);
                        // The response object is keyed by the same spell name used in the request.
                        var tagObj = jsonObj[CityInfoList.citySpellName];
                        // This sort compares the year strings, which matches numeric order for
                        // four-digit years. CheckMissYearsData re-sorts numerically in any case.
                        var cityData = tagObj?.ToObject<List<Classes.HistoricalMap.HistoticalYearDataItem>>().OrderBy(a => a.year).ToList();
                        if (cityData != null)
                        {
                            //先检查一遍是否缺少图层数据
                            CheckMissYearsData(cityData);
                            // A year is enabled only if its first tile entry is non-empty, and
                            // tilesPath takes that first entry. For example, tiles ["", "x"] give
                            // enable false and an empty tilesPath.
                            var result = cityData?.Select(a => new CityYearItem
                            {
                                year = int.Parse(a.year),
                                enable = a.tiles?.Count > 0 && !string.IsNullOrEmpty(a.tiles[0]),
                                tilesPath = a.tiles?.Count > 0 ? a.tiles[0] : string.Empty,
                                bounds = a.bounds
                            }).ToList();
                            if (result != null)
                                yearItem = result;
                        }
                    }

                    // A city's years are replaced only when the fetch produced at least one year.
                    // An empty or missing response keeps the years from the config file.
                    if (yearItem.Count > 0)
                    {
                        CityInfoList.years = yearItem;
                    }
                    }
                    catch (Exception cityEx)
                    {
                        // A failed city keeps the years it already had in the config file.
                        VelviVio.Instance.LogManager.Logger.Error($"历史影像数据数据获取失败: {cityEx}");
                    }
                }
                // The callback is created only after every city has been processed, so it receives
                // the final merged data.
                HistoricalImageManage = new HistoricalLayerManageCallBack(historicalCityInfos, historicalManageToolView);
                historicalManageToolView.OnBindObject(HistoricalImageManage, "HistoricalImageManage");
                // The script binds the object in the page only if the page does not already expose
                // window.HistoricalImageManage.
                string js = @"if(window.HistoricalImageManage== undefined){CefSharp.BindObjectAsync('HistoricalImageManage')}";
                historicalManageToolView.Browser.GetMainFrame().ExecuteJavaScriptAsync(js, "about:blank", 1);

                // FrameLoadEnd is hooked here so later page reloads receive the data again.
                historicalManageToolView.Browser.FrameLoadEnd += Browser_FrameLoadEnd;
                //为Html传递时间轴相关json数据
                string json = JsonHelp.ObjectToJson(historicalCityInfos);
                // This call pushes the data at once to a page that has already finished loading.
                historicalManageToolView.ExecuteJavaScriptAsync("initData('" + json + "')");
                // The merged data is written back, so the next start falls back to the most
                // recently fetched years for any city that fails to load.
                JsonHelp.Writejson(historicalCityInfos, ConfigPath.HistoricalCityInfoFilePath);
            }
            catch (Exception ex)
            {
                // Any failure outside a single city's fetch, such as a missing config, skips every
                // remaining step, including binding the callback. Cities processed before the
                // failure keep their updated years.
                VelviVio.Instance.LogManager.Logger.Error($"历史影像数据数据获取失败: {ex}");
            }

        }
    }
}
