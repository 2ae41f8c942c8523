/*
 * A node of the layer tree: it holds an untyped TreeListNode object, keeps its children in a
 * BindingList, and may carry a scene Layer. Groups and features are added or inserted under it,
 * and it offers check, expand, move, rename, save and remove operations, many named like ITxTree
 * methods that take a node. Each node also keeps keys for its floating and strip menus, the kind
 * of string IMenuManager's GetFloatMensByKey and GetMensByKey take.
 */
using System.ComponentModel;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.Core.Interface.Control.TreeView
{
    public interface ITxNode
    {
        string NodeId { get; set; }

        object TreeListNode { get; set; }

        /// <summary>
        /// BindingList raises ListChanged on add, remove and reset, so a view bound to it can
        /// follow changes.
        /// </summary>
        BindingList<ITxNode> TxNodes { get; set; }

        string NodeCaption { get; set; }

        /// <summary>
        /// Back link to the tree this node belongs to.
        /// </summary>
        ITxTree TreeList { get; set; }

        ITxNode ParentNode{ get; set; }

        string ImageKey { get; }

        /// <summary>
        /// NodeCheckState allows Indeterminate as well as Checked and Unchecked; SetCheckState
        /// takes the same type.
        /// </summary>
        NodeCheckState TxCheckState { get; set; }


        /// <summary>
        /// Has no setter, so the node kind from NodeType is fixed as far as this interface goes.
        /// </summary>
        NodeType TxNodeType { get; }


        DalnoLin.Scene.Layer TxLayer { get; set; }
          
        string FloatMenuKey { get; set; }

        string StripMenuKey { get; set; }

        /// <summary>
        /// 子节点加载成功 在这里设置来消除树控件加载树节点导致界面僵死
        /// </summary>
        bool AppendSuccess { get; set; }
        /// <summary>
        /// Paired with AppendSuccess for the outcome of loading child nodes.
        /// </summary>
        string AppendErrorMsg { get; set; }
        /// <summary>
        /// 根据当前节点在父节点下的位置获取下标
        /// </summary>
        int NodeIndex { get; }

        /// <summary>
        /// 添加分组
        /// </summary>
        /// <param name="name"></param>
        /// <param name="isShow"></param>
        /// <returns></returns>
        ITxNode AddGroup(string name, bool isShow = true);
        /// <summary>
        /// Like AddGroup, with an insertIndex added; isShow defaults to true in every group method.
        /// </summary>
        ITxNode InsertGroup(string name, int insertIndex, bool isShow = true);
        /// <summary>
        /// Unlike the string overload, this one returns nothing.
        /// </summary>
        void AddGroup(TxFeatureGroup group, bool isShow = true);


        
        /// <summary>
        /// 添加要素
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        ITxNode AddFeature(Feature feature);
        /// <summary>
        /// isOverWriteName has no default, while isAddtoLayer defaults to true.
        /// </summary>
        ITxNode AddFeature(Feature feature, bool isOverWriteName, bool isAddtoLayer = true);
        /// <summary>
        /// Same arguments as the AddFeature overload above, with an insertIndex added.
        /// </summary>
        ITxNode InserFeature(Feature feature, int insertIndex, bool isOverWriteName, bool isAddtoLayer = true);



        void DoubleClick();

        void RefreshNode();

        void Collapse();

        /// <summary>
        /// Returns a bool, so it cannot carry all three TxCheckState values.
        /// </summary>
        bool GetCheckStat();

        bool GetExpandedStat();

        void Expend();

        void Location();

        void ProjectSave(bool isSaveAs);

        void Remove();

        void SaveLayer();

        /// <summary>
        /// Takes the child node to detach from this one.
        /// </summary>
        void RemoveChild(ITxNode txLayerBase);

        void Rename();


        void SetCheckState(NodeCheckState checkState);

        void SetTxNodeCaption(string caption);

        void MoveTop();

        void MoveUp();

        /// <summary>
        /// MoveUpTo and MoveDownTo take a target index, as ITxTree.MoveTo does.
        /// </summary>
        void MoveUpTo(int index);

        void MoveDown();

        void MoveDownTo(int index);

        void MoveBottom();

        /// <summary>
        /// Focused and LostFocused mirror the focus calls IRibbonPage offers.
        /// </summary>
        void Focused();

        void LostFocused();

        /// <summary>
        /// 把C#层数据刷新到树节点状态
        /// </summary>
        void SysDataTodNodeStat();
    }

    
}
