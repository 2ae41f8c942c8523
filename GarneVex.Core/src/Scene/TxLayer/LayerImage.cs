namespace GarneVex.Core.Scene.TxLayer
{
    /// <summary>
    /// 图层类型文件名称
    /// 在实际用到的时候 都是
    /// 文件名_key
    /// </summary>
    public class LayerImage
    {
        /// <summary>
        /// 地形图层
        /// </summary>
        public const string 地形图层key = "地形图层";
        /// <summary>
        /// 点云图层
        /// </summary>
        public const string 点云图层key = "点云图层";
        /// <summary>
        /// 建筑图层
        /// </summary>
        public const string 倾斜模型图层key = "倾斜模型图层";
        /// <summary>
        /// 矢量图层
        /// </summary>
        public const string 矢量图层key = "矢量图层";
        /// <summary>
        /// 收藏夹
        /// </summary>
        public const string 收藏夹key = "收藏夹";
        /// <summary>
        /// 图层key
        /// </summary>
        public const string 图层key = "图层";
        /// <summary>
        /// 图层文件夹
        /// </summary>
        public const string 图层文件夹key = "图层文件夹";
        /// <summary>
        /// 文件夹打开
        /// </summary>
        public const string 文件夹打开key = "文件夹打开";
        /// <summary>
        /// 要素文件夹
        /// </summary>
        public const string 要素文件夹key = "要素文件夹";
        /// <summary>
        /// 影像图层
        /// </summary>
        public const string 影像图层key = "影像图层";
        /// <summary>
        /// 要素
        /// </summary>
        public const string 要素key = "要素";
    }
}
