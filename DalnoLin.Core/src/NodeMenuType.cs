namespace DalnoLin.Core
{
    /// <summary>
    /// Clipboard operation on a tree node: Cut, Copy or Paste.
    /// </summary>
    public enum NodeMenuType
    {
        /// <summary>
        /// 剪切
        /// </summary>
        Cut,

        /// <summary>
        /// 复制
        /// </summary>
        Copy,

        /// <summary>
        /// 粘贴
        /// </summary>
        Paste
    }
}
