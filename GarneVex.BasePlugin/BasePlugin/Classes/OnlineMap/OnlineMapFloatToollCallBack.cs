/*
 * Connects a web-page floating toolbar with the 3D scene so that online basemap files can be
 * switched on and off per project. The resource list is sent to the page, and the public trigger
 * methods act on its requests: expanding the tool, opening more maps, or toggling one resource.
 * Toggling on downloads the resource into the project's "在线底图" folder and adds it as a layer.
 * Toggling off removes the layer and deletes the file. Layer-tree add and remove handlers report
 * matching layers back through SetLayerShow, so the page's switches follow changes made outside
 * the toolbar.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.CommonTools.Http;
using DalnoLin.Controls;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Http;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using MessageArgs = GarneVex.Controls.MessageArgs;


namespace GarneVex.BasePlugin.Classes.OnlineMap
{
    public class OnlineMapFloatToollCallBack
    {

        /// <summary>
        /// Shared resource list; it may be null, and the tree handlers change each item's show flag
        /// here.
        /// </summary>
        OnlineMapFloatToollResource floatToollResource;
        /// <summary>
        /// Resolved through the singleton on every access rather than cached.
        /// </summary>
        private IFormMain Main => VelviVio.Instance.MainForm;
        private TxSceneControl Globe => VelviVio.Instance.MainForm.GlobeControl;

        /// <summary>
        /// Page host; it is cast to Widget to show or hide the toolbar, and its Browser must be
        /// initialized before any script is run.
        /// </summary>
        TxWebView webView = null;
        /// <summary>
        /// 构造函数（将浮动工具栏C#与Js进行交互）
        /// </summary>
        /// <param name="webView"></param>
        public OnlineMapFloatToollCallBack(OnlineMapFloatToollResource floatToollResource, TxWebView webView)
        {
            // Used only by triggerSetImageryShow to download resource files.
            httpHelp = new GarneVex.CommonTools.Http.HttpHelp();
            this.floatToollResource = floatToollResource;
            this.webView = webView;
            // Project open and close show or hide the toolbar; the tree events keep the page in
            // step with layers added or removed by other means.
            Main.WorkSpaceMgr.AfterCloseProject += WorkSpaceMgr_AfterCloseProject;
            Main.WorkSpaceMgr.AfterOpenProject += WorkSpaceMgr_AfterOpenProject;
            Main.TreeView.AfterAddLayerTxNodeEvent += TreeView_AfterAddLayerTxNodeEvent;
            Main.TreeView.AfterRemoveLayerTxNodeEvent += TreeView_AfterRemoveLayerTxNodeEvent;
        }

        private void WorkSpaceMgr_AfterOpenProject(object sender, Core.Interface.WorkSpace.AfterOpenProjectArgs e)
        {
            (this.webView as Widget).Show = true;
        }

        private void WorkSpaceMgr_AfterCloseProject(object sender, EventArgs e)
        {
            (this.webView as Widget).Show = false;
            // On close, every resource is reported hidden so no switch stays on for a project that
            // is no longer loaded.
            // No resource list when neither the local floatMapResource.json nor the download gave one.
            foreach (var item in floatToollResource?.resources ?? new List<FloatToolResourcesItem>())
            {
                SetLayerShow(false, item.id);
            }
        }

        private void TreeView_AfterRemoveLayerTxNodeEvent(object sender, Core.Interface.Control.TreeView.LayerNodeArgs e)
        {
            // Without a project path there is no basemap folder to match layers against.
            if (string.IsNullOrEmpty(Main.WorkSpaceMgr.WorkPath)) return;
            // Nothing can be reported to a page that has not finished loading.
            if (webView?.Browser.IsBrowserInitialized != true)
            {
                return;
            }

            string projFileNameWithOutExt;
            // The folder sits beside the project file and is named after it, e.g. WorkPath
            // D:\p\site.prj gives D:\p\site\在线底图, the same scheme GetOnlineMapLocalPath uses.
            projFileNameWithOutExt = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Main.WorkSpaceMgr.WorkPath),
                System.IO.Path.GetFileNameWithoutExtension(Main.WorkSpaceMgr.WorkPath));

            string imageryFilePath = System.IO.Path.Combine(projFileNameWithOutExt, "在线底图");
            if (e.Node != null && e.Node.TxLayer != null && floatToollResource != null)
            {


                // Only layers loaded from the basemap folder can belong to a toolbar resource.
                if (e.Node.TxLayer.Url.StartsWith(imageryFilePath))
                {
                    foreach (FloatToolResourcesItem floatToollResourcesItem in floatToollResource?.resources)
                    {
                        if (floatToollResourcesItem != null)
                        {
                            // resourceUrl must be an absolute URI, or the Uri constructor throws.
                            Uri uri = new Uri(floatToollResourcesItem.resourceUrl);
                            string fileName = System.IO.Path.GetFileName(uri.LocalPath);

                            // Substring match on the file name; the first matching resource ends
                            // the loop whether or not its file exists.
                            if (e.Node.TxLayer.Url.Contains(fileName))
                            {
                                string exitFilePath = System.IO.Path.Combine(imageryFilePath, fileName);
                                // The flag and the page change only while the downloaded file is
                                // still in the folder.
                                if (System.IO.File.Exists(exitFilePath))
                                {
                                    floatToollResourcesItem.show = false;
                                    this.SetLayerShow(false, floatToollResourcesItem.id);
                                }
                                break;
                            }
                        }


                    }
                }
            }


        }

        /// <summary>
        /// Mirror of the remove handler that marks the resource shown; SetLayerShow itself skips
        /// the page call if the browser is not ready.
        /// </summary>
        private void TreeView_AfterAddLayerTxNodeEvent(object sender, Core.Interface.Control.TreeView.LayerNodeArgs e)
        {
            if (string.IsNullOrEmpty(Main.WorkSpaceMgr.WorkPath)) return;
            string projFileNameWithOutExt;
            projFileNameWithOutExt = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Main.WorkSpaceMgr.WorkPath),
                System.IO.Path.GetFileNameWithoutExtension(Main.WorkSpaceMgr.WorkPath));

            string imageryFilePath = System.IO.Path.Combine(projFileNameWithOutExt, "在线底图");
            if (e.Node != null && e.Node.TxLayer != null && floatToollResource != null)
            {


                if (e.Node.TxLayer.Url.StartsWith(imageryFilePath))
                {
                    foreach (FloatToolResourcesItem floatToollResourcesItem in floatToollResource?.resources)
                    {
                        if (floatToollResourcesItem != null)
                        {
                            Uri uri = new Uri(floatToollResourcesItem.resourceUrl);
                            string fileName = System.IO.Path.GetFileName(uri.LocalPath);

                            if (e.Node.TxLayer.Url.Contains(fileName))
                            {
                                string exitFilePath = System.IO.Path.Combine(imageryFilePath, fileName);
                                if (System.IO.File.Exists(exitFilePath))
                                {
                                    floatToollResourcesItem.show = true;
                                    this.SetLayerShow(true, floatToollResourcesItem.id);
                                }
                                break;
                            }
                        }


                    }
                }
            }
        }

        /// <summary>
        /// Without a resource list the page is never initialized.
        /// </summary>
        public void triggerInit()
        {
            if (this.floatToollResource != null)
            {
                if (webView?.Browser.IsBrowserInitialized == true)
                {
                    string jsonStr = JsonHelp.ObjectToJson(floatToollResource);
                    // The JSON is passed as an escaped string literal, so the page receives it as a
                    // string.
                    webView?.ExecuteJavaScriptAsync($"initData({JsonHelp.ObjectToJson(jsonStr)})");
                }
                else
                {
                    // When the page is not ready yet, the send waits for BrowserInitialized, and
                    // the flag is checked again inside the handler.
                    webView.Browser.BrowserInitialized += (s, args) =>
                    {
                        if (webView.Browser.IsBrowserInitialized)
                        {
                            string jsonStr = JsonHelp.ObjectToJson(floatToollResource);
                            webView?.ExecuteJavaScriptAsync($"initData({JsonHelp.ObjectToJson(jsonStr)})");
                        }
                    };
                }
            }
        }

        /// <summary>
        /// 打开遥感地图工具拓展工具
        /// </summary>
        /// <param name="expand"></param>
        public void triggerExpandTool(bool expand)
        {
            if (expand)
            {
                Main.BeginInvokeTask(() =>
                {
                    // The check uses the main form's proxy settings, so it runs as a task rather
                    // than on the caller's thread.
                    bool hasNet = InternetChecker.HasInternet(VelviVio.Instance.MainForm.ProxyInfo);
                    if (!hasNet)
                    {
                        var arg = MessageArgs.GetYes(Globe, "网络连接不可用", "“在线图源“  需要连接互联网才能加载地图数据。\r\n请检查您的设备网络设置后重试。", MessageBoxIcon.Information, "知道了");
                        XtraMessageBox.Show(arg);
                    }
                    else
                    {
                        webView?.ExecuteJavaScriptAsync($"setSecondFloatTool('true')");
                    }
                });

                // 打开遥感地图工具埋点

                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    // This usage record sits outside the task, so it is written on every expand
                    // request even when the network check then fails.
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL((int)BuriedPointUiID.UI_FloatTool_OnlineMapResource, true);
                });


            }
            else
            {
                // Collapsing needs no network, so the page is told directly.
                webView?.ExecuteJavaScriptAsync($"setSecondFloatTool('false')");
            }
        }

        GarneVex.CommonTools.Http.HttpHelp httpHelp = null;
        /// <summary>
        /// 切换遥感地图的可见性
        /// </summary>
        /// <param name="visible"></param>
        public void triggerSetImageryShow(bool visible, string layerId)
        {
            // The work is queued through BeginInvokeTask, so the download and layer changes happen
            // after this method returns.
            Main?.BeginInvokeTask(() =>
            {
                // First resource with the given id; a missing list or id makes the call do
                // nothing.
                var prjItem = floatToollResource.resources?.Where((a) => a.id == layerId)?.FirstOrDefault();
                if (prjItem != null)
                {
                    string localFilePath = GetOnlineMapLocalPath(prjItem);

                    if (visible)
                    {
                        // A layer already loaded from this path is left as is and not downloaded
                        // again.
                        if (Globe.IsLayerExist(localFilePath))
                        {
                            return;
                        }
                        // If the download fails nothing is added and the page is not told.
                        if (httpHelp.DownLoadFile(prjItem.resourceUrl, localFilePath, "", 5000, 2000))
                        {
                            // The add handler is detached around AddData so the page is not sent a
                            // setImageryShow for a change it requested itself; it is attached
                            // again afterwards.
                            Main.TreeView.AfterAddLayerTxNodeEvent -= TreeView_AfterAddLayerTxNodeEvent;
                            var addNode = this.Globe.AddData(localFilePath);

                            // Marks the new layer as an online map held in the project.
                            if (addNode != null)
                                (addNode as TxLayerBase).IsOnlineMapInPrj = true;

                            Main.TreeView.AfterAddLayerTxNodeEvent += TreeView_AfterAddLayerTxNodeEvent;
                        }

                    }
                    else
                    {
                        // Without the local file there is nothing to remove, even if a layer with
                        // that path is loaded.
                        if (System.IO.File.Exists(localFilePath))
                        {
                            // The remove handler is detached for the same reason as in the add
                            // branch; the layer node is removed before the file is deleted.
                            Main.TreeView.AfterRemoveLayerTxNodeEvent -= TreeView_AfterRemoveLayerTxNodeEvent;
                            DalnoLin.Scene.Layer layer = Globe.GetLayerByPath(localFilePath);
                            layer?.GetNode()?.Remove();

                            System.IO.File.Delete(localFilePath);
                            Main.TreeView.AfterRemoveLayerTxNodeEvent += TreeView_AfterRemoveLayerTxNodeEvent;
                        }
                    }


                }
            });
        }

        /// <summary>
        /// 打开更多遥感地图
        /// </summary>
        public void triggerOpenMoreImgery(string actionKey)
        {
            Main?.BeginInvokeTask(() =>
            {
                // Each key runs a named control action; any other key does nothing.
                switch (actionKey)
                {
                    case "moreMap":
                        VelviVio.Instance.RunLockAction(null, "GarneVex.BasePlugin.CtrlActions.OnOpenOnlineMapResourceCtrlAction", null);
                        break;
                    case "moreTopicMap":
                        VelviVio.Instance.RunLockAction(null, "GarneVex.BasePlugin.CtrlActions.OnOpenSpecialMapResourceCtrlAction", null);
                        break;
                }
            });
        }
        internal void SetLayerShow(bool show, string layerId)
        {
            if (webView?.Browser.IsBrowserInitialized == true)
            {
                // show.ToString() gives "True" or "False", and the id is JSON-encoded so quotes in
                // it are escaped; a null id is sent as an empty string.
                webView?.ExecuteJavaScriptAsync($"setImageryShow('{show.ToString()}',{JsonHelp.ObjectToJson(layerId ?? string.Empty)})");
            }
        }

        /// <summary>
        ///  从在线图源获取URL本地路径
        /// </summary>
        /// <param name="floatItem"></param>
        /// <returns></returns>
        private string GetOnlineMapLocalPath(FloatToolResourcesItem floatItem)
        {
            // Creates the project and basemap folders if they are missing, so the download always
            // has a destination; the tree handlers use the same path scheme to recognize these
            // files.
            string projFileNameWithOutExt =
                 System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Main.WorkSpaceMgr.WorkPath),
            System.IO.Path.GetFileNameWithoutExtension(Main.WorkSpaceMgr.WorkPath));

            if (!System.IO.Directory.Exists(projFileNameWithOutExt))
            {
                System.IO.Directory.CreateDirectory(projFileNameWithOutExt);
            }

            string imageryFilePath = System.IO.Path.Combine(projFileNameWithOutExt, "在线底图");
            if (!System.IO.Directory.Exists(imageryFilePath))
            {
                System.IO.Directory.CreateDirectory(imageryFilePath);
            }

            // The file name comes from the URL path alone, so two resources whose URLs end in the
            // same name share one local file.
            Uri uri = new Uri(floatItem.resourceUrl);
            string fileName = System.IO.Path.GetFileName(uri.LocalPath);

            string dest = System.IO.Path.Combine(imageryFilePath, fileName);

            return dest;
        }


    }
}
