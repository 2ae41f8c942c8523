/*
 * Writes a PagesCol.js page list for packaging, with each page layer's name rewritten relative to
 * the package folder. RunAction reads LayersConfig and Path from the argument by reflection and
 * clones every page so the shared list is not altered. It then adds the favorites into the layer
 * folder and walks the layer tree, where UpdatePagesByLayers calls UpdatePageLayerInfo for each
 * non-folder layer to remap matching LayerInfo names. Pages are then renumbered from 1 and written
 * out. saveTpzPath is assigned in RunAction and read by UpdatePageLayerInfo, so it must be set
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;

namespace DalnoLin.Edit3DPPT.CtrlAction
{
    [ActionAttr("获取PPT页面打包文件信息", "获取PPT页面打包文件信息")]
    public class OnFiliingPPTFilesInfoCtrlAction : _CtrlAction
    {
        private string saveTpzPath = string.Empty;

        /// <summary>
        /// 命令执行过程
        /// </summary>
        public override void Run(params Object[] data)
        {
        }

        public override object RunAction(object obj)
        {
            try
            {
                // A null argument, or one lacking either property, throws here and the catch
                // returns false; an empty page list returns true without writing a file.
                Type type = obj.GetType();
                System.Reflection.PropertyInfo layersConfigInfo = type.GetProperty("LayersConfig");
                System.Reflection.PropertyInfo tpzPathInfo = type.GetProperty("Path");
                GlobeLayers globeLayers = layersConfigInfo.GetValue(obj) as GlobeLayers;
                saveTpzPath = (string)tpzPathInfo.GetValue(obj);
                if (Edit3DPPT.Classes.PageDataHandle.PageAttrInfosList == null ? true : Edit3DPPT.Classes.PageDataHandle.PageAttrInfosList.Count == 0)
                {
                    return true;
                }
                //首先克隆一次备份，防止对源数据造成影响
                 List<PageInfo>  filingPageInfos = new List<PageInfo>();
                foreach (var item in Edit3DPPT.Classes.PageDataHandle.PageAttrInfosList)
                {
                    filingPageInfos.Add(item.Clone() as PageInfo);
                }
                //为了防止图层路径过多层次嵌套
                globeLayers.LayerFolder.GlobeLayers.Add(globeLayers.Favorites);
                //重新整理ppt页面的layerInfos配置
                 UpdatePagesByLayers(globeLayers.LayerFolder.GlobeLayers, filingPageInfos);
                //重新设置Pages的Index
                for (int i = 0; i < filingPageInfos.Count; i++)
                {
                    // Indices follow list order, so n pages get 1 to n whatever they held before.
                    filingPageInfos[i].Index = i + 1;
                }

                // The file lands in saveTpzPath under a folder named after the real work path
                // without its extension, for example Path\demo\PagesCol.js.
                JsonHelp.Writejson(filingPageInfos, System.IO.Path.Combine(saveTpzPath, System.IO.Path.GetFileNameWithoutExtension(this.Main.WorkSpaceMgr.RealWorkPath), "PagesCol.js"));
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
                return false;
            }
            return true;
        }

        private void UpdatePagesByLayers(List<GlobeLayer> globeLayers, List<PageInfo> filingPageInfos)
        {
            // The map from layer name to LayerInfo list is rebuilt on each recursive call from the
            // current names, so layers renamed earlier are keyed by their new name in deeper
            // folders. Equal names across pages share one entry, and ToDictionary throws on a null
            // name.
            var dictLayerInfo = (from n in filingPageInfos.SelectMany(a => a.Layers)
                                 group n by n.LayerName into o
                                 select new { LayerName = o.Key, List = o.ToList() }
                                       ).ToDictionary(a => a.LayerName, a => a.List);
            foreach (var item in globeLayers)
            {
                if (item is LayerFolder)
                {
                    UpdatePagesByLayers((item as LayerFolder).GlobeLayers, filingPageInfos);
                }
                else
                {
                    UpdatePageLayerInfo(dictLayerInfo, item);
                }
            }
        }

        private void UpdatePageLayerInfo(Dictionary<string, List<LayerInfo>> layers, GlobeLayer globeLayer)
        {
            // oldFile is the layer handle name relative to the work directory, the form looked up
            // in the dictionary. newFile is the data path resolved under saveTpzPath and made
            // relative to the package's work folder.
            string oldFile = PathWrap.GetRelativePath(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Main.WorkSpaceMgr.WorkPath), System.IO.Path.GetFileNameWithoutExtension(Main.WorkSpaceMgr.WorkPath)), globeLayer.LayerHandle.Name);
            string fullPath = PathWrap.GetFullPathName(saveTpzPath, globeLayer.DataPath);
            string newFile = PathWrap.GetRelativePath(System.IO.Path.Combine(saveTpzPath, System.IO.Path.GetFileNameWithoutExtension(Main.WorkSpaceMgr.WorkPath)), fullPath);
            //处理 在线地图
            if (oldFile.ToLower().Contains("Resources\\GisLayer".ToLower()) || oldFile.Contains("资源文件\\在线地图"))
            {
                foreach (var item in layers)
                {
                    // The Resources\GisLayer check ignores case, while the Chinese online map
                    // folder check does not.
                    if (!item.Key.ToLower().Contains("Resources\\GisLayer".ToLower()) && !item.Key.Contains("资源文件\\在线地图"))
                    {
                        continue;
                    }
                    //都是在线地图
                    //不区分编辑标识
                    string itemKey = System.IO.Path.GetFileNameWithoutExtension(item.Key);
                    // Only the part before the first hyphen is compared. A key ending road-2.x and
                    // an old file ending road-1.x both reduce to road and match, so every
                    // LayerInfo in that entry gets newFile.
                    if (itemKey.Contains('-'))
                    {
                        itemKey = itemKey.Split('-')[0];
                    }
                    string temOldFile = System.IO.Path.GetFileNameWithoutExtension(oldFile);
                    if (temOldFile.Contains('-'))
                    {
                        temOldFile = temOldFile.Split('-')[0];
                    }

                    if (temOldFile.Equals(itemKey))
                    {
                        foreach (var newInfo in item.Value)
                        {
                            newInfo.LayerName = newFile;
                        }
                    }
                }
            }
            else
            {
                // Other layers need an exact key match on the relative path; without one, the
                // pages keep their names.
                if (layers.TryGetValue(oldFile, out List<LayerInfo> value))
                {
                    foreach (var item in value)
                    {
                        item.LayerName = newFile;
                    }
                }
            }
        }
    }
}
