namespace DalnoLin.Core.Scene.Layer
{
    /// <summary>
    /// 文件夹的图标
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
        /// 倾斜模型图层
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
        /// 图层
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
