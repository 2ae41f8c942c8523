/*
 * Static helpers for finding layers and terrains on a globe by name or by file extension. The name
 * lookups walk the top-level collection and nested groups depth first and return the first node
 * whose name matches under isSameName, so a group can be returned as well as a leaf. getLayers
 * collects only non-group layers, optionally filtered by the lowercased extension that
 * getExtension takes from the text after the last '.'. isSameName first compares names with
 * slashes normalised and, only when both name existing files, falls back to a case-insensitive
 * comparison of their full paths.
 */
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.IO;
using GarneVex.CommonTools;

namespace DalnoLin.Edit3DPPT
{
    internal class Utility
    {
        /// <summary>
        /// 根据GSOLayer返回扩展名(地图文件的话返回,.osgb,.3ds ,.fbx等，数据图层则返回数据名称）
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        public static string getExtension(GSOLayer layer)
        {
            // A null layer gives an empty extension; otherwise the name is passed on unchanged.
            if (layer == null) return "";

            return getExtension(layer.Name);
        }

        /// <summary>
        /// 返回扩展名(地图文件的话返回,.osgb,.3ds ,.fbx等，数据图层则返回数据名称）
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string getExtension(string filePath)
        {
            // The extension includes the dot and is lowercased, e.g. "d:\m\Tower.OSGB" gives
            // ".osgb". The last '.' anywhere in the string is used, so "d:\v1.2\layer" gives
            // ".2\layer", and a name with no '.' gives "".
            int pos = filePath.LastIndexOf('.');
            if (pos > -1)
                return filePath.Substring(pos).ToLower();
            else
                return "";
        }

        /// <summary>
        /// 根据图层名称返回图层对象, 查询时间跟图层数成正相关, O(N)
        /// </summary>
        /// <param name="globeControl1">球</param>
        /// <param name="layerName">图层名称</param>
        /// <returns></returns>
        public static GSOLayer getLayerByName(GSOGlobeControl globeControl1, string layerName)
        {
            // Blank names return null at once; otherwise layers are visited in order until the
            // first match.
            if (globeControl1 == null || string.IsNullOrWhiteSpace(layerName)) return null;

            for (int i = 0; i < globeControl1.Globe.Layers.Count; i++)
            {
                GSOLayer tmpLayer = globeControl1.Globe.Layers[i];
                // A layer's own name is tested before its children, so a matching group is
                // returned rather than a layer inside it.
                if (isSameName(tmpLayer.Name, layerName))
                {
                    return tmpLayer;
                }
                else
                {
                    //遍历子图层
                    if (tmpLayer is GSOLayerGroup)
                    {
                        GSOLayer retLayer = getLayerByName(tmpLayer as GSOLayerGroup, layerName);
                        if (retLayer != null) return retLayer;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 根据图层名称返回图层对象, 查询时间跟图层数成正相关, O(N)
        /// </summary>
        /// <param name="layerGroup">图层分组</param>
        /// <param name="layerName">图层名称</param>
        /// <returns></returns>
        public static GSOLayer getLayerByName(GSOLayerGroup layerGroup, string layerName)
        {
            // Unlike the globe overload, a blank name is not rejected here. isSameName returns
            // false for it, so the whole group is walked and null is returned.
            if (layerGroup == null) return null;

            for (int i = 0; i < layerGroup.Count; i++)
            {
                GSOLayer tmpLayer = layerGroup[i];
                if (isSameName(tmpLayer.Name, layerName))
                {
                    return tmpLayer;
                }
                else
                {
                    //遍历子图层
                    if (tmpLayer is GSOLayerGroup)
                    {
                        GSOLayer retLayer = getLayerByName(tmpLayer as GSOLayerGroup, layerName);
                        if (retLayer != null) return retLayer;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 递归获取图层分组中的图层
        /// </summary>
        /// <param name="globeControl1">球</param>
        /// <param name="layerExtension">图层扩展名</param>
        /// <returns></returns>
        public static List<GSOLayer> getLayers(GSOGlobeControl globeControl1, string layerExtension = "")
        {
            // Groups are flattened: their leaves are added in place, in collection order, and the
            // groups themselves are never added.
            List<GSOLayer> retLayers = new List<GSOLayer>();

            if (globeControl1 != null)
            {
                for (int i = 0; i < globeControl1.Globe.Layers.Count; i++)
                {
                    GSOLayer tmpLayer = globeControl1.Globe.Layers[i];
                    //遍历子图层
                    if (tmpLayer is GSOLayerGroup)
                    {
                        retLayers.AddRange(getLayers(tmpLayer as GSOLayerGroup, layerExtension));
                    }
                    else
                    {
                        // The filter must include the dot to match, e.g. ".osgb" or ".OSGB";
                        // "osgb" matches nothing because getExtension keeps the dot. An empty
                        // filter keeps every leaf.
                        if (layerExtension == "" ||  //扩展名为空
                            getExtension(tmpLayer).Equals(layerExtension.ToLower())) //或者是同一扩展名
                        {
                            retLayers.Add(tmpLayer);
                        }
                    }
                }
            }

            return retLayers;
        }
        /// <summary>
        /// 递归获取图层分组中的图层
        /// </summary>
        /// <param name="layerGroup">图层分组</param>
        /// <param name="layerExtension">图层扩展名</param>
        /// <returns></returns>
        public static List<GSOLayer> getLayers(GSOLayerGroup layerGroup, string layerExtension = "")
        {
            // Same flattening as the globe overload; a null group yields an empty list.
            List<GSOLayer> retLayers = new List<GSOLayer>();

            if (layerGroup != null)
            {
                for (int i = 0; i < layerGroup.Count; i++)
                {
                    GSOLayer tmpLayer = layerGroup[i];
                    //遍历子图层
                    if (tmpLayer is GSOLayerGroup)
                    {
                        retLayers.AddRange(getLayers(tmpLayer as GSOLayerGroup, layerExtension));
                    }
                    else
                    {
                        if (layerExtension == "" ||  //扩展名为空
                            getExtension(tmpLayer).Equals(layerExtension.ToLower())) //或者是同一扩展名
                        {
                            retLayers.Add(tmpLayer);
                        }
                    }
                }
            }

            return retLayers;
        }
        /// <summary>
        /// 根据地形名称返回地形对象, 查询时间跟地形数成正相关, O(N)
        /// </summary>
        /// <param name="globeControl1">球</param>
        /// <param name="terrainName">地形名称</param>
        /// <returns></returns>
        public static GSOTerrain getTerrainByName(GSOGlobeControl globeControl1, string terrainName)
        {
            // Terrain lookup follows the same depth-first, first-match order as the layer lookup,
            // with each group tested before its members.
            if (globeControl1 == null || string.IsNullOrWhiteSpace(terrainName)) return null;

            for (int i = 0; i < globeControl1.Globe.Terrains.Count; i++)
            {
                GSOTerrain tmpTerrain = globeControl1.Globe.Terrains[i];
                if (isSameName(tmpTerrain.Name, terrainName))
                {
                    return tmpTerrain;
                }
                else
                {
                    //遍历子图层
                    if (tmpTerrain is GSOTerrainGroup)
                    {
                        GSOTerrain retTerrain = getTerrainByName(tmpTerrain as GSOTerrainGroup, terrainName);
                        if (retTerrain != null) return retTerrain;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 根据地形名称返回地形对象, 查询时间跟地形数成正相关, O(N)
        /// </summary>
        /// <param name="terrainGroup">地形分组</param>
        /// <param name="terrainName">地形名称</param>
        /// <returns></returns>
        public static GSOTerrain getTerrainByName(GSOTerrainGroup terrainGroup, string terrainName)
        {
            // A blank terrainName is not rejected here either; it matches nothing, so null comes
            // back after the full walk.
            if (terrainGroup == null) return null;

            for (int i = 0; i < terrainGroup.Count; i++)
            {
                GSOTerrain tmpTerrain = terrainGroup[i];
                if (isSameName(tmpTerrain.Name, terrainName))
                {
                    return tmpTerrain;
                }
                else
                {
                    //遍历子图层
                    if (tmpTerrain is GSOTerrainGroup)
                    {
                        GSOTerrain retTerrain = getTerrainByName(tmpTerrain as GSOTerrainGroup, terrainName);
                        if (retTerrain != null) return retTerrain;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 判断文件路径是否相同
        /// </summary>
        /// <param name="srcLayerName">图层1名</param>
        /// <param name="destLayerName">图层2名</param>
        /// <returns></returns>
        public static bool isSameName(string srcLayerName, string destLayerName)
        {
            // Blank or null names never match, not even each other.
            if (string.IsNullOrWhiteSpace(srcLayerName) || string.IsNullOrWhiteSpace(destLayerName)) return false;

            // The first test is case-sensitive and only swaps backslashes for slashes, e.g.
            // "a\b.kml" and "a/b.kml" match, but "A/b.kml" and "a/b.kml" do not at this step.
            bool result = srcLayerName.Replace(@"\", "/") == destLayerName.Replace(@"\", "/");
            // Only when both names are existing files are they resolved to full paths, relative
            // ones against the current directory, and compared ignoring case. So "data\x.kml"
            // matches "C:\work\data\X.kml" when the current directory is C:\work and the file
            // exists.
            if (!result && File.Exists(srcLayerName) && File.Exists(destLayerName))
            {
                srcLayerName = new FileInfo(srcLayerName).FullName;
                destLayerName = new FileInfo(destLayerName).FullName;
                result = srcLayerName.Replace(@"\", "/").ToLower() == destLayerName.Replace(@"\", "/").ToLower();
            }
            return result;
        }
    }
}
