using GeoScene.Data;
using GeoScene.Engine;
using System;
using System.Collections.Generic;
using DalnoLin.Core.Scene.FeatureAnalysis;

namespace DalnoLin.Core.Scene.Description.DescContent
{
    /// <summary>
    /// GSO要素对象描述信息视图管理器
    /// </summary>
    public interface IBaseDescContent
    {
        /// <summary>
        /// 描述信息
        /// </summary>
        string Description { get; }

        /// <summary>
        /// GSO要素实体
        /// </summary>
        GSOFeature Feature { get; set; }

        /// <summary>
        /// GSO要素集
        /// </summary>
        GSOFeatureDataset FeatureDataset { get; set; }

        /// <summary>
        /// GSO描述文件主要根据要素对象来决定,类型-UGID
        /// </summary>
        string Identificatiom { get; }

        /// <summary>
        /// GSO图层文件路径
        /// </summary>
        string GsoLayerPath { get; set; }

        /// <summary>
        /// 描述中的附带文件
        /// </summary>
        List<string> Files { get; }

        /// <summary>
        /// 通过描述器获取html描述中的资源
        /// </summary>
        /// <returns>资源级</returns>
        List<string> GetResources();

        /// <summary>
        /// 更新html记录中的资源并做备份，不兼容绝对路径
        /// </summary>
        void UpdateDescResource(Func<string, string> func);

        /// <summary>
        ///是否为kmz格式的数据
        /// </summary>
        bool IsKmz { get; set; }

        /// <summary>
        /// 获取 Kmz文件的捕捉目录
        /// </summary>
        string KmzCatchPath { get; }



        /// <summary>
        /// 更新资源为相对路径，
        /// </summary>
        /// <param name="layerPath">gso图层路径，主要是为了获取gsoRes目录下的资源者并复制相应资源到该目录</param>
        /// <param name="targetDir">目标目录，主要是为了复制gsoRes中的资源</param>
        void UpdateDescResource(string layerPath, string targetDir);

        /// <summary>
        /// Takes the same arguments as UpdateDescResource(layerPath, targetDir) but returns the
        /// affected resources as FeatureArchiveFile entries instead of returning nothing.
        /// </summary>
        List<FeatureArchiveFile> GetUpdateDescResource(string layerPath, string targetDir);

        /// <summary>
        /// 更新对象的html的描述信息，（以防计算资源大小时文件被移动导致资源不可获取）
        /// </summary> 
        void UpdateDescWithOutCopy(List<string> descresources);
    }
}
