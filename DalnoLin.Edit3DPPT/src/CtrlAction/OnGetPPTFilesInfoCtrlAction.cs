/*
 * Prepares the page data for packaging and zips the PPT assets. RunAction resolves each page
 * layer's name to a path and maps online map layers to a file in the GIS data folder. It copies
 * the ID of a matching globe layer or terrain into the LayerInfo and saves the page list. It then
 * treats the argument as a temporary folder path for ZipPPTFiles, which zips the configuration
 * file, thumbnail folders and ppt assets into pptFile.zip. The returned dictionary holds a pptFile
 * entry only when that zip exists, and null is returned when there are no pages.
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
    [ActionAttr("获取PPT页面打包文件信息", "获取PPT页面打包文件信息")]
    public class OnGetPPTFilesInfoCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 命令执行过程
        /// </summary>
        public override void Run(params Object[] data)
        {
        }

        public override object RunAction(object obj)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            if (PageDataHandle.PageAttrInfosList == null ? true : PageDataHandle.PageAttrInfosList.Count == 0)
            {
                return null;
            }
            foreach (var info in PageDataHandle.PageAttrInfosList)
            {
                if (info.Layers == null)
                {
                    continue;
                }
                foreach (var layerInfo in info.Layers)
                {
                    // LayerName is taken as relative to the current work directory.
                    string fullPath = PathWrap.GetFullPathName(PageDataHandle.CurWorkPathDir, layerInfo.LayerName);
                    // For an online map layer, the path is replaced by the first top-level file in
                    // ConfigPath.GISDataFilePath whose full path contains the name part before the
                    // first hyphen. For road-2 the search text is road, which a file named roads.x
                    // also contains. If nothing matches, the resolved path is kept.
                    if (fullPath.Contains("Resources\\GisLayer".ToLower()) || fullPath.Contains("Resources\\GisLayer") || fullPath.Contains("资源文件\\在线地图"))
                    {
                        string name = System.IO.Path.GetFileNameWithoutExtension(fullPath);
                        string path = ConfigPath.GISDataFilePath;
                        var filePath = Directory.GetFiles(path);
                        if (name.Contains('-'))
                        {
                            name = name.Split('-')[0];
                        }
                        for (int i = 0; i < filePath.Length; i++)
                        {
                            string path1 = filePath[i];
                            if (path1.Contains(name))
                            {
                                if (File.Exists(path1))
                                {
                                    fullPath = path1;
                                    break;
                                }
                            }
                        }
                    }


                    // Layers are matched by exact, case-sensitive equality of Name with the path.
                    // The terrain loop runs afterwards, so a terrain with the same name overrides
                    // an ID set from a layer, and with no match the ID is left as it was.
                    for (int i = 0; i < Globe.Globe.Layers.Count; i++)
                    {
                        GeoScene.Globe.GSOLayer gSOLayer = Globe.Globe.Layers[i];
                        if (fullPath.Equals(gSOLayer.Name))
                        {
                            layerInfo.Id = gSOLayer.ID;
                            break;
                        }
                    }
                    //地形数据
                    for (int i = 0; i < Globe.Globe.Terrains.Count; i++)
                    {
                        GeoScene.Globe.GSOTerrain gSOTerrain = Globe.Globe.Terrains[i];
                        if (fullPath.Equals(gSOTerrain.Name))
                        {
                            layerInfo.Id = gSOTerrain.ID;
                            break;
                        }
                    }
                }

            }
            //存储
            PageDataHandle.SavePageAttrInfos();

            // IDs are saved before obj is read, so a null argument throws here after the page file
            // has already been updated.
            string tempDirPath = obj.ToString();

            ZipPPTFiles(dict, tempDirPath);

            return dict;
        }


        /// <summary>
        /// Each entry is added only if its folder or file exists. The ppt subfolders get WritePath
        /// ppt, and the single ppt files get ppt\ plus their file name.
        /// </summary>
        private void ZipPPTFiles(Dictionary<string, string> dict, string tempDirPath)
        {
            ZipHelper zipHelper = new ZipHelper();
            List<_FileInfo> _FileInfos = new List<_FileInfo>();

            #region 配置文件
            // The page configuration file is given its bare file name as WritePath, while the
            // thumbnailsImg and baseImg folders set no WritePath.
            _FileInfos.Add(new _FileInfo() { FullPath = PageDataHandle.PagesAttrPath, WritePath = Path.GetFileName(PageDataHandle.PagesAttrPath), FileType = FileType.File });
            //列表模式缩略图文件夹
            if (Directory.Exists(Path.Combine(PageDataHandle.CurWorkPathDir, "thumbnailsImg")))
            {
                _FileInfos.Add(new _FileInfo() { FullPath = Path.Combine(PageDataHandle.CurWorkPathDir, "thumbnailsImg"), FileType = FileType.Dir });
            }
            //矢量缩略图文件夹
            if (Directory.Exists(Path.Combine(PageDataHandle.CurWorkPathDir, "baseImg")))
            {
                _FileInfos.Add(new _FileInfo() { FullPath = Path.Combine(PageDataHandle.CurWorkPathDir, "baseImg"), FileType = FileType.Dir });
            }

            //PPT-IMG
            if (Directory.Exists(Path.Combine(PageDataHandle.CurWorkPathDir, "ppt", "img")))
            {
                _FileInfos.Add(new _FileInfo() { FullPath = Path.Combine(PageDataHandle.CurWorkPathDir, "ppt", "img"), WritePath = "ppt", FileType = FileType.Dir });
            }

            //PPT-音频
            if (Directory.Exists(Path.Combine(PageDataHandle.CurWorkPathDir, "ppt", "mp3")))
            {
                _FileInfos.Add(new _FileInfo() { FullPath = Path.Combine(PageDataHandle.CurWorkPathDir, "ppt", "mp3"), WritePath = "ppt", FileType = FileType.Dir });
            }

            //PPT-视频
            if (Directory.Exists(Path.Combine(PageDataHandle.CurWorkPathDir, "ppt", "static")))
            {
                _FileInfos.Add(new _FileInfo() { FullPath = Path.Combine(PageDataHandle.CurWorkPathDir, "ppt", "static"), WritePath = "ppt", FileType = FileType.Dir });
            }

            //PPT-Web
            if (Directory.Exists(Path.Combine(PageDataHandle.CurWorkPathDir, "ppt", "WEB-INF")))
            {
                _FileInfos.Add(new _FileInfo() { FullPath = Path.Combine(PageDataHandle.CurWorkPathDir, "ppt", "WEB-INF"), WritePath = "ppt", FileType = FileType.Dir });
            }
            //PPT-favicon.ico
            if (File.Exists(Path.Combine(PageDataHandle.CurWorkPathDir, "ppt", "favicon.ico")))
            {
                _FileInfos.Add(new _FileInfo() { FullPath = Path.Combine(PageDataHandle.CurWorkPathDir, "ppt", "favicon.ico"), WritePath = "ppt\\favicon.ico", FileType = FileType.File });
            }
            //PPT-index.html
            if (File.Exists(Path.Combine(PageDataHandle.CurWorkPathDir, "ppt", "index.html")))
            {
                _FileInfos.Add(new _FileInfo() { FullPath = Path.Combine(PageDataHandle.CurWorkPathDir, "ppt", "index.html"), WritePath = "ppt\\index.html", FileType = FileType.File });
            }
            //PPT-pptversion.txt
            if (File.Exists(Path.Combine(PageDataHandle.CurWorkPathDir, "ppt", "pptversion.txt")))
            {
                _FileInfos.Add(new _FileInfo() { FullPath = Path.Combine(PageDataHandle.CurWorkPathDir, "ppt", "pptversion.txt"), WritePath = "ppt\\pptversion.txt", FileType = FileType.File });
            }

            // Wait blocks until the zip task ends, so the existence check below sees the finished
            // archive. A failure in the task surfaces here as an AggregateException and reaches
            // the caller, since nothing here catches it.
            zipHelper.ZipFile(_FileInfos, Path.Combine(tempDirPath, "pptFile.zip"), "").Wait();
            if (File.Exists(Path.Combine(tempDirPath, "pptFile.zip")))
            {
                dict.Add("pptFile", Path.Combine(tempDirPath, "pptFile.zip"));
            }
            #endregion


        }
    }
}
