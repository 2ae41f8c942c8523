/*
 * Wraps one DevExpress TreeListNode, held in CurrentNode, as a framework control whose owning tree
 * is mainCtl viewed as _TreeViewList. The framework's parentControl and childControls lists are
 * kept in step with the visual hierarchy by hand. Neighbour and child lookups read each
 * TreeListNode's Tag as an ITreeNode. Reordering, dragging, pasting and removal change the visual
 * tree or the control lists first, then raise the matching event; for moves, its TreeNodeArgs also
 * list the same-type nodes that come before this node. Cut and copy state lives on the tree in
 * NodeOperation, so a paste on any node of that tree uses whichever node was marked last.
 */
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    public class _TreeNode : BaseControl, ITreeNode, ITree
    {
        /// <summary>
        /// The setter pushes the key to the visual node only once treeViewList exists; before that,
        /// addChildItem applies the stored key when it creates the TreeListNode.
        /// </summary>
        public string ImageKey
        {
            get
            {
                return _imageKey;
            }
            set
            {
                _imageKey = value;
                SetNodeImage(_imageKey);
            }
        }
        public bool ReadOnly { get;  set; }
        /// <summary>
        /// 当前节点对象
        /// </summary>
        public Object CurrentNode { get; set; }
        /// <summary>
        /// 右键菜单Key
        /// </summary>
        public List<string> MenuKey { get; set; }
        /// <summary>
        /// 控件类型
        /// </summary>
        public override ControlTypeEnum controlType { get { return ControlTypeEnum.TreeNode; } }
        /// <summary>
        /// 节点选中状态
        /// </summary>
        public override System.Windows.Forms.CheckState itemChecked
        {
            // Reads straight from the visual node, so this needs CurrentNode to be set; the setter
            // silently does nothing when there is no visual node.
            get
            {
                return Node.CheckState;
            }
            set
            {
                if (Node != null)
                    Node.CheckState = value;
            }
        }
        /// <summary>
        /// 节点标题
        /// </summary>
        public override string itemCaption { get; set; }
        /// <summary>
        /// 控件可见性
        /// </summary>
        public override bool itemVisible
        {
            get
            {
                return Node.Visible;
            }
            set
            {
                setVisible(value);
            }
        }
        /// <summary>
        /// 节点图片
        /// </summary>
        public override Image itemImage
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }

        /// <summary>
        /// Yields null both when CurrentNode is unset and when it holds something other than a
        /// TreeListNode.
        /// </summary>
        public TreeListNode Node
        {
            get
            {
                if (CurrentNode != null)
                    return CurrentNode as TreeListNode;
                else
                    return null;
            }
        }
        /// <summary>
        /// 树集合
        /// </summary>
        public _TreeViewList treeViewList
        {
            // Resolves to null when mainCtl is unset or is not a _TreeViewList; several members
            // below use the result without a null check.
            get
            {
                if (mainCtl != null)
                    return mainCtl as _TreeViewList;
                else
                    return null;
            }
        }

        /// <summary>
        /// Recomputed from the visual tree on every read, so after SetNodeIndex it already reflects
        /// the new position; UpdateChildControlsIndex relies on this to re-sort the control list.
        /// </summary>
        public override int index  
        {
            get
            {
                return GetNodeIndex();
            }
        }
        public ILayerHandle LayerHandle { get; set; }
        /// <summary>
        /// 子节点集合
        /// </summary>
        public IList<ITreeNode> ChildNodes
        {
            get
            {
                // Builds a new list on each call; a child whose Tag is not an ITreeNode shows up
                // as a null entry, and the whole result is null when there is no visual node.
                return Node?.Nodes?.Select(o => o.Tag as ITreeNode).ToList();
            }
        }
        /// <summary>
        /// 父节点
        /// </summary>
        public ITreeNode ParentTreeNode
        {
            get
            {
                return Node?.ParentNode?.Tag as ITreeNode;
            }
        }
        /// <summary>
        /// 当该节点在树的同一层次中的索引
        /// </summary>
        public int TreeNodeIndex
        {
            get
            {
                // Same value as index: both ask treeViewList.GetNodeIndex about this node.
                return treeViewList.GetNodeIndex(Node);
            }
        }
        /// <summary>
        /// 前一个兄弟节点
        /// </summary>

        public ITreeNode PrevTreeNode
        {
            get
            {
                return Node?.PrevNode?.Tag as ITreeNode;
            }
        }
        /// <summary>
        /// 下一个兄弟节点
        /// </summary>
        public ITreeNode NextTreeNode
        {
            get
            {
                return Node?.NextNode?.Tag as ITreeNode;
            }
        }
        /// <summary>
        /// 第一个子节点
        /// </summary>
        public ITreeNode FirstTreeNode
        {
            get
            {
                return Node?.FirstNode?.Tag as ITreeNode;
            }
        }
        /// <summary>
        /// 最后一个子节点
        /// </summary>
        public ITreeNode LastTreeNode
        {
            get
            {
                return Node?.LastNode?.Tag as ITreeNode;
            }
        }
        /// <summary>
        /// 节点展开状态
        /// </summary>
        public bool IsExpended
        {
            // Reads the visual node directly, so CurrentNode must be set.
            get
            {
                return Node.Expanded;
            }
        }
        /// <summary>
        /// 删除事件处理程序
        /// </summary>
        public event EventHandler<TreeNodeArgs> RemoveCtrAction;
        /// <summary>
        /// 上移事件处理程序
        /// </summary>
        public event EventHandler<TreeNodeArgs> MoveUpCtrAction;
        /// <summary>
        /// 置顶事件处理程序
        /// </summary>
        public event EventHandler<TreeNodeArgs> MoveTopCtrAction;
        /// <summary>
        /// 下移事件处理程序
        /// </summary>
        public event EventHandler<TreeNodeArgs> MoveDownCtrAction;
        /// <summary>
        /// 置底事件处理程序
        /// </summary>
        public event EventHandler<TreeNodeArgs> MoveBottomCtrAction;
        /// <summary>
        /// 拖动事件处理程序
        /// </summary>
        public event EventHandler<TreeNodeArgs> MoveToCtrAction;
        /// <summary>
        /// 拖动结束事件处理程序
        /// </summary>
        public event EventHandler<TreeNodeArgs> MoveEndCtrAction;
        /// <summary>
        /// 右键鼠标点击事件处理程序
        /// </summary>
        public event EventHandler<ControlClickArgs> RightClickCtrAction;
        /// <summary>
        /// 左键鼠标点击事件处理程序
        /// </summary>
        public event EventHandler<ControlClickArgs> LeftClickCtrAction;
        /// <summary>
        /// Raised both by DoubleClick and by Location; when Location raises it, ControlClickArgs
        /// carries no mouse data.
        /// </summary>
        public event EventHandler<ControlClickArgs> DoubleClickCtrAction;

        public event EventHandler<TreeNodeArgs> RenameCtrAction;
        public event EventHandler<TreeNodeArgs> AfterCheckCtrAction;
        public event EventHandler<TreeNodeArgs> MouseOverCtrAction;
        /// <summary>
        /// Raised by BeforeExpand with only the node set, no data.
        /// </summary>
        public event EventHandler<TreeNodeArgs> BeforeExpandCtrAction;
        /// <summary>
        /// 前插事件处理程序
        /// </summary>
        public event EventHandler<TreeNodeArgs> MoveBeforeToCtrAction;
        /// <summary>
        /// 后插事件处理程序
        /// </summary>
        public event EventHandler<TreeNodeArgs> MoveAfterToCtrAction;
        /// <summary>
        /// 设置子节点事件
        /// </summary>
        public event EventHandler<TreeNodeArgs> MoveAsChildLastToCtrAction;
        /// <summary>
        /// 拖动事件
        /// </summary>
        public event EventHandler<TreeNodeArgs> MoveCtrAction;
        /// <summary>
        /// 失去焦点事件
        /// </summary>
        public event EventHandler<TreeNodeArgs> LostFocusCtrAction;
        public event EventHandler<TreeNodeArgs> FocusedCtrAction;

        /// <summary>
        /// Set through ImageKey and kept so addChildItem can resolve it into a StateImageIndex
        /// later.
        /// </summary>
        private string _imageKey;
        private Image _image;
        /// <summary>
        /// A default of FontStyle.Regular leaves the drawn font unchanged in SetFont.
        /// </summary>
        private FontStyle _fontStyle;
        /// <summary>
        /// Color.Empty is the default and means SetFont leaves the drawn colour alone.
        /// </summary>
        private Color _foreColor;

        /// <summary>
        /// 重命名节点
        /// </summary>
        public void Rename()
        {
            // The tree-wide behaviour options are switched to editable before SetColumnEdit puts
            // this node into editing; the edited text is read back later by SysncCaption.
            treeViewList.OptionsBehavior.ReadOnly = false;
            treeViewList.OptionsBehavior.Editable = true;
            treeViewList.SetColumnEdit(true, this);
        }
        /// <summary>
        /// 同步节点标题
        /// </summary>
        public void SysncCaption()
        {
            // Column 0 holds the caption, as written by setCaption and by addChildItem.
            string caption = Node.GetDisplayText(0);
            if (itemCaption != caption)
            {
                // The old caption is captured in the args before itemCaption is overwritten, so
                // handlers get both values while the node already reports the new one.
                TreeNodeArgs args = new TreeNodeArgs() { Node = this, Data = data, OldCaption = itemCaption, newCaption = caption };
                itemCaption = caption;
                RenameCtrAction?.Invoke(this, args);
            }
        }

        /// <summary>
        /// 修改节点标题
        /// </summary>
        /// <param name="caption"></param>
        public override void setCaption(string caption)
        {
            // Writes the visual cell and itemCaption together and raises no rename event, so a
            // later SysncCaption finds no difference.
            Node.SetValue(0, caption);
            itemCaption = caption;
        }
        /// <summary>
        /// 删除节点
        /// </summary>
        public void Remove()
        {
            removeItem();
        }
        /// <summary>
        /// 上移节点
        /// </summary>
        public virtual void MoveUp()
        {
            // Example: siblings A, B, C with C at index 2; C moves to index 1, the order becomes
            // A, C, B, and NextTreeNode, which is B, is reported as the node it passed.
            if (index > 0)
            {
                treeViewList?.SetNodeIndex(Node, index - 1);
                //整理控件集合
                UpdateChildControlsIndex();
                MoveUpCtrAction?.Invoke(this, new TreeNodeArgs() { Node = this, Data = data ,TargetNode=NextTreeNode,UpperNodes= GetUpperNodes() });
            }
        }
        /// <summary>
        /// 置顶节点
        /// </summary>
        public virtual void MoveTop()
        {
            // Guarded like MoveUp: a node already at index 0 raises no event.
            if (index > 0)
            {
                // After moving to position 0, NextTreeNode is the sibling that used to be first,
                // and the event reports it as the target.
                treeViewList?.SetNodeIndex(Node, 0);
                //整理控件集合
                UpdateChildControlsIndex();
                //触发功能
                MoveTopCtrAction?.Invoke(this, new TreeNodeArgs() { Node = this, Data = data , TargetNode=NextTreeNode, UpperNodes = GetUpperNodes() });
            }
        }
        /// <summary>
        /// 下移节点
        /// </summary>
        public virtual void MoveDown()
        {
            // The bound comes from the control list, so it assumes parentControl.childControls has
            // the same length as the visual sibling list; parentControl must be set.
            int locCount = parentControl.childControls.Count - 1;
            if (index == locCount)
                return;
            treeViewList?.SetNodeIndex(Node, index+1);
            //整理控件集合
            UpdateChildControlsIndex();
            // PrevTreeNode, read after the move, is the sibling this node just stepped over.
            MoveDownCtrAction?.Invoke(this, new TreeNodeArgs() { Node = this, Data = data, TargetNode = PrevTreeNode, UpperNodes = GetUpperNodes() });
        }
        /// <summary>
        /// 更新子节点索引
        /// </summary>
        private void UpdateChildControlsIndex()
        {
            // Sorting by index, which is read from the visual tree, makes the control list follow
            // the on-screen sibling order after any reorder.
            parentControl.childControls = parentControl.childControls.OrderBy(o => o.index).ToList();
        }

        /// <summary>
        /// 置底节点
        /// </summary>
        public virtual void MoveBottom()
        {
            // Example: three siblings give locCount 2, and a node at index 0 or 1 asks
            // SetNodeIndex for index 3, one past the last position.
            int locCount = parentControl.childControls.Count - 1;
            if (index == locCount)
                return;
            treeViewList?.SetNodeIndex(Node, locCount+1);
            //整理控件集合
            UpdateChildControlsIndex();
            MoveBottomCtrAction?.Invoke(this, new TreeNodeArgs() { Node = this, Data = data, TargetNode = PrevTreeNode, UpperNodes = GetUpperNodes() });
        }
        /// <summary>
        /// 前插事件触发后拖动结束的操作
        /// </summary>
        /// <param name="targetNode"></param>
        public void AfterMoveBeforeTo(ITreeNode targetNode)
        {
            // Only the control lists are re-parented here and the event raised; the visual node is
            // not moved. The new parent is the target's parent, because the node becomes a sibling
            // of the target.
            UpdateControl(targetNode.ParentTreeNode);
            MoveBeforeToCtrAction?.Invoke(this, new TreeNodeArgs() { Node = this, Data = data, TargetNode  = targetNode, UpperNodes = GetUpperNodes() });
        }
        /// <summary>
        /// 后插事件触发后拖动结束的操作
        /// </summary>
        /// <param name="targetNode"></param>
        public void AfterMoveAfterTo(ITreeNode targetNode)
        {
            UpdateControl(targetNode.ParentTreeNode);
            MoveAfterToCtrAction?.Invoke(this, new TreeNodeArgs() { Node = this, Data = data, TargetNode = targetNode, UpperNodes = GetUpperNodes() });
        }
        /// <summary>
        /// 子节点事件触发后拖动结束的操作
        /// </summary>
        /// <param name="targetNode"></param>
        public void AfterMoveAsChildLastTo(ITreeNode targetNode)
        {
            // Here the target itself becomes the parent in the control lists.
            UpdateControl(targetNode);
            MoveAsChildLastToCtrAction?.Invoke(this, new TreeNodeArgs() { Node = this, Data = data, TargetNode = targetNode, UpperNodes = GetUpperNodes() });
        }
        /// <summary>
        /// 拖动事件
        /// </summary>
        public void Move()
        {
            MoveCtrAction?.Invoke(this, new TreeNodeArgs() { Node = this, Data = data, UpperNodes = GetUpperNodes() });
        }
        /// <summary>
        /// 拖动节点
        /// </summary>
        /// <param name="targetNode"></param>
        public void MoveTo(ITreeNode targetNode)
        {
            // The target must be a _TreeNode, because the action needs its TreeListNode; it runs
            // after AfterMoveTo has updated the control lists.
            _TreeNode node = targetNode as _TreeNode;
            AfterMoveTo(node, () => { treeViewList?.MoveNode(Node, node.Node); });
        }
        /// <summary>
        /// 移动到某节点下的索引处
        /// </summary>
        /// <param name="targetNode"></param>
        /// <param name="index"></param>
        public void MoveTo(ITreeNode targetNode, int index)
        {
            _TreeNode node = targetNode as _TreeNode;
            // Same as the first overload, but passes false and the requested child position on to
            // treeViewList.MoveNode.
            AfterMoveTo(node, () => { treeViewList?.MoveNode(Node, node.Node, false, index); });
        }

        /// <summary>
        /// The control lists are updated and handlers are told before the action moves the visual
        /// node, so handlers see the new parent but the old tree position. MoveToCtrAction is
        /// optional; without a subscriber the node is still moved.
        /// </summary>
        public void AfterMoveTo(ITreeNode targetNode, Action action)
        {
            UpdateControl(targetNode);
            MoveToCtrAction?.Invoke(this, new TreeNodeArgs() { Node=this,Data=data,TargetNode=targetNode, UpperNodes = GetUpperNodes() });
            if (action == null) return;
            action();
        }

        /// <summary>
        /// Does nothing when the target is already the parent, which includes a null target for a
        /// top-level node. Otherwise this node is added to the target's list, created if missing,
        /// and removed from the old parent's list. Then parentControl is switched and the new list
        /// is re-sorted by visual index. The target must be an IControl.
        /// </summary>
        private void UpdateControl(ITreeNode targetNode)
        {
            if (targetNode == ParentTreeNode)
            {
                return;
            }
            IControl control = targetNode as IControl;
            if (control.childControls == null)
            {
                control.childControls = new List<IControl>();
            }
            control.childControls?.Add(this);
            parentControl?.childControls?.Remove(this);
            parentControl = control as IControl;
            parentControl.childControls = parentControl.childControls.OrderBy(o => o.index).ToList();
        }

        /// <summary>
        /// The lock is static, so it serialises GetUpperNodes across every node. The stop flag
        /// below belongs to each instance and is reset on each call.
        /// </summary>
        static object upperNodesLock = new object();
        /// <summary>
        /// 是否继续递归
        /// </summary>
        bool contineRecursion = true;
        /// <summary>
        /// Walks the tree depth-first, in pre-order, under treeViewList.Nodes.LastNode and collects
        /// each node visited before this one whose LayerHandle.DataType equals this node's. That
        /// root node itself is never examined. Example: the last root has children A (type X, child
        /// A1 of type Y) and then this node B (type X); the walk adds A, skips A1, reaches B and
        /// stops, returning [A].
        /// </summary>
        private List<ITreeNode> GetUpperNodes()
        {
            lock (upperNodesLock)
            {
                contineRecursion = true;
                List<ITreeNode> nodes = new List<ITreeNode>();
                //深度遍历
                GetRecursionNodes(nodes, treeViewList.Nodes.LastNode, Node);
                return nodes;
            }
        }

        /// <summary>
        /// Once the target is found, the shared flag is cleared so every pending level of the
        /// recursion returns at its next step instead of scanning later siblings. If the target is
        /// never met, the whole subtree is scanned. Every visited Tag must be an ITreeNode with a
        /// LayerHandle.
        /// </summary>
        private void GetRecursionNodes(List<ITreeNode> nodes, TreeListNode rootNode, TreeListNode node)
        {
            foreach (var item in rootNode.Nodes)
            {
                if (contineRecursion == false)
                {
                    return;
                }
                TreeListNode childNode = item as TreeListNode;
                if (childNode == node)
                {
                    contineRecursion = false;
                    return;
                }
                ITreeNode iNode1 = childNode.Tag as ITreeNode;
                ITreeNode iNode2 = node.Tag as ITreeNode;
                if (iNode1.LayerHandle.DataType == iNode2.LayerHandle.DataType)
                    nodes.Add(iNode1);

                if (childNode.Nodes != null && childNode.Nodes.Count > 0)
                {
                    GetRecursionNodes(nodes, childNode, node);
                }
            }
        }

        /// <summary>
        /// 拖动结束
        /// </summary>
        public void MoveEnd()
        {
           MoveEndCtrAction?.Invoke(this, new TreeNodeArgs() { Node = this, Data = data });
        }
        /// <summary>
        /// 右键鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void RightClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The original sender is passed through instead of this node; the node itself travels
            // in ControlClickArgs.Control.
            RightClickCtrAction?.Invoke(sender, new ControlClickArgs() { Control = this, Mouse = e,Data= data });
        }
        /// <summary>
        /// 左键鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void LeftClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            LeftClickCtrAction?.Invoke(sender, new ControlClickArgs() { Control = this, Mouse = e, Data = data });
        }
        /// <summary>
        /// 节点定位
        /// </summary>
        public void Location()
        {
            DoubleClickCtrAction?.Invoke(this, new ControlClickArgs() { Control=this,Data = data });
        }
        /// <summary>
        /// 双击鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void DoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DoubleClickCtrAction?.Invoke(sender, new ControlClickArgs() { Control = this, Mouse=e, Data = data });
        }
        /// <summary>
        /// 节点选中后
        /// </summary>
        public virtual void AfterCheck()
        {
            AfterCheckCtrAction?.Invoke(this, new TreeNodeArgs() { Node = this,Data=data });
        }
        /// <summary>
        /// 设置节点选中状态
        /// </summary>
        /// <param name="checkState"></param>
        public void SetChecked(System.Windows.Forms.CheckState checkState)
        {
            // CheckState is set first; Checked is then set only for the two definite states, so
            // Indeterminate stays set through CheckState alone. No AfterCheck event is raised
            // here.
            itemChecked = checkState;
            if (checkState == System.Windows.Forms.CheckState.Checked)
            {
                Node.Checked = true;
            }
            if (checkState == System.Windows.Forms.CheckState.Unchecked)
            {
                Node.Checked = false;
            }

        }
        /// <summary>
        /// 节点展开
        /// </summary>
        public void Expend()
        {
            if(Node != null)
                Node.Expanded = true;
        }

        internal void ExpendAll()
        {
            Node?.ExpandAll();
        }

        /// <summary>
        /// 节点折叠
        /// </summary>
        public void Collapse()
        {
            Node?.Collapse();
        }
        /// <summary>
        /// 获取节点是否可拖动
        /// </summary>
        /// <param name="currentNode"></param>
        /// <returns></returns>
        public bool GetCanDragEnable(ITreeNode currentNode)
        {
            // The decision belongs to this node's layer handle, which is asked about the other
            // node's handle; a node without a handle never allows dragging.
            if (LayerHandle != null)
            {
                return LayerHandle.GetCanDragEnable(currentNode?.LayerHandle);
            }
            return false;
        }
        /// <summary>
        /// 节点鼠标悬浮
        /// </summary>
        public void MouseMove(Point location)
        {
            MouseOverCtrAction?.Invoke(this, new TreeNodeArgs() { Location = location ,Node = this});
        }
        /// <summary>
        /// 显示悬浮工具
        /// </summary>
        /// <param name="controls"></param>
        public void ShowFloatingTool(IControl[] controls)
        {
            // Each tool control gets this node as its data, so handlers of the tools can tell
            // which node they act on; a null array throws.
            foreach (var item in controls)
            {
                item.data = this;
            }
            treeViewList.ShowFloatingTool(this, controls);
        }
        /// <summary>
        /// 显示选中工具
        /// </summary>
        /// <param name="controls"></param>
        public void ShowFocuseTool(IControl[] controls)
        {
            foreach (var item in controls)
            {
                item.data = this;
            }
            treeViewList.ShowFocuseTool(this, controls);
        }
        /// <summary>
        /// 设置为父节点
        /// </summary>
        /// <param name="flag"></param>
        public void SetAsParentNode(bool flag)
        {
            // Sets the expand-button flag without adding children, so a node can look expandable
            // before its children exist.
            Node.HasChildren = flag;
        }
        /// <summary>
        /// 展开前处理
        /// </summary>
        public void BeforeExpand()
        {
            BeforeExpandCtrAction?.Invoke(this, new TreeNodeArgs() { Node = this });
        }
        
        public void SetNodeIndex(int index)
        {
            treeViewList?.SetNodeIndex(Node, index);
        }

        public void RefreshInfo()
        {
            // Goes through setCaption, so refreshing from the layer handle raises no rename event;
            // LayerHandle must be set.
            setCaption(LayerHandle.Caption);
            ImageKey = LayerHandle.ImageKey;
        }

        public void LostFocus()
        {
            LostFocusCtrAction?.Invoke(this, new TreeNodeArgs() { Node = this });
        }

        public void Focused()
        {
            FocusedCtrAction?.Invoke(this, new TreeNodeArgs() { Node = this });
        }

        public void SetFont(DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            // Meant to be called from the tree's custom node-cell drawing, so the style and colour
            // stored by SetFontStyle and SetForeColor take effect only when the node is redrawn.
            e.Appearance.FontStyleDelta = _fontStyle;
            if (_foreColor != Color.Empty) e.Appearance.ForeColor = _foreColor;
        }

        public void SetFontStyle(FontStyle fontStyle)
        {
            _fontStyle = fontStyle;
            // The stored style is only used during drawing, so RefreshNode is called to repaint.
            treeViewList.RefreshNode();
        }

        public void SetForeColor(Color foreColor)
        {
            _foreColor = foreColor;
            treeViewList.RefreshNode();
        }

        public void CopyNode()
        {
            if (treeViewList.NodeOperation != null)
            {
                // The node marked before gets the fixed ARGB colour, which Paste also uses to
                // clear a cut mark, before the mark moves to this node.
                treeViewList.NodeOperation.Node.SetForeColor(Color.FromArgb(255, 37, 37, 38));
            }
            treeViewList.NodeOperation = new NodeMenuArgs() { MenuType = NodeMenuType.Copy, Node = this };
        }

        public void CutNode()
        {
            if (treeViewList.NodeOperation != null)
            {
                treeViewList.NodeOperation.Node.SetForeColor(Color.FromArgb(255, 37, 37, 38));
            }
            // Greying marks this node as cut until it is pasted or another node is marked.
            SetForeColor(Color.Gray);
            treeViewList.NodeOperation = new NodeMenuArgs() { MenuType = NodeMenuType.Cut, Node = this };
        }

        public void PasteNode()
        {
            if (treeViewList.NodeOperation != null)
            {
                // Dispatch depends on the last operation recorded on the tree; when the layer
                // handle refuses, nothing happens.
                if (treeViewList.NodeOperation.MenuType == NodeMenuType.Cut && CanPasteCut())
                {
                    Paste();
                }
                else if (treeViewList.NodeOperation.MenuType == NodeMenuType.Copy && CanPasteCopy())
                {
                    Paste();
                }
            }
        }
        /// <summary>
        /// Pasting a cut node onto itself only clears the grey mark and leaves NodeOperation in
        /// place. Otherwise the layer handle creates the pasted node, the tree is notified even if
        /// that result is null, and this layer is saved. For a cut, the source node is then
        /// removed, its former parent is saved, and NodeOperation is cleared. A copy stays
        /// recorded, so it can be pasted again.
        /// </summary>
        void Paste()
        {
            NodeMenuType menuType = treeViewList.NodeOperation.MenuType;
            ITreeNode old = treeViewList.NodeOperation.Node;
            ITreeNode oldParentNode = treeViewList.NodeOperation?.Node?.ParentTreeNode;
            if (menuType == NodeMenuType.Cut && old.Equals(this))
            {
                treeViewList.NodeOperation.Node.SetForeColor(Color.FromArgb(255, 37, 37, 38));
                return;
            }
            ITreeNode item = LayerHandle.Paste(old);
            treeViewList.OnTreeNodePaste(new TreeNodePasteArgs() { MenuType = menuType, OldParentTreeNode = oldParentNode, Node = item });
            LayerHandle?.SaveLayer();
            if (item == null)
                return;
            if (menuType == NodeMenuType.Cut)
            {
                // The former parent is read before Remove, because after removal the source node
                // no longer has a parent.
                ITreeNode curParent = old?.ParentTreeNode;
                treeViewList.NodeOperation?.Node?.Remove();
                curParent?.SaveLayer();
                treeViewList.NodeOperation = null;
            }
        }

        public bool CanPasteCut()
        {
            if (LayerHandle != null && treeViewList.NodeOperation != null)
            {
                // Both CanPasteCut and CanPasteCopy need this node's handle and a recorded
                // operation whose node has a handle; only the handle method they call differs.
                return LayerHandle.GetCanPasteCut(treeViewList.NodeOperation.Node.LayerHandle);
            }
            return false;
        }

        public bool CanPasteCopy()
        {
            if (LayerHandle != null && treeViewList.NodeOperation != null)
            {
                return LayerHandle.GetCanPasteCutCopy(treeViewList.NodeOperation.Node.LayerHandle);
            }
            return false;
        }

        public bool HasAsParentNode()
        {
            return Node.HasChildren;
        }

        public void SetExpended()
        {
            Node.Expanded = true;
        }

        /// <summary>
        /// Any exception from the layer save is caught and dropped, so a caller such as Paste
        /// carries on after saving the former parent.
        /// </summary>
        public void SaveLayer()
        {
            try
            {
                LayerHandle?.SaveLayer();
            }
            catch (Exception)
            {
            }
        }

        public void RemoveAllChild()
        {
            // Clears only the visual children; removeChildItemAll also clears childControls.
            Node?.Nodes?.Clear();
        }

        public int GetNodeIndex()
        {
            int locCount = treeViewList.GetNodeIndex(Node);
            return locCount;
        }

        public int GetChildNodeIndex(ITreeNode childTree)
        {
            // Both casts are direct, so a CurrentNode that is not a TreeListNode throws. An unset
            // node gives -1, and so does a node that is not a direct child, through IndexOf.
            TreeListNode node = (TreeListNode)CurrentNode;
            TreeListNode childNode = (TreeListNode)childTree.CurrentNode;
            if (node != null && childNode != null )
            {
                var locCount = node.Nodes.IndexOf(childNode);
                return locCount;
            }
            return -1;
        }

        public ITreeNode AppendNode(string caption, string imageKey, ILayerHandle layerHandle)
        {
            ITreeNode locNode = CreateNode(caption, imageKey, layerHandle);
            addChildItem(locNode as IControl);
            return locNode;
        }

        /// <summary>
        /// The new node is not attached yet, so the image key is only stored here and the caption
        /// lives only in itemCaption until addChildItem writes it into column 0.
        /// </summary>
        private ITreeNode CreateNode(string caption, string imageKey, ILayerHandle layerHandle)
        {
            _TreeNode locNode = new _TreeNode();
            ITreeNode itemNode=locNode;
            itemNode.ImageKey = imageKey;
            itemNode.LayerHandle = layerHandle;
            locNode.itemCaption = caption;
            return itemNode;
        }

        public override void setVisible(bool flag)
        {
            Node.Visible = flag;
        }

        /// <summary>
        /// Any open in-place editor is closed before the visual child is appended under this node,
        /// with the caption as its only cell value and the new node passed along. If treeViewList
        /// returns null, the child keeps no visual node and no image. The tree is notified of the
        /// addition either way.
        /// </summary>
        public override void addChildItem(IControl control)
        {
            base.addChildItem(control);
            _TreeNode curNode = control as _TreeNode;
            if (curNode != null)
            {
                treeViewList.CloseEditor();
                var node = treeViewList.AppendNode(new string[] { curNode.itemCaption }, Node, curNode);
                if (node != null)
                {
                    curNode.CurrentNode = node;
                    node.StateImageIndex = GetNodeImage(curNode.ImageKey);
                }
                treeViewList?.NodeAddedTrag(control as ITreeNode, this);
            }

        }
        private void SetNodeImage(string imageKey)
        {
            if (treeViewList != null)
                Node.StateImageIndex = GetNodeImage(imageKey);
        }

        /// <summary>
        /// Removes the child from both the control list and the visual children, then hides the
        /// floating tool.
        /// </summary>
        public override void removeChildItem(IControl control)
        {
            childControls?.Remove(control);
            _TreeNode node = control as _TreeNode;
            if (node != null)
                Node?.Nodes?.Remove(node.Node);
            treeViewList?.HideFloatingTool();
        }

        public override void removeChildItemAll()
        {
            childControls?.Clear();
            Node.Nodes?.Clear();
        }

        public override void removeItem()
        {
            // The parent is captured first because ParentTreeNode comes from the visual node and
            // is lost once that node is removed.
            ITreeNode parentNode = this.ParentTreeNode;
            // With a subscriber, removal is deferred into AfterAction, and nothing is removed
            // unless the handler invokes it. Without a subscriber, removal happens at once. Either
            // path ends by recomputing the former parent's check state.
            if (RemoveCtrAction != null)
            {
                RemoveCtrAction(this, new TreeNodeArgs() { Node = this, Data = data,AfterAction=()=> {
                    Node?.Remove();
                    parentControl?.removeChildItem(this);
                    RefreshParentNodeCheckStat(parentNode);
                } });
            }
            else
            {
                Node?.Remove();
                parentControl?.removeChildItem(this);
                RefreshParentNodeCheckStat(parentNode);
            }
        }

        private void RefreshParentNodeCheckStat(ITreeNode parentNode)
        {
            if (parentNode == null)
                return;
            parentNode.RefreshNodeCheckStat();
        }

        /// <summary>
        /// The state is rolled up from the direct children: all checked gives Checked, all
        /// unchecked gives Unchecked, and any other mix gives Indeterminate. Example: two checked
        /// and one unchecked child gives Indeterminate. A node without children keeps its state,
        /// but the refresh still climbs through every ancestor to the top.
        /// </summary>
        public void RefreshNodeCheckStat()
        {
            var childs = Node?.Nodes;
            if (childs != null && childs.Count > 0)
            {
                var checkeds = childs.Where(o => o.CheckState == System.Windows.Forms.CheckState.Checked)?.ToList();
                var indeterminates = childs.Where(o => o.CheckState == System.Windows.Forms.CheckState.Indeterminate)?.ToList();
                var unchecks = childs.Where(o => o.CheckState == System.Windows.Forms.CheckState.Unchecked)?.ToList();
                //子节点区域
                if (checkeds.Count == childs.Count)
                {
                    Node.CheckState = System.Windows.Forms.CheckState.Checked;
                }
                else if (unchecks.Count == childs.Count)
                {
                    Node.CheckState = System.Windows.Forms.CheckState.Unchecked;
                }
                else
                {
                    Node.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                }
            }
            //父节点区域
            if (ParentTreeNode != null)
            {
                RefreshParentNodeCheckStat(ParentTreeNode);
            }
        }

        public int GetNodeImage(string imageKey)
        {
            // Turns an image key into the state-image index that addChildItem and SetNodeImage
            // assign to the visual node.
            return treeViewList.GetNodeImage(imageKey);
        }

        public IControl ConvertToControl()
        {
            return this;
        }
    }
}
