/*
 * Backs the online map resource page. It flattens the resource catalogue into a lookup list and
 * pushes catalogue data and membership state into the page by calling its JavaScript functions. It
 * previews one resource at a time as a temporary scene layer with its legend, and downloads chosen
 * resources into the workspace to add them as project layers. Previewing, cancelling and adding
 * all rebuild each resource's file name from its label and its URL extension, and they share
 * previewId, previewLegendImageWidget and historicalPath. Page calls are skipped while webBrowser
 * is null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Policy;
using CefSharp;
using CefSharp.WinForms;
using GarneVex.BasePlugin.Forms.OnlineLayer;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Http;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.GlobeEngineExtension;
using DalnoLin.Controls;
using DalnoLin.Scene;
using DalnoLin.Utility;

namespace GarneVex.BasePlugin.Classes.OnlineMap
{
    public class OnlineMapResourceCallBack
    {
        public event EventHandler CloseEvent;
        public ChromiumWebBrowser webBrowser { get; set; }
        private TxSceneControl globe { get => VelviVio.Instance.MainForm.GlobeControl; }
        private IFormMain formMain { get => VelviVio.Instance.MainForm; }
        private OnlineMapData onlineMapDataInfo { get; set; }
        /// <summary>
        /// Holds every map item from all tabs and classifications in one list. Lookups take the
        /// first item with a matching id, so a duplicated id resolves to its first occurrence and
        /// an unknown id finds nothing.
        /// </summary>
        private List<ResourcesMapItem> mapResources = new List<ResourcesMapItem>();
        private FormOnlineMapResources formOnline;
        /// <summary>
        /// Id of the resource currently shown as a preview layer, empty when there is none. It is
        /// set only after a preview layer has actually been added.
        /// </summary>
        private string previewId = string.Empty;//当前预览Id
        /// <summary>
        /// Created on the first legend preview and removed by cancelLayerPreview. It is passed to
        /// the legend control action, which fills it.
        /// </summary>
        public ImageWidget previewLegendImageWidget = null;//预览图例图片
        private IAuthentication authority { get => VelviVio.Instance.MainForm.Authority; }
        #region 下载图源
        private HttpHelp httpHelp;
        /// <summary>
        /// Path of the last multitemporal file fetched by DownloadLayers, used to mark that one
        /// layer as historical when its node is added.
        /// </summary>
        private string historicalPath = string.Empty;
        #endregion

        public OnlineMapResourceCallBack(OnlineMapData data, FormOnlineMapResources _form)
        {
            onlineMapDataInfo = data;
            formOnline = _form;
            // With no data the list stays empty, so every later lookup by id finds nothing.
            if (onlineMapDataInfo != null)
            {
                foreach (ResourcesTab tab in onlineMapDataInfo.resources)
                {
                    foreach (ResourcesMapClassify classify in tab.children)
                    {
                        mapResources.AddRange(classify.children);
                    }
                }
            }
            httpHelp = new HttpHelp();
            // Removing the handler before adding it keeps a repeated subscription of this instance
            // from doubling. The handler stays on the shared authority object until
            // closeOnlineResourceWin detaches it.
            authority.LoginStateChanged -= Authority_LoginStateChanged;
            authority.LoginStateChanged += Authority_LoginStateChanged;
        }

        /// <summary>
        /// 登录状态变化
        /// </summary>
        private void Authority_LoginStateChanged(object sender, EventArgs e)
        {
            // Only a valid, non-trial license counts as a member (1). No valid authorization, or a
            // trial license, sends 0 to the page.
            if (authority.UserLicense.VipType != EnumVipType.NonValidAuthorization && !authority.UserLicense.Trial)
            {
                //是会员
                webBrowser?.GetBrowser().MainFrame.ExecuteJavaScriptAsync(string.Format("updateUserVipType(1)"));
            }
            else
            {
                //非会员或试用，走支付挡位
                webBrowser?.GetBrowser().MainFrame.ExecuteJavaScriptAsync(string.Format("updateUserVipType(0)"));
            }
        }
        /// <summary>
        /// 开始设置在线数据
        /// </summary>
        public void startSetOnlineData()
        {
            string jsonString = JsonHelp.ObjectToJson(onlineMapDataInfo);
            // Backslashes are escaped before single quotes so the JSON can sit in a single-quoted
            // JavaScript literal; in the other order, the backslash added for each quote would
            // itself be doubled. For example, a'b\c becomes a\'b\\c.
            jsonString = jsonString.Replace("\\", "\\\\").Replace("'", "\\'");
            webBrowser?.GetBrowser().MainFrame.ExecuteJavaScriptAsync("setOnlineResourceData('" + jsonString + "')");
        }

        /// <summary>
        /// 打开会员购买弹框
        /// </summary>
        public void openMemberShip()
        {
            // The purchase dialog is passed to BeginInvokeTask instead of running inline, and
            // nothing happens when the main form is null.
            formMain?.BeginInvokeTask(() =>
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(5127);
                authority.OpenBrowserBuySimpleVip(BuyType.None, formOnline);
            });
        }

        /// <summary>
        /// 将多个图源添加到工程中显示
        /// </summary>
        /// <param name="layerIds">使用逗号隔开的图层id</param>
        public void addLayersToProject(string layerIds)
        {
            //清除预览图层
            ClearPreviewLayer();
            // Ids are split on commas without trimming. An id that matches no resource still
            // counts toward the layer limit check but is skipped by DownloadLayers.
            List<string> layersId = layerIds.Split(',').ToList();

            //判断是否超过最大图层数量
            bool canAdd = false;
            // canAdd is read right after this call, so the check relies on InvokeTask finishing
            // the lambda before it returns.
            formMain.InvokeTask(() =>
            {
                canAdd = formMain.TreeView.IsBeyondMaxLayerCount(layersId.Count);
            });
            //如果大于最大数，则不执行添加
            if (!canAdd)
            {
                // When IsBeyondMaxLayerCount returns false, nothing is downloaded and the page's
                // add button is re-enabled.
                webBrowser?.GetBrowser().MainFrame.ExecuteJavaScriptAsync(string.Format("activeAddToProjectBtn('" + "true" + "')"));
                return;
            }

            List<string> layerPathList = new List<string>();
            Dictionary<string, string> legendImageNameDict = new Dictionary<string, string>();
            // Downloads run here on the calling thread; only adding the nodes is passed to
            // InvokeTask below.
            bool result = DownloadLayers(layersId, layerPathList, legendImageNameDict);
            formMain.InvokeTask(() =>
            {
                foreach (string path in layerPathList)
                {
                    // A node whose path equals historicalPath is flagged as a historical image
                    // layer. That field keeps only the last multitemporal download, so at most one
                    // layer per batch is flagged.
                    ITxNode node = globe.AddDataWithoutBeyondMax(path);
                    (node as TxLayerBase).IsOnlineMapInPrj = true;
                    //判断当前是否是历史图层
                    if (!string.IsNullOrEmpty(historicalPath) && historicalPath.Equals(path))
                    {
                        (node as TxImageryLayer).IsHistoricalImageLayer = true;
                        VelviVio.Instance.MainForm.TreeView.OnAfterAddLayerTxNode(node);
                    }
                    //判断当前图层目前图例图片是否存在，如果存在的话，更新图例图片
                    if (legendImageNameDict.ContainsKey(path))
                    {
                        // DownloadLayers records the legend path even when its download failed, so
                        // the existence check decides whether the legend name is set.
                        string filePath = legendImageNameDict[path];
                        if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
                        {
                            (node as TxImageryLayer).LegendImageName = Path.GetFileName(filePath);
                            VelviVio.Instance.MainForm.TreeView.OnAfterAddLayerTxNode(node);
                        }
                    }
                }
                // A partial failure still adds every layer that did download and prints a single
                // warning.
                if (!result)
                {
                    formMain.Output("图源添加失败，请重试！", InfoType.Warn);
                }
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5117, true, new Dictionary<string, string>() { { "layerAddCount", layerPathList.Count.ToString() } });
                });
                CloseEvent?.Invoke(null, null);
            });
        }
        #region 下载图源
        /// <summary>
        /// 下载图源
        /// </summary>
        private bool DownloadLayers(List<string> layersId, List<string> layerPathList, Dictionary<string, string> legendImageNameDict)
        {
            // The folder sits next to the workspace file and is named after it without its
            // extension: a workspace at dir\city.ext gives dir\city, and layers go into its 在线底图
            // subfolder.
            string layerDir = Path.Combine(Path.GetDirectoryName(formMain.WorkSpaceMgr.WorkPath), Path.GetFileNameWithoutExtension(formMain.WorkSpaceMgr.WorkPath));
            if (!Directory.Exists(layerDir))
            {
                Directory.CreateDirectory(layerDir);
            }
            string layerPath = Path.Combine(layerDir, "在线底图");
            if (!Directory.Exists(layerPath))
            {
                Directory.CreateDirectory(layerPath);
            }
            // Both outputs are cleared and historicalPath is reset, so they describe only this
            // batch.
            layerPathList.Clear();
            legendImageNameDict.Clear();
            bool result = true;
            historicalPath = string.Empty;
            foreach (string id in layersId)
            {
                ResourcesMapItem item = mapResources.Where(a => a.id.Equals(id)).FirstOrDefault();
                if (item != null)
                {
                    Uri uri = new Uri(item.resourceUrl);
                    string fileExtension = Path.GetExtension(uri.LocalPath);
                    // The file name is the item label plus the extension of the URL's path, so two
                    // items with the same label and extension map to one file, and the second is
                    // skipped.
                    string filePath = Path.Combine(layerPath, item.label + fileExtension);
                    // A layer already in the scene, or already fetched in this batch under the same
                    // file, is skipped silently. It is neither added nor counted as a failure.
                    if (globe.IsLayerExist(filePath) || layerPathList.Contains(filePath)) continue;//图层已经存在，则过滤该图层的添加
                    // Any older copy is deleted before the download, so it is never used in place
                    // of a fresh one.
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                    bool isSuccess = httpHelp.DownLoadFile(item.resourceUrl, filePath, "", 5000, 2000);
                    if (isSuccess)
                    {
                        layerPathList.Add(filePath);
                        if (item.isMultitemporal)
                        {
                            historicalPath = filePath;
                        }
                    }
                    else
                    {
                        // A failed layer download only clears the result; the legend below is
                        // still fetched.
                        result = false;
                    }
                    //获取图例图片
                    string legendImageUrl = item.legendImageUrl;
                    if (!string.IsNullOrEmpty(legendImageUrl))
                    {
                        string nameStr = Path.GetFileName(legendImageUrl);
                        string tempFilePath = Path.Combine(layerPath, nameStr);
                        if (File.Exists(tempFilePath))
                        {
                            File.Delete(tempFilePath);
                        }
                        isSuccess = httpHelp.DownLoadFile(item.legendImageUrl, tempFilePath, "", 5000, 2000);
                        if (!isSuccess)
                        {
                            VelviVio.Instance.LogManager.Logger.Error("图例文件获取失败: " + nameStr);
                        }
                        // Recorded whether or not the legend download succeeded. Legends whose
                        // URLs end in the same file name share one local file.
                        legendImageNameDict[filePath] = tempFilePath;
                    }
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 清除预览图层
        /// </summary>
        public void ClearPreviewLayer()
        {
            // Cancels the current preview, then empties the preview download folder, so the next
            // preview of any resource downloads it again.
            if (!string.IsNullOrEmpty(previewId))
            {
                cancelLayerPreview(previewId);
            }
            //清除文件夹
            if (Directory.Exists(ConfigPath.OnlineMapDataDirPath))
            {
                FileHelper.DeleteFiles(ConfigPath.OnlineMapDataDirPath);
            }
        }

        /// <summary>
        /// 关闭在线资源窗体
        /// </summary>
        public void closeOnlineResourceWin()
        {
            ClearPreviewLayer();
            authority.LoginStateChanged -= Authority_LoginStateChanged;
            CloseEvent?.Invoke(this, null);
        }

        /// <summary>
        /// 预览图层
        /// </summary>
        public void previewLayer(string layerid)
        {
            if (!Directory.Exists(ConfigPath.OnlineMapDataDirPath))
            {
                Directory.CreateDirectory(ConfigPath.OnlineMapDataDirPath);
            }
            // Only one preview is kept: the previous one is cancelled before the new resource is
            // looked up.
            if (!string.IsNullOrEmpty(previewId))
            {
                cancelLayerPreview(previewId);
            }
            ResourcesMapItem item = mapResources.Where(a => a.id.Equals(layerid)).FirstOrDefault();
            if (item != null)
            {
                Uri uri = new Uri(item.resourceUrl);
                string fileExtension = Path.GetExtension(uri.LocalPath);
                string filePath = Path.Combine(ConfigPath.OnlineMapDataDirPath, item.label + fileExtension);
                // Requesting the current preview again reloads it, because cancelLayerPreview has
                // already removed its layer before this check runs.
                if (globe.IsLayerExist(filePath)) return;//图层已经存在，则过滤该图层的添加
                bool result = true;
                // A file left by an earlier preview is reused without downloading, until
                // ClearPreviewLayer empties the folder.
                if (!File.Exists(filePath))
                {
                    result = httpHelp.DownLoadFile(item.resourceUrl, filePath, "", 5000, 2000);
                }
                if (result)
                {
                    Layer layer = null;
                    // The layer class is chosen by the lower-cased URL extension. .tpkg and
                    // .mbtiles give a feature layer, .json a 3D Tiles layer and .lcad an imagery
                    // layer. .lrc, .lra and .lrp files are opened to read their layer type.
                    switch (fileExtension.ToLower())
                    {
                        case ".tpkg":
                            {
                                layer = new FeatureLayer(filePath);
                                break;
                            }
                        case ".json":
                            {
                                layer = new Txe3DTilesLayer(filePath);
                                break;
                            }
                        case ".lcad":
                            {
                                layer = new ImageryLayer(filePath);
                                break;
                            }
                        case ".lrc":
                        case ".lra":
                        case ".lrp":
                            {
                                var lt = Toolkit.GetLayerType(filePath);
                                switch (lt)
                                {
                                    case LayerType.Imagery:
                                        {
                                            layer = new ImageryLayer(filePath);
                                            break;
                                        }
                                    case LayerType.Terrain:
                                        {
                                            layer = new TerrainLayer(filePath);
                                            break;
                                        }
                                    case LayerType.Feature:
                                        {
                                            layer = new FeatureLayer(filePath);
                                            break;
                                        }
                                    default: break;
                                }
                                break;
                            }
                        case ".mbtiles":
                            {
                                layer = new FeatureLayer(filePath);
                                break;
                            }
                        // For any other extension no layer is added and previewId stays empty, but
                        // the legend below is still shown.
                        default: break;
                    }
                    if (layer != null)
                    {
                        globe.Scene.Layers.Add(layer);
                        //设置图层是否是历史瞬间
                        if (item.isMultitemporal)
                        {
                            // The historical flag is set through a control action called with
                            // true; cancelLayerPreview calls the same action with false.
                            VelviVio.Instance.RunLockAction(null, "GarneVex.BasePlugin.CtrlActions.OnHandleHistoricalImageLayersCtrlAction", true, layer);
                        }
                        previewId = layerid;
                        VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                        {
                            VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5122, true, new Dictionary<string, string>() { { "layerLabel", item.label } });
                        });
                    }

                    //获取图例图片
                    string legendImageUrl = item.legendImageUrl;
                    // Unlike the layer file, the legend has no cached-file check and is fetched on
                    // every preview. A failed fetch is only logged, and the widget is still given
                    // the path.
                    if (!string.IsNullOrEmpty(legendImageUrl))
                    {
                        //获取图例
                        string nameStr = Path.GetFileName(legendImageUrl);
                        string tempFilePath = Path.Combine(ConfigPath.OnlineMapDataDirPath, nameStr);
                        bool isSuccess = httpHelp.DownLoadFile(item.legendImageUrl, tempFilePath, "", 5000, 2000);
                        if (!isSuccess)
                        {
                            VelviVio.Instance.LogManager.Logger.Error("图例文件获取失败: " + nameStr);
                        }
                        //隐藏其他图例图片
                        VelviVio.Instance.RunLockAction(null, "GarneVex.BasePlugin.CtrlActions.OnHandLegendImageLayersCtrlAction", false);
                        //展示当前预览图层的图例
                        if (previewLegendImageWidget == null)
                        {
                            // The widget is created and raised on top once, then reused by later
                            // previews until cancelLayerPreview removes it.
                            previewLegendImageWidget = new ImageWidget();
                            formMain.GlobeControl.AddWidget(previewLegendImageWidget);
                            formMain.GlobeControl.RaiseWidgetToTop(previewLegendImageWidget);
                        }

                        VelviVio.Instance.RunLockAction(null, "GarneVex.BasePlugin.CtrlActions.OnHandLegendImageLayersCtrlAction", tempFilePath, previewLegendImageWidget);
                    }
                }
                else
                {
                    // A failed resource download adds no layer, sets no previewId and skips the
                    // legend.
                    VelviVio.Instance.LogManager.Logger.Error("图源获取失败: " + item.resourceUrl);
                }
            }
        }

        /// <summary>
        /// 取消图层预览
        /// </summary>
        public void cancelLayerPreview(string layerid)
        {
            // Rebuilds the same preview path that previewLayer used, so it finds only layers
            // loaded from the preview folder.
            ResourcesMapItem item = mapResources.Where(a => a.id.Equals(layerid)).FirstOrDefault();
            if (item != null)
            {
                Uri uri = new Uri(item.resourceUrl);
                string fileExtension = Path.GetExtension(uri.LocalPath);
                string filePath = Path.Combine(ConfigPath.OnlineMapDataDirPath, item.label + fileExtension);
                Layer layer = globe.GetLayerByPath(filePath);
                if (layer != null)
                {
                    // The layer leaves the scene and has its historical flag undone before Dispose
                    // is called.
                    globe.Scene.Layers.Remove(layer);
                    //修改历史瞬间状态属性
                    if (item.isMultitemporal)
                    {
                        VelviVio.Instance.RunLockAction(null, "GarneVex.BasePlugin.CtrlActions.OnHandleHistoricalImageLayersCtrlAction", false, layer);
                    }
                    layer.Dispose();
                    // previewId is cleared only when the layer was found; an id that matches
                    // nothing leaves it unchanged.
                    previewId = string.Empty;
                }
            }
            // The legend widget is removed whatever the id, and the control action called with
            // true shows the other legends again.
            if (previewLegendImageWidget != null)
            {
                formMain.GlobeControl.removeWidget(previewLegendImageWidget);
                previewLegendImageWidget = null;
                //重新设置图例文件
                VelviVio.Instance.RunLockAction(null, "GarneVex.BasePlugin.CtrlActions.OnHandLegendImageLayersCtrlAction", true);
            }
        }

        /// <summary>
        /// 选择地图
        /// </summary>
        public void selectLayer(string layerid)
        {
            // Only records the selection with its label as running data. It changes nothing in the
            // scene, and unknown ids are ignored.
            ResourcesMapItem layerItem = mapResources.Where(a => a.id.Equals(layerid)).FirstOrDefault();
            if (layerItem != null)
            {
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5116, true, new Dictionary<string, string>() { { "layerLabel", layerItem.label } });
                });
            }
        }
    }
}
