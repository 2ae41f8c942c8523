/*
 * Holds static rules for which tree handle types may be pasted under which others, and checks
 * whether a handle belongs to a given feature layer. The static constructor fills a map from each
 * target handle type to its allowed child handle types. CanPastEnable looks a pair up by exact
 * type. IsSameLayer resolves a feature or folder handle to its feature layer and compares that
 * layer with the target.
 */
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Core.Scene.Layer;
using GeoScene.Data;
namespace DalnoLin.Core.Scene
{
    /// <summary>
    /// 场景多对象帮助类
    /// </summary>
    public static class SceneTool
    {
        private static Dictionary<Type, List<Type>> DicLayer;

        static SceneTool()
        {
            DicLayer = new Dictionary<Type, List<Type>>();
            // Keys are exact Types, so a subclass inherits no rules from its base;
            // FavoritesLayerHandle, a LayerHandle subclass, is registered on its own below.
            RegisterTreeNodeType<FeatureFolderHandle, FeatureFolderHandle>();
            RegisterTreeNodeType<FeatureFolderHandle, FeatureHandle>();

            RegisterTreeNodeType<LayerGroupHandle, LayerHandle>();
            RegisterTreeNodeType<LayerGroupHandle, TerrainHandle>();
            RegisterTreeNodeType<LayerGroupHandle, LayerGroupHandle>();

            RegisterTreeNodeType<LayerHandle, FeatureFolderHandle>();
            RegisterTreeNodeType<LayerHandle, FeatureHandle>();

            RegisterTreeNodeType<FavoritesLayerHandle, FeatureFolderHandle>();
            RegisterTreeNodeType<FavoritesLayerHandle, FeatureHandle>();


        }

        private static void RegisterTreeNodeType<T1, T2>()
        {
            Type t1 = typeof(T1);
            Type t2 = typeof(T2);
            // Registering the same pair twice leaves a single entry in the list.
            if (DicLayer.ContainsKey(t1))
            {
                var list = DicLayer[t1];
                if (!list.Contains(t2))
                {
                    list.Add(t2);
                }
            }
            else
            {
                DicLayer.Add(t1, new List<Type>() { t2 });
            }

        }

        /// <summary>
        /// 判断是否同个操作
        /// </summary>
        /// <param name="targetType">当前目标</param>
        /// <param name="currentType">搜索目标</param>
        /// <returns></returns>
        public static bool CanPastEnable(Type targetType, Type currentType)
        {
            // Example: (LayerGroupHandle, FeatureHandle) gives false, because that target lists
            // only LayerHandle, TerrainHandle and LayerGroupHandle. An unregistered target type
            // also gives false.
            if (DicLayer.ContainsKey(targetType))
            {
                var list = DicLayer[targetType];
                if (list.Contains(currentType))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 判断是否同个layer节点
        /// 一个layer，只显示一个layer下的节点右键菜单
        /// </summary>
        /// <param name="layerHandle"></param>
        /// <returns></returns>
        public static bool IsSameLayer(GSOFeatureLayer targetFeatureLayer, ILayerHandle layerHandle)
        {
            if (targetFeatureLayer != null)
            {
                GSOFeatureLayer currentFeatureLayer = null;
                if (layerHandle is FeatureFolderHandle)
                {
                    var layer = layerHandle as FeatureFolderHandle;
                    // The handle's own Layer is preferred; the underlying folder's Layer is used
                    // when it is null.
                    currentFeatureLayer = (layer?.Layer ?? layer?._featureFolder?.Layer) as GSOFeatureLayer;
                }
                else if (layerHandle is FeatureHandle)
                {
                    var layer = layerHandle as FeatureHandle;
                    currentFeatureLayer = (layer.Layer ?? layer?._feature?.Layer) as GSOFeatureLayer;
                }

                // A null target has already returned false; otherwise IsSameInnerObject on the
                // resolved layer decides the result.
                if (!targetFeatureLayer.IsSameInnerObject(currentFeatureLayer))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }


    }

}
