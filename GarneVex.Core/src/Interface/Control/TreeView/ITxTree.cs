using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using D = System.Drawing;

namespace GarneVex.Core.Interface.Control.TreeView
{
    /// <summary>
    /// The layer tree. Node-level operations take the node as a parameter.
    /// </summary>
    public interface ITxTree
    {
       
        //收藏夹节点
        ITxNode Favorites { get; set; }
        //图层组节点
        ITxNode LayerGroup { get; set; }
        //目的节点
        ITxNode DestLayerNode { get; set; }
        //当前聚焦中的节点
        ITxNode FocuseNode { get; set; }
        //TreeView右键菜单操作
        NodeMenuArgs NodeOperation { get; set; }
        //地球驱动
        TxSceneControl GlobeControl { get; set; }

        /// <summary>
        /// Binds the tree to a data source.
        /// </summary>
        void SetDataSource(object dataSource);

        void RefreshData();

        /// <summary>
        /// Returns the image index for an ImageKey.
        /// </summary>
        int GetNodeImage(string imageKey);

        bool GetExpandedStat(ITxNode data);

        void Expend(ITxNode data);

        void Collapse(ITxNode data);

        void CollapseAll(ITxNode data);

        void ExpendAll(ITxNode data);

        int GetTxNodeIndex(ITxNode data);

        /// <summary>
        /// Moves the node to the given index among its siblings.
        /// </summary>
        void SetTxNodeIndex(ITxNode node, int index);

        //查询是否为只读发布数据
        bool GetFloatToolVisible();


        /// <summary>
        /// Puts the node into rename mode.
        /// </summary>
        void SetTxNodeRename(ITxNode node);

        void SetTxNodeCaption(ITxNode txNode, string caption);

        void MoveTop(ITxNode node);

        void MoveUp(ITxNode node);

        void MoveDown(ITxNode node);

         /// <summary>
         /// Moves the node to insertIndex.
         /// </summary>
         void MoveTo(ITxNode node, int insertIndex);

        void MoveBottom(ITxNode node);

        bool GetCheckStat(ITxNode data);

        /// <summary>
        /// Repositions the focus tool.
        /// </summary>
        void RePositionFocuseTool();

        /// <summary>
        /// Updates the parent node state from its children.
        /// </summary>
        void SetTxParentNodeState(ITxNode parentNode);


        /// <summary>
        /// Updates the state of the given node.
        /// </summary>
        void SetTxNodeState(ITxNode node);

        /// <summary>
        /// Sets the node's check mark.
        /// </summary>
        void SetNodeCheck(ITxNode txNode, bool check);

        /// <summary>
        /// Sets every node below the given node to the check state, as a click on its check box does.
        /// </summary>
        void SetTxChildNodesCheckState(ITxNode txNode, NodeCheckState checkState);

        /// <summary>
        /// Refreshes the node's image.
        /// </summary>
        void RefreshNodeImg(ITxNode txNode);

        /// <summary>
        /// Sets the text colour of the node.
        /// </summary>
        void SetNodeForeColor(ITxNode node, D.Color color);

        /// <summary>
        /// Marks the node for copying. Use CanPaste before PasteNode.
        /// </summary>
        void CopyNode(ITxNode node);

        /// <summary>
        /// Marks the node for cutting. Use CanPaste before PasteNode.
        /// </summary>
        void CutNode(ITxNode node);

        /// <summary>
        /// Pastes the copied or cut node at the given node.
        /// </summary>
        void PasteNode(ITxNode node);

        /// <summary>
        /// Whether pasting at this node is allowed.
        /// </summary>
        bool CanPaste(ITxNode node);
       

        /// <summary>
        /// Key-up handler for the tree.
        /// </summary>
        void TreeViewListKeyUp(object sender, KeyEventArgs e);
       

        /// <summary>
        /// Whether the tree is enabled.
        /// </summary>
        bool GetEnabled();

        /// <summary>
        /// Refreshes the given node.
        /// </summary>
        void RefreshNode(ITxNode node);

        /// <summary>
        /// Number of layers in the tree.
        /// </summary>
        int LayerCount { get; }



        /// <summary>
        /// Raised after a layer node is added.
        /// </summary>
        event EventHandler<LayerNodeArgs> AfterAddLayerTxNodeEvent;

        /// <summary>
        /// Raised after a layer node's check state changes.
        /// </summary>
        event EventHandler<LayerNodeArgs> AfterLayerTxNodeCheckStateEvent;

        /// <summary>
        /// Raised after a layer node is removed.
        /// </summary>
        event EventHandler<LayerNodeArgs> AfterRemoveLayerTxNodeEvent;

        /// <summary>
        /// Raises AfterAddLayerTxNodeEvent for the node.
        /// </summary>
        void OnAfterAddLayerTxNode(ITxNode txNode);

        /// <summary>
        /// Raises AfterRemoveLayerTxNodeEvent for the node.
        /// </summary>
        void OnAfterRemoveLayerTxNode(ITxNode txNode);

        /// <summary>
        /// Whether layerCount exceeds the maximum layer count.
        /// </summary>
        bool IsBeyondMaxLayerCount(int layerCount);

        /// <summary>
        /// 移除高亮轮廓固定表面（AddHighlight）与路径缓冲邻域表面（MarkHighlights）。
        /// 区域/半径查询结果底图高亮与名称徽章覆盖表面保留，直到用户关闭或切换查询。
        /// </summary>
        void ClearSelectionHighlights();

        /// <summary>
        /// 清空区域分析表面及名称叠加。
        /// </summary>
        void ClearHighlightRefs();

        /// <summary>
        /// 清除选择分析覆盖符号。
        /// </summary>
        /// <param name="scopeNode">分析范围节点。为 <c>null</c> 时做根节点兜底清理。</param>
        void ClearScopeHighlights(ITxNode scopeNode);

        /// <summary>
        /// 按三维要素列表同步树多选与焦点。
        /// 供区/线/点范围查询道后统一调用，消除重复 SetSelectedNodes 代码。
        /// </summary>
        /// <param name="features">需要同步到树控件的三维要素列表。</param>
        void SyncSelectionFromFeatures(System.Collections.Generic.IList<DalnoLin.Data.Feature> features);

        /// <summary>
        /// 清空树结构的多选高亮，连同焦点仍会自动恢复到底部的 featureLayer。
        /// </summary>
        void ClearTreeSelection();

        /// <summary>
        /// 收集树中所有已选的要素级可用节点 ITxNode。
        /// 当数据加载为按需加载机制（如属性子节点默认显示”加载更多...”的 FeatureRowsDummy），
        /// 直接依赖 SelectedNodes with NodeType.Feature 筛选可能失效，
        /// 此方法作为补偿兜底。
        /// </summary>
        System.Collections.Generic.IList<ITxNode> GetSelectedFeatureNodes();
    }

    /// <summary>
    /// //TreeView节点菜单类型,类型enum参数
    /// </summary>
    public enum NodeMenuType
    {
        /// <summary>
        /// Clipboard operations for tree nodes.
        /// </summary>
        Cut, Copy, Paste
    }

    //树节点类型枚举参数


    //{"groupLayer","imageryLayer","featureLayer","featureLayerGroup","favorites","rootGroup","builtInFeatureLayer","terrainLayer"};
    public enum NodeType
    {
        /// <summary>
        /// None is 0, the default value.
        /// </summary>
        None,
        //根节点
        RootGroup,
        //收藏夹
        Favorites,
        //要素
        Feature,
        //要素分组
        FeatureGroup,
        //要素图层
        FeatureLayer,
        //要素内置图层
        BuiltInFeatureLayer,
        //影像图层
        ImageryLayer,
        //图层分组
        LayerGroup,
        //地形图层
        TerrainLayer,
        //3dtiles图层
        Txe3DTilesLayer,
        //压平图层
        Flatten,
        // Names the callers of program G use for this enum.
        LayerFolder,
        LayerRelation,
        PlotLayer,
        // Server (online service) layers; program G's core builds no node of this kind.
        ServerLayer,
        TxTxe3DTilesLayer = Txe3DTilesLayer,
    }




    /// <summary>
    /// Values follow declaration order: Unchecked is 0, Checked is 1, Indeterminate is 2.
    /// </summary>
    public enum NodeCheckState
    {
        Unchecked,
        Checked,
        Indeterminate,
        // Callers spell the unchecked state both ways; this is the same value.
        UnChecked = Unchecked
    }

}
