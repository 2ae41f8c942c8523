/*
 * Builds a map from each video file used by the presentation's pages to its full path, keyed by
 * file name without extension. RunAction checks that PageDataHandle.PageAttrInfosList has pages,
 * then GetVideoFilesInfo walks PageDataHandle.PageInfoJsDatas. The emptiness check and the video
 * scan read two different static members of PageDataHandle. For each page it parses the layout
 * JSON and deserializes its layoutItems. It keeps VideoPlayerComp components whose source
 * resolves, under the workspace's ppt folder, to a file that exists. Run does nothing, so only
 * RunAction yields a result.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Edit3DPPT.Classes;

namespace DalnoLin.Edit3DPPT.CtrlAction
{
    [ActionAttr("获取PPT视频文件信息", "获取PPT页面视频文件信息")]
    public class OnGetPPTMP4FilesInfoCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 命令执行过程
        /// </summary>
        public override void Run(params Object[] data)
        {
        }

        /// <summary>
        /// The argument is not read; the result is the filled dictionary, or null when there are no
        /// pages.
        /// </summary>
        public override object RunAction(object obj)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // No pages gives null, not an empty dictionary.
            if (PageDataHandle.PageAttrInfosList == null ? true : PageDataHandle.PageAttrInfosList.Count == 0)
            {
                return null;
            }
            GetVideoFilesInfo(dict);
            return dict;
        }

        /// <summary>
        /// Public and additive: it only adds keys not already present, so a caller may pass a
        /// dictionary that already holds entries, and those entries win.
        /// </summary>
        public void GetVideoFilesInfo(Dictionary<string, string> dict)
        {
            try
            {
                // Any parse or null-member failure is caught and logged, leaving dict with the
                // videos found so far.
                foreach (PagesItem item in PageDataHandle.PageInfoJsDatas.pages)
                {
                    JObject layout = JObject.Parse(item.data.payload.pageMetadata.layout);

                    if (layout != null)
                    {
                        JToken layoutItemsToken = layout["layoutItems"];
                        // layoutItems is turned back into text so JsonHelp can bind it to the
                        // LayoutItemsItem model.
                        string layoutItemsJson = layoutItemsToken.ToString();

                        if (string.IsNullOrEmpty(layoutItemsJson))
                        {
                            // An empty layoutItems skips only this page.
                            continue;
                        }
                        List<LayoutItemsItem> infos = JsonHelp.JsonToObject<List<LayoutItemsItem>>(layoutItemsJson);
                        foreach (var item1 in infos)
                        {
                            // The match is exact and case-sensitive, and every other component
                            // type is ignored.
                            if (item1.component.name.Equals("VideoPlayerComp"))
                            {
                                if (item1.component.compConfigData != null)
                                {

                                    // The workspace folder is the work file's folder plus its name
                                    // without extension, so work file demo.ext in folder proj
                                    // gives proj\demo, and the videos resolve under proj\demo\ppt.
                                    string workspaceDir =
                                    Path.Combine(Path.GetDirectoryName(PageDataHandle.CurWorkPath), Path.GetFileNameWithoutExtension(PageDataHandle.CurWorkPath));
                                    string pptDir = Path.Combine(workspaceDir, "ppt");
                                    string videoPath = string.Empty;


                                    // Video sources are resolved against the workspace's ppt
                                    // folder.
                                    videoPath = PathWrap.GetFullPathName(pptDir, item1.component.compConfigData.sourcesSrc);

                                    if (File.Exists(videoPath))
                                    {
                                        // Keyed by file name without extension, so two videos with
                                        // the same name in different folders keep only the first.
                                        if (!dict.ContainsKey(Path.GetFileNameWithoutExtension(videoPath)))//同名的视频
                                        {

                                            FileInfo fileInfo = new FileInfo(videoPath);

                                            // Files of 200 MB (209,715,200 bytes) or more only
                                            // raise a warning; they are still listed.
                                            if (fileInfo.Length >= 200 * 1024 * 1024)
                                            {
                                                // The warning is written once for each large video
                                                // found, not once per scan.
                                                Core.GarneVex.Instance.MainForm.Output($"演示汇报含有大视频文件，影响项目包打开速度，建议调整后再进行打包！", InfoType.WARN);
                                            }

                                            // The value stored is the resolved absolute path, not
                                            // the relative sourcesSrc.
                                            dict.Add(Path.GetFileNameWithoutExtension(videoPath), videoPath);
                                        }


                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }

        }
    }
}
