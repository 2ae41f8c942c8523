namespace DalnoLin.Core
{
    using GeoScene.Globe;
    using System;

    /// <summary>
    /// 添加图层组后触发的事件参数
    /// </summary>
    public class AfterAddLayerGroupEventArgs : EventArgs
    {
        /// <summary>
        /// The layer group is fixed at construction and exposed read-only.
        /// </summary>
        private GSOLayerGroup _layerGroup;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="layerGroup"></param>
        public AfterAddLayerGroupEventArgs(GSOLayerGroup layerGroup)
        {
            _layerGroup = layerGroup;
        }

        /// <summary>
        /// 图层组
        /// </summary>
        public GSOLayerGroup LayerGroup
        {
            get { return _layerGroup; }
        }
    }

    /// <summary>
    /// 在目标图层添加了要素之后的事件参数
    /// </summary>
    public class AfterAddFeatureArgs : EventArgs
    {
        public AfterAddFeatureArgs(ILayerHandle destlayer, GeoScene.Data.GSOFeature feature)
        {
            this.DestAddLayer = destlayer;
            this.Feature = feature;
        }

        /// <summary>
        /// These stay settable, and RunFunAction hands one args object to every handler of the
        /// event, so a later handler sees any value an earlier one changed.
        /// </summary>
        public ILayerHandle DestAddLayer { get; set; }

        public GeoScene.Data.GSOFeature Feature { get; set; }
    }

    /// <summary>
    /// 在要素添加了子目录之后的事件参数
    /// </summary>
    public class AfterAddFeatureFolderArgs : EventArgs
    {
        /// <summary>
        /// 要素图层中添加了要素组
        /// </summary>
        /// <param name="destlayer"></param>
        /// <param name="folder"></param>
        public AfterAddFeatureFolderArgs(GSOLayer destlayer, GeoScene.Data.GSOFeatureFolder folder)
        {
            // Each instance has only one destination. This constructor leaves DestAddFeatureFolder
            // null and the other leaves DestAddLayer null, so handlers tell the cases apart by
            // which one is non-null.
            this.DestAddLayer = destlayer;
            this.FeatureFolder = folder;
        }

        /// <summary>
        /// 在要素组中添加子要素组
        /// </summary>
        /// <param name="destFolder"></param>
        /// <param name="folder"></param>
        public AfterAddFeatureFolderArgs(GeoScene.Data.GSOFeatureFolder destFolder, GeoScene.Data.GSOFeatureFolder folder)
        {
            // This is the folder-into-folder case; DestAddLayer stays null.
            this.DestAddFeatureFolder = destFolder;
            this.FeatureFolder = folder;
        }

        public GSOLayer DestAddLayer { get; set; }

        public GeoScene.Data.GSOFeatureFolder DestAddFeatureFolder { get; set; }


        /// <summary>
        /// FeatureFolder is the newly added folder in both constructors.
        /// </summary>
        public GeoScene.Data.GSOFeatureFolder FeatureFolder { get; set; }
    }

    /// <summary>
    /// 地球/图层/图层组() 添加之前
    /// </summary>
    public class AddHandleArgs : EventArgs
    {
        /// <summary>
        /// 树状结构的顶层梯，依次往下包含了场景、地球、图层、图层组、子图层等节点
        /// 在右键菜单事件中，如果要添加一个图层，那么图层的添加目的地就是 ParentNode
        /// </summary>
        public ITree ParentNode { get; set; }
    }

    /// <summary>
    /// 添加地球前的消息参数
    /// </summary>
    public class BeforeTerrainAddHandleArgs : AddHandleArgs
    {
        /// <summary>
        /// 地球数据
        /// </summary>
        public GSOTerrain Data { get; set; }
    }

    /// <summary>
    /// 添加图层前的消息参数
    /// </summary>
    public class BeforeLayerAddHandleArgs : AddHandleArgs
    {
        /// <summary>
        /// 图层数据
        /// </summary>
        public GSOLayer Data { get; set; }
    }

    /// <summary>
    /// 添加图层组前的消息参数
    /// </summary>
    public class BeforeLayerGroupHandleArgs : AddHandleArgs
    {
        /// <summary>
        /// 图层组数据
        /// </summary>
        public GSOLayerGroup Data { get; set; }
    }
}
