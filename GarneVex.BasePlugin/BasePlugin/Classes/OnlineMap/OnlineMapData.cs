using System.Collections.Generic;

namespace GarneVex.BasePlugin.Classes.OnlineMap
{
    /// <summary>
    /// 资源地图数据结构
    /// </summary>
    public class OnlineMapData
    {
        public int userVipType { get; set; }
        public string version { get; set; }
        /// <summary>
        /// Top level of a three-level catalogue: tabs hold ResourcesMapClassify groups, which hold
        /// ResourcesMapItem entries.
        /// </summary>
        public List<ResourcesTab> resources { get; set; }
    }
    public class ResourcesTab
    {
        /// <summary>
        /// 编号(系统编号)
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 节点类型
        /// </summary>
        public string nodeType { get; set; }
        /// <summary>
        /// 名称( 资源目录树的成果名)
        /// </summary>
        public string label { get; set; }

        public string rootType { get; set; }

        /// <summary>
        /// 子节点
        /// </summary>
        public List<ResourcesMapClassify> children { get; set; }



    }


    /// <summary>
    /// Middle level of the catalogue. Its children are the leaf entries.
    /// </summary>
    public class ResourcesMapClassify
    {
        /// <summary>
        /// 编号(系统编号)
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 节点类型
        /// </summary>
        public string nodeType { get; set; }
        /// <summary>
        /// 名称( 资源目录树的成果名)
        /// </summary>
        public string label { get; set; }

        /// <summary>
        /// 子节点
        /// </summary>
        public List<ResourcesMapItem> children { get; set; }
    }
}
