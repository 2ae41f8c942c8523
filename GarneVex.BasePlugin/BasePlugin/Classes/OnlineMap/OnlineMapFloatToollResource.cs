using System.Collections.Generic;

namespace GarneVex.BasePlugin.Classes.OnlineMap
{
    /// <summary>
    /// triggerInit serializes this object whole. The property names are the JSON keys that initData
    /// receives.
    /// </summary>
    public class OnlineMapFloatToollResource
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public string version { get; set; }
        /// <summary>
        /// The page passes id back as layerId. The last path segment of resourceUrl becomes the
        /// local file name.
        /// </summary>
        public List<FloatToolResourcesItem> resources { get; set; }
    }

    public class FloatToolResourcesItem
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
        /// 审批文号
        /// </summary>
        public string reviewNumber { get; set; }

        /// <summary>
        /// urlpath
        /// </summary>
        public string resourceUrl { get; set; }
        /// <summary>
        /// 服务封面
        /// </summary>
        public string coverImageUrl { get; set; }
        /// <summary>
        /// 服务图例
        /// </summary>
        public string legendImageUrl { get; set; }

        public bool isVip { get; set; }

        /// <summary>
        /// Set by the tree add and remove handlers, and sent to the page along with the rest of the
        /// object.
        /// </summary>
        public bool show { get; set; } = false;


    }
}
