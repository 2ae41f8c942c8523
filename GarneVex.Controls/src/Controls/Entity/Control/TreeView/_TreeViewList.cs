/*
 * A tree control that shows a hierarchy of ITxNode records, built from each record's TxNodes list
 * and keyed by NodeId, and keeps that data, the tree rows and the 3D scene consistent with each
 * other. Checkbox changes flow both ways: a click writes the new state into the data, pushes it to
 * descendants and recomputes every ancestor from its children. Tree selection of feature nodes is
 * mirrored as feature highlights in the scene, and SyncSelectionFromFeatures runs the reverse
 * direction; the _suppressSelectionSync flag keeps these two directions from feeding each other.
 * Two small button panels, one for the hovered row and one for the focused row, are rebuilt from
 * cloned menu buttons and placed at the right edge of the row. Drag and drop, the Move methods and
 * copy/cut/paste reorder or move nodes and then save the affected feature layers. DragDrop records
 * the drop target and position in fields that AfterDragNode reads afterwards, so those two
 * handlers must run in that order.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Controls.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Interface.Control;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Frame;

namespace GarneVex.Controls.Entity.Control.TreeView
{
    /// <summary>
    /// Each row's data record is an ITxNode; the members below convert between a record and its
    /// TreeListNode through FindByTxNode, which looks the row up by the record's NodeId.
    /// </summary>
    public class _TreeViewList : TreeList, ITxTree
    {

        /// <summary>
        /// Scene that receives highlight and box-selection calls. The Load handler fills it from
        /// the main form when it is still null, and the highlight methods fall back to the main
        /// form's scene when it is null.
        /// </summary>
        public TxSceneControl GlobeControl { get; set; }

        /// <summary>
        /// Root record that the Delete key refuses to remove and that SetDataSource expands,
        /// focuses and marks as the edit target.
        /// </summary>
        public ITxNode Favorites { get; set; }

        /// <summary>
        /// Root record whose subtree LayerCount walks; Delete also refuses to remove it, and
        /// SetDataSource expands it.
        /// </summary>
        public ITxNode LayerGroup { get; set; }

        /// <summary>
        /// 聚焦的节点
        /// </summary>
        public ITxNode FocuseNode
        {
            get
            {

                // Maps the base FocusedNode to its record; the result is null when nothing has
                // focus or the record is not an ITxNode.
                var node = FocusedNode;
                var dataRecord = GetDataRecordByNode(node) as ITxNode;
                return dataRecord;

            }
            set
            {
                // Lookup is by NodeId, so a null value or a record with no row leaves the current
                // focus unchanged.
                var node = FindByTxNode(value);
                if (node != null)
                {
                    SetFocusedNode(node);
                }
            }


        }

        /// <summary>
        /// 编辑的图层节点
        /// </summary>
        private ITxNode _destLayerNode = null;

        /// <summary>
        /// Features whose Highlight flag this control switched on because their nodes were
        /// selected; keeping them lets each one be switched off again individually when the
        /// selection changes or a scope is cleared.
        /// </summary>
        private readonly System.Collections.Generic.HashSet<Feature> _selectionHighlightFeatures = new System.Collections.Generic.HashSet<Feature>();
        /// <summary>
        /// While true, the SelectionChanged handler returns at once, so selection changes made by
        /// this code do not start another round of highlight updates.
        /// </summary>
        private bool _suppressSelectionSync = false;


        /// <summary>
        /// The getter resolves the edit target from the focused row, and the stored node stays the
        /// anchor. Focus on the stored node returns it. A focused FeatureGroup anywhere below the
        /// stored node returns the focused group itself. A focused Feature below it returns that
        /// feature's parent. Every other case returns the stored node unchanged.
        /// </summary>
        public ITxNode DestLayerNode
        {
            get
            {
                if (FocuseNode != null && FocuseNode.Equals(this._destLayerNode))
                {
                    return _destLayerNode;
                }
                else
                {
                    //如果在要素下 或者 在要素组下
                    if (FocuseNode != null && FocuseNode.TxNodeType == NodeType.FeatureGroup)
                    {

                        ITxNode leyerNode = null;
                        var tempNode = FocuseNode;
                        // Walks up the ancestor chain of the focused group; the search stops at
                        // the first ancestor equal to the stored node, or at the root.
                        while (tempNode.ParentNode != null)
                        {
                            if (tempNode.ParentNode == this._destLayerNode)
                            {
                                leyerNode = FocuseNode;
                                break;
                            }
                            tempNode = tempNode.ParentNode;
                        }

                        if (leyerNode != null)
                        {
                            return leyerNode;
                        }

                    }
                    //要素
                    else if (FocuseNode != null && FocuseNode.TxNodeType == NodeType.Feature)
                    {
                        // The same ancestor walk for a Feature; a match returns the feature's
                        // direct parent, which may be a group nested inside the stored layer node.
                        var node = FocuseNode;
                        while (node.ParentNode != null)
                        {
                            if (node.ParentNode == this._destLayerNode)
                            {
                                return FocuseNode.ParentNode;
                            }
                            node = node.ParentNode;
                        }
                    }

                    return _destLayerNode;

                }

            }
            set
            {
                // Only one node can carry a font style at a time, so the Regular call on the old
                // node is immediately replaced by the Bold call on the new one. A null value
                // leaves no row bold, because FindByTxNode returns null for it.
                if (this._destLayerNode != value)
                {
                    if (this._destLayerNode != null) SetFontStyle(this._destLayerNode, FontStyle.Regular);
                    this._destLayerNode = value;
                    SetFontStyle(this._destLayerNode, FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// 图层数量
        /// </summary>
        public int LayerCount
        {
            get
            {

                // The count comes from the recursive GetTxLayerNodes walk, so layers nested inside
                // folders or groups are included; without a LayerGroup the result is 0.
                var lyrg = LayerGroup;
                if (lyrg != null)
                {
                    var lyrs = GetTxLayerNodes(lyrg);
                    return lyrs.Count;
                }

                return 0;
            }

        }


        /// <summary>
        /// 当前节点操作
        /// </summary>
        public NodeMenuArgs NodeOperation { get; set; }//copy cut paste

        #region 字段


        /// <summary>
        /// The single visible column, bound to the record property named by columnCaption;
        /// SetTxNodeCaption writes through column index 0, which is this column.
        /// </summary>
        protected TreeListColumn column;
        protected string columnCaption = "NodeCaption";

        /// <summary>
        /// When true, the AfterCheckNode handler does nothing.
        /// </summary>
        private bool _suppressCheckNodeEvent = false;
        /// <summary>
        /// 存储 颜色标记的节点
        /// </summary>
        private TreeListNode foreNode = null;

        /// <summary>
        /// 字体颜色
        /// </summary>
        private System.Drawing.Color foreColor = System.Drawing.Color.Empty;

        /// <summary>
        /// 标记的字体样式；
        /// </summary>
        private FontStyle _fontStyle = FontStyle.Regular;

        /// <summary>
        /// 标记绑定字体样式的节点
        /// </summary>
        private TreeListNode _fontNode = null;
        /// <summary>
        /// 滚动条当前的值
        /// </summary>
        private int scrollBarValue = 0;
        /// <summary>
        /// 编辑状态，编辑的节点
        /// </summary>
        private ITxNode treeEditNode = null;

        /// <summary>
        /// 鼠标悬停，浮动的控件
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelFloatControl;

        /// <summary>
        /// 鼠标停留，鼠标指向的节点
        /// </summary>
        private TreeListNode HoverNode = null;

        /// <summary>
        /// 鼠标聚焦时，控件
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelFocuseControl;

        /// <summary>
        /// 拖拽前节点的父节点
        /// </summary>
        private TreeListNode oldParentNode = null;

        /// <summary>
        /// 拖拽后的新父节点
        /// </summary>
        private ITxNode currentParentTxNode = null;

        /// <summary>
        /// 拖拽放下时的目标节点
        /// </summary>
        private ITxNode targetInsertNode = null;

        /// <summary>
        /// The three flags below are written by the DragDrop handler and read by AfterDragNode.
        /// insertAbove is true only for a Before drop, asChild only for an AsChild drop, and
        /// dragSuccess tells AfterDragNode whether the drop was accepted.
        /// </summary>
        private bool insertAbove = false;
        private bool dragSuccess = false;
        private bool asChild = false;

        #endregion

        /// <summary>
        /// LoadPic runs first so StateImageList exists before any rows are created; CreateNode uses
        /// it to give each row its image index.
        /// </summary>
        public _TreeViewList()
        {


            LoadPic();

            #region 样式事件

            // The cell draw handler paints the hover, fore color and font style state; the check
            // handler keeps data and tree check states in step.
            this.MouseDoubleClick += _TreeViewList_MouseDoubleClick;
            CustomDrawNodeCell += _TreeViewList_CustomDrawNodeCell;
            AfterCheckNode += _TreeViewList_AfterCheckNode;
            MouseClick += _TreeViewList_MouseClick;

            this.SelectionChanged += _TreeViewList_SelectionChanged;
            this.SizeChanged += _TreeViewList_SizeChanged;
            #endregion




            #region 编辑事件

            // Renaming is allowed only while SetTxNodeRename has switched AllowEdit on; the
            // HiddenEditor handler switches it off again.
            this.ShowingEditor += _TreeViewList_ShowingEditor;
            this.HiddenEditor += _TreeViewList_HiddenEditor;
            //屏蔽文件名无效字符
            this.EditorKeyPress += _TreeViewList_EditorKeyPress;
            #endregion




            #region 拖拽事件

            //允许在执行操作时放下节点
            OptionsDragAndDrop.ExpandNodeOnDrag = true;
            //节点放下时，target目标节点树的展开状态
            OptionsDragAndDrop.DropNodesMode = DropNodesMode.Advanced;
            //节点拖动模式为多个节点拖动模式
            OptionsDragAndDrop.DragNodesMode = DragNodesMode.Multiple;

            // Lets external file drops reach the DragEnter, DragOver and DragDrop handlers,
            // alongside the built-in dragging of tree nodes.
            this.AllowDrop = true;

            //拖动牵引事件
            this.DragEnter += _TreeViewList_DragEnter;
            //拖动停留事件
            this.DragOver += _TreeViewList_DragOver;
            //拖动落下事件
            this.DragDrop += _TreeViewList_DragDrop;

            // BeforeDragNode blocks dragging of root rows; AfterDragNode applies the move to the
            // data once DragDrop has accepted it.
            this.AfterDragNode += _TreeViewList_AfterDragNode;
            this.BeforeDragNode += _TreeViewList_BeforeDragNode;
            #endregion



            #region 其他

            // Creates the caption column; editing stays off until SetTxNodeRename turns it on.
            column = Columns.Add();
            column.FieldName = columnCaption;
            column.Caption = "名称";
            column.OptionsColumn.AllowEdit = false;
            column.Visible = true;
            column.VisibleIndex = 0;

            OptionsFind.AllowFindPanel = false;

            Dock = DockStyle.Fill;

            OptionsView.ShowColumns = false;
            OptionsView.ShowIndicator = false;
            // With InvertSelection set, the focused row's background comes from the FocusedRow
            // appearance, set to Gainsboro on the next line.
            OptionsSelection.InvertSelection = true;
            this.Appearance.FocusedRow.BackColor = System.Drawing.Color.Gainsboro;
            OptionsView.ShowVertLines = false;
            OptionsView.ShowHorzLines = false;
            OptionsView.ShowCheckBoxes = true;
            // A double click is not used to expand rows; the double-click handler passes it to the
            // record's DoubleClick instead.
            OptionsBehavior.AllowExpandOnDblClick = false;
            OptionsMenu.EnableNodeMenu = false;

            // Child rows come from each record's TxNodes and rows are keyed by NodeId;
            // FindByTxNode and every lookup built on it depend on this key.
            ChildListFieldName = "TxNodes";
            KeyFieldName = "NodeId";

            // Several rows can be selected, but the SelectionChanged handler reduces a selection
            // that spans more than one tree level to the focused row.
            OptionsSelection.MultiSelectMode = TreeListMultiSelectMode.RowSelect;
            OptionsSelection.MultiSelect = true;

            #endregion


            #region 悬浮菜单
            // Both tool panels are created here, and LoadFocuseTool also hooks FocusedNodeChanged;
            // the mouse-move and scroll hooks wait for the Load event.
            LoadFocuseTool();
            LoadFloatTool();
            this.Load += _TreeViewList_Load;
            #endregion

            this.KeyUp += _TreeViewList_KeyUp;

            // Runs after the column exists, because SetEditMaxLength reads the column's editor.
            SetEditMaxLength(30);
        }

        /// <summary>
        /// Has an effect only when the column's editor is a text edit; any other editor is left
        /// unchanged.
        /// </summary>
        public void SetEditMaxLength(int maxLength)
        {
            var edit = column.RealColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemTextEdit;
            if (edit != null)
            {
                edit.MaxLength = maxLength;
            }
        }

        /// <summary>
        /// 获取层级节点下的TxLayer对象
        /// </summary>
        /// <param name="layerGroup"></param>
        /// <returns></returns>
        private System.Collections.Generic.List<ITxNode> GetTxLayerNodes(ITxNode layerGroup)
        {
            // Recursive collection of layer records. Folders and layer groups are descended into,
            // TxLayerBase items are added, and anything else is ignored. For example, a group
            // holding Folder{A, B} and C gives [A, B, C]; a folder is tested by type before the
            // TxLayerBase check, so it is never counted itself.
            var nodes = new System.Collections.Generic.List<ITxNode>();

            foreach (var item in layerGroup.TxNodes)
            {
                if (item.TxNodeType == NodeType.LayerFolder || item.TxNodeType == NodeType.LayerGroup)
                {
                    var childs = GetTxLayerNodes(item);
                    nodes.AddRange(childs);
                }
                else if (item is TxLayerBase)
                {
                    nodes.Add(item);
                }
            }

            return nodes;
        }


        #region Event

        /// <summary>
        /// 快捷键
        /// </summary>
        private void _TreeViewList_KeyUp(object sender, KeyEventArgs e)
        {
            // Forwards to the virtual handler so a subclass can replace the shortcut handling.
            this.TreeViewListKeyUp(sender, e);
        }

        /// <summary>
        /// 尺寸改变
        /// </summary>
        private void _TreeViewList_SizeChanged(object sender, EventArgs e)
        {
            // The reposition is queued through the main form's BeginInvokeTask instead of running
            // inside the resize event, so it runs after that event has returned.
            if (this.Visible)
            {
                VelviVio.Instance.MainForm.BeginInvokeTask(new Action(() =>
                {
                    RePositionFocuseTool();
                }));

            }
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void _TreeViewList_Load(object sender, EventArgs e)
        {
            #region 悬浮菜单
            // These handlers are attached in Load, after the scroll info exists, instead of in the
            // constructor.
            this.MouseMove += _TreeViewList_MouseMove;
            this.CustomDrawScroll += _TreeViewList_CustomDrawScroll;

            ScrollInfo.VScroll.VisibleChanged += VScroll_VisibleChanged;
            #endregion

            if (GlobeControl == null)
                GlobeControl = VelviVio.Instance.MainForm.GlobeControl;
        }

        /// <summary>
        /// When the vertical scrollbar appears or disappears, the width available to rows changes,
        /// so the focus tool is moved again, queued the same way as for a resize.
        /// </summary>
        private void VScroll_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                VelviVio.Instance.MainForm.BeginInvokeTask(new Action(() =>
                {
                    RePositionFocuseTool();
                }));

            }
        }

        #endregion

        /// <summary>
        /// Returns null for a null record or when no row has the record's NodeId.
        /// </summary>
        public TreeListNode FindByTxNode(ITxNode txNode)
        {
            //输入验证
            if (txNode == null)
                return null;


            TreeListNode node = FindNodeByKeyID(txNode.NodeId);

            return node;
        }

        #region 快捷键

        /// <summary>
        /// Delete removes the selection after asking for confirmation, and refuses when the
        /// selection includes LayerGroup or Favorites. Ctrl+X, Ctrl+C and Ctrl+V act only on the
        /// focused record, not on the whole selection.
        /// </summary>
        public virtual void TreeViewListKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                var datas = Selection.Select(o => o.TreeList.GetDataRecordByNode(o) as ITxNode).ToList();

                if (Selection.Count == 0)
                    return;

                if (datas.Contains(this.LayerGroup))
                    return;

                if (datas.Contains(this.Favorites))
                    return;

                if (Selection.Count == 1)
                {
                    ITxNode node = Selection[0].TreeList.GetDataRecordByNode(Selection[0]) as ITxNode;
                    if (node != null)
                    {
                        // The prompt says 删除 for features and feature groups and 移除 for anything
                        // else, and only the former kinds have their layer saved after removal.
                        string str = node.TxNodeType == NodeType.Feature || node.TxNodeType == NodeType.FeatureGroup ? "删除" : "移除";
                        string msg = "是否要" + str + " " + node.NodeCaption + " ？";
                        var ars = MessageArgs.GetYesNo(VelviVio.Instance.MainForm as Form, "提示", msg, MessageBoxIcon.Question, "是", "否");
                        var r = XtraMessageBox.Show(ars);
                        if (r == DialogResult.Yes)
                        {
                            node?.Remove();
                            if (node.TxNodeType == NodeType.Feature || node.TxNodeType == NodeType.FeatureGroup)
                                node?.SaveLayer();

                            //清除 由列表选中派生出的高亮
                            GlobeControl?.ClearBoxSelection();
                            SetTreeSelectionHighlights();
                        }
                    }
                }
                else
                {
                    var nodes = Selection.ToList();
                    if (nodes == null || nodes.Count == 0)
                        return;

                    string msg = $"是否要删除选中的{Selection.Count}个对象 ？";
                    var ar = MessageArgs.GetYesNo(VelviVio.Instance.MainForm as Form, "提示", msg, MessageBoxIcon.Question, "是", "否");
                    var r = XtraMessageBox.Show(ar);
                    // Distinct feature layers touched by the removal, so each layer is saved once
                    // however many of its features were removed.
                    var layers = new List<FeatureLayer>();
                    if (r == DialogResult.Yes)
                    {
                        foreach (var tnode in nodes)
                        {
                            ITxNode node = tnode.TreeList.GetDataRecordByNode(tnode) as ITxNode;
                            node?.Remove();
                            if (node.TxNodeType == NodeType.Feature || node.TxNodeType == NodeType.FeatureGroup)
                            {
                                var fteLayer = node.TxLayer as FeatureLayer;
                                if (fteLayer != null && !layers.Contains(fteLayer))
                                    layers.Add(fteLayer);

                            }
                        }


                        //保存图层
                        foreach (var layer in layers)
                        {
                            layer.Save();
                        }

                        //清除 由树列表选中派生出的高亮
                        GlobeControl?.ClearBoxSelection();
                        SetTreeSelectionHighlights();
                    }

                }
                // Reached by both Delete branches, but not by the early returns for an empty or
                // protected selection.
                GlobeControl.SetDefaultCur();
            }
            else if (e.KeyCode == Keys.X && e.Control)
            {
                var node = FocuseNode;
                if (node != null)
                {
                    CutNode(node);
                }
                GlobeControl.SetDefaultCur();
            }
            else if (e.KeyCode == Keys.C && e.Control)
            {
                var node = FocuseNode;
                if (node != null)
                {
                    CopyNode(node);
                }
                GlobeControl.SetDefaultCur();
            }
            else if (e.KeyCode == Keys.V && e.Control)
            {
                var node = FocuseNode;
                if (node != null)
                {
                    PasteNode(node);
                }
                GlobeControl.SetDefaultCur();
            }

        }

        #endregion

        #region 选中节点状态

        /// <summary>
        /// If the selection spans more than one tree level it is reduced to the focused row. For
        /// example, a layer at level 1 and a feature at level 3 give two distinct levels, so only
        /// the focused row stays selected. The scene's box selection is then cleared and the
        /// highlights recomputed from what remains selected.
        /// </summary>
        private void _TreeViewList_SelectionChanged(object sender, EventArgs e)
        {
            if (_suppressSelectionSync) return;

            //多级多选，需要取消高亮

            var nodes = this.Selection.ToList();
            //取得节点的等级
            var levels = nodes.Select(x => x.Level)
                              .Distinct()
                              .ToList();
            if (levels.Count > 1)
            {
                this.Selection.UnselectAll();
                this.Selection.SelectNode(this.FocusedNode);
            }

            GlobeControl?.ClearBoxSelection();
            SetTreeSelectionHighlights();
        }

        /// <summary>
        /// 清除 所有由列表选中派生出的高亮
        /// </summary>
        public void ClearSelectionHighlights()
        {
            // Iterates over a copy so the set can be cleared afterwards; an exception from one
            // feature's Highlight setter is swallowed so the remaining features are still switched
            // off.
            foreach (var f in _selectionHighlightFeatures.ToList())
            {
                try { f.Highlight = false; } catch { }
            }
            _selectionHighlightFeatures.Clear();

            var scene = GlobeControl ?? VelviVio.Instance?.MainForm?.GlobeControl;
            scene?.ClearBoxSelection();
            scene?.ClearFeatureHighLight();
        }

        /// <summary>
        /// Drop internal Feature references without touching GL objects.
        /// </summary>
        public void ClearHighlightRefs()
        {
            // Forgets the tracked features and the scene's HighLightFeature without changing any
            // feature's Highlight flag; SetDataSource calls it before the data is replaced.
            _selectionHighlightFeatures.Clear();
            var scene = GlobeControl ?? VelviVio.Instance?.MainForm?.GlobeControl;
            if (scene != null) scene.HighLightFeature = null;
        }

        /// <summary>
        /// Clear highlights for features under the given tree node.
        /// </summary>
        public void ClearScopeHighlights(ITxNode scopeNode)
        {
            // The scope test depends on the node type. For layer-type nodes it compares a
            // feature's layer with the node's FteLayer by reference, which requires a
            // TxFeatureLayer. For a FeatureGroup it walks up from each feature's node. Any other
            // type, or a layer node without a layer, clears nothing.
            if (scopeNode == null) return;

            System.Predicate<Feature> belongsToScope = null;
            if (scopeNode.TxNodeType == NodeType.FeatureLayer || scopeNode.TxNodeType == NodeType.Favorites || scopeNode.TxNodeType == NodeType.PlotLayer)
            {
                // 图层节点：按要素所属的图层判断
                var layer = (scopeNode as TxFeatureLayer)?.FteLayer;
                if (layer == null) return;
                belongsToScope = f => f != null && ReferenceEquals(f.GetLayer(), layer);
            }
            else if (scopeNode.TxNodeType == NodeType.FeatureGroup)
            {
                // Highlighted features keep their node mapping, so walk up from each.
                belongsToScope = f =>
                {
                    if (f == null) return false;
                    var n = f.GetNode();
                    while (n != null)
                    {
                        if (n == scopeNode) return true;
                        n = n.ParentNode;
                    }
                    return false;
                };
            }
            else
            {
                return;
            }

            // Only features inside the scope are switched off and forgotten; highlights outside it
            // stay, and the scene's HighLightFeature is cleared only when it is in the scope too.
            foreach (var f in _selectionHighlightFeatures.ToList())
            {
                if (!belongsToScope(f)) continue;
                try { f.Highlight = false; } catch { }
                _selectionHighlightFeatures.Remove(f);
            }

            var scene = GlobeControl ?? VelviVio.Instance?.MainForm?.GlobeControl;
            if (scene?.HighLightFeature != null && belongsToScope(scene.HighLightFeature))
                scene.HighLightFeature = null;
        }

        /// <summary>
        /// 外部驱动：根据传入的 Feature 列表，反向选中对应的树节点。
        /// 用于地图框选后同步高亮到树视图。
        /// </summary>
        public void SyncSelectionFromFeatures(System.Collections.Generic.IList<Feature> features)
        {
            // A null or empty list returns without touching the current selection. The flag stops
            // the SelectionChanged handler from clearing the scene's box selection that this call
            // is mirroring. Features with no node, or whose node has no row, are skipped, and the
            // first row found gets focus.
            if (features == null || features.Count == 0) return;

            _suppressSelectionSync = true;
            try
            {
                Selection.UnselectAll();
                TreeListNode firstNode = null;
                foreach (var f in features)
                {
                    if (f == null) continue;
                    var txNode = GarneVex.Core.Scene.TxLayer.FeatureMethEx.GetNode(f);
                    if (txNode == null)
                    {
                        continue;
                    }

                    var node = FindByTxNode(txNode);
                    if (node == null)
                    {
                        continue;
                    }

                    Selection.SelectNode(node);
                    if (firstNode == null) firstNode = node;
                }

                if (firstNode != null) FocusedNode = firstNode;

                // Highlights are recomputed only when at least one row was matched; the finally
                // block resets the flag even if a lookup throws.
                if (firstNode != null)
                    SetTreeSelectionHighlights();
            }
            finally
            {
                _suppressSelectionSync = false;
            }
        }

        /// <summary>
        /// 清除树列表的高亮与选中：清空 Selection、移除焦点、隐藏聚焦工具。
        /// </summary>
        public void ClearTreeSelection()
        {
            // Clearing runs under the suppression flag so the SelectionChanged handler does not
            // also react to the selection being emptied.
            _suppressSelectionSync = true;
            try
            {
                Selection.UnselectAll();
                FocusedNode = null;
                HideFocuseTool();
                ClearSelectionHighlights();
            }
            finally
            {
                _suppressSelectionSync = false;
            }
        }

        /// <summary>
        /// Only Feature records are returned, in the order the selection enumerates them; groups
        /// and layers in the selection are ignored.
        /// </summary>
        public System.Collections.Generic.IList<ITxNode> GetSelectedFeatureNodes()
        {
            var result = new System.Collections.Generic.List<ITxNode>();
            foreach (TreeListNode n in Selection)
            {
                if (n == null) continue;
                var tx = n.TreeList.GetDataRecordByNode(n) as ITxNode;
                if (tx != null && tx.TxNodeType == NodeType.Feature) result.Add(tx);
            }
            return result;
        }

        /// <summary>
        /// 遍历树视图中当前选中的 Feature 节点, 收集出对应的 Feature 集合.
        /// </summary>
        private System.Collections.Generic.HashSet<Feature> CollectSelectedFeatures()
        {
            // Only Feature records that are TxFeature with a non-null Fture contribute; the
            // HashSet removes duplicates.
            var set = new System.Collections.Generic.HashSet<Feature>();
            foreach (TreeListNode n in Selection)
            {
                if (n == null) continue;
                var tx = n.TreeList.GetDataRecordByNode(n) as ITxNode;
                if (tx == null || tx.TxNodeType != NodeType.Feature) continue;
                var txFt = tx as TxFeature;
                if (txFt?.Fture != null) set.Add(txFt.Fture);
            }
            return set;
        }

        /// <summary>
        /// 把树列表的选中状态翻译成对三维地图的高亮操作.
        /// </summary>
        private void SetTreeSelectionHighlights()
        {
            // Brings the tracked set in line with the current selection. For example, with {A, B}
            // tracked and {B, C} selected, A is switched off and removed, while B and C are set
            // highlighted and C is added, leaving {B, C}. A feature whose Highlight setter throws
            // is not added to the set. These flag changes happen even when no scene is available.
            var selection = CollectSelectedFeatures();
            var scene = GlobeControl ?? VelviVio.Instance?.MainForm?.GlobeControl;

            //逐个清掉不再被选中的
            foreach (var f in _selectionHighlightFeatures.ToList())
            {
                if (selection.Contains(f)) continue;
                try { f.Highlight = false; } catch { }
                _selectionHighlightFeatures.Remove(f);
            }

            //把新增的逐个设为高亮
            foreach (var f in selection)
            {
                try
                {
                    f.Highlight = true;
                    if (!_selectionHighlightFeatures.Contains(f)) _selectionHighlightFeatures.Add(f);
                }
                catch { }
            }

            if (scene == null) return;

            // When the selection is empty, the first loop has already switched off and removed
            // every tracked feature, so what remains is to clear the scene's HighLightFeature
            // reference.
            if (selection.Count == 0)
            {
                //空选 → 清空所有树列表派生的高亮
                ClearHighlightRefs();
                return;
            }

            //HighLightFeature 取焦点节点对应的要素
            if (this.FocusedNode != null)
            {
                var tx = this.FocusedNode.TreeList.GetDataRecordByNode(this.FocusedNode) as TxFeature;
                if (tx?.Fture != null)
                    scene.HighLightFeature = tx.Fture;
            }
        }

        //单击
        protected void _TreeViewList_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on empty space clears selection, focus, focus tool and highlights. A click
            // on a row focuses it first; the selection count and whether the clicked row is in the
            // selection then decide between the single-row and multi-row handlers.
            TreeListHitInfo hitInfo = this.CalcHitInfo(e.Location);
            if (hitInfo.Node == null)
            {
                //空白处单击：清空选择，并清掉高亮
                ClearTreeSelection();
                return;
            }
            else
            {
                FocusedNode = hitInfo.Node;
                var nodes = Selection.ToList();
                if (e.Button == MouseButtons.Right)
                {

                    // A right click with zero or one selected row shows that row's own menu; with
                    // several selected, it shows the shared menu only if the clicked row is one of
                    // them, otherwise the selection is dropped first.
                    if (nodes.Count == 0 || nodes.Count == 1)
                    {
                        OneNodeClick(hitInfo.Node, e);
                    }
                    else
                    {
                        if (nodes.Contains(hitInfo.Node))
                        {
                            MultiNodeClick(nodes, e, hitInfo.Node);
                        }
                        else
                        {
                            Selection.UnselectAll();
                            OneNodeClick(hitInfo.Node, e);
                        }
                    }

                }
                else
                {
                    // With a left click the single-row handler receives the selected row, which in
                    // this class does nothing for the left button.
                    if (nodes.Count == 1)
                    {
                        OneNodeClick(nodes[0], e);
                    }
                    else if (nodes.Count > 1)
                    {
                        if (nodes.Contains(hitInfo.Node))
                        {
                            MultiNodeClick(nodes, e, hitInfo.Node);
                        }
                        else
                        {
                            Selection.UnselectAll();
                            OneNodeClick(hitInfo.Node, e);
                        }
                    }
                }

                // A click on the row outside the cell, state image and checkbox, such as the
                // indent area, re-asserts focus on that row and hides the hover tool.
                if (!hitInfo.InRowCell && !hitInfo.InRowStateImage && !hitInfo.InRowCheckBox)
                {
                    if (!FocusedNode.Equals(hitInfo.Node))
                        FocusedNode = hitInfo.Node;


                    HideFloatingTool();
                }
            }
        }

        /// <summary>
        /// Handles the right button only; records that are not ITxNode are left out of the list
        /// passed to the menu.
        /// </summary>
        public virtual void MultiNodeClick(List<TreeListNode> nodes, MouseEventArgs e, TreeListNode clickNode)
        {
            if (e.Button == MouseButtons.Right)
            {
                var datas = new List<ITxNode>();
                foreach (var node in nodes)
                {
                    var data = node.TreeList.GetDataRecordByNode(node) as ITxNode;
                    if (data != null)
                        datas.Add(data);
                }

                ShowDeletMenu(datas, e.Location);

            }

        }

        /// <summary>
        /// Opens the context menu registered under "MultiFeatureMenuKey" for the collected records.
        /// </summary>
        private void ShowDeletMenu(List<ITxNode> nodes, Point location)
        {
            VelviVio.Instance.MainForm.MenuManager.ShwoContextMenuStrip(this, location, nodes, new List<string>() { "MultiFeatureMenuKey" });
        }

        /// <summary>
        /// Virtual so subclasses can act on a left click; here only the right button does anything,
        /// showing the record's context menu.
        /// </summary>
        public virtual void OneNodeClick(TreeListNode node, MouseEventArgs e)
        {
            //验证输入
            if (node == null)
                return;

            //右键时单击，显示右键菜单
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                //获取树节点包含的数据
                ITxNode dataRecord = node.TreeList.GetDataRecordByNode(node) as ITxNode;
                if (dataRecord != null)
                    VelviVio.Instance.MainForm.MenuManager.ShwoContextMenuStrip(this, e.Location, dataRecord);
                return;
            }

        }

        #endregion

        #region 节点拖拽

        /// <summary>
        /// Changes only the row's position and does not call TryReorderDataList, unlike the Move
        /// methods.
        /// </summary>
        public void SetTxNodeIndex(ITxNode node, int index)
        {
            TreeListNode treenode = FindByTxNode(node);
            if (treenode != null)
                SetNodeIndex(treenode, index);
        }

        /// <summary>
        /// 同步更新底层数据列表（BindingList），避免重新 SetDataSource 破坏 KeyFieldName 与树展开状态。
        /// 不在父节点 TxNodes 中的节点直接跳过。
        /// </summary>
        private bool TryReorderDataList(ITxNode txNode, int newIndex)
        {
            // Moves the record to a final position within its parent's TxNodes list. The index is
            // clamped to the range 0 to Count-1. For example, in [A, B, C, D] moving A to 2
            // removes it, giving [B, C, D], and inserts it at 2, giving [B, C, A, D]. It returns
            // false when there is no parent list, the record is not in it, or anything throws.
            try
            {
                var children = txNode?.ParentNode?.TxNodes;
                if (children == null) return false;

                int oldIndex = children.IndexOf(txNode);
                if (oldIndex < 0) return false;

                if (newIndex < 0) newIndex = 0;
                if (newIndex > children.Count - 1) newIndex = children.Count - 1;
                if (oldIndex == newIndex) return true;

                // 临时禁用列表变更事件，避免在重排过程中触发监听器
                children.RaiseListChangedEvents = false;
                try
                {
                    children.RemoveAt(oldIndex);
                    // After the removal the list is one shorter, so an index clamped to the old
                    // last position equals the new Count and still makes a valid append.
                    if (newIndex > children.Count) newIndex = children.Count;
                    children.Insert(newIndex, txNode);
                }
                finally
                {
                    children.RaiseListChangedEvents = true;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Order matters here. The record takes the new state first, then each ancestor is
        /// recomputed from its children, which now include this state, and only then is the state
        /// pushed down to the descendants. Layer relation records raise the check event, and the
        /// record's layer is saved last.
        /// </summary>
        private void _TreeViewList_AfterCheckNode(object sender, NodeEventArgs e)
        {
            if (_suppressCheckNodeEvent) return;

            FocusedNode = e.Node;
            ITxNode node = e.Node.TreeList.GetDataRecordByNode(e.Node) as ITxNode;
            if (node != null)
            {
                NodeCheckState checkState = this.GetCheckState(e.Node.CheckState);
                node.SetCheckState(checkState);//设置Tx数据的选中状态
                SetTxParentNodeState(node.ParentNode);
                SetTxChildNodesCheckState(node, checkState);
                ShowFocuseTool(node, FocusedNode);

                if (node.TxNodeType == NodeType.LayerRelation && node.TxLayer != null)
                {
                    if (AfterLayerTxNodeCheckStateEvent != null)
                    {
                        AfterLayerTxNodeCheckStateEvent.Invoke(this, new LayerNodeArgs() { Node = node });
                    }
                }
                node.SaveLayer();


            }





        }

        /// <summary>
        /// 递归设置子节点的状态
        /// </summary>
        /// <param name="txNode"></param>
        /// <param name="checkState"></param>
        public void SetTxChildNodesCheckState(ITxNode txNode, NodeCheckState checkState)
        {
            // Depth-first push of one state to every descendant. The row is taken from the
            // record's cached TreeListNode, falling back to a key lookup, and a record without a
            // row still gets its data state set. Every LayerRelation descendant with a layer
            // raises the check event, and recursion stops at records whose TxNodes is null.
            if (txNode.TxNodes != null)
            {
                foreach (ITxNode item in txNode.TxNodes)
                {
                    //设置Tx树数据的状态
                    item.SetCheckState(checkState);
                    var node = item.TreeListNode as TreeListNode;
                    if (node == null)
                    {
                        node = FindByTxNode(item);
                    }
                    if (node != null)
                        node.CheckState = GetCheckState(checkState);////////设置树视图的状态,设置了TreeList中的状态，会触发节点的事件//////////

                    if (item.TxNodeType == NodeType.LayerRelation && item.TxLayer != null)
                    {
                        if (AfterLayerTxNodeCheckStateEvent != null)
                        {
                            AfterLayerTxNodeCheckStateEvent.Invoke(this, new LayerNodeArgs() { Node = item });
                        }
                    }

                    SetTxChildNodesCheckState(item, checkState);
                }
            }
        }

        /// <summary>
        /// 逐级以父节点的开始，设置节点状态
        /// </summary>
        /// <param name="node"></param>
        public void SetTxParentNodeState(ITxNode parentNode)
        {
            // Recomputes from the given node up to the root, one level at a time, so each level
            // sees the values its children have just received.
            if (parentNode != null)
            {
                SetTxNodeState(parentNode);
                SetTxParentNodeState(parentNode.ParentNode);
            }
        }

        /// <summary>
        /// 设置树节点状态
        /// </summary>
        /// <param name="node"></param>
        public virtual void SetTxNodeState(ITxNode node)
        {
            // Derives a node's state from its direct children. Mixed Checked and Unchecked, or any
            // Indeterminate child, gives Indeterminate; otherwise the result is Checked if any
            // child is checked, else Unchecked. For example, [Checked, Unchecked] gives
            // Indeterminate and [Checked, Checked] gives Checked. A node with an empty list keeps
            // its state, except that Indeterminate becomes Checked. A node whose TxNodes is null
            // is not touched.
            if (node != null)
            {
                if (node.TxNodes != null)
                {
                    NodeCheckState nodeCheckState = node.TxCheckState;
                    if (node.TxNodes.Count > 0)//所有后代分支都为空时，设置该节点为未选中状态
                    {
                        bool isChecked = node.TxNodes.Where(n => n.TxCheckState == NodeCheckState.Checked).Any();//子集存在选中状态
                        bool isIndeterminate = node.TxNodes.Where(n => n.TxCheckState == NodeCheckState.Indeterminate).Any();//子集存在半选中状态
                        bool isUnChecked = node.TxNodes.Where(n => n.TxCheckState == NodeCheckState.Unchecked).Any();//子集存在未选中状态
                        var specialState = isChecked & isUnChecked;//半选中
                        if (specialState || isIndeterminate)
                            nodeCheckState = NodeCheckState.Indeterminate;
                        else
                            nodeCheckState = isChecked ? NodeCheckState.Checked : NodeCheckState.Unchecked;

                    }
                    else//无子集
                    {
                        if (node.TxCheckState == NodeCheckState.Indeterminate)//原来是半选中
                            nodeCheckState = NodeCheckState.Checked;
                    }

                    // The data is written first and the row is then set from the stored value, so
                    // the two cannot disagree after this call.
                    node.SetCheckState(nodeCheckState);//设置数据源状态
                    TreeListNode treeNode = FindByTxNode(node);
                    if (treeNode != null)
                        treeNode.CheckState = GetCheckState(node.TxCheckState);//刷新树节点状态
                }
            }
        }

        /// <summary>
        /// 设置节点的选中状态
        /// </summary>
        /// <param name="txNode"></param>
        /// <param name="check"></param>
        public void SetNodeCheck(ITxNode txNode, bool check)
        {
            // Only ancestors are recomputed here, and descendants keep their states; a record
            // without a row changes neither the row nor the data.
            TreeListNode node = FindByTxNode(txNode);
            if (node != null)
            {
                node.Checked = check;
                txNode.SetCheckState(check ? NodeCheckState.Checked : NodeCheckState.Unchecked);
                SetTxParentNodeState(txNode.ParentNode);
            }
        }

        #endregion

        #region 设置背景色/字体颜色/字体样式

        /// <summary>
        /// 浮动工具是否可见
        /// </summary>
        /// <returns></returns>
        public bool GetFloatToolVisible()
        {
            return this.panelFloatControl.Visible;
        }

        /// <summary>
        /// 设置浮动工具隐藏
        /// </summary>
        public void SetFloatToolHide()
        {
            // Clearing HoverNode also stops the cell painter from drawing the hover background,
            // and the refresh repaints that row.
            if (this.panelFloatControl.Visible)
            {
                HoverNode = null;
                HideFloatingTool();
                this.Refresh();
            }
        }

        /// <summary>
        /// 清空字体颜色
        /// </summary>
        public void ClearNodeForeColor()
        {
            foreNode = null;
            foreColor = Color.Empty;
            this.Refresh();
        }

        /// <summary>
        /// 设置字体颜色
        /// </summary>
        /// <param name="node"></param>
        /// <param name="color"></param>
        public void SetNodeForeColor(ITxNode node, System.Drawing.Color color)
        {
            // Replaces any earlier colored node, since only one node is tracked; a record with no
            // row clears the coloring, because the lookup returns null.
            foreNode = FindByTxNode(node);
            foreColor = color;
            this.Refresh();
        }

        /// <summary>
        /// 设置字体样式
        /// </summary>
        /// <param name="node"></param>
        /// <param name="fontStyle"></param>
        public void SetFontStyle(ITxNode node, FontStyle fontStyle)
        {
            // Works like SetNodeForeColor: one node is tracked, and a new call replaces the
            // previous one.
            _fontNode = FindByTxNode(node);
            _fontStyle = fontStyle;
            this.Refresh();
        }

        /// <summary>
        /// 绘制绘制节点样式
        /// </summary>
        private void _TreeViewList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // The hover colors are applied first, so a node with its own fore color keeps that
            // color while hovered. An exception is logged and not rethrown, so the tree keeps
            // drawing.
            try
            {
                if (this.HoverNode != null)
                {
                    if (e.Node == this.HoverNode)
                    {
                        e.Appearance.BackColor = Color.Gainsboro;
                        e.Appearance.ForeColor = Color.FromArgb(37, 37, 38);
                    }
                }

                if (foreNode != null && foreColor != Color.Empty && foreNode == e.Node)
                {
                    e.Appearance.ForeColor = foreColor;

                }

                if (_fontNode != null && _fontStyle != FontStyle.Regular && _fontNode == e.Node)
                {

                    e.Appearance.FontStyleDelta = _fontStyle;
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }


        }
        #endregion

        #region 节点双击事件

        private void _TreeViewList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Handles the left button only, and only on the caption cell or the state image, so a
            // double click on the checkbox or the indent does not reach the record.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                TreeListHitInfo hitInfo = this.CalcHitInfo(e.Location);
                if (hitInfo != null)
                {
                    //在树列表中，双击时进行相关数据的展示
                    if (hitInfo.InRowCell || hitInfo.InRowStateImage)
                    {
                        var node = hitInfo.Node;
                        if (node != null)
                        {
                            var dataRecord = node.TreeList.GetDataRecordByNode(node) as ITxNode;
                            if (dataRecord == null)
                                return;

                            dataRecord.DoubleClick();
                        }
                    }
                }
            }
        }

        #endregion

        #region 树节点编辑事件

        /// <summary>
        /// 设置树节点标题
        /// </summary>
        /// <param name="txNode"></param>
        /// <param name="caption"></param>
        public void SetTxNodeCaption(ITxNode txNode, string caption)
        {
            // Writes to column index 0, which is the caption column created in the constructor.
            TreeListNode node = FindByTxNode(txNode);
            node.SetValue(0, caption);
        }

        /// <summary>
        /// Editing is enabled only for this rename; focusing the record before ShowEditor opens the
        /// editor on its row, and the HiddenEditor handler turns editing off again when the editor
        /// closes.
        /// </summary>
        public void SetTxNodeRename(ITxNode node)
        {
            column.OptionsColumn.AllowEdit = true;

            treeEditNode = node;

            FocuseNode = node;
            ShowEditor();
        }

        private void _TreeViewList_HiddenEditor(object sender, EventArgs e)
        {
            column.OptionsColumn.AllowEdit = false;
        }

        private void _TreeViewList_ShowingEditor(object sender, CancelEventArgs e)
        {

            e.Cancel = false;
        }

        /// <summary>
        /// Backspace (8) and the Ctrl+V (22), Ctrl+C (3), Ctrl+X (24) and Ctrl+A (1) control codes
        /// pass through; any other typed character in the platform's invalid file-name set is
        /// rejected by marking the key handled.
        /// </summary>
        private void _TreeViewList_EditorKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 8 || e.KeyChar == 22 || e.KeyChar == 3 || e.KeyChar == 24 || e.KeyChar == 1)
            {
                return;
            }
            char inputChar = e.KeyChar;
            var canUse = IsValidFileNameChar(inputChar);
            if (canUse == false)
            {
                e.Handled = true;
            }
        }

        private bool IsValidFileNameChar(char inputChar)
        {
            char[] invalids = System.IO.Path.GetInvalidFileNameChars();
            var idx = Array.IndexOf(invalids, inputChar);
            return idx < 0;
        }

        #endregion

        #region 创建树节点事件

        /// <summary>
        /// Called by the tree as it builds rows from the data. Each record gets its image and check
        /// state copied onto its row, and the row is stored back on the record so later code can
        /// reach it without a key lookup. Failures are logged and reported, but the row is still
        /// returned.
        /// </summary>
        protected override TreeListNode CreateNode(int nodeID, TreeListNodes owner)
        {
            TreeListNode node = base.CreateNode(nodeID, owner);//创建树节点

            try
            {
                ITxNode data = GetDataRecordByNode(node) as ITxNode;
                try
                {
                    if (data != null)
                    {
                        node.StateImageIndex = this.GetNodeImage(data.ImageKey);
                        node.CheckState = this.GetCheckState(data.TxCheckState);

                        data.TreeListNode = node;
                    }

                }
                catch (Exception ex)
                {
                    VelviVio.Instance.LogManager.Logger.Error(ex);
                    MessageBox.Show("节点创建失败," + data.NodeCaption);
                }


            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
                MessageBox.Show("节点创建失败");
            }

            return node;
        }

        /// <summary>
        /// Re-reads the image key and check state from the record; a record with no row is ignored.
        /// </summary>
        public void RefreshNode(ITxNode node)
        {
            TreeListNode treeNode = FindByTxNode(node);
            if (treeNode != null)
            {
                treeNode.StateImageIndex = this.GetNodeImage(node.ImageKey);
                treeNode.CheckState = GetCheckState(node.TxCheckState);
            }

        }

        /// <summary>
        /// Values not listed in the switch map to Unchecked; the overload below does the same in
        /// the other direction.
        /// </summary>
        protected System.Windows.Forms.CheckState GetCheckState(NodeCheckState checkState)
        {
            System.Windows.Forms.CheckState state = System.Windows.Forms.CheckState.Unchecked;
            switch (checkState)
            {
                case NodeCheckState.Checked:
                    state = System.Windows.Forms.CheckState.Checked;
                    break;
                case NodeCheckState.Unchecked:
                    state = System.Windows.Forms.CheckState.Unchecked;
                    break;
                case NodeCheckState.Indeterminate:
                    state = System.Windows.Forms.CheckState.Indeterminate;
                    break;
            }
            return state;
        }

        protected NodeCheckState GetCheckState(System.Windows.Forms.CheckState checkState)
        {
            NodeCheckState state = NodeCheckState.Unchecked;
            switch (checkState)
            {
                case System.Windows.Forms.CheckState.Checked:
                    state = NodeCheckState.Checked;
                    break;
                case System.Windows.Forms.CheckState.Unchecked:
                    state = NodeCheckState.Unchecked;
                    break;
                case System.Windows.Forms.CheckState.Indeterminate:
                    state = NodeCheckState.Indeterminate;
                    break;
            }
            return state;
        }

        /// <summary>
        /// 获取StateImageList中对应的索引
        /// </summary>
        /// <param name="imageKey"></param>
        /// <returns></returns>
        public int GetNodeImage(string imageKey)
        {
            // Falls back to index 0 when there is no ImageList or the key is unknown, so such rows
            // show the first image.
            ImageList imglist = this.StateImageList as ImageList;
            if (imglist != null)
            {
                if (imglist.Images.ContainsKey(imageKey))
                {
                    int index = imglist.Images.IndexOfKey(imageKey);
                    return index;
                }
            }
            return 0;
        }

        /// <summary>
        /// 加载图标
        /// </summary>
        public virtual void LoadPic()
        {

            // Virtual so a subclass can supply other icons; each bitmap is registered under its
            // dictionary key.
            System.Collections.Generic.Dictionary<string, System.Drawing.Bitmap> layerPics = LayerImageManager.GetBitmapDic();
            foreach (KeyValuePair<string, System.Drawing.Bitmap> mydic in layerPics)
            {
                this.AddImage(mydic.Key, (System.Drawing.Image)mydic.Value);
            }
        }

        /// <summary>
        /// 添加图标
        /// </summary>
        /// <param name="imageKey"></param>
        /// <param name="image"></param>
        public void AddImage(string imageKey, System.Drawing.Image image)
        {
            // The ImageList is created on the first call and sized to that first image, so later
            // images are shown at the same size. A key that is already present is removed and
            // added again, which moves its image to the end of the list and changes its index;
            // RefreshNode and RefreshNodeImg recompute indexes from keys.
            ImageList imglist = this.StateImageList as ImageList;
            if (imglist == null)
            {
                imglist = new ImageList();
                imglist.ImageSize = new Size(image.Width, image.Height);
                this.StateImageList = imglist;
            }

            if (image != null)
            {
                if (!imglist.Images.ContainsKey(imageKey))
                    imglist.Images.Add(imageKey, image);
                else
                {
                    imglist.Images.RemoveByKey(imageKey);
                    imglist.Images.Add(imageKey, image);
                }

            }
        }
        #endregion

        #region 节点操作

        /// <summary>
        /// 设置树数据源
        /// </summary>
        /// <param name="dataSource"></param>
        public virtual void SetDataSource(object dataSource)
        {
            // The whole rebind is queued through the main form's BeginInvokeTask and runs under
            // the suppression flag. Feature references from the old data are dropped before the
            // new data is bound. With non-null data, only the two roots are left expanded,
            // Favorites gets focus and is made the bold edit target. Null data only unbinds.
            VelviVio.Instance.MainForm.BeginInvokeTask(new Action(() =>
            {
                _suppressSelectionSync = true;
                try
                {
                    ClearHighlightRefs();

                    this.DataSource = dataSource;
                    if (dataSource != null)
                    {
                        ExpandAll();
                        CollapseAll();
                        Expend(this.LayerGroup);
                        Expend(this.Favorites);

                        this.FocuseNode = Favorites;
                        this.DestLayerNode = Favorites;
                    }
                }
                finally
                {
                    _suppressSelectionSync = false;
                }

            }));
        }

        /// <summary>
        /// 刷新treeList数据源
        /// </summary>
        public void RefreshData()
        {
            this.RefreshDataSource();
        }

        /// <summary>
        /// 当前节点的复选框是否被选中
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool GetCheckStat(ITxNode data)
        {
            // Indeterminate counts as checked; a record without a row returns false.
            TreeListNode node = FindByTxNode(data);
            if (node != null)
            {
                if (node.CheckState == System.Windows.Forms.CheckState.Unchecked)
                    return (false);
                else
                    return (true);
            }
            else
                return false;
        }

        /// <summary>
        /// 当前节点是否展开
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool GetExpandedStat(ITxNode data)
        {
            // A record without a row reports false, the same as a collapsed one.
            TreeListNode node = FindByTxNode(data);
            if (node != null)
                return node.Expanded;
            else
                return false;
        }

        /// <summary>
        /// 收拢当前节点
        /// </summary>
        /// <param name="data"></param>
        public void Collapse(ITxNode data)
        {
            // This method and the three below do nothing when the record has no row.
            TreeListNode node = FindByTxNode(data);
            if (node != null)
                node.Collapse();
        }

        /// <summary>
        /// 展开当前节点
        /// </summary>
        /// <param name="data"></param>
        public void Expend(ITxNode data)
        {
            TreeListNode node = FindByTxNode(data);
            if (node != null)
                node.Expand();
        }

        /// <summary>
        /// 收拢当前节点，及其包含的选中节点
        /// </summary>
        /// <param name="data"></param>
        public void CollapseAll(ITxNode data)
        {
            TreeListNode node = FindByTxNode(data);
            if (node == null)
                return;

            node.CollapseAll();
            return;

        }

        /// <summary>
        /// 展开当前节点，及其包含的选中节点
        /// </summary>
        /// <param name="data"></param>
        public void ExpendAll(ITxNode data)
        {
            TreeListNode node = FindByTxNode(data);
            if (node == null)
                return;

            node.ExpandAll();
            return;

        }

        /// <summary>
        /// 获取节点节点索引，在父节点数据列表中的位置
        /// </summary>
        /// <param name="txNode"></param>
        /// <returns></returns>
        public int GetTxNodeIndex(ITxNode txNode)
        {
            // Returns 0 for a record without a row, the same value as the first position.
            TreeListNode node = FindByTxNode(txNode);
            if (node != null)
            {
                int index = GetNodeIndex(node);
                return index;
            }
            else
                return 0;
        }

        #endregion

        #region 悬浮工具

        private void LoadFloatTool()
        {
            // The panel starts hidden and transparent; its height of 22 is replaced by the row
            // height each time the hover tool is shown.
            this.panelFloatControl = new PanelControl();
            panelFloatControl.Visible = false;
            panelFloatControl.BorderStyle = BorderStyles.NoBorder;
            panelFloatControl.Appearance.BackColor = Color.Transparent;
            panelFloatControl.Appearance.Options.UseBackColor = true;
            panelFloatControl.Height = 22;

            Controls.Add(this.panelFloatControl);
        }

        /// <summary>
        /// Runs on every scrollbar draw but acts only when the value has changed. The focus tool
        /// follows its row, and the hover tool is rebuilt at the new position unless the thumb is
        /// pressed, in which case it is hidden. A disabled scrollbar also hides the hover tool.
        /// Exceptions are logged.
        /// </summary>
        private void _TreeViewList_CustomDrawScroll(object sender, DevExpress.XtraEditors.ScrollBarCustomDrawEventArgs e)
        {
            try
            {
                if (this.scrollBarValue != e.ScrollBar.Value)
                {
                    this.RePositionFocuseTool();
                    this.scrollBarValue = e.ScrollBar.Value;
                    if (this.HoverNode != null && e.Info.ScrollBarState == DevExpress.XtraEditors.ViewInfo.ScrollBarState.Normal)
                        this.ShowFloat();

                    if (e.Info.ScrollBarState == DevExpress.XtraEditors.ViewInfo.ScrollBarState.Pressed)
                    {
                        if (this.GetFloatToolVisible())
                        {
                            this.HoverNode = null;
                            this.HideFloatingTool();
                        }

                    }
                }

                if (e.Info.ScrollBarState == DevExpress.XtraEditors.ViewInfo.ScrollBarState.Disabled)
                {
                    if (this.GetFloatToolVisible())
                    {
                        this.HoverNode = null;
                        this.HideFloatingTool();
                        this.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }

        }

        /// <summary>
        /// Acts only when the row under the mouse changes. A row other than the focused one gets
        /// the hover tool, while the focused row already has the focus tool, so the hover tool is
        /// hidden there. Leaving all rows clears the hover state.
        /// </summary>
        private void _TreeViewList_MouseMove(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hitInfo = this.CalcHitInfo(e.Location);

            if (hitInfo.Node != null)
            {
                //node change
                if (this.HoverNode != hitInfo.Node)
                {
                    HoverNode = hitInfo.Node;//记录停留节点

                    if (!HoverNode.Equals(FocusedNode))
                    {
                        ShowFloat();
                        this.Refresh();
                    }
                    else
                    {
                        HideFloatingTool();
                        this.Refresh();
                    }
                }
            }
            else
            {
                if (hitInfo.Node == null)
                {
                    HoverNode = null;
                    HideFloatingTool();
                    this.Refresh();
                }
            }
        }


        /// <summary>
        /// Callers check HoverNode for null first; a row with no menu buttons hides the hover tool.
        /// </summary>
        private void ShowFloat()
        {
            ITxNode dataRecord = HoverNode.TreeList.GetDataRecordByNode(HoverNode) as ITxNode;//节点数据

            if (dataRecord != null)
            {
                IControl[] destControl = GetFloatMenus(dataRecord).ToArray();

                if (destControl.Length > 0)
                    ShowFloatingTool(dataRecord, HoverNode, destControl);
                else
                    HideFloatingTool();
            }
        }

        /// <summary>
        /// 显示浮动工具
        /// </summary>
        /// <param name="node"></param>
        /// <param name="n"></param>
        /// <param name="controls"></param>
        public void ShowFloatingTool(ITxNode node, TreeListNode n, IControl[] controls)
        {
            // Buttons are placed left to right in index order, each square with a side of row
            // height minus 2 and spaced by the row height. For example, with a row height of 20
            // and three visible buttons they sit at x = 0, 20 and 40, the panel is 60 wide, and
            // its X is cell X + cell width - 60 - 5. Controls that are not _FloatMenuButton, and
            // hidden items, are skipped.
            panelFloatControl.Visible = true;
            ClearFloatControls(panelFloatControl);
            RowInfo rowInfo = this.ViewInfo.RowsInfo[n];

            if (rowInfo != null)
            {
                CellInfo firstcell = this.ViewInfo.RowsInfo[n].Cells.FirstOrDefault();
                if (firstcell != null)
                {
                    var rect = firstcell.Bounds;

                    panelFloatControl.Height = rect.Size.Height;

                    int x = 0;
                    foreach (IControl destControl in controls.OrderBy(o => o.index))
                    {
                        _FloatMenuButton btn = destControl as _FloatMenuButton;
                        VelviVio.Instance.RefreshControlStatus(destControl);

                        if (btn != null)
                        {
                            // The click handler is removed before it is added, so a button passed
                            // through here again is not subscribed twice.
                            btn.BeforeClick -= Btn_Click;

                            if (destControl.itemVisible)
                            {
                                btn.Dock = DockStyle.None;
                                btn.Location = new Point(x, 0);
                                btn.SetSize(rect.Size.Height - 2, rect.Size.Height - 2);
                                x = x + rect.Size.Height;

                                panelFloatControl.Controls.Add(btn);
                                btn.BeforeClick += Btn_Click;
                                btn.data = node;
                            }
                        }
                    }

                    panelFloatControl.Width = x;
                    panelFloatControl.Location = new Point(rect.Location.X + (rect.Size.Width - panelFloatControl.Width - 5), rect.Location.Y);
                    panelFloatControl.Visible = true;
                }

            }


        }

        /// <summary>
        /// Clicking a hover button moves focus to that button's record, and the focus change then
        /// shows the focus tool on that row.
        /// </summary>
        private void Btn_Click(object sender, EventArgs e)
        {
            _FloatMenuButton button = sender as _FloatMenuButton;
            ITxNode node = button?.data as ITxNode;
            if (node != null)
            {
                HideFloatingTool();
                FocuseNode = node;
            }
        }

        public void HideFloatingTool()
        {
            panelFloatControl.Visible = false;
            ClearFloatControls(panelFloatControl);
        }

        /// <summary>
        /// Children are detached at once, but disposed later through BeginInvoke when a handle
        /// exists, so the disposal runs after the current event has finished, even when a clear
        /// starts from one of those buttons. A control that has been given a new parent by then is
        /// not disposed.
        /// </summary>
        private void ClearFloatControls(System.Windows.Forms.Control panel)
        {
            var old = panel.Controls.Cast<System.Windows.Forms.Control>().ToArray();
            panel.Controls.Clear();
            if (old.Length == 0) return;
            Action dispose = () => { foreach (var c in old) if (c.Parent == null && !c.IsDisposed) c.Dispose(); };
            if (IsHandleCreated) BeginInvoke(dispose); else dispose();
        }

        #endregion

        #region 聚焦工具栏

        /// <summary>
        /// Besides building the focus panel, this hooks FocusedNodeChanged, which keeps that panel
        /// on the focused row.
        /// </summary>
        private void LoadFocuseTool()
        {
            this.panelFocuseControl = new PanelControl();
            panelFocuseControl.Visible = false;
            panelFocuseControl.BorderStyle = BorderStyles.NoBorder;
            panelFocuseControl.Appearance.BackColor = Color.Transparent;
            panelFocuseControl.Appearance.Options.UseBackColor = true;
            panelFocuseControl.Height = 22;

            Controls.Add(this.panelFocuseControl);

            FocusedNodeChanged += _TreeViewList_FocusedNodeChanged;
        }

        public void HideFocuseTool()
        {
            panelFocuseControl.Visible = false;
            ClearFloatControls(panelFocuseControl);
        }

        /// <summary>
        /// When focus moves to a non-feature record while there is a scene box selection, any
        /// tracked highlight or any selected feature row, the selection and highlights are cleared
        /// under the suppression flag. The focus tool then moves to the new row, the hover tool is
        /// rebuilt if another row is hovered, the old record is told it lost focus only if it is no
        /// longer selected, and the new record is told last.
        /// </summary>
        private void _TreeViewList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            var node = e.Node as TreeListNode;//当前节点
            ITxNode dataRecord = GetDataRecordByNode(node) as ITxNode;//节点数据
            if (dataRecord != null && dataRecord.TxNodeType != NodeType.Feature)
            {
                //焦点移到非要素节点时：若存在三维框选或树列表派生的高亮，则清空选中并清除高亮
                bool hasTreeListHighlights = (GlobeControl?.HasBoxSelection ?? false) || _selectionHighlightFeatures.Count > 0;
                if (!hasTreeListHighlights)
                {
                    foreach (TreeListNode n in this.Selection)
                    {
                        if (n == null) continue;
                        ITxNode tx = GetDataRecordByNode(n) as ITxNode;
                        if (tx != null && tx.TxNodeType == NodeType.Feature)
                        {
                            hasTreeListHighlights = true;
                            break;
                        }
                    }
                }

                if (hasTreeListHighlights)
                {
                    _suppressSelectionSync = true;
                    try
                    {
                        this.Selection.UnselectAll();
                        ClearSelectionHighlights();
                    }
                    finally
                    {
                        _suppressSelectionSync = false;
                    }
                }
            }

            if (dataRecord != null)
            {
                ShowFocuseTool(dataRecord, node);

            }


            //如果有节点在停留，把聚焦的工具放到停留节点的上层
            if (node != HoverNode)
            {
                if (HoverNode != null)
                {
                    ShowFloat();
                }
            }


            //如果生成了旧节点，调用旧节点的失去聚焦方法
            ITxNode dataRecordOld = GetDataRecordByNode(e.OldNode) as ITxNode;//旧节点的数据

            if (dataRecordOld != null)
            {
                //旧节点被选中时，不触发失去聚焦
                var isSlected = e.OldNode != null && this.Selection.Contains(e.OldNode);
                if (!isSlected)
                {
                    dataRecordOld.LostFocused();
                }

            }

            if (dataRecord == null)
            {
                return;
            }
            dataRecord.Focused();


        }

        /// <summary>
        /// Hides the focus tool when the record has no menu buttons, instead of showing an empty
        /// panel.
        /// </summary>
        public void ShowFocuseTool(ITxNode txNode, TreeListNode node)
        {
            IControl[] controls = GetFloatMenus(txNode).ToArray();

            if (controls.Length > 0)
                ShowFocuseTool(txNode, node, controls);
            else
                HideFocuseTool();
        }

        /// <summary>
        /// 获取此节点的浮动菜单
        /// </summary>
        /// <param name="txNode"></param>
        /// <returns></returns>
        public virtual List<IControl> GetFloatMenus(ITxNode txNode)
        {
            // Looks up the menu by the record's FloatMenuKey and returns clones of its buttons,
            // after setting each template's data to the record, so every call builds fresh
            // controls, which ClearFloatControls later disposes. An unknown key, or a menu without
            // buttons, gives an empty list.
            List<IControl>c = new List<IControl>();
            IFloatMenuStrip floatMneu = VelviVio.Instance.MainForm.MenuManager.GetFloatMensByKey(txNode.FloatMenuKey);
            if (floatMneu?.MenuButtons != null)
            {
                foreach (var o in floatMneu.MenuButtons)
                {
                    o.data = txNode;
                    c.Add(o.CloneControl());
                }
            }
            return c;
        }


        /// <summary>
        /// 刷新工具栏位置
        /// </summary>
        public void RePositionFocuseTool()
        {
            // Does nothing before the panel has a handle or when nothing is focused. An empty
            // panel is refilled from the focused record's menu, and a filled panel is only moved.
            // A row without display info, for example one scrolled out of view, hides the panel.
            if (!panelFocuseControl.IsHandleCreated)
                return;

            if (this.FocusedNode != null)
            {
                var node = this.FocusedNode;

                RowInfo rowInfo = this.ViewInfo.RowsInfo[node];
                if (rowInfo != null)
                {
                    CellInfo firstcell = this.ViewInfo.RowsInfo[node].Cells.FirstOrDefault();
                    if (firstcell != null)
                    {
                        var rect = firstcell.Bounds;
                        if (this.panelFocuseControl.Controls.Count == 0)
                        {
                            ITxNode dataRecord = GetDataRecordByNode(node) as ITxNode;
                            if (dataRecord != null)
                            {
                                IControl[] destControl = GetFloatMenus(dataRecord).ToArray();
                                if (destControl.Length > 0)
                                    ShowFocuseToolByBounds(firstcell, destControl);
                            }
                        }
                        else
                        {
                            this.panelFocuseControl.Visible = true;
                            this.panelFocuseControl.Location = new Point(rect.Location.X + (rect.Size.Width - panelFocuseControl.Width - 5), rect.Location.Y);
                        }
                    }
                    else
                    {
                        this.panelFocuseControl.Visible = false;
                    }
                }
                else
                {
                    this.panelFocuseControl.Visible = false;
                }
            }
        }

        /// <summary>
        /// 显示获得焦点时显示的工具
        /// </summary>
        public void ShowFocuseTool(ITxNode node, TreeListNode n, IControl[] controls)
        {
            // The panel is made visible and tagged with the record before the row is checked; with
            // a null row its current buttons and position are kept.
            this.panelFocuseControl.Visible = true;
            this.panelFocuseControl.Tag = node;
            if (n != null)
            {
                ClearFloatControls(panelFocuseControl);
                RowInfo rowInfo = this.ViewInfo.RowsInfo[n];

                if (rowInfo != null)
                {
                    CellInfo firstcell = this.ViewInfo.RowsInfo[n].Cells.FirstOrDefault();
                    if (firstcell != null)
                    {
                        ShowFocuseToolByBounds(firstcell, controls);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same layout as the hover tool, with buttons at multiples of the row height and
        /// the panel ending 5 pixels inside the cell's right edge; the mouse-move handler is
        /// removed and added again so it is attached once per button.
        /// </summary>
        private void ShowFocuseToolByBounds(CellInfo cellInfo, IControl[] controls)
        {
            var rect = cellInfo.Bounds;

            panelFocuseControl.Height = rect.Size.Height;
            int x = 0;
            foreach (IControl destControl in controls.OrderBy(o => o.index))
            {
                _FloatMenuButton btn = destControl as _FloatMenuButton;
                VelviVio.Instance.RefreshControlStatus(destControl);
                if (btn != null)
                {
                    if (destControl.itemVisible)
                    {
                        btn.Dock = DockStyle.None;
                        btn.Location = new Point(x, 0);
                        btn.SetSize(rect.Size.Height - 2, rect.Size.Height - 2);

                        btn.MouseMoveEvent -= Btn_MouseMove;
                        btn.MouseMoveEvent += Btn_MouseMove;
                        x = x + rect.Size.Height;

                        panelFocuseControl.Controls.Add(btn);
                    }
                }


            }
            panelFocuseControl.Width = x;
            panelFocuseControl.Location = new Point(rect.Location.X + (rect.Size.Width - panelFocuseControl.Width - 5), rect.Location.Y);
            panelFocuseControl.Visible = true;
        }

        /// <summary>
        /// While the hover tool is visible, mouse moves over a focus button are forwarded to the
        /// tree's own mouse-move handling, so hover tracking continues over the button.
        /// </summary>
        private void Btn_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.panelFloatControl.IsHandleCreated)
            {
                if (this.panelFloatControl.Visible)
                {
                    var p = PointToClient(e.Location);
                    this.OnMouseMove(new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
                }
            }
        }

        #endregion

        #region 拖拽事件 DragEnter

        /// <summary>
        /// True only for a FileDrop payload with at least one entry; node drags inside the tree do
        /// not match and are left to the tree's own handling.
        /// </summary>
        private static bool IsExternalFileDrag(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop)) return false;
            var arr = e.Data.GetData(DataFormats.FileDrop) as System.Array;
            return arr != null && arr.Length > 0;
        }

        private static void SetExternalFileDragEffect(DragEventArgs e)
        {
            // Prefer Link, then Copy; otherwise the drop is not allowed.
            if ((e.AllowedEffect & DragDropEffects.Link) != 0) e.Effect = DragDropEffects.Link;
            else if ((e.AllowedEffect & DragDropEffects.Copy) != 0) e.Effect = DragDropEffects.Copy;
            else e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Node drags get no effect here; their effect is decided by the DragOver handler.
        /// </summary>
        private void _TreeViewList_DragEnter(object sender, DragEventArgs e)
        {
            // Only external file drops are handled here.
            if (!IsExternalFileDrag(e)) return;
            SetExternalFileDragEffect(e);
        }

        /// <summary>
        /// 拖拽作用时，判断是否能放下节点
        /// </summary>
        private void _TreeViewList_DragOver1(object sender, DragEventArgs e)
        {
            DXDragEventArgs args = e.GetDXDragEventArgs(this);
            var targetNode = args.TargetNode;
            var dataRecord = GetDataRecordByNode(targetNode) as ITxNode;//目标节点

            var dataNode = GetDataRecordByNode(args.Node) as ITxNode;//拖拽节点
            var datas = this.Selection.Cast<TreeListNode>().ToList();


            //拖拽时候不允许移动根节点
            if (dataNode == null || dataRecord == null)
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                //按照不同的插入方式调整拖动时的样式

                switch (args.DragInsertPosition)
                {
                    //节点放在目标节点的子集
                    case DragInsertPosition.AsChild:
                        targetNode = args.TargetNode;

                        //不能作为子节点移动到被移动的节点上
                        foreach (var node in datas)
                        {
                            //新移动到的父节点和移动节点的父节点是否一样，不一样是允许的．
                            if (targetNode.Equals(node.ParentNode))
                            {
                                e.Effect = DragDropEffects.None;
                                return;
                            }
                        }

                        break;
                    //节点放在目标节点的前面，要选择目标节点的父节点
                    case DragInsertPosition.Before:
                        targetNode = args.TargetNode.ParentNode;
                        break;
                    //节点放在目标节点的后面，要选择目标节点的父节点
                    case DragInsertPosition.After:
                        targetNode = args.TargetNode.ParentNode;
                        break;
                }

                //目标节点为空
                if (targetNode == null)
                {
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    if (args.DragInsertPosition == DragInsertPosition.Before || args.DragInsertPosition == DragInsertPosition.After)
                    {
                        if (dataNode.TxNodeType == NodeType.Feature || dataNode.TxNodeType == NodeType.FeatureGroup)
                        {
                            //不能作为兄弟节点直接移动到要素节点的前后
                            e.Effect = DragDropEffects.None;
                            return;
                        }
                    }
                    //不允许移动到被拖拽的节点上
                    if (datas.Contains(targetNode))
                    {
                        e.Effect = DragDropEffects.None;
                    }
                    else
                    {

                        //如果是插入到目标节点
                        if (args.Node != null && targetNode != null)
                        {
                            dataRecord = GetDataRecordByNode(targetNode) as ITxNode;

                            //如果目标是图层节点
                            if (dataRecord != null && (dataRecord.TxNodeType == NodeType.LayerFolder || dataRecord.TxNodeType == NodeType.LayerGroup))//如果目标是图层节点
                            {
                                //鼠标进入的节点不是分组节点或要素节点
                                if (dataNode != null && (dataNode.TxNodeType != NodeType.FeatureGroup && dataNode.TxNodeType != NodeType.Feature))
                                {
                                    e.Effect = DragDropEffects.Move;
                                }
                                else
                                {
                                    e.Effect = DragDropEffects.None;
                                    return;
                                }
                            }
                            else if (dataRecord != null && ((dataRecord.TxNodeType == NodeType.Favorites || dataRecord.TxNodeType == NodeType.FeatureLayer) || dataRecord.TxNodeType == NodeType.FeatureGroup))//如果目标是要素图层节点或分组节点
                            {

                                //鼠标进入的节点是分组节点或要素节点
                                if (dataNode.TxNodeType == NodeType.FeatureGroup || dataNode.TxNodeType == NodeType.Feature)//如果进入的是分组节点或要素节点
                                {
                                    e.Effect = DragDropEffects.Move;
                                }
                                else
                                {
                                    e.Effect = DragDropEffects.None;
                                    return;
                                }

                            }
                            else
                            {
                                e.Effect = DragDropEffects.None;
                                return;
                            }
                        }


                        //鼠标放在拖动的实体上方(源树节点的叶子不是目标树节点),不允许插入到这个节点
                        foreach (var child in datas)
                        {
                            foreach (TreeListNode item in child.Nodes)
                            {
                                bool isExist = IsExistChildNode(item, targetNode);
                                if (isExist)
                                {
                                    e.Effect = DragDropEffects.None;
                                    return;
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 判断节点是否为另一节点的祖先节点
        /// </summary>
        private bool IsAncestorOf(TreeListNode ancestor, TreeListNode descendant)
        {
            // The walk starts at the descendant's parent, so a node is never its own ancestor; a
            // null argument returns false.
            if (ancestor == null || descendant == null) return false;
            for (TreeListNode p = descendant.ParentNode; p != null; p = p.ParentNode)
            {
                if (p == ancestor) return true;
            }
            return false;
        }

        /// <summary>
        /// 拖拽作用时，判断是否能放下节点
        /// </summary>
        private void _TreeViewList_DragOver(object sender, DragEventArgs e)
        {
            // External-file drags have no tree source node, so handle them before GetDXDragEventArgs.
            if (IsExternalFileDrag(e))
            {
                SetExternalFileDragEffect(e);
                return;
            }

            DXDragEventArgs args = e.GetDXDragEventArgs(this);
            var targetNode = args.TargetNode;

            if (args.Node == null || args.TargetNode == args.Node)
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                targetNode = args.TargetNode;
                var dragSourceNode = args.Node;

                // 拖拽源是目标节点的祖先时，不允许放下
                if (dragSourceNode != null && targetNode != null)
                {
                    if (IsAncestorOf(dragSourceNode, targetNode))
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                }

                var datas = this.Selection.Cast<TreeListNode>().ToList();
                bool canDrop;
                if (args.DragInsertPosition == DragInsertPosition.AsChild
                ) //如果是作为子节点插入，需要禁止插入到原父节点之下的情况　
                {
                    // An AsChild drop onto the dragged row's current parent would change nothing,
                    // so it is refused.
                    if (targetNode.Equals(args.Node.ParentNode))
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }

                    // A feature or group dragged as a child onto a sibling Feature row, that is,
                    // one with the same parent, is refused, because a feature cannot hold
                    // children.
                    var targetNodeUri = (GetDataRecordByNode(args.Node) as ITxNode).TxNodeType;
                    if (targetNodeUri == NodeType.Feature || targetNodeUri == NodeType.FeatureGroup)
                    {
                        var parentTxNode = GetDataRecordByNode(targetNode) as ITxNode;
                        if (args.Node.ParentNode.Equals(targetNode.ParentNode) &&
                            parentTxNode.TxNodeType == NodeType.Feature)
                        {
                            e.Effect = DragDropEffects.None;
                            return;
                        }
                    }

                }

                //以下内容是非法情况．

                //禁止被移动的节点下面的节点插入到被移动节点的父节点，但是所有被移动的层级节点的兄弟节点是可以插入的
                canDrop = false;
                // The receiving parent is the target row for AsChild and the target's parent for
                // Before or After. GetCanReceive checks the type pairing, and IsExistChildNode
                // refuses a target inside any selected row's subtree. With an empty selection
                // canDrop stays false and no effect is set.
                foreach (var dataNode in datas)
                {
                    var txNodeOnDrag = GetDataRecordByNode(dataNode) as ITxNode;
                    if (txNodeOnDrag != null)
                    {
                        if (args.DragInsertPosition == DragInsertPosition.AsChild)
                        {
                            var txNodeOfTarget = GetDataRecordByNode(targetNode) as ITxNode;
                            canDrop = GetCanReceive(txNodeOfTarget, txNodeOnDrag);
                        }
                        else if (args.DragInsertPosition == DragInsertPosition.After ||
                                 args.DragInsertPosition == DragInsertPosition.Before)
                        {
                            var txNodeOfTarget =
                                GetDataRecordByNode(targetNode.ParentNode) as ITxNode; //目标节点的父节点
                            canDrop = GetCanReceive(txNodeOfTarget, txNodeOnDrag);
                        }
                    }
                    else canDrop = false;

                    if (!canDrop)
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }

                    var isExist = IsExistChildNode(dataNode, targetNode);
                    if (isExist)
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                }



                if (canDrop)
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }

        /// <summary>
        /// Delegates to Tools.GetParentChildRelation using the runtime types of the receiving
        /// parent and the dragged record; with no parent record the drop is refused.
        /// </summary>
        private bool GetCanReceive(ITxNode targetNode, ITxNode txn)
        {
            if (targetNode == null)
            {
                return false;
            }

            var b = Tools.GetParentChildRelation(targetNode.GetType(), txn.GetType()); //txn是父节点的子节点
            return b;
        }

        /// <summary>
        /// Depth-first search: true when the target is the item itself or any row below it.
        /// </summary>
        private bool IsExistChildNode(TreeListNode item, TreeListNode targetNode)
        {
            if (item.Equals(targetNode))
            {
                return true;
            }
            else
            {
                if (item.Nodes != null && item.Nodes.Count > 0)
                {
                    foreach (TreeListNode it in item.Nodes)
                    {
                        bool isExist = IsExistChildNode(it, targetNode);
                        if (isExist) return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 添加新图层到树节点
        /// </summary>
        public event EventHandler<LayerNodeArgs> AfterAddLayerTxNodeEvent;

        /// <summary>
        /// 设置图层的显示状态
        /// </summary>
        public event EventHandler<LayerNodeArgs> AfterLayerTxNodeCheckStateEvent;

        /// <summary>
        /// 移除树节点及移除图层
        /// </summary>
        public event EventHandler<LayerNodeArgs> AfterRemoveLayerTxNodeEvent;

        /// <summary>
        /// The event is raised only for a non-null record that has a layer; the remove variant
        /// below follows the same rule.
        /// </summary>
        public void OnAfterAddLayerTxNode(ITxNode txNode)
        {
            if (txNode != null)
            {
                if (txNode.TxLayer != null)
                {
                    this.AfterAddLayerTxNodeEvent?.Invoke(this, new LayerNodeArgs() { Node = txNode });
                }
            }
        }

        public void OnAfterRemoveLayerTxNode(ITxNode txNode)
        {
            if (txNode != null)
            {
                if (txNode.TxLayer != null)
                {
                    this.AfterRemoveLayerTxNodeEvent?.Invoke(this, new LayerNodeArgs() { Node = txNode });
                }
            }
        }



        #endregion

        #region 拖拽事件DragDrop

        /// <summary>
        ///  拖拽时放下节点
        /// </summary>
        private void _TreeViewList_DragDrop(object sender, DragEventArgs e)
        {
            // 外部文件拖入：交给主窗体处理
            if (IsExternalFileDrag(e))
            {
                SetExternalFileDragEffect(e);
                var aryFiles = e.Data.GetData(DataFormats.FileDrop) as System.Array;
                if (aryFiles != null && VelviVio.Instance?.MainForm is GarneVex.Frame.FormMain mainForm)
                {
                    mainForm.BeginInvokeTask(new System.Action(() => mainForm.ProcessShellFileDrop(aryFiles, null)));
                }
                return;
            }

            TreeListNode node = null;//获取树当前拖拽到的节点
            targetInsertNode = null;

            DXDragEventArgs args = e.GetDXDragEventArgs(this);

            asChild = false;

            // For AsChild the target row becomes both the new parent and the anchor. For Before
            // and After the target's parent is the new parent and the target itself is the sibling
            // anchor.
            switch (args.DragInsertPosition)
            {
                //节点放在目标节点的子集
                case DragInsertPosition.AsChild:
                    node = args.TargetNode;
                    targetInsertNode = GetDataRecordByNode(args.TargetNode) as ITxNode;
                    insertAbove = false;
                    asChild = true;
                    break;
                //节点放在目标节点的前面，要选择目标节点的父节点
                case DragInsertPosition.Before:
                    node = args.TargetNode.ParentNode;
                    targetInsertNode = GetDataRecordByNode(args.TargetNode) as ITxNode;
                    insertAbove = true;
                    break;
                //节点放在目标节点的后面，要选择目标节点的父节点
                case DragInsertPosition.After:
                    node = args.TargetNode.ParentNode;
                    targetInsertNode = GetDataRecordByNode(args.TargetNode) as ITxNode;
                    // insertAbove is true only for Before. MoveTo reads this flag together with the
                    // anchor, so the two must be changed together.
                    insertAbove = false;
                    break;
            }

            currentParentTxNode = GetDataRecordByNode(node) as ITxNode;//获取新的父节点
            oldParentNode = args.Node.ParentNode;
            //节点列表
            var datas = this.Selection.Cast<TreeListNode>().ToList();
            // The dragged row is added when it was not part of the selection, so dragging an
            // unselected row still moves it.
            if (args.Node != null && !datas.Contains(args.Node))
                datas.Add(args.Node);

            ITxNode txNode = null;

            foreach (var child in datas)
            {
                ITxNode dataNode = GetDataRecordByNode(child) as ITxNode;//节点数据

                if (dataNode != null)
                {
                    // Only layer records, TxLayerBase, get their ParentNode reassigned here;
                    // features and groups are moved later through MoveTo.
                    if (currentParentTxNode != null)
                        //只需要设置叶子节点的新父节点
                        if (dataNode is TxLayerBase)
                            dataNode.ParentNode = currentParentTxNode;
                }

                if (txNode == null)
                {
                    txNode = dataNode;
                }
            }

            // The attribute-match check uses only the first record in the list and applies only
            // when the new parent has a feature layer and that record is a feature or group; every
            // other drop is accepted directly.
            var destFteLayer = currentParentTxNode?.TxLayer as FeatureLayer;

            if (destFteLayer != null && txNode != null && (txNode.TxNodeType == NodeType.Feature || txNode.TxNodeType == NodeType.FeatureGroup))//如果仅仅是要素，对类型一致性进行判断
            {
                bool isMacth = false;
                if (txNode.TxNodeType == NodeType.Feature)
                {
                    var ftNode = txNode as TxFeature;
                    var ft = ftNode?.Fture;

                    if (ft != null)
                    {
                        isMacth = ft.IsMacthtoDestLayer(destFteLayer);
                    }
                    else
                    {
                        //此处为节点数据出错，直接失败
                        e.Effect = DragDropEffects.None;
                        dragSuccess = false;
                        return;
                    }
                }
                else if (txNode.TxNodeType == NodeType.FeatureGroup)
                {
                    var ftGroupNode = txNode as TxFeatureGroup;
                    var ftGroup = ftGroupNode?.Group;

                    if (ftGroup != null)
                    {
                        isMacth = ftGroup.IsMacthtoDestLayer(destFteLayer);
                    }
                    else
                    {
                        //此处为节点数据出错，直接失败
                        e.Effect = DragDropEffects.None;
                        dragSuccess = false;
                        return;
                    }

                }

                //移动类型不匹配
                if (!isMacth)
                {
                    var r = XtraMessageBox.Show(VelviVio.Instance.MainForm as Form,
                        "移动的要素属性与目标属性不一致，属性会丢失，是否继续？"
                        , "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (r == DialogResult.OK)
                    {
                        dragSuccess = true;
                        e.Effect = DragDropEffects.Move;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                        dragSuccess = false;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.Move;
                    dragSuccess = true;
                }
            }
            else
            {
                e.Effect = DragDropEffects.Move;
                dragSuccess = true;
            }




        }

        /// <summary>
        /// 拖拽之前判断节点是否可以进行拖拽
        /// </summary>
        private void _TreeViewList_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            // Root rows, at level 0, cannot be dragged at all.
            if (e.Node.Level == 0)
                e.CanDrag = false;

        }
        /// <summary>
        /// Applies an accepted drop to the data. Layer records move through MoveLayer, while
        /// features and groups move through MoveTo against the recorded anchor. The destination
        /// layer is saved once for the whole batch, check states are refreshed on both sides, and
        /// the last moved row is brought into view and focused. dragSuccess is reset at once, so a
        /// later drag is never treated as accepted by mistake.
        /// </summary>
        private void _TreeViewList_AfterDragNode(object sender, AfterDragNodeEventArgs e)//拖拽成功后操作
        {
            if (dragSuccess == false)
                return;

            dragSuccess = false;
            ITxNode node = null;
            ITxNode moveNode = null;
            // Without a recorded parent, the parent of the first dragged row is used as the
            // destination.
            var parentNode = currentParentTxNode ??
                             GetDataRecordByNode(e.Nodes.FirstOrDefault().ParentNode) as ITxNode;
            bool needSaveLayers = false; // Save at most once per batch, not per feature

            List<ITxNode> movedElements = new List<ITxNode>();
            var datas = e.Nodes.ToList();

            // The nodes are reversed for "as child" drops and for "after" drops, where
            // insertAbove is false. Each item is inserted at the same anchor, so processing in
            // reverse keeps the dragged order. For example, A, B dropped after T: B goes in
            // first, then A lands between T and B, giving T, A, B.
            if (asChild || !insertAbove)
            {
                datas.Reverse();//如果插入到子集都需要反转列表展示
            }

            foreach (var child in datas)
            {
                ITxNode dataNode = GetDataRecordByNode(child) as ITxNode;//节点数据
                if (dataNode.TxNodeType != NodeType.Feature && dataNode.TxNodeType != NodeType.FeatureGroup)//如果不是要素  要素组
                {
                    (dataNode as TxLayerBase)?
                        .MoveLayer();
                }
                else//如果是要素  要素组
                {
                    //如果拖动了要素
                    if (dataNode.TxNodeType == NodeType.Feature)
                    {
                        // The third argument is true only when the anchor is the new parent
                        // itself, which happens for AsChild drops, where both come from the target
                        // row; for Before and After it compares a parent with a sibling and is
                        // false.
                        moveNode = ((dataNode as TxFeature)?.MoveTo(targetInsertNode, insertAbove, currentParentTxNode.Equals(targetInsertNode), true));
                        needSaveLayers = true;
                        if (moveNode != null)
                        {
                            movedElements.Add(moveNode);//被插入的节点    要素改变了层级节点
                        }
                    }
                    else if (dataNode.TxNodeType == NodeType.FeatureGroup)
                    {
                        moveNode = ((dataNode as TxFeatureGroup)?.MoveTo(targetInsertNode, insertAbove, currentParentTxNode.Equals(targetInsertNode), true));
                        needSaveLayers = true;
                        if (moveNode != null)
                        {
                            movedElements.Add(moveNode);//被插入的节点    要素改变了层级节点
                        }
                    }

                }
                // Keeps the last processed record, so its parent's check state is refreshed below.
                node = dataNode;
            }

            // 整批移动完成后保存一次目标图层；保存失败视为失败
            bool saveOk = true;
            if (needSaveLayers)
            {
                var destFteLayer = parentNode?.TxLayer as DalnoLin.Scene.FeatureLayer;
                if (destFteLayer == null || !destFteLayer.Save())
                    saveOk = false;
            }

            // With a failed save no row is refocused and the source layer is not saved.
            if (!saveOk)
            {
                // Moved items stay in the destination; the source layer is not saved, so its stored copy is kept
                moveNode = null;
                XtraMessageBox.Show(VelviVio.Instance.MainForm as Form,
                    "要素保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // target parent node state refresh
            if (node != null)
            {
                SetTxParentNodeState(node.ParentNode);
            }

            if (moveNode != null)
            {
                SetTxParentNodeState(moveNode.ParentNode);
            }

            // The source parent is refreshed as well, because it lost children; its layer is saved
            // only after a successful save and when it differs from the destination parent.
            if (oldParentNode != null)
            {
                var oldTxParentNode = GetDataRecordByNode(oldParentNode) as ITxNode;
                if (oldTxParentNode != null)
                {
                    // 刷新源父节点的复选框状态（级联）
                    SetTxParentNodeState(oldTxParentNode);
                }

                // 源父节点与目标父节点不同时，保存源父节点的图层
                if (saveOk && oldTxParentNode != parentNode) oldTxParentNode?.SaveLayer();
            }



            //移动了节点后，工具要重置
            RePositionFocuseTool();
            HideFloatingTool();

            // The moved record's row is looked up again by Id after the refresh, so the focus and
            // scroll act on the row the tree holds at that point.
            var newDraggedNode = moveNode?.TreeListNode as TreeListNode;
            this.Refresh();
            int? draggedId = newDraggedNode?.Id;
            if (draggedId.HasValue)
            {
                TreeListNode dNode = FindNodeByID(draggedId.Value);
                if (dNode != null)
                {
                    //Expand ancestors first so scroll-into-view works on nodes that were
                    //previously hidden under a collapsed parent.
                    TreeListNode p = dNode.ParentNode;
                    while (p != null)
                    {
                        if (!p.Expanded) p.Expanded = true;
                        p = p.ParentNode;
                    }

                    ClearSelection();
                    FocusedNode = dNode;
                    MakeNodeVisible(dNode); // scroll so the user sees the dropped node
                }

            }

            // The parent fields are cleared, while targetInsertNode and the insert flags stay
            // until the next DragDrop overwrites them.
            currentParentTxNode = null;
            oldParentNode = null;
        }
        #endregion

        #region Move Sort

        /// <summary>
        /// The data list and the row order are changed to the same position so they stay in
        /// agreement, and RePositionNode then refocuses and moves the focus tool. A row already
        /// first, or a record with no row, is left alone.
        /// </summary>
        public void MoveTop(ITxNode txNode)
        {
            var node = this.FindByTxNode(txNode);//找到需要移动的节点
            if (node != null)
            {
                int index = this.GetNodeIndex(node);
                if (index <= 0)
                    return;

                TryReorderDataList(txNode, 0);
                SetNodeIndex(node, 0);
                RePositionNode();
            }
        }

        /// <summary>
        /// 节点上移操作
        /// </summary>
        public void MoveUp(ITxNode txNode)
        {
            // For example, a row at index 3 goes to 2 in both the data list and the tree; index 0
            // is left alone.
            var node = this.FindByTxNode(txNode);//找到需要移动的节点
            if (node != null)
            {
                int index = this.GetNodeIndex(node);
                if (index <= 0)
                    return;

                TryReorderDataList(txNode, index - 1);
                SetNodeIndex(node, index - 1);
                RePositionNode();
            }
        }

        /// <summary>
        /// 节点下移操作
        /// </summary>
        public void MoveDown(ITxNode txNode)
        {
            // A root row, with no parent, is not moved, and neither is a last child.
            var node = this.FindByTxNode(txNode);//找到需要移动的节点
            if (node != null && node.ParentNode != null)
            {
                int index = this.GetNodeIndex(node);
                if (index == node.ParentNode.Nodes.Count - 1)
                    return;

                TryReorderDataList(txNode, index + 1);
                SetNodeIndex(node, index + 1);
                RePositionNode();
            }
        }

        /// <summary>
        /// insertIndex goes unchanged to SetNodeIndex, while TryReorderDataList clamps its own copy
        /// to the bounds of the data list.
        /// </summary>
        public void MoveTo(ITxNode txNode, int insertIndex)
        {
            var node = this.FindByTxNode(txNode);//找到需要移动的节点
            if (node != null)
            {
                int index = this.GetNodeIndex(node);
                if (index == insertIndex)
                    return;

                TryReorderDataList(txNode, insertIndex);
                SetNodeIndex(node, insertIndex);
                RePositionNode();
            }
        }

        /// <summary>
        /// 将节点移至最后
        /// </summary>
        public void MoveBottom(ITxNode txNode)
        {
            // The data list target is its last index while the row index is set to the sibling
            // count; for example, with 4 siblings the data index is 3 and the row index 4.
            var node = this.FindByTxNode(txNode);//找到需要移动的节点
            if (node != null && node.ParentNode != null)
            {
                int index = this.GetNodeIndex(node);
                if (index == node.ParentNode.Nodes.Count - 1)
                    return;

                TryReorderDataList(txNode, (txNode.ParentNode?.TxNodes?.Count ?? 1) - 1);
                SetNodeIndex(node, node.ParentNode.Nodes.Count);
                RePositionNode();
            }
        }

        /// <summary>
        /// Focus moves to the first selected row, when there is one, before the focus tool is
        /// placed.
        /// </summary>
        public void RePositionNode()
        {
            //如果有选中的节点，那么放在选中节点列表的第一个位置

            if (this.Selection.Count > 0)
            {
                TreeListNode node = (TreeListNode)this.Selection[0];
                if (node != null)
                {
                    this.FocusedNode = node;
                }

            }
            RePositionFocuseTool();
        }

        /// <summary>
        /// 刷新树节点图标
        /// </summary>
        /// <param name="txNode"></param>
        public void RefreshNodeImg(ITxNode txNode)
        {
            var node = FindByTxNode(txNode);
            if (node != null)
            {
                node.StateImageIndex = GetNodeImage(txNode.ImageKey);
            }
        }

        #endregion

        #region 节点复制剪切粘帖

        /// <summary>
        /// 节点复制剪切时储存节点，等到粘贴的时候，判断判断是否允许粘帖，允许粘贴的话，如果是剪切的话，把当前节点移除掉，否则什么也不做
        /// </summary>
        /// <param name="node"></param>
        public void CopyNode(ITxNode node)
        {
            // Because only one node is colored at a time, painting the new node in the default
            // dark color also removes the gray from an earlier cut node. The copy then becomes the
            // pending operation.
            if (this.NodeOperation != null) //上个节点如果是剪切的话，把他的颜色还原，设置新的剪切节点
            {
                this.SetNodeForeColor(node, Color.FromArgb(255, 37, 37, 38));
            }
            this.NodeOperation = new NodeMenuArgs() { MenuType = NodeMenuType.Copy, Node = node };

        }

        /// <summary>
        /// 节点复制剪切时储存节点，等到粘贴的时候，判断判断是否允许粘帖，允许粘贴的话，如果是剪切的话，把当前节点移除掉，否则什么也不做
        /// </summary>
        /// <param name="node"></param>
        public void CutNode(ITxNode node)
        {
            // Same reset as CopyNode, after which the new node is grayed to mark it as cut.
            if (this.NodeOperation != null)//上个节点如果是剪切的话，还原颜色
            {
                this.SetNodeForeColor(node, Color.FromArgb(255, 37, 37, 38));
            }
            this.SetNodeForeColor(node, Color.Gray);
            this.NodeOperation = new NodeMenuArgs() { MenuType = NodeMenuType.Cut, Node = node };

        }

        /// <summary>
        /// 判断如果剪切和复制操作后，是否剪切和复制操作这个状态。
        /// </summary>
        /// <param name="node"></param>
        public void PasteNode(ITxNode node)
        {

            // The target must accept the pending node, as decided by CanPaste. A source that is
            // not a feature or group gets no match result, so the user is asked before going on.
            // The target layer is saved right after the paste. If the save fails, the pasted copy
            // is removed and a cut is cancelled; after a successful cut the source is removed and
            // its layer saved, while a copy stays pending.
            NodeMenuArgs no = this.NodeOperation;
            if (no != null && CanPaste(node))
            {
                var isMacth = false;
                var destFteLayer = node.TxLayer as DalnoLin.Scene.FeatureLayer;
                if (no.Node.TxNodeType == NodeType.Feature)
                {
                    var ftNode = no.Node as TxFeature;
                    var ft = ftNode?.Fture;

                    if (ft != null)
                    {
                        isMacth = ft.IsMacthtoDestLayer(destFteLayer);
                    }
                    else
                    {
                        //此处为节点数据出错，直接返回
                        return;
                    }
                }
                else if (no.Node.TxNodeType == NodeType.FeatureGroup)
                {
                    var ftGroupNode = no.Node as TxFeatureGroup;
                    var ftGroup = ftGroupNode?.Group;

                    if (ftGroup != null)
                    {
                        isMacth = ftGroup.IsMacthtoDestLayer(destFteLayer);
                    }
                    else
                    {
                        //此处为节点数据出错，直接返回
                        return;
                    }

                }

                //移动类型不匹配
                if (!isMacth)
                {
                    var r = XtraMessageBox.Show(VelviVio.Instance.MainForm as Form,
                        "移动的要素属性与目标属性不一致，属性会丢失，是否继续？"
                        , "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (r == DialogResult.OK)
                    {
                        isMacth = true;
                    }
                    else
                    {
                        isMacth = false;
                    }
                }
                else
                {
                    isMacth = true;
                }

                if (isMacth)
                {
                    var dest = PasteNode(no.Node, node);

                    // 立即保存目标图层
                    var destFteLayer2 = node.TxLayer as DalnoLin.Scene.FeatureLayer;
                    var saveOk = destFteLayer2 != null && destFteLayer2.Save();
                    if (!saveOk)
                    {
                        // Undo: remove the just-added feature/group from destination
                        if (dest != null) dest.Remove();
                        // 剪切时还原源节点颜色并清除剪切状态
                        if (no.MenuType == NodeMenuType.Cut && no.Node != null)
                        {
                            SetNodeForeColor(no.Node, Color.FromArgb(255, 37, 37, 38));
                            NodeOperation = null;
                        }
                        XtraMessageBox.Show(VelviVio.Instance.MainForm as Form,
                            "要素保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (no.MenuType == NodeMenuType.Cut)
                    {
                        //如果剪切的话，那么上个节点是需要把剪切的节点删掉
                        no.Node.Remove();
                        no.Node.SaveLayer();
                        this.NodeOperation = null;
                    }

                    node.Expend();
                }

            }


        }

        /// <summary>
        /// 粘贴到当前节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="parentNode"></param>
        private ITxNode PasteNode(ITxNode node, ITxNode parentNode)
        {
            // A feature is cloned, its attributes are converted from the source layer to the
            // target layer, and the clone is added to the target. A group is rebuilt with the same
            // caption and visibility, its children are pasted into it from last to first, and the
            // group is then added to the target. Any other record type returns null.
            if (node.TxNodeType == NodeType.Feature)
            {
                var ftNode = node as TxFeature;
                var ft = ftNode.Fture;
                var newFt = ft.Clone();
                newFt.ChangeAttributeToDestLayer(parentNode.TxLayer as FeatureLayer,
                    ftNode.TxLayer as FeatureLayer);
                return parentNode.AddFeature(newFt, false, true);
            }
            else if (node.TxNodeType == NodeType.FeatureGroup)
            {
                var ftGroupNode = node as TxFeatureGroup;

                var newGroup = CreateGroup(ftGroupNode.NodeCaption, ftGroupNode.Group.Show);
                newGroup.TxLayer = parentNode.TxLayer;
                for (int i = ftGroupNode.TxNodes.Count - 1; i >= 0; i--)
                {
                    var childNode = ftGroupNode.TxNodes[i];

                    PasteNode(childNode, newGroup);
                }
                parentNode.AddGroup(newGroup, true);
                return newGroup;
            }

            return null;
        }

        /// <summary>
        /// Creates new group data and its tree wrapper, gives both the same name, and attaches the
        /// wrapper to this control.
        /// </summary>
        private TxFeatureGroup CreateGroup(string name, bool isShow)
        {
            var ftGroup = new DalnoLin.Data.FeatureGroup();
            var txFtGroup = new TxFeatureGroup(ftGroup);
            ftGroup.Name = name;

            txFtGroup.Caption = name;

            txFtGroup.TreeList = this;

            return txFtGroup;
        }

        /// <summary>
        /// 判断剪切或者复制的节点是否可以进行粘帖操作
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool CanPaste(ITxNode node)
        {
            // A cut cannot be pasted into its current parent, into itself or into any of its
            // descendants; a copy can be pasted into its own parent. In both cases the target must
            // be a feature group, feature layer, plot layer or Favorites record.
            if (node != null && NodeOperation != null)
            {
                if (node == NodeOperation.Node.ParentNode)
                {
                    if (NodeOperation.MenuType == NodeMenuType.Cut)
                        return false;
                }
                // A cut item cannot be pasted into itself or one of its descendants.
                if (NodeOperation.MenuType == NodeMenuType.Cut)
                {
                    for (var p = node; p != null; p = p.ParentNode)
                        if (p == NodeOperation.Node) return false;
                }
                if (node.TxNodeType == NodeType.FeatureGroup || node.TxNodeType == NodeType.FeatureLayer || node.TxNodeType == NodeType.PlotLayer || node.TxNodeType == NodeType.Favorites)//判断是否是分组节点或要素图层节点
                    return true;
            }
            return false;
        }
        #endregion

        public bool GetEnabled()
        {
            return this.Enabled;
        }

        /// <summary>
        /// 判断添加或复制的图层是否超过允许最大图层数
        /// </summary>
        /// <param name="layerCount">添加或复制的图层的数量</param>
        /// <returns></returns>
        public bool IsBeyondMaxLayerCount(int layerCount)
        {
            // Returns true when the new total stays within the limit or no LayerCountAuth entry
            // exists. Otherwise it shows the limit dialog and returns false. For example, 8
            // existing layers plus 3 new ones against a limit of 10 gives 11, which exceeds it, so
            // the result is false.
            int oldLayerNum = this.LayerCount;
            int newLayerNum = layerCount + oldLayerNum;
            IFuncitionDic maxLayerAuth = VelviVio.Instance.MainForm.Authority.FindByKey("LayerCountAuth");
            if (maxLayerAuth != null)
            {
                int maxLayerCount = (int)maxLayerAuth.GetValueByPropertyName("MaxLayerCount");
                if (newLayerNum > maxLayerCount)
                {
                    FormLayerCount layerCountForm = new FormLayerCount(maxLayerCount, oldLayerNum);
                    layerCountForm.ShowDialog(VelviVio.Instance.MainForm as Form);
                    return false;
                }
            }

            return true;
        }

    }
}
