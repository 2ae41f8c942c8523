namespace DalnoLin.Core
{
    /// <summary>
    /// 树节点调用子节点时会查找母节点
    /// </summary>
    public interface ITree
    {
        /// <summary>
        /// 确认子节点位于父节点的位置
        /// </summary>
        /// <param name="baseTree"></param>
        int GetChildNodeIndex(ITreeNode baseTree);

        int GetNodeImage(string imageKey);

        /// <summary>
        /// Adds a child node with a caption and image key, bound to the given layer handle, and
        /// returns it.
        /// </summary>
        ITreeNode AppendNode(string caption, string imageKey, ILayerHandle layerHandle);

        /// <summary>
        /// UI常规控件方式
        /// </summary>
        IControl ConvertToControl();

        void Expend();

        void Collapse();
    }
}
