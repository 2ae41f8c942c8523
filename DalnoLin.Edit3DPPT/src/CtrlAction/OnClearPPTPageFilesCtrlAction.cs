/*
 * Deletes the files in the img, mp4 and mp3 folders under the current work directory's ppt folder
 * that no page layout refers to. GetFilesInfo walks each page's layout JSON and gathers the full
 * paths of existing media, poster, image and button image files into a list, and RunAction then
 * deletes every folder file whose path is not in that list. The two methods share pptDirPath,
 * which RunAction must set before GetFilesInfo runs. They also share filesInfoFailed, which blocks
 * all deletion when collection threw. The result is null when there are no pages or collection
 * failed, otherwise true.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Edit3DPPT.Classes;

namespace DalnoLin.Edit3DPPT.CtrlAction
{
    [ActionAttr("获取PPT视频文件信息", "获取PPT页面视频文件信息")]
    public class OnClearPPTPageFilesCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Both paths are rebuilt from PageDataHandle.CurWorkPath on every RunAction call, and
        /// GetFilesInfo resolves layout paths against pptDirPath.
        /// </summary>
        private string curWorkPathDir = string.Empty;
        private string pptDirPath = string.Empty;
        private bool filesInfoFailed = false;
        /// <summary>
        /// 命令执行过程
        /// </summary>
        public override void Run(params Object[] data)
        {
        }

        public override object RunAction(object obj)
        {
            // For a work path C:\work\demo.prj, the work directory is C:\work\demo and pptDirPath
            // becomes C:\work\demo\ppt.
            curWorkPathDir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(PageDataHandle.CurWorkPath), System.IO.Path.GetFileNameWithoutExtension(PageDataHandle.CurWorkPath));
            pptDirPath = System.IO.Path.Combine(curWorkPathDir, "ppt");
            List<string> dict = new List<string>();
            // With no pages, the method returns before any folder is listed, so nothing is
            // deleted.
            if (PageDataHandle.PageAttrInfosList == null ? true : PageDataHandle.PageAttrInfosList.Count == 0)
            {
                return null;
            }
            GetFilesInfo(dict);
            if (filesInfoFailed)
            {
                return null;
            }
            //清理图片
            
            string[]filepaths= Directory.GetFiles(System.IO.Path.Combine(pptDirPath, "img"));
            // Directory.GetFiles lists only top-level files and throws if the folder is missing.
            // The match is an exact, case-sensitive string comparison, so a file is kept only when
            // its path string equals one built by PathWrap.GetFullPathName.
            for (int i = 0; i < filepaths.Length; i++)
            {
                string path1 = filepaths[i];
                var items = dict.Where(a => a.Equals(path1));
                if(items==null ||items.Count()==0)
                {
                    File.Delete(path1);
                }
                
            }

            // The mp4 and mp3 folders are cleaned the same way after img, so an exception here
            // leaves the img deletions already done.
            string[] filepaths1 = Directory.GetFiles(System.IO.Path.Combine(pptDirPath, "mp4"));
            for (int i = 0; i < filepaths1.Length; i++)
            {
                string path1 = filepaths1[i];
                var items = dict.Where(a => a.Equals(path1));
                if (items == null || items.Count() == 0)
                {
                    File.Delete(path1);
                }

            }

            string[] filepaths2 = Directory.GetFiles(System.IO.Path.Combine(pptDirPath, "mp3"));
            for (int i = 0; i < filepaths2.Length; i++)
            {
                string path1 = filepaths2[i];
                var items = dict.Where(a => a.Equals(path1));
                if (items == null || items.Count() == 0)
                {
                    File.Delete(path1);
                }

            }
            return true;
        }

        public void GetFilesInfo(List<string> dict)
        {
            // Reset so that a failure from an earlier call does not block this one.
            filesInfoFailed = false;
            try
            {
                // If a page throws while parsing, collection stops and RunAction deletes nothing.
                foreach (PagesItem item in PageDataHandle.PageInfoJsDatas.pages)
                {
                    // The layout is itself a JSON string inside the page metadata and is parsed
                    // separately for each page.
                    JObject layout = JObject.Parse(item.data.payload.pageMetadata.layout);

                    if (layout != null)
                    {
                        // A layout without a layoutItems key gives a null token, and the ToString
                        // call then throws, which the catch records as a failed collection.
                        JToken layoutItemsToken = layout["layoutItems"];
                        string layoutItemsJson = layoutItemsToken.ToString();

                        if (string.IsNullOrEmpty(layoutItemsJson))
                        {
                            // An empty layoutItems skips only this page.
                            continue;
                        }
                        List<LayoutItemsItem> infos = JsonHelp.JsonToObject<List<LayoutItemsItem>>(layoutItemsJson);
                        foreach (var item1 in infos)
                        {
                            // Video and audio players keep both a media source and a poster image.
                            // Each path is listed only when its file exists, so a referenced but
                            // missing file is simply absent from the list.
                            if (item1.component.name.Equals("VideoPlayerComp") || item1.component.name.Equals("AudioPlayerComp"))
                            {
                                if (item1.component.compConfigData != null)
                                {

                                    string mediaPath = string.Empty;
                                    mediaPath = PathWrap.GetFullPathName(pptDirPath, item1.component.compConfigData.sourcesSrc);
                                    if (File.Exists(mediaPath))
                                    {
                                        dict.Add(mediaPath);

                                    }
                                    string posterRelativePath = string.Empty;
                                    posterRelativePath = PathWrap.GetFullPathName(pptDirPath, item1.component.compConfigData.posterRelativePath);
                                    if (!string.IsNullOrEmpty(posterRelativePath))
                                    {
                                        if (File.Exists(posterRelativePath))
                                        {
                                            dict.Add(posterRelativePath);

                                        }
                                    }
                                }
                            }
                            // Image components reference one file through relativePath, and custom
                            // buttons reference one through imageRelativePath; each name check is
                            // a separate if, and a name equals at most one of them.
                            if (item1.component.name.Equals("ImageComp"))
                            {
                                if (item1.component.compConfigData != null)
                                {

                                    string relativePath = string.Empty;


                                    relativePath = PathWrap.GetFullPathName(pptDirPath, item1.component.compConfigData.relativePath);

                                    if (File.Exists(relativePath))
                                    {
                                        dict.Add(relativePath);

                                    }

                                }
                            }
                            if (item1.component.name.Equals("CustomButtonComp"))
                            {
                                if (item1.component.compConfigData != null)
                                {
                                     string imageRelativePath= string.Empty;
                                    imageRelativePath = PathWrap.GetFullPathName(pptDirPath, item1.component.compConfigData.imageRelativePath);

                                    if (File.Exists(imageRelativePath))
                                    {
                                        dict.Add(imageRelativePath);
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
                // Setting the flag makes RunAction return null before any Directory.GetFiles call,
                // so a partly built list never drives deletion.
                filesInfoFailed = true;
            }


        }
       
    }
}
