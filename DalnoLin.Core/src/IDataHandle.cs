namespace DalnoLin.Core
{
    /// <summary>
    /// Loads one kind of data file into the globe. Several tools may share an extension. When one
    /// of them has the Custome level, the System-level tool is not called.
    /// </summary>
    public interface IDataHandle
    {
        /// <summary>
        /// 地球控件
        /// </summary>
        SceneControl GlobeControl { get; set; }

        string SupportDataExt { get; }

        /// <summary>
        /// 数据路径
        /// </summary>
        string FilePath { get; set; }

        /// <summary>
        /// 数据扩展名
        /// </summary>
        string Extension { get; }

        /// <summary>
        /// 数据处理级别，使用相同扩展名的工具，有定制级别时，不会调用系统级别的工具
        /// </summary>
        DataHandLevel HandLevel { get; }

        /// <summary>
        /// ParentNode, AppendNode and FlyTo mirror the AddToGlobe parameters. There, appendNode and
        /// flyTo default to true.
        /// </summary>
        ITree ParentNode { get; set; }

        bool AppendNode { get; set; }

        bool FlyTo { get; set; }

        /// <summary>
        /// 检查是否满足数据处理的条件。
        /// 支持文件的数据在当有文件路径时调用
        /// </summary>
        bool IsCanDeal();

        /// <summary>
        /// 执行处理,支持文件的数据
        /// </summary>
        bool Excute();

        /// <summary>
        /// 添加到地球
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="appendNode"></param>
        /// <param name="flyTo"></param>
        ILayerHandle AddToGlobe(ITree parentNode, bool appendNode = true, bool flyTo = true);
    }
}
