namespace DalnoLin.Core
{
    /// <summary>
    /// 数据节点类型
    /// </summary>
    public enum GlobeDataType
    {
        /// <summary>
        /// 要素文件夹
        /// </summary>
        FeatureFolder,

        /// <summary>
        /// 要素
        /// </summary>
        Feature,

        /// <summary>
        /// 图层组
        /// </summary>
        LayerGroup,

        /// <summary>
        /// 图层
        /// </summary>
        Layer,

        /// <summary>
        /// 地形图层
        /// </summary>
        Terrain,

        /// <summary>
        /// 收藏图层
        /// </summary>
        FavoritesLayer
    }
}
