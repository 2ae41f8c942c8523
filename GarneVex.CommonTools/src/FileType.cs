namespace GarneVex.CommonTools
{
    /// <summary>
    /// Values are implicit from 0 in declaration order, so reordering changes them.
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// 文件内容
        /// </summary>
        Content,
        /// <summary>
        /// zip类型
        /// </summary>
        Zip,
        /// <summary>
        /// 目录
        /// </summary>
        Dir,
        /// <summary>
        /// 文件
        /// </summary>
        File
    }
}
