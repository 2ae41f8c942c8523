using System;
using System.ComponentModel;
using System.Drawing;

namespace DalnoLin.Core
{
    /// <summary>
    /// Project layer tree. GetLayerHandleByDataPath is marked Obsolete; GetTreeNodeByData is the
    /// lookup by bound data.
    /// </summary>
    public interface ITreeList
    {
        /// <summary>
        /// 地球控件对象
        /// </summary>
        SceneControl GlobeControl { get; set; }

        /// <summary>
        /// 焦点在那个节点
        /// </summary>
        ITreeNode FocusNode { get; set; }

        /// <summary>
        /// RootLayerNode, FavoriteNode and DestLayerNode are settable, while RootNode is read-only.
        /// </summary>
        ITreeNode RootLayerNode { get; set; }

        ITreeNode FavoriteNode { get; set; }

        ITreeNode DestLayerNode { get; set; }

        ITreeNode RootNode { get;}

        void Init();

        /// <summary>
        /// 添加节点图片
        /// </summary>
        /// <param name="imageKey"></param>
        /// <param name="image"></param>
        void AddImage(string imageKey, Image image);

        /// <summary>
        /// 删除所有子节点
        /// </summary>
        void RemoveAllChilds();
       
        /// <summary>
        /// 根据数据查找节点
        /// </summary>
        /// <param name="dataPath"></param>
        [Obsolete()]
        ILayerHandle GetLayerHandleByDataPath(string dataPath);

        /// <summary>
        /// 根据数据查找节点
        /// </summary>
        /// <param name="data"></param>
        ITreeNode GetTreeNodeByData(object data, ITreeNode node = null);

        /// <summary>
        /// Floating and focus tools are shown for one node with a given set of controls. Each has
        /// its own Hide method, and HideTool is separate from both.
        /// </summary>
        void ShowFloatingTool(ITreeNode node, IControl[] controls);

        void ShowFocuseTool(ITreeNode node, IControl[] controls);

        void HideFloatingTool();

        void HideFocuseTool();

        void HideTool();

        /// <summary>
        /// 树形菜单展示到指定的层级
        /// </summary>
        /// <param name="level"></param>
        void ExpendToTreeLevel(int level);

        /// <summary>
        /// 刷新图层树
        /// </summary>
        void RefreshNode();

        /// <summary>
        /// 选中多节点时触发该方法
        /// </summary>
        event EventHandler<MultiNodeArgs> MultiNodeSelected;

        /// <summary>
        /// 节点删除事件
        /// </summary>
        event EventHandler<CancelEventArgs> NodeDeleting;

        /// <summary>
        /// Paste notification; OnTreeNodePaste takes the same TreeNodePasteArgs.
        /// </summary>
        event EventHandler<TreeNodePasteArgs> AfterPasteCtrAction;

        event EventHandler<NodeAddedArgs> NodeAdded;
        /// <summary>
        /// 节点右键菜单操作类型
        /// <para>剪切、复制、粘贴</para>
        /// </summary>
        NodeMenuArgs NodeOperation { get; set; }

        void OnTreeNodePaste(TreeNodePasteArgs nodePasteArgs);

        void NodeAddedTrag(ITreeNode treeNode, ITree parentNode);
    }
}
