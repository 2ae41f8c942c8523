using GeoScene.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DalnoLin.Core
{
    /// <summary>
    /// 树节点
    /// </summary>
    public interface ITreeNode
    {
        /// <summary>
        /// 图片
        /// </summary>
        String ImageKey { get; set; }

        /// <summary>
        /// 节点菜单
        /// </summary>
        List<string> MenuKey { get; set; }

        /// <summary>
        /// 忽略右键菜单操作
        /// </summary>
        bool ReadOnly { get; set; }

        /// <summary>
        /// 上一个节点
        /// </summary>
        ITreeNode PrevTreeNode { get; }

        /// <summary>
        /// 下一个节点
        /// </summary>
        ITreeNode NextTreeNode { get; }

        /// <summary>
        /// 第一个节点
        /// </summary>
        ITreeNode FirstTreeNode { get; }

        /// <summary>
        /// 最后一个节点
        /// </summary>
        ITreeNode LastTreeNode { get; }

        /// <summary>
        /// 父节点
        /// </summary>
        ITreeNode ParentTreeNode { get; }

        /// <summary>
        /// 设置文字样式
        /// </summary>
        /// <param name="fontStyle"></param>
        void SetFontStyle(FontStyle fontStyle);

        /// <summary>
        /// 设置文字颜色
        /// </summary>
        /// <param name="foreColor"></param>
        void SetForeColor(Color foreColor);

        /// <summary>
        /// 子节点
        /// </summary>
        IList<ITreeNode> ChildNodes { get; }

        /// <summary>
        /// 子节点所在索引的位置
        /// </summary>
        int TreeNodeIndex { get; }

        /// <summary>
        /// 是否扩展
        /// </summary>
        bool IsExpended { get; }

        /// <summary>
        /// 节点绑定数据，主键/数据/实体
        /// </summary>
        object CurrentNode { get; set; }

        /// <summary>
        /// 图层对象
        /// </summary>
        ILayerHandle LayerHandle { get; set; }

        /// <summary>
        /// Removes this node. RemoveAllChild clears only its children, and RemoveCtrAction forwards
        /// removals from the tree menu.
        /// </summary>
        void Remove();

        /// <summary>
        /// 向上移动
        /// </summary>
        void MoveUp();

        /// <summary>
        /// 移动节点到顶部
        /// </summary>
        void MoveTop();

        /// <summary>
        /// 向下移动
        /// </summary>
        void MoveDown();

        /// <summary>
        /// 移动节点到底部
        /// </summary>
        void MoveBottom();
        
        /// <summary>
        /// 定位
        /// </summary>
        void Location();

        /// <summary>
        /// 右键点击动作
        /// </summary>
        void RightClick(object sender, MouseEventArgs e);

        /// <summary>
        /// 左击节点
        /// </summary>
        /// <param name="sender"></param> 
        void LeftClick(object sender, MouseEventArgs e);

        /// <summary>
        /// 双击节点
        /// </summary> 
        void DoubleClick(Object sender, MouseEventArgs e);

        /// <summary>
        /// 节点选中和不选中状态改变后
        /// </summary> 
        void AfterCheck();

        /// <summary>
        /// 节点选中和不选中状态改变
        /// </summary> 
        void SetChecked(CheckState checkState);

        /// <summary>
        /// Method form beside the TreeNodeIndex property; SetNodeIndex sets the position.
        /// </summary>
        int GetNodeIndex();

        /// <summary>
        /// 拖动节点
        /// </summary>
        /// <param name="targetNode"></param>
        void MoveTo(ITreeNode targetNode);

        /// <summary>
        /// 移动到指定的位置
        /// </summary>
        /// <param name="targetNode"></param>
        /// <param name="index"></param>
        void MoveTo(ITreeNode targetNode, int index);

        /// <summary>
        /// AfterMoveBeforeTo, AfterMoveAfterTo and AfterMoveAsChildLastTo cover the three drop
        /// positions relative to targetNode: before it, after it, or as its last child. Each has a
        /// matching *CtrAction event.
        /// </summary>
        void AfterMoveBeforeTo(ITreeNode targetNode);

        void AfterMoveAfterTo(ITreeNode targetNode);

        void AfterMoveAsChildLastTo(ITreeNode targetNode);

        void MoveEnd();

        void Rename();

        /// <summary>
        /// 给定的默认值
        /// </summary>
        void SysncCaption();

        /// <summary>
        /// Node-level drag check; ILayerHandle.GetCanDragEnable is the layer-level one.
        /// </summary>
        bool GetCanDragEnable(ITreeNode currentNode);

        void MouseMove(Point location);

        void ShowFloatingTool(IControl[] controls);

        /// <summary>
        /// 设置是否为父节点
        /// </summary>
        /// <param name="flag"></param>
        void SetAsParentNode(bool flag);

        /// <summary>
        /// Reads the flag set by SetAsParentNode.
        /// </summary>
        bool HasAsParentNode();

        void BeforeExpand();

        void SetNodeIndex(int index);

        void Move();

        void RefreshInfo();

        void LostFocus();

        void Focused();

        void SetExpended();

        void RefreshNodeCheckStat();

        /// <summary>
        /// Clipboard operations matching NodeMenuType. CanPasteCut and CanPasteCopy are the paste
        /// checks after a cut or a copy.
        /// </summary>
        void CopyNode();

        void CutNode();

        void PasteNode();

        bool CanPasteCut();

        bool CanPasteCopy();

        void SaveLayer();

        void ShowFocuseTool(IControl[] controls);

        /// <summary>
        /// 删除子节点
        /// </summary>
        void RemoveAllChild();

        /// <summary>
        /// 菜单树删除项
        /// </summary>
        event EventHandler<TreeNodeArgs> RemoveCtrAction;

        /// <summary>
        /// 移动事件，将事件发送到ctr
        /// </summary>
        event EventHandler<TreeNodeArgs> MoveUpCtrAction;

        /// <summary>
        /// Like MoveUpCtrAction, each *CtrAction event forwards the matching node operation to its
        /// listener.
        /// </summary>
        event EventHandler<TreeNodeArgs> MoveTopCtrAction;

        event EventHandler<TreeNodeArgs> MoveDownCtrAction;

        event EventHandler<TreeNodeArgs> MoveBottomCtrAction;

        event EventHandler<TreeNodeArgs> MoveToCtrAction;

        event EventHandler<TreeNodeArgs> MoveBeforeToCtrAction;

        event EventHandler<TreeNodeArgs> MoveAfterToCtrAction;

        event EventHandler<TreeNodeArgs> MoveAsChildLastToCtrAction;

        event EventHandler<TreeNodeArgs> MoveEndCtrAction;

        /// <summary>
        /// The three click events carry ControlClickArgs, the same type as IControl.ItemMouseClick.
        /// The other node events carry TreeNodeArgs.
        /// </summary>
        event EventHandler<ControlClickArgs> RightClickCtrAction;

        event EventHandler<ControlClickArgs> LeftClickCtrAction;

        event EventHandler<ControlClickArgs> DoubleClickCtrAction;

        event EventHandler<TreeNodeArgs> RenameCtrAction;

        event EventHandler<TreeNodeArgs> AfterCheckCtrAction;

        event EventHandler<TreeNodeArgs> MouseOverCtrAction;

        event EventHandler<TreeNodeArgs> BeforeExpandCtrAction;

        event EventHandler<TreeNodeArgs> MoveCtrAction;

        event EventHandler<TreeNodeArgs> LostFocusCtrAction;

        event EventHandler<TreeNodeArgs> FocusedCtrAction;
    }
}
