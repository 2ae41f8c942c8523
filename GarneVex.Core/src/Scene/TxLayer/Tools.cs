/*
 * Static helpers for layer and feature trees: choosing the next numbered name, finding the highest
 * number among sibling feature names, deleting attachment cache files, counting and flattening
 * features in nested groups, and clearing the globe highlight for removed nodes. Group handling
 * recurses to any depth. A static constructor fills a table of parent-to-child node types once,
 * and GetParentChildRelation answers lookups against it.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Path = System.IO.Path;
using System.Linq;
using DalnoLin;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;

namespace GarneVex.Core.Scene.TxLayer
{
    /// <summary>
    /// 矢量创建工具
    /// </summary>
    public class Tools
    {
        /// <summary>
        /// Keyed by parent node type and listing the child types it may contain; written only
        /// during static initialization and read afterwards by GetParentChildRelation.
        /// </summary>
        private static Dictionary<Type, List<Type>> TxParentChilds;

        static Tools()
        {
            TxParentChilds = new Dictionary<Type, List<Type>>();
            LoadParentChilds();
        }
        #region 公开方法
        /// <summary>
        /// 获取名称
        /// </summary>
        /// <param name="name"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static string GetName(string name, List<string> list)
        {
            // Keeps only entries in which name occurs exactly once, anywhere in the string and not
            // just as a prefix.
            List<string> newlist = list.Where(o =>
            {
                // Starting at -1 makes the first search begin at index 0; each later search starts
                // one past the previous hit, so overlapping matches count, e.g. name "aa" occurs
                // twice in "aaa" and that entry is dropped.
                int i = -1;
                int j = 0;
                do
                {
                    i = o.IndexOf(name, i + 1);
                    if (i != -1)
                    {
                        j += 1;
                    }
                }
                while (i != -1);
                if (j == 1)
                {
                    return true;
                }
                return false;
            }).ToList();
            if (newlist.Count == 0)
            {
                return name + "1";
            }
            // Every occurrence of name is removed and the rest parsed: for "Water" with ["Water1",
            // "Water3", "Lake"] the kept entries give 1 and 3, so the result is "Water4".
            int max = newlist.Select(o =>
            {
                try
                {
                    string str = o.Replace(name, "");
                    int index = int.Parse(str);
                    return index;
                }
                catch (Exception)
                {
                    // Remainders that are not integers count as 1, so a bare "Water" or "MyWater"
                    // in the list yields "Water2".
                    return 1;
                }
            }).Max();

            return $"{name}{max + 1}";
        }

        /// <summary>
        /// 获取当前要素组中与目标要素相同类型的要素末尾最大数；如水体1、2每次获取结尾最大值
        /// <para>该方法主要用于要素重命名时</para>
        /// </summary>
        /// <param name="features">要素组</param>
        /// <param name="destFeature">目标要素</param>
        /// <returns></returns>
        public static int GetFeatureNameNumFromSameType(FeatureGroup features, Feature destFeature)
        {
            // Only direct children are checked; nested groups, null items and features without
            // geometry are skipped, and the result stays 0 when nothing matches.
            string name = destFeature.Name;
            int index = 0;
            if (features != null)
            {
                foreach (var item in features)
                {
                    if (item == null || item.Type == FeatureType.Group)
                    {
                        continue;
                    }
                    if (item.Geometry == null)
                    {
                        continue;
                    }
                    // A prefix match is followed by removal of every occurrence of the name: with
                    // destination "Water", children "Water2" and "Water" give 2 and an unparsable
                    // empty string, so 2 is returned.
                    if (item.Name.StartsWith(name))
                    {
                        string numIndex = item.Name.Replace(name, "");
                        if (int.TryParse(numIndex, out int _index))
                        {
                            if (_index > index)
                            {
                                index = _index;
                            }
                        }
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// 移除要素数据，包括附件，即清楚缓存文件
        /// </summary>
        /// <param name="LayerCach"></param>
        /// <param name="feature"></param>
        public static void RemoveFeatureCachFile(string LayerCach, Feature feature)
        {
            try
            {
                // Plain features delete their attachment files, groups recurse into their members,
                // and any other type is left alone.
                if (feature.Type == FeatureType.Feature)
                {
                    if (feature.AttachmentFiles.Length > 0)
                    {
                        foreach (var item in feature.AttachmentFiles)
                        {
                            // Only the file name of each attachment is kept, so the file is looked
                            // for in the cache directory whatever folder the attachment path
                            // named.
                            string filepath = Path.Combine(LayerCach, Path.GetFileName(item));
                            if (File.Exists(filepath))
                            {
                                File.Delete(filepath);
                            }
                        }
                    }
                }
                else if (feature.Type == FeatureType.Group)
                {
                    FeatureGroup group = (FeatureGroup)feature;
                    foreach (var item in group)
                    {
                        RemoveFeatureCachFile(LayerCach, item);
                    }
                }
            }
            catch (Exception es)
            {
                // Each recursive call has its own handler, so a failure in one member is logged
                // and its siblings are still processed; within one feature, a failure stops its
                // remaining attachments.
                VelviVio.Instance.LogManager.Logger.Error(es);
            }
        }

        /// <summary>
        /// 清理要素附件数据
        /// </summary>
        /// <param name="layerCachPath">图层缓存目录</param>
        public static void RemoveLayerCachFile(string layerCachPath)
        {
            // A missing directory is a no-op; otherwise the whole tree is deleted recursively and
            // any failure is only logged.
            if (Directory.Exists(layerCachPath))
            {
                try
                {
                    Directory.Delete(layerCachPath, true);
                }
                catch (Exception es)
                {
                    VelviVio.Instance.LogManager.Logger.Error(es);
                }
            }
        }

        /// <summary>
        /// 获取要素个数，只计算要素，不计算组
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public static int GetFeatureCount(FeatureGroup group)
        {
            // Starts from the direct child count and replaces each subgroup's 1 with its own
            // recursive count: 2 features plus a subgroup holding 3 features gives 3 - 1 + 3 = 5,
            // and an empty subgroup adds 0.
            int count = group.Length;
            foreach (var item in group)
            {
                if (item.Type == FeatureType.Group)
                {
                    count -= 1;
                    count += GetFeatureCount((FeatureGroup)item);
                }
            }
            return count;
        }
        
        /// <summary>
        /// 获取要素
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public static List<Feature> GetFeatures(FeatureGroup group)
        {
            // Depth-first: subgroup members are inserted where the subgroup sits, keeping tree
            // order, and the groups themselves are not included.
            List<Feature> features = new List<Feature>();
            int count = group.Length;
            foreach (var item in group)
            {
                if (item.Type == FeatureType.Group)
                {
                    List<Feature> _features = GetFeatures((FeatureGroup)item);
                    features.AddRange(_features);
                }
                else if (item.Type == FeatureType.Feature)
                {
                    features.Add(item);
                }
            }
            return features;
        }

        /// <summary>
        /// 清理子节点，用于删除节点时，如果是要素或要素组，则取消节点高亮
        /// </summary>
        /// <param name="txNodes"></param>
        public static void ClearChild(BindingList<ITxNode> txNodes)
        {
            // Descends only through feature-group nodes; for each feature node equal to the
            // globe's highlighted feature, the highlight is cleared.
            foreach (var item in txNodes)
            {
                if (item.TxNodeType == NodeType.FeatureGroup)
                {
                    ClearChild(item.TxNodes);
                }
                else if (item.TxNodeType == NodeType.Feature)
                {
                    var feature = item as TxFeature;
                    if (feature.Equals(VelviVio.Instance.MainForm.GlobeControl.HighLightFeature))
                    {
                        VelviVio.Instance.MainForm.GlobeControl.HighLightFeature = null;
                    }
                }
            }
        }
        /// <summary>
        /// 加载要素父子关系
        /// </summary>
        private static void LoadParentChilds()
        {
            // Root and layer groups accept imagery, group, feature, built-in feature, terrain and
            // 3D tiles layers; feature-bearing layers and feature groups accept features and
            // feature groups.
            RegisterTreeNodeType<TxLayerGroup, TxImageryLayer>();
            RegisterTreeNodeType<TxLayerGroup, TxLayerGroup>();
            RegisterTreeNodeType<TxLayerGroup, TxFeatureLayer>();
            RegisterTreeNodeType<TxLayerGroup, TxBuiltInFeatureLayer>();
            RegisterTreeNodeType<TxLayerGroup, TxTerrainLayer>();
            RegisterTreeNodeType<TxLayerGroup, TxTxe3DTilesLayer>();

            RegisterTreeNodeType<TxRootGroup, TxImageryLayer>();
            RegisterTreeNodeType<TxRootGroup, TxLayerGroup>();
            RegisterTreeNodeType<TxRootGroup, TxFeatureLayer>();
            RegisterTreeNodeType<TxRootGroup, TxBuiltInFeatureLayer>();
            RegisterTreeNodeType<TxRootGroup, TxTerrainLayer>();
            RegisterTreeNodeType<TxRootGroup, TxTxe3DTilesLayer>();


            RegisterTreeNodeType<TxFeatureLayer, TxFeature>();
            RegisterTreeNodeType<TxFeatureLayer, TxFeatureGroup>();
            
            RegisterTreeNodeType<TxBuiltInFeatureLayer, TxFeature>();
            RegisterTreeNodeType<TxBuiltInFeatureLayer, TxFeatureGroup>();
            
            // Lookups match exact types without inheritance, so TxFavoritesLayer needs its own
            // entries even though it derives from TxFeatureLayer; it is not registered as a child
            // of any group.
            RegisterTreeNodeType<TxFavoritesLayer, TxFeature>();
            RegisterTreeNodeType<TxFavoritesLayer, TxFeatureGroup>();

            RegisterTreeNodeType<TxFeatureGroup, TxFeature>();
            RegisterTreeNodeType<TxFeatureGroup, TxFeatureGroup>();
        }

        /// <summary>
        /// 注册可以加载的类型
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <typeparam name="T2"></typeparam>
        private static void RegisterTreeNodeType<T1, T2>()
        {
            Type key = typeof(T1);
            Type value = typeof(T2);
            // Repeated registrations of the same pair are ignored; the first child registered for
            // a parent creates its list.
            if (TxParentChilds.ContainsKey(key))
            {
                var classList = TxParentChilds[key];
                if (!classList.Contains(value))
                {
                    classList.Add(value);
                }
            }
            else
            {
                TxParentChilds.Add(key, new List<Type>() { value });
            }
        }

        /// <summary>
        /// 获取父子类型关系
        /// </summary>
        /// <param name="targetType"></param>
        /// <param name="currentType"></param>
        /// <returns></returns>
        public static bool GetParentChildRelation(Type targetType, Type currentType)
        {
            // targetType is the parent and currentType the child; an unregistered parent or an
            // unlisted child gives false.
            if (TxParentChilds.ContainsKey(targetType))
            {
                var parentChilds = TxParentChilds[targetType];
                if (parentChilds.Contains(currentType))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
