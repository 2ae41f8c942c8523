/*
 * Abstract base that ties one piece of globe data to one node in the data tree. The constructor
 * stores the globe control and a parent tree, which is the main form's tree view when none is
 * given. Init calls InitLayer, and only when Data is non-null and appendNode is set does it build
 * the tree node and call InitWorkFolder. InitTreeNode subscribes private handlers to the node's
 * events, and each handler forwards to a public virtual hook; for remove and move events the
 * hook's bool result decides whether the event's AfterAction runs and the workspace is marked
 * edited. The rest loads features under a layer, checks drag and paste targets, rebuilds copied
 * feature trees under a new parent, builds tree-position strings and manages the hover and focus
 * toolbars.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Core.Scene;
using DalnoLin.Core.Scene.Layer;
using DalnoLin.Core.WorkSpace;

namespace DalnoLin.Core
{
    /// <summary>
    /// 数据句柄
    /// </summary>
    /// 
    public abstract class BaseHandle : ILayerHandle
    {   
        /// <summary>
        /// Tree under which InitTreeNode appends this handle's node; when it is null no node is
        /// created and no tree events are wired.
        /// </summary>
        public ITree _parentNode;
        /// <summary>
        /// 数据树显示的名称
        /// </summary>
        public abstract string Caption { get; }
        /// <summary>
        /// 右键数据树图层菜单对应的唯一标识
        /// </summary>
        public abstract List<string> MenuKey { get; set; }
        /// <summary>
        /// 浮动菜单对应的唯一标识
        /// </summary>
        public abstract string FloatMenuKey { get; set; }
        /// <summary>
        /// 组的唯一标识
        /// </summary>
        public abstract string TableGroupKey { get; set; }
        /// <summary>
        /// 数据树显示的图标
        /// </summary>
        public abstract string ImageKey { get; }
        /// <summary>
        /// 图层数据
        /// </summary>
        public abstract object Data { get; }
        /// <summary>
        /// 名称是图层本身所带有的名称
        /// </summary>
        public abstract string Name { get; }
        /// <summary>
        /// ID是图层本身所带有的名称
        /// </summary>
        public abstract int Id { get; }
        /// <summary>
        /// 与图层数据相对应的数据类型
        /// </summary>
        public abstract GlobeDataType DataType { get; }
        /// <summary>
        /// 句柄初始化
        /// </summary>
        /// <param name="globe">地球控件</param>
        /// <param name="parentNode">父节点，为空时挂到数据树上</param>
        public BaseHandle(SceneControl globe,ITree parentNode=null)
        {
            GlobeControl = globe;
            if (parentNode != null)
                _parentNode = parentNode;
            else
            {
                // With no parent given the node goes under the main form's tree view; if that view
                // does not implement ITree the cast yields null, and InitTreeNode then creates no
                // node.
                ITree treeView = GarneVex.Instance.MainForm.TreeView as ITree;
                _parentNode = treeView;
            }
        }

        /// <summary>
        /// 加载数据树
        /// </summary>
        public ITreeNode TreeListNode { get; private set; }

        /// <summary>
        /// 地球控件
        /// </summary>
        public SceneControl GlobeControl { get; private set; }

        public abstract void Remove();

        /// <summary>
        /// Paste and AddFeatures call this to create a child group and use the result as a
        /// FeatureFolderHandle, so handles that accept pasted folders must return one.
        /// </summary>
        public abstract ILayerHandle AddGroup(string caption, bool visible = true);

        public abstract void FlyTo();

        /// <summary>
        /// 初始化图层方法
        /// </summary>
        public void Init(bool appendNode)
        {
            // InitLayer runs first so a subclass can produce Data there, and Data is only checked
            // afterwards; with appendNode false the layer is still set up but TreeListNode stays
            // null, and a null Data only logs an info message.
            InitLayer();
            if (Data != null)
            {
                if (appendNode)
                {
                    InitTreeNode();
                    // Runs after InitTreeNode, so TreeListNode has already been assigned if a
                    // parent tree exists.
                    InitWorkFolder();
                }
            }
            else
            { 
                GarneVex.Instance.LogManager.Logger.Info("数据添加失败");
            }
        }

        /// <summary>
        /// 地球上显示图层处理
        /// </summary>
        public virtual void InitLayer()
        {
        }

        /// <summary>
        /// 初始化图层文件夹中各个图层
        /// </summary>
        public virtual void InitWorkFolder()
        {
        }

        /// <summary>
        /// 初始化其在数据树中的显示
        /// </summary>
        public virtual void InitTreeNode()
        {
            // This handle is passed to AppendNode with the caption and image; the null-conditional
            // leaves TreeListNode null when there is no parent tree, and then nothing below is
            // subscribed.
            TreeListNode = _parentNode?.AppendNode(Caption, ImageKey, this);
            if (TreeListNode != null)
            {
                // The node carries the same MenuKey list that the right-click handler later passes
                // to the menu manager.
                TreeListNode.MenuKey = MenuKey;
                #region 数据树上处理方法
                //右键单击方法
                TreeListNode.RightClickCtrAction += TreeNode_RightClickCtrAction;
                //双击方法
                TreeListNode.DoubleClickCtrAction += TreeNode_DoubleClickCtrAction;
                //节点可用状态改变方法
                TreeListNode.AfterCheckCtrAction += TreeNode_AfterCheckCtrAction;
                //拖动数据树节点方法
                TreeListNode.MoveEndCtrAction += TreeListNode_MoveEndCtrAction;
                //鼠标悬停在某个节点上方法
                TreeListNode.MouseOverCtrAction += TreeListNode_MouseOverCtrAction;
                // Expand, left-click, focus and lost-focus only forward to their virtual hooks and
                // never mark the workspace edited; the default focus hook also rebuilds the focus
                // toolbar.
                TreeListNode.BeforeExpandCtrAction += TreeListNode_BeforeExpandCtrAction;
                TreeListNode.LeftClickCtrAction += TreeListNode_LeftClickCtrAction;
                TreeListNode.LostFocusCtrAction += TreeListNode_LostFocusCtrAction;
                TreeListNode.FocusedCtrAction += TreeListNode_FocusedCtrAction;

                #region 树菜单图层处理方法
                //移动到最底部
                TreeListNode.MoveBottomCtrAction += TreeNode_MoveBottomCtrAction;
                //向下移动
                TreeListNode.MoveDownCtrAction += TreeNode_MoveDownCtrAction;
                //向下移动到顶部
                TreeListNode.MoveTopCtrAction += TreeNode_MoveTopCtrAction;
                //向上移动
                TreeListNode.MoveUpCtrAction += TreeNode_MoveUpCtrAction;

                // These edit events go through the veto pattern described at the remove handler.
                TreeListNode.MoveToCtrAction += TreeListNode_MoveToCtrAction;
                TreeListNode.RemoveCtrAction += TreeNode_RemoveCtrAction;
                TreeListNode.RenameCtrAction += TreeListNode_RenameCtrAction;
                TreeListNode.MoveBeforeToCtrAction += TreeListNode_MoveBeforeToCtrAction;
                TreeListNode.MoveAfterToCtrAction += TreeListNode_MoveAfterToCtrAction;
                TreeListNode.MoveAsChildLastToCtrAction += TreeListNode_MoveAsChildLastToCtrAction;
                TreeListNode.MoveCtrAction += TreeListNode_MoveCtrAction;
                #endregion
                #endregion
            }
        }
        /// <summary>
        /// Marks the workspace as edited through the main form's workspace manager unless
        /// UpdateWorKSpaceStatus is false; the rename, check, remove and move handlers below end
        /// with this call.
        /// </summary>
        public void SetWorKSpaceStatusEdit()
        {
            if (UpdateWorKSpaceStatus)
                GarneVex.Instance.MainForm.WorkSpaceMgr.SetWorKSpaceStatusEdit();
        }
        /// <summary>
        /// Overridable switch, true by default, that lets a handle turn off workspace-edited
        /// marking for all of its tree events at once.
        /// </summary>
        public virtual bool UpdateWorKSpaceStatus { get; set; } = true;

        /// <summary>
        /// 解析gsofeatures中的data,GsoFeatureCollection，GsoFeatureFolder
        /// </summary>
        /// <param name="features">数据</param>
        /// <param name="treeNode">节点</param>
        /// <param name="layer">图层</param>
        /// <param name="layerHandle">图层句柄</param>
        public void InitFeature(GSOFeatures features, ITree treeNode, GSOLayer layer, LayerHandle layerHandle, bool appenFeatures = false)
        {
            //倒着来添加
            for (int i = features.Length - 1; i >= 0; i--)
            {
                // Features are walked from the last index down to 0, so with three features the
                // order is 2, 1, 0; any exception while handling one feature skips only that
                // feature, so the rest still load.
                try
                {
                    GSOFeature feature = features[i];
                    // A hidden layer forces each feature it loads to hidden; a visible layer
                    // leaves each feature's own Visible flag unchanged.
                    if (!layer.Visible)
                    {
                        feature.Visible = false;//图层影响要素显示
                    }
                    switch (feature.Type)
                    {
                        // Plain features without geometry are skipped, and types other than
                        // Feature and FeatureFolder fall through the switch untouched;
                        // appenFeatures is passed on only to folders.
                        case EnumFeatureType.Feature:
                            if (feature.Geometry != null)
                                CreateFeature(feature, treeNode, layer, layerHandle);
                            break;
                        case EnumFeatureType.FeatureFolder:
                            CreateFeatureFolder(feature, treeNode, layer, layerHandle, appenFeatures);
                            break;
                    }
                }
                catch (Exception)
                {
                    continue;
                }
            }

        }

        /// <summary>
        /// 创建FeatureHandle，加载到地球控件中并加载树节点
        /// 打开原来保存的xml文件时，格式端属性添加
        /// </summary>
        /// <param name="feature">要创建的Feature</param>
        /// <param name="treeNode">要挂载的列表节点</param>
        /// <param name="layer">所属图层</param>
        /// <param name="layerHandle">所属图层句柄</param>
        public void CreateFeature(GSOFeature feature, ITree treeNode, GSOLayer layer, LayerHandle layerHandle)
        {
            // The handle is built against treeNode, and Layer and LayerHandle are assigned only
            // after its constructor returns.
            FeatureHandle fh = new FeatureHandle(feature, GlobeControl, treeNode, false, false);
            //创建图层句柄
            fh.Layer = layer;
            fh.LayerHandle = layerHandle;
        }

        /// <summary>
        /// 创建FeatureFolderHandle，加载到地球控件中并加载树节点
        /// </summary>
        /// <param name="feature">要创建的FeatureFolder</param>
        /// <param name="treeNode">要挂载的列表节点</param>
        /// <param name="layer">所属图层</param>
        /// <param name="layerHandle">所属图层句柄</param>
        public void CreateFeatureFolder(GSOFeature feature, ITree treeNode, GSOLayer layer, LayerHandle layerHandle, bool appendFeatures = false)
        {
            // InitFeature calls this only for features whose Type is FeatureFolder; the folder
            // handle receives layerHandle in its constructor and again through the property.
            GSOFeatureFolder featureFolder = feature as GSOFeatureFolder;
            FeatureFolderHandle ffh = new FeatureFolderHandle(featureFolder, GlobeControl, layerHandle, treeNode, false, false, appendFeatures);
            //创建图层句柄
            ffh.Layer = layer;
            ffh.LayerHandle = layerHandle;
        }

        /// <summary>
        /// Private forwarders like this one are subscribed once in InitTreeNode, while subclasses
        /// change behaviour by overriding the public virtual hook.
        /// </summary>
        private void TreeListNode_BeforeExpandCtrAction(object sender, TreeNodeArgs e)
        {
            TreeListNodeBeforeExpandCtrAction(sender, e);
        }

        /// <summary>
        /// 展开节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void TreeListNodeBeforeExpandCtrAction(object sender, TreeNodeArgs e)
        {

        }

        private void TreeListNode_RenameCtrAction(object sender, TreeNodeArgs e)
        {
            // The rename hook returns nothing, so the workspace is marked edited whatever the hook
            // does.
            TreeListNodeRenameCtrAction(sender, e);
            SetWorKSpaceStatusEdit();
        }

        public virtual void TreeListNodeRenameCtrAction(object sender, TreeNodeArgs e)
        {
        }

        private void TreeNode_RemoveCtrAction(object sender, TreeNodeArgs e)
        {
            // Shared by the remove and move handlers: the virtual hook runs first, and only when
            // it returns true does the event's AfterAction run (if one is set), followed by
            // workspace-edited marking; a hook that returns false cancels both.
            if (TreeNodeRemoveCtrAction(sender, e))
            {
                e.AfterAction?.Invoke();
                SetWorKSpaceStatusEdit();
            }
        }

        public virtual bool TreeNodeRemoveCtrAction(object sender, TreeNodeArgs e)
        {
            // The default accepts the remove; an override returns false to veto it.
            return true;
        }

        private void TreeNode_MoveUpCtrAction(object sender, TreeNodeArgs e)
        {
            if (TreeNodeMoveUpCtrAction(sender, e))
            {
                e.AfterAction?.Invoke();
                SetWorKSpaceStatusEdit();
            }
        }

        public virtual bool TreeNodeMoveUpCtrAction(object sender, TreeNodeArgs e)
        {
            // The default accepts the move; the same accept-or-veto rule holds for every move hook
            // below.
            return true;
        }

        private void TreeNode_MoveTopCtrAction(object sender, TreeNodeArgs e)
        {
            if (TreeNodeMoveTopCtrAction(sender, e))
            {
                e.AfterAction?.Invoke();
                SetWorKSpaceStatusEdit();
            }
        }

        public virtual bool TreeNodeMoveTopCtrAction(object sender, TreeNodeArgs e)
        {
            return true;
        }

        private void TreeNode_MoveDownCtrAction(object sender, TreeNodeArgs e)
        {
            if (TreeNodeMoveDownCtrAction(sender, e))
            {
                e.AfterAction?.Invoke();
                SetWorKSpaceStatusEdit();
            }
        }

        public virtual bool TreeNodeMoveDownCtrAction(object sender, TreeNodeArgs e)
        {
            return true;
        }

        private void TreeNode_MoveBottomCtrAction(object sender, TreeNodeArgs e)
        {
            if (TreeNodeMoveBottomCtrAction(sender, e))
            {
                e.AfterAction?.Invoke();
                SetWorKSpaceStatusEdit();
            }
        }

        public virtual bool TreeNodeMoveBottomCtrAction(object sender, TreeNodeArgs e)
        {
            return true;
        }
        private void TreeListNode_MoveToCtrAction(object sender, TreeNodeArgs e)
        {
            if (TreeListNodeMoveToCtrAction(sender, e))
            {
                e.AfterAction?.Invoke();
                SetWorKSpaceStatusEdit();
            }
        }

        public virtual bool TreeListNodeMoveToCtrAction(object sender, TreeNodeArgs e)
        {
            return true;
        }
        private void TreeListNode_MoveBeforeToCtrAction(object sender, TreeNodeArgs e)
        {
            if (TreeListNodeMoveBeforeToCtrAction(sender, e))
            {
                e.AfterAction?.Invoke();
                SetWorKSpaceStatusEdit();
            }
        }

        public virtual bool TreeListNodeMoveBeforeToCtrAction(object sender, TreeNodeArgs e)
        {
            return true;
        }
        private void TreeListNode_MoveAsChildLastToCtrAction(object sender, TreeNodeArgs e)
        {
            if (TreeListNodeMoveAsChildLastToCtrAction(sender, e))
            {
                e.AfterAction?.Invoke();
                SetWorKSpaceStatusEdit();
            }
        }

        public virtual bool TreeListNodeMoveAsChildLastToCtrAction(object sender, TreeNodeArgs e)
        {
            return true;
        }
        private void TreeListNode_MoveCtrAction(object sender, TreeNodeArgs e)
        {
            if (TreeListNodeMoveCtrAction(sender, e))
            {
                e.AfterAction?.Invoke();
                SetWorKSpaceStatusEdit();
            }
        }

        public virtual bool TreeListNodeMoveCtrAction(object sender, TreeNodeArgs e)
        {
            return true;
        }
        private void TreeListNode_MoveAfterToCtrAction(object sender, TreeNodeArgs e)
        {
            // Like the other move handlers, this one marks the workspace edited.
            if (TreeListNodeMoveAfterToCtrAction(sender, e))
            {
                e.AfterAction?.Invoke();
                SetWorKSpaceStatusEdit();
            }
        }

        public virtual bool TreeListNodeMoveAfterToCtrAction(object sender, TreeNodeArgs e)
        {
            return true;
        }

        /// <summary>
        /// Drag end is subscribed but does nothing, and unlike the other moves it never marks the
        /// workspace edited.
        /// </summary>
        private void TreeListNode_MoveEndCtrAction(object sender, TreeNodeArgs e)
        {

        }

        private void TreeNode_AfterCheckCtrAction(object sender, TreeNodeArgs e)
        {
            // Checking or unchecking a node always marks the workspace edited after the hook runs;
            // there is no veto here.
            TreeNodeAfterCheckCtrAction(sender, e);
            SetWorKSpaceStatusEdit();
        }

        public virtual void TreeNodeAfterCheckCtrAction(object sender, TreeNodeArgs e)
        {

        }

        private void TreeNode_DoubleClickCtrAction(object sender, ControlClickArgs e)
        {
            // Double-click only forwards to its hook and does not mark the workspace edited.
            TreeNodeDoubleClickCtrAction(sender, e);
        }

        public virtual void TreeNodeDoubleClickCtrAction(object sender, ControlClickArgs e)
        {

        }

        private void TreeNode_RightClickCtrAction(object sender, ControlClickArgs e)
        {
            // Right-click is handled here rather than through a virtual hook: the menu manager
            // shows the context menu at the mouse location for this handle's MenuKey list.
            GarneVex.Instance.MainForm.MenuManager.ShwoContextMenuStrip(sender, e.Mouse.Location, e.Control, MenuKey);
        }

        private void TreeListNode_LeftClickCtrAction(object sender, ControlClickArgs e)
        {
            TreeListNodeLeftClickCtrAction(sender, e);
        }

        public virtual void TreeListNodeLeftClickCtrAction(object sender, ControlClickArgs e)
        {
        }

        private void TreeListNode_FocusedCtrAction(object sender, TreeNodeArgs e)
        {
            TreeListNodeFocusedCtrAction(sender, e);
        }

        public virtual void TreeListNodeFocusedCtrAction(object sender, TreeNodeArgs e)
        {
            // The default rebuilds the focus toolbar for this node, so an override that skips the
            // base call loses that toolbar.
            RefreshFocusToolMenu();
        }

        private void TreeListNode_LostFocusCtrAction(object sender, TreeNodeArgs e)
        {
            TreeListNodeLostFocusCtrAction(sender, e);
        }

        public virtual void TreeListNodeLostFocusCtrAction(object sender, TreeNodeArgs e)
        {
        }

        private void TreeListNode_MouseOverCtrAction(object sender, TreeNodeArgs e)
        {
            // For a node other than the focused one, the buttons of the float menu registered
            // under FloatMenuKey are shown, or an empty set if it has no buttons, and the toolbar
            // is hidden when no menu is registered; hovering the focused node hides the hover
            // toolbar because that node shows the focus toolbar instead.
            if (e.Node != GarneVex.Instance.MainForm.TreeView.FocusNode)
            {
                IFloatMenuStrip floatMenus = GarneVex.Instance.MainForm.MenuManager.GetFloatMensByKey(FloatMenuKey) as IFloatMenuStrip;
                if (floatMenus != null)
                {
                    var btns = floatMenus.MenuButtons ?? new List<IControl>();
                    e.Node.ShowFloatingTool(btns.ToArray());
                }
                else
                    GarneVex.Instance.MainForm.TreeView.HideFloatingTool();
            }
            else
            {
                GarneVex.Instance.MainForm.TreeView.HideFloatingTool();
            }
        }

        /// <summary>
        /// Workspace record for this handle; nothing in this class reads or writes it, and
        /// UpdateXmlData is the empty hook for refreshing it.
        /// </summary>
        public DalnoLin.Core.WorkSpace.GlobeLayer XmlData { get; set; }

        /// <summary>
        /// Handles that do not override this report index 0.
        /// </summary>
        public virtual int GlobeIndex => 0;

        /// <summary>
        /// Recomputed on every read, so it always reflects the node's current position in the tree.
        /// </summary>
        public string TreeLevel => GetTreeLevel();

        /// <summary>
        /// Builds a dash-separated index path from the top ancestor down to this node; for example,
        /// a node at index 2 whose parent is at index 0 under an ancestor at index 1 gives "1-0-2",
        /// and without a tree node the path has no entries.
        /// </summary>
        private string GetTreeLevel()
        {
            List<int> level = new List<int>();
            if (TreeListNode != null)
            {
                level.Add(TreeListNode.GetNodeIndex());
                //递归查找
                IControl parentCtr = TreeListNode as IControl;
                GetParent(level, parentCtr.parentControl);
            }
            return string.Join("-", level);
        }

        /// <summary>
        /// Walks the parentControl chain and inserts each ancestor's index at the front, so the
        /// list ends up ordered from the root down; the recursion stops at the first null parent.
        /// </summary>
        private void GetParent(List<int> level, IControl control)
        {
            if (control != null)
            {
                ITreeNode treeNode = control as ITreeNode;
                level.Insert(0, treeNode.GetNodeIndex());

                GetParent(level, control.parentControl);
            }
        }

        /// <summary>
        /// Linear scan of the globe's layers that returns true at the first layer IsSameInnerObject
        /// matches, and false when none matches or the list is empty.
        /// </summary>
        public bool ExistLayer(GSOLayer layer)
        {
            for (int i = 0; i < GlobeControl.Globe.Layers.Count; i++)
            {
                GSOLayer innerLayer = GlobeControl.Globe.Layers[i];
                if (innerLayer.IsSameInnerObject(layer))
                {
                    return true;
                }
            }
            return false;
        }

        public virtual void UpdateXmlData()
        {

        }

        public virtual ILayerHandle AddFeature(GSOFeature feature)
        {
            // Paste and AddFeatures use the result as a FeatureHandle and set its Layer and
            // LayerHandle directly, so a handle that accepts pasted features must override this to
            // return one.
            return null;
        }

        /// <summary>
        /// A drop is refused when this handle's node is the given handle's node or lies anywhere in
        /// its subtree, so a node cannot be moved into itself or its descendants; otherwise
        /// SceneTool decides from the two runtime types.
        /// </summary>
        public virtual bool GetCanDragEnable(ILayerHandle layerHandle)
        {
            //1.同层级节点判断
            var isChild = ExistChildNode(layerHandle.TreeListNode, TreeListNode);
            if (!isChild)
                return SceneTool.CanPastEnable(this.GetType(), layerHandle.GetType());
            return false;
        }

        /// <summary>
        /// Uses the same rules as dragging: a cut item cannot be pasted into its own subtree, and
        /// the type pairing is checked only after that.
        /// </summary>
        public virtual bool GetCanPasteCut(ILayerHandle layerHandle)
        {
            //1.同层级节点判断
            var isChild = ExistChildNode(layerHandle.TreeListNode, TreeListNode);
            if (!isChild)
            {
                return SceneTool.CanPastEnable(this.GetType(), layerHandle.GetType());
            }
            return false;
        }

        public virtual bool GetCanPasteCutCopy(ILayerHandle layerHandle)
        {
            // Copy-paste skips the subtree check and depends only on the type pairing.
            return SceneTool.CanPastEnable(this.GetType(), layerHandle.GetType());
        }

        /// <summary>
        /// 判断父目录是否存在某个子节点
        /// </summary>
        /// <param name="parentTreeNode"></param>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        private bool ExistChildNode(ITreeNode parentTreeNode, ITreeNode treeNode)
        {
            //同层级判断
            if (parentTreeNode == treeNode)
            {
                return true;
            }
            else
            {
                // Depth-first search that returns true when treeNode equals the start node, is a
                // direct child, or is found under any child; a node whose ChildNodes is null ends
                // that branch.
                if (parentTreeNode.ChildNodes != null && parentTreeNode.ChildNodes.Contains(treeNode))
                {
                    return true;
                }
                else
                {
                    if (parentTreeNode.ChildNodes != null)
                    {
                        foreach (var childNode in parentTreeNode.ChildNodes)
                        {
                            if (ExistChildNode(childNode, treeNode))
                                return true;
                        }
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Searches for the nearest handle of the given type. It checks itself first, then earlier
        /// siblings, then repeats the search from the parent. It returns null when nothing matches
        /// up to a root node with no ParentTreeNode.
        /// </summary>
        public ILayerHandle GetLastLayerHandle(GlobeDataType globeDataType)
        {
            if (DataType == globeDataType)
            {
                return this;
            }
            else
            {
                ILayerHandle handle = null;
                // handle stays null unless an earlier sibling of this node has the requested type,
                // and only then does the search move to the parent.
                GetPrevNodeLayerHandle(TreeListNode, globeDataType, ref handle);
                if (handle == null)
                {
                    handle = TreeListNode.ParentTreeNode?.LayerHandle.GetLastLayerHandle(globeDataType);
                }
                return handle;
            }
        }

        /// <summary>
        /// Follows the PrevTreeNode chain one step at a time and stores the first handle whose
        /// DataType matches, so the nearest earlier sibling wins; layerHandle is left untouched
        /// when the chain runs out.
        /// </summary>
        private void GetPrevNodeLayerHandle(ITreeNode treeNode, GlobeDataType globeDataType, ref ILayerHandle layerHandle)
        {
            if (treeNode.PrevTreeNode != null)
            {
                if (treeNode.PrevTreeNode.LayerHandle.DataType == globeDataType)
                    layerHandle = treeNode.PrevTreeNode.LayerHandle;
                else
                {
                    GetPrevNodeLayerHandle(treeNode.PrevTreeNode, globeDataType, ref layerHandle);
                }
            }
        }

        public virtual void RefreshTreeNode()
        {
            // Requires TreeListNode, which is null when Init ran without appendNode or when Data
            // was null.
            TreeListNode.RefreshInfo();
        }

        public virtual ITreeNode Paste(ITreeNode node)
        {
            // The target layer comes from Data for a LayerHandle or from the stored Layer and
            // LayerHandle for a FeatureFolderHandle; for any other handle glayer stays null and
            // the method returns null without pasting.
            GSOLayer glayer = null;
            LayerHandle layerHandle = null;
            if (this is LayerHandle)
            {//图层添加要素
                glayer = Data as GSOLayer;
                layerHandle = this as LayerHandle;
            }
            else if (this is FeatureFolderHandle)//要素组中添加要素
            {
                glayer = (this as FeatureFolderHandle).Layer;
                layerHandle = (this as FeatureFolderHandle).LayerHandle;
            }

            if (glayer != null)
            {
                var data = node.LayerHandle.Data;
                if (data is GSOFeature)
                {
                    GSOFeature gso = (data as GSOFeature);
                    //判断类型
                    if (gso.Type == EnumFeatureType.Feature)
                    {
                        // The new feature handle is tied to the target layer and the layer's root
                        // handle, not to this folder handle.
                        GSOFeature newFeature = (data as GSOFeature).Clone();
                        var layerHandle2 = AddFeature(newFeature) as FeatureHandle;
                        layerHandle2.Layer = glayer;
                        layerHandle2.LayerHandle = layerHandle;
                        return layerHandle2.TreeListNode;
                    }
                    else if (gso.Type == EnumFeatureType.FeatureFolder)
                    {
                        GSOFeatureFolder folder = data as GSOFeatureFolder;
                        if (node != null)
                        {
                            //加载第一层级
                            List<_GsoFeature> features = new List<_GsoFeature>();
                            // The source node's child tree is captured into _GsoFeature records
                            // before AddGroup creates the new group, and the new folder's contents
                            // are rebuilt from that capture rather than from the live tree.
                            AppendFeatures(features, node.ChildNodes);
                            var fHandle = AddGroup(folder.Name, folder.Visible) as FeatureFolderHandle;//避免相互引用
                            fHandle.Layer = glayer;
                            fHandle.LayerHandle = layerHandle;
                            AddFeatures(features, fHandle, glayer, layerHandle);
                            return fHandle.TreeListNode;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 递归添加进folder
        /// </summary>
        /// <param name="features"></param>
        /// <param name="childNodes"></param>
        private void AppendFeatures(List<_GsoFeature> features, IList<ITreeNode> childNodes)
        {
            if (childNodes != null)
            {
                // Children are read last to first, so for children A, B, C the list holds C, B, A,
                // and AddFeatures recreates them in that order; folder children recurse into their
                // own child nodes.
                for (int i = childNodes.Count - 1; i >= 0; i--)
                {
                    var childNode = childNodes[i];
                    var data = childNode.LayerHandle.Data;
                    _GsoFeature feature = new _GsoFeature { Feature = data as GSOFeature };
                    features.Add(feature);
                    if (data is GSOFeatureFolder)
                    {
                        if (feature.Features == null)
                        {
                            feature.Features = new List<_GsoFeature>();
                        }
                        AppendFeatures(feature.Features, childNode.ChildNodes);
                    }
                }
            }
        }

        /// <summary>
        /// One captured record: the feature from a tree node and, for folders only, the records of
        /// that folder's children; Features stays null for plain features.
        /// </summary>
        public class _GsoFeature
        {
            public GSOFeature Feature { get; set; }
            public List<_GsoFeature> Features { get; set; }
        }

        /// <summary>
        /// Recreates captured records under layerHandle: each plain feature is cloned and added
        /// through layerHandle.AddFeature, and each folder becomes a new group through
        /// layerHandle.AddGroup and is filled recursively. Every created handle gets the same layer
        /// and the same root LayerHandle hand, however deep it sits, and entries of other types are
        /// skipped.
        /// </summary>
        public void AddFeatures(List<_GsoFeature> gsoFeatures, ILayerHandle layerHandle, GSOLayer layer, LayerHandle hand)
        {
            if (gsoFeatures != null)
            {
                foreach (var item in gsoFeatures)
                {
                    var gso = item.Feature;
                    if (gso.Type == EnumFeatureType.Feature)
                    {
                        var newFeature = gso.Clone();
                        var featureHandle = layerHandle.AddFeature(newFeature) as FeatureHandle;
                        featureHandle.Layer = layer;
                        featureHandle.LayerHandle = hand;
                    }
                    else if (gso.Type == EnumFeatureType.FeatureFolder)
                    {
                        var folder = gso as GSOFeatureFolder;
                        var folderHandle = layerHandle.AddGroup(folder.Name, folder.Visible) as FeatureFolderHandle;
                        folderHandle.Layer = layer;
                        folderHandle.LayerHandle = hand;
                        if (item.Features != null)
                        {
                            AddFeatures(item.Features, folderHandle, layer, hand);
                        }
                    }
                }
            }
        }
        public virtual void SaveLayer()
        {

        }

        /// <summary>
        /// Returns false as soon as input contains any of the listed characters and true when it
        /// contains none; for example, "a/b" gives false and "ab" gives true. A null input throws
        /// when Contains is called on it.
        /// </summary>
        public virtual bool ContainsSpecialCharacters(string input)
        {
            List<string> specials = new List<string>()
            {
                "#",
                "$",
                "^",
                "*",
                "+",
                "?",
                "&",
                @"\",
                "%",
                "=",
                "!",
                "/"
            };
            foreach (var item in specials)
            {
                if (input.Contains(item))
                {
                    return false;
                }
            }
            return true;
        }

        public void RefreshFocusToolMenu()
        {
            // Each button of the float menu registered under FloatMenuKey is cloned, so the focus
            // toolbar holds its own control instances rather than the ones the hover toolbar
            // shows; with no menu or no buttons the focus toolbar is hidden, and TreeListNode must
            // exist whenever buttons are present.
            IFloatMenuStrip _floatMenus = GarneVex.Instance.MainForm.MenuManager.GetFloatMensByKey(FloatMenuKey);
            if (_floatMenus?.MenuButtons != null)
            {
                List<IControl> newControls = new List<IControl>();
                foreach (var item in _floatMenus.MenuButtons)
                {
                    newControls.Add(item.CloneControl());
                }
                TreeListNode.ShowFocuseTool(newControls.ToArray());
            }
            else
                GarneVex.Instance.MainForm.TreeView.HideFocuseTool();
        }

        public virtual void BindLayerHandle(ILayerHandle handle)
        {
            
        }
    }
}
