/*
 * Hosts a DevExpress TreeList with one caption column whose rows carry ITreeNode wrappers in their
 * Tag, and forwards clicks, double-clicks, focus, expansion, check and drag events to those
 * wrappers. Check changes are pushed down to every descendant and summarised upward into Checked,
 * Unchecked or Indeterminate ancestors, then layers are saved and the SceneControl globe is
 * refreshed. Two transparent panels float over the rows: a hover toolbar for the row under the
 * mouse and a toolbar that follows the focused node, both placed at the right end of the row's
 * caption cell. Drag-and-drop is split across DragOver (allow or refuse), DragDrop (record target,
 * position and old parent in fields) and AfterDragNode (apply the moves, repair check states,
 * save, clear the fields). Lookup helpers walk ChildNodes recursively to find nodes by layer data
 * or by data path.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using GeoScene.Globe;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    /// <summary>
    /// Acts both as a control in the IControl framework (caption, visibility, child controls,
    /// events) and as the ITree that owns the top-level ITreeNode rows, so callers can treat the
    /// whole tree as one node container.
    /// </summary>
    public class _TreeViewList : TreeList, ITreeList, IControl, ITree
    {

        #region 工具条相关属性，控件属性

        /// <summary>
        /// Tells the toolbar framework where this control sits; defaults to the tree-view location.
        /// </summary>
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.TreeView;
        #endregion

        /// <summary>
        /// The single visible column, built in Init. Its AllowEdit flag is the only gate on
        /// renaming: SetColumnEdit opens it, EndEditor closes it again, and SetEditorMaxLength
        /// swaps in its text editor.
        /// </summary>
        private TreeListColumn column;

        #region 节点操作变量
        /// <summary>
        /// Filled by _TreeViewList_DragDrop and consumed by _TreeViewList_AfterDragNode, which
        /// resets all four fields in its finally block, so outside that pair of events they hold
        /// their empty values.
        /// </summary>
        private DXDragEventArgs dragArgs = null;
        /// <summary>
        /// None means no drop is pending; otherwise Before, After or AsChild as reported for the
        /// drop.
        /// </summary>
        private DragInsertPosition action = DragInsertPosition.None;
        /// <summary>
        /// Wrapper of the row under the cursor at drop time, not the parent container that DragOver
        /// resolves for Before and After drops.
        /// </summary>
        private ITreeNode targetNode = null;
        /// <summary>
        /// Parent of the dragged node before the move; after the drop its check state is recomputed
        /// and its layer saved, because it may have lost children.
        /// </summary>
        private TreeListNode oldparentNode = null;
        #endregion

        #region 树节点 悬浮
        /// <summary>
        /// 树节点鼠标移动事件
        /// </summary>
        private TreeListNode HoverNode;
        /// <summary>
        /// 悬浮工具box
        /// </summary>
        private PanelControl panelControl;
        /// <summary>
        /// 当前操作的树节点工具box
        /// </summary>
        private PanelControl panelFocuseToolControl;
        /// <summary>
        /// 重命名当前的操作节点
        /// </summary>
        private ITreeNode treeEditNode;
        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        public _TreeViewList()
        {
            // Init is virtual and runs from this base constructor, so an override executes before
            // a derived class's constructor body and cannot rely on fields that body assigns.
            Init();
        }


        /// <summary>
        /// 树列表初始化
        /// </summary>
        public virtual void Init()
        {
            #region 事件

            // Pointer, selection and focus events are turned into calls on the row's ITreeNode
            // wrapper; none of these handlers keeps its own copy of the selection.
            this.MouseClick += _TreeViewList_MouseClick;
            this.SelectionChanged += _TreeViewList_SelectionChanged;

            this.MouseDoubleClick += _TreeViewList_MouseDoubleClick;
            this.FocusedNodeChanged += _TreeViewList_FocusedNodeChanged;
            this.AfterCheckNode += LayerTree_AfterCheckNode;
            this.BeforeCheckNode += _TreeViewList_BeforeCheckNode;
            // CustomDrawNodeCell gets a second handler further down; multicast handlers run in
            // subscription order, so these hover colours are applied before
            // _TreeViewList_CustomDrawNodeCell1 sets the font.
            this.CustomDrawNodeCell += _TreeViewList_CustomDrawNodeCell;

            this.MouseMove += _TreeViewList_MouseMove;
            this.BeforeExpand += _TreeViewList_BeforeExpand;
            this.MouseLeave += _TreeViewList_MouseLeave;

            this.LostFocus += _TreeViewList_LostFocus;
            this.SizeChanged += _TreeViewList_SizeChanged;

            // Advanced mode makes drag events report a DragInsertPosition of Before, After or
            // AsChild, which both the drag-over check and the after-drop handler switch on.
            OptionsDragAndDrop.DropNodesMode = DropNodesMode.Advanced;

            //拖曳节点模式 
            OptionsDragAndDrop.DragNodesMode = DragNodesMode.Multiple;

            //拖曳节点进入目标节点事件
            this.DragOver += _TreeViewList_DragOver;
            // The drop handler only records state; the moves on the wrappers are performed in
            // AfterDragNode once the TreeList itself has moved the rows.
            this.DragDrop += _TreeViewList_DragDrop;

            //拖曳节点经过目标节点后事件
            this.AfterDragNode += _TreeViewList_AfterDragNode;

            // ShowingEditor never cancels, so whether an editor opens depends only on the column's
            // AllowEdit flag; HiddenEditor locks the column again and EditorKeyPress filters the
            // typed characters.
            this.ShowingEditor += _TreeViewList_ShowingEditor;
            this.HiddenEditor += _TreeViewList_HiddenEditor;
            this.EditorKeyPress += _TreeViewList_EditorKeyPress;
            #endregion

            // 设置 treelist 在父窗口的渲染时的停靠
            this.Dock = System.Windows.Forms.DockStyle.Fill;

            //创建绑定数据的列
            column = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            // Rows are appended with a one-element value array, which lands in this column as the
            // displayed caption.
            column.FieldName = "Caption";  //根据Caption字段来显示树
            column.Caption = "名称"; //树列的标题
            // Editing stays off until SetColumnEdit turns it on for a single rename.
            column.OptionsColumn.AllowEdit = false; //禁止编辑
            column.Visible = true; //显示树列
            column.VisibleIndex = 0; //树列为第一列

            //将列添加到 TreeList 中
            this.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { column });

            //隐藏菜单栏
            this.OptionsView.ShowColumns = false;

            this.OptionsView.ShowIndicator = false;
            //设置选中行一直显示为选中样式
            this.OptionsSelection.InvertSelection = true;
            // 设置选中行样式
            this.Appearance.FocusedRow.BackColor = Color.Gainsboro;
            //隐藏垂直分割线
            this.OptionsView.ShowVertLines = false;
            //隐藏横向分割线
            this.OptionsView.ShowHorzLines = false;
            //显示复选框
            this.OptionsView.ShowCheckBoxes = true;
            //禁用双击整行展开节点
            this.OptionsBehavior.AllowExpandOnDblClick = false;
            // The built-in node menu is turned off; a right click reaches the wrapper's RightClick
            // through OnlyOneNode instead.
            this.OptionsMenu.EnableNodeMenu = false;

         
            #region 重绘自定义绘制
            // 注册自定义绘制事件
            this.CustomDrawNodeCell += _TreeViewList_CustomDrawNodeCell1;
            #endregion

            #region 单选多选
            // Row selection with multi-select lets Ctrl and Shift pick several rows;
            // SelectionChanged then trims the selection to siblings of the first selected row.
            this.OptionsSelection.MultiSelectMode = TreeListMultiSelectMode.RowSelect; // 启用行选择模式
            this.OptionsSelection.MultiSelect = true; // 启用多选
            #endregion

            //树列表失去焦点，由于树列表多选shift连续选择的问题，导致tree列表按delete键删除节点的bug，所以添加该事件
            this.KeyUp += _TreeViewList_KeyUp;

            //绘制树上图层的悬浮工具条
            LoadFloatTool();

            // Both toolbar panels are created here, before any row is drawn, because custom
            // drawing, hiding and showing all use them.
            this.LoadFocuseTool();

            //加载图片
            LoadPic();
        }

        /// <summary>
        /// Returns true when the character is not in Path.GetInvalidFileNameChars. On Windows that
        /// list holds characters such as ':', '?', '*' and '|' plus the control characters below
        /// 32, so ':' yields an index of 0 or more and the method returns false.
        /// </summary>
        private bool IsValidFileNameChar(char inputChar)
        {
            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();
            int index = Array.IndexOf(invalidChars, inputChar);
            return index < 0;
        }

        private void _TreeViewList_EditorKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char keyValue = e.KeyChar;
            // Codes 8, 22, 3, 24 and 1 are the ASCII control characters for Backspace, Ctrl+V,
            // Ctrl+C, Ctrl+X and Ctrl+A. They sit in the invalid file-name list, so without this
            // exemption the editor would swallow deletion and clipboard shortcuts.
            if (keyValue != (char)8 && keyValue != (char)22 && keyValue != (char)3 && keyValue != (char)24 && keyValue != 1)
            {
                char next = e.KeyChar;
                bool isvalidfilename = IsValidFileNameChar(next);
                if (!isvalidfilename)
                {
                    // Marking the key handled drops it, so typing '?' in the rename editor leaves
                    // the text unchanged while letters and digits pass through.
                    e.Handled = true;
                }
            }
        }

        private void _TreeViewList_SizeChanged(object sender, EventArgs e)
        {
            // After every resize the focused row's wrapper gets Focused() again; with no focused
            // row FocusNode is null and nothing happens.
            this.FocusNode?.Focused();
        }

        /// <summary>
        /// 勾选节点前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _TreeViewList_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            // Runs before the check state changes, so any children that AppenChildNode loads
            // already exist when LayerTree_AfterCheckNode copies the new state down to them.
            _TreeNode node = e.Node.Tag as _TreeNode;
            AppenChildNode(node);
        }

        /// <summary>
        /// 勾选时判断是否需要加载节点
        /// </summary>
        /// <param name="treeNode"></param>
        private void AppenChildNode(_TreeNode treeNode)
        {
            //判断是否有父节点
            if (treeNode.HasAsParentNode())
            {
                //如果节点的孩子为空，就直接查询加载
                ILayerHandle layerHandle = treeNode.LayerHandle;
                // Only plain layers and feature folders are loaded on check; other handle types,
                // and nodes for which HasAsParentNode is false, are left as they are.
                if (layerHandle is LayerHandle || layerHandle is FeatureFolderHandle)
                {
                    // A null or empty child list triggers ExpendAll; a node that already has
                    // children skips the call.
                    if (treeNode.ChildNodes == null || treeNode.ChildNodes.Count == 0)
                        treeNode.ExpendAll();
                }
            }
        }

        private void _TreeViewList_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape cancels the pending node operation: the operated node's text goes back to the
            // same dark grey used for hovered rows, then NodeOperation is cleared.
            if (e.KeyCode == Keys.Escape)
            {
                if (NodeOperation != null)
                {
                    NodeOperation?.Node?.SetForeColor(Color.FromArgb(255, 37, 37, 38));
                }

                NodeOperation = null;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // With nothing selected, Delete does nothing.
                if (this.Selection.Count == 0)
                    return;

                // If the layer root or the favorites root is anywhere in the selection, the whole
                // delete is refused, even when other deletable rows are selected with it.
                if (this.RootLayerNode != null)
                {
                    if (this.Selection.Contains(RootLayerNode.CurrentNode as TreeListNode))
                        return;
                }

                if (this.FavoriteNode != null)
                {
                    if (this.Selection.Contains(FavoriteNode.CurrentNode as TreeListNode))
                        return;
                }

                // A single row gets a confirmation that names it; several rows get one
                // confirmation that gives their count.
                if (this.Selection.Count == 1)
                {
                    var treeNode = this.Selection[0].Tag as ITreeNode;
                    string caption = "删除";
                    // Layers and terrains are worded as "移除" (remove) while other nodes use "删除"
                    // (delete); only the message text differs, the same Remove call runs either
                    // way.
                    if (treeNode?.LayerHandle is LayerHandle || treeNode?.LayerHandle is TerrainHandle)
                    {
                        caption = "移除";
                    }
                    string msg = $"是否要{caption} {(treeNode as IControl)?.itemCaption} ？";
                    var xtraMessageBoxArgs = MessageArgs.GetYesNo(GarneVex.Instance.MainForm as System.Windows.Forms.Form, "提示", msg, MessageBoxIcon.Question, "是", "否");
                    System.Windows.Forms.DialogResult result = XtraMessageBox.Show(xtraMessageBoxArgs);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The wrapper removes itself, then saves the layer state through the same
                        // wrapper, then the globe repaints.
                        treeNode?.Remove();
                        treeNode.SaveLayer();
                        GlobeControl.Refresh();
                    }
                }
                else
                {
                    var list = this.Selection.ToList();

                    if (list == null || list.Count == 0)
                        return;

                    string caption = "删除";
                    // One layer or terrain among the selected rows is enough to switch the whole
                    // message to the remove wording; the loop stops at the first one found.
                    foreach (var node in list)
                    {
                        if (((node?.Tag) as ITreeNode)?.LayerHandle is LayerHandle || ((node?.Tag) as ITreeNode)?.LayerHandle is TerrainHandle)
                        {
                            caption = "移除";
                            break;
                        }
                    }

                    // Example: three selected layers produce a question asking whether to remove
                    // the 3 selected objects.
                    string msg = string.Format("是否要{0}选中的{1}个对象 ？", caption, this.Selection.Count);
                    var xtraMessageBoxArgs = MessageArgs.GetYesNo(GarneVex.Instance.MainForm as System.Windows.Forms.Form, "提示", msg, MessageBoxIcon.Question, "是", "否");
                    System.Windows.Forms.DialogResult result = XtraMessageBox.Show(xtraMessageBoxArgs);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The parent is read before the loop, while the first node is still
                        // attached, and only this one parent is saved after the removals;
                        // SiftNodes keeps the selection to children of the first row's parent.
                        ITreeNode parentItem = list.FirstOrDefault()?.ParentNode?.Tag as ITreeNode;
                        foreach (var n in list)
                        {
                            (n?.Tag as ITreeNode)?.Remove();
                        }

                        parentItem?.SaveLayer();
                        GlobeControl.Refresh();
                    }
                }

                return;
            }
            else if (e.KeyCode == Keys.C && e.Control)
            {
                // Copy, paste and cut act only on the focused row's wrapper, not on the whole
                // selection.
                FocusNode.CopyNode();
            }
            else if (e.KeyCode == Keys.V && e.Control)
            {
                FocusNode.PasteNode();
            }
            else if (e.KeyCode == Keys.X && e.Control)
            {
                FocusNode.CutNode();
            }
        }

        #region 树节点鼠标悬浮
        /// <summary>
        /// 当窗体或treelist失去焦点时，隐藏图层的工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _TreeViewList_LostFocus(object sender, EventArgs e)
        {
            // Closes the main form's context menu strip through its MenuManager; the same call
            // also runs on every mouse click in the tree.
            GarneVex.Instance.MainForm.MenuManager.CloseContextMenuStrip();
        }

        /// <summary>
        /// 节点焦点改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _TreeViewList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // The old wrapper hears LostFocus before the new one hears Focused, and the hover
            // toolbar is hidden on every focus change.
            var l = e.OldNode?.Tag as ITreeNode;
            l?.LostFocus();

            var k = e.Node?.Tag as ITreeNode;
            k?.Focused();

            HideFloatingTool();
        }

        private void _TreeViewList_MouseLeave(object sender, EventArgs e)
        {
            // Clearing HoverNode before Refresh makes the repaint drop the hover colours, since
            // the custom-draw handler only colours the row equal to HoverNode.
            HoverNode = null;
            Refresh();
            HideFloatingTool();
        }       
        
        /// <summary>
        /// 节点展开时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _TreeViewList_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            var node = e.Node?.Tag as ITreeNode;

            // Rows whose Tag is not an ITreeNode expand without notifying anything.
            if (node == null)
                return;

            node.BeforeExpand();
        }

        /// <summary>
        /// 鼠标移动时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _TreeViewList_MouseMove(object sender, MouseEventArgs e)
        {
            // CalcHitInfo maps the client point to a row; a point over empty space below the last
            // row gives a null node.
            TreeListHitInfo hitInfo = this.CalcHitInfo(e.Location);
            if (hitInfo.Node != null)
            {
                // Only a change of row counts: the wrapper's MouseMove and the repaint happen once
                // per row entered, not on every pixel of movement inside the same row.
                if (HoverNode != hitInfo.Node)
                {
                    HoverNode = hitInfo.Node;

                    var tag = HoverNode?.Tag as ITreeNode;
                    if (tag != null)
                        tag.MouseMove(e.Location);

                    this.Refresh();
                }
            }
            else if (hitInfo.Node == null)
            {
                // Leaving all rows clears the hover, hides the hover toolbar and repaints to
                // remove the highlight.
                HoverNode = null;
                HideFloatingTool();
                this.Refresh();
            }
        }

        /// <summary>
        /// 使用自定义绘制重写row颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _TreeViewList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // The hovered row gets the same Gainsboro back colour as the focused row set in Init,
            // with dark text, so hover and focus look alike.
            if (HoverNode != null)
            {
                if (e.Node == HoverNode)
                {
                    e.Appearance.BackColor = Color.Gainsboro;
                    e.Appearance.BackColor2 = Color.Gainsboro;
                    e.Appearance.ForeColor = Color.FromArgb(37, 37, 38);
                    e.Appearance.Options.UseBackColor = true;
                    e.Appearance.Options.UseForeColor = true;
                }
            }

            // Every cell paint repositions the focus toolbar, which keeps it on its row after
            // scrolling, expanding or resizing; it runs once per painted cell.
            this.PositionFocuseTool();
        }

        /// <summary>
        /// 同步当前节点工具具体位置
        /// </summary>
        private void PositionFocuseTool()
        {
            // The panel's Tag is the node passed to ShowFocuseTool; a null Tag, or a wrapper whose
            // CurrentNode is not a TreeListNode, leaves the panel where it is.
            var treeNode = panelFocuseToolControl?.Tag as ITreeNode;
            if (treeNode?.CurrentNode is TreeListNode node)
            {
                // RowsInfo gives null for a row that is not currently drawn, for example one
                // scrolled out of view or under a collapsed parent, and the toolbar is hidden in
                // that case.
                var row = ViewInfo.RowsInfo[node];
                if (row != null)
                {
                    var cellInfo = ViewInfo.RowsInfo[node].Cells.FirstOrDefault();

                    if (cellInfo != null)
                    {
                        var bound = cellInfo.Bounds;

                        // The panel is right-aligned 5 pixels inside the cell. Example: a cell at
                        // X 20 with width 200 and a 44-pixel panel gives X = 20 + (200 - 44 - 5) =
                        // 171, so the panel ends at 215, five pixels before the cell edge at 220.
                        Point floatPonit = new Point(bound.Location.X + (bound.Size.Width - panelFocuseToolControl.Width - 5), bound.Location.Y);

                        panelFocuseToolControl.Location = floatPonit;
                        panelFocuseToolControl.Visible = true;
                    }
                }
                else
                {
                    panelFocuseToolControl.Visible = false;
                }
            }
        }

        /// <summary>
        /// 加载悬浮工具条
        /// </summary>
        private void LoadFloatTool()
        {
            // Hover toolbar panel, a child of the tree so its location uses the same client
            // coordinates as the cell bounds. It starts hidden, borderless and transparent; the
            // height of 22 is replaced by the row height each time it is shown.
            this.panelControl = new PanelControl();
            panelControl.Visible = false;
            panelControl.BorderStyle = BorderStyles.NoBorder;
            panelControl.Appearance.BackColor = Color.Transparent;
            panelControl.Appearance.Options.UseBackColor = true;
            panelControl.Height = 22;
            this.Controls.Add(panelControl);
        }

        /// <summary>
        /// 加载当前操作图层的工具条
        /// </summary>
        private void LoadFocuseTool()
        {
            // Same setup for the toolbar that follows the focused node; the two panels are
            // separate, so both can be visible at once on different rows.
            this.panelFocuseToolControl = new PanelControl();
            panelFocuseToolControl.Visible = false;
            panelFocuseToolControl.BorderStyle = BorderStyles.NoBorder;
            panelFocuseToolControl.Appearance.BackColor = Color.Transparent;
            panelFocuseToolControl.Appearance.Options.UseBackColor = true;
            panelFocuseToolControl.Height = 22;
            this.Controls.Add(panelFocuseToolControl);
        }

        /// <summary>
        /// 显示当前操作图层的工具条
        /// </summary>
        public void ShowFocuseTool(ITreeNode node, IControl[] controls)
        {
            // Tag is stored before the null check, so even a null node replaces the node that
            // PositionFocuseTool follows.
            panelFocuseToolControl.Tag = node;
            if (node?.CurrentNode != null)
            {
                // Old buttons are removed first; each call rebuilds the panel from the controls it
                // is given.
                this.panelFocuseToolControl.Controls.Clear();
                TreeListNode treeNode = node.CurrentNode as TreeListNode;
                var row = ViewInfo.RowsInfo[treeNode];
                if (row != null)
                {
                    var cellInfo = ViewInfo.RowsInfo[treeNode].Cells.FirstOrDefault();

                    if (cellInfo != null)
                    {
                        var bound = cellInfo.Bounds;
                        this.panelFocuseToolControl.Height = bound.Size.Height;
                        int keyIndex = 0;
                        // Buttons are placed left to right in index order, each square at two
                        // pixels less than the row height and one row height apart. Example: a
                        // 20-pixel row with three visible buttons puts them at X 0, 20 and 40,
                        // each 18 by 18, and the panel becomes 60 wide.
                        foreach (var item in controls.OrderBy(o => o.index))
                        {
                            _FloatMenuButton btnform = item as _FloatMenuButton;
                            // Status is refreshed before itemVisible is read, so the visibility
                            // test uses the state just computed. Items that are not
                            // _FloatMenuButton still get refreshed but are never placed.
                            GarneVex.Instance.RefreshControlStatus(item);
                            if (btnform != null)
                            {
                                // Detaching first means repeated calls never stack handlers on the
                                // same button, and a button that turns invisible is left with
                                // none.
                                btnform.MouseEnter -= Btn_MouseEnter;
                                if (item.itemVisible)
                                {
                                    btnform.Dock = DockStyle.None;
                                    btnform.Location = new Point(keyIndex, 0);
                                    btnform.SetSize(bound.Size.Height - 2, bound.Size.Height - 2);
                                    keyIndex += bound.Size.Height;
                                    this.panelFocuseToolControl.Controls.Add(btnform);

                                    // Entering a focus-toolbar button hides the hover toolbar
                                    // through Btn_MouseEnter.
                                    btnform.MouseEnter += Btn_MouseEnter;
                                }
                            }
                        }

                        // The width is the sum of the steps, one row height per visible button;
                        // with no visible button the panel is 0 wide but is still set visible.
                        this.panelFocuseToolControl.Width = keyIndex;

                        Point floatPonit = new Point(bound.Location.X + (bound.Size.Width - panelFocuseToolControl.Width - 5), bound.Location.Y);
                        this.panelFocuseToolControl.Location = floatPonit;
                        this.panelFocuseToolControl.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Only acts while the hover toolbar is showing, so moving among focus-toolbar buttons
        /// without it causes no extra repaint.
        /// </summary>
        private void Btn_MouseEnter(object sender, EventArgs e)
        {
            //这里要处理的原因：工具条的mouse_leave事件不能完全处理鼠标悬浮到按钮上面，这边会对节点的悬浮进行处理
            if (panelControl.Visible)
            {
                HoverNode = null;
                Refresh();
                HideFloatingTool();
            }

        }

        /// <summary>
        /// 显示悬浮工具栏
        /// </summary>
        public void ShowFloatingTool(ITreeNode node, IControl[] controls)
        {
            // A null node or one without CurrentNode changes nothing; a row that is not drawn only
            // loses its old buttons, while the panel keeps its current visibility.
            if (node?.CurrentNode != null)
            {
                this.panelControl.Controls.Clear();
                TreeListNode treeNode = node.CurrentNode as TreeListNode;
                var row = ViewInfo.RowsInfo[treeNode];
                if (row != null)
                {
                    var cellInfo = ViewInfo.RowsInfo[treeNode].Cells.FirstOrDefault();

                    if (cellInfo != null)
                    {
                        var bound = cellInfo.Bounds;
                        this.panelControl.Height = bound.Size.Height;
                        int keyIndex = 0;
                        // Layout matches ShowFocuseTool; the difference is the wiring: hover
                        // buttons get MouseLeave and BeforeClick handlers and carry the node in
                        // data.
                        foreach (var item in controls.OrderBy(o => o.index))
                        {
                            _FloatMenuButton btnform = item as _FloatMenuButton;
                            GarneVex.Instance.RefreshControlStatus(item);
                            if (btnform != null)
                            {
                                btnform.MouseLeave -= Btn_MouseLeave;
                                btnform.BeforeClick -= Btn_Click;
                                if (item.itemVisible)
                                {
                                    btnform.Dock = DockStyle.None;
                                    btnform.Location = new Point(keyIndex, 0);
                                    btnform.SetSize(bound.Size.Height - 2, bound.Size.Height - 2);
                                    keyIndex += bound.Size.Height;
                                    this.panelControl.Controls.Add(btnform);
                                    btnform.MouseLeave += Btn_MouseLeave;
                                    btnform.BeforeClick += Btn_Click;
                                    // Storing the node on the button lets Btn_Click find which row
                                    // the clicked toolbar belongs to without relying on HoverNode.
                                    btnform.data = node;
                                }
                            }
                        }

                        this.panelControl.Width = keyIndex;

                        // Same right alignment as the focus toolbar, 5 pixels inside the caption
                        // cell's right edge.
                        Point floatPonit = new Point(bound.Location.X + (bound.Size.Width - panelControl.Width - 5), bound.Location.Y);
                        this.panelControl.Location = floatPonit;
                        this.panelControl.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Focuses the hover toolbar's node when one of its buttons is clicked, so FocusNode points
        /// at that row afterward; a button without an ITreeNode in data changes nothing.
        /// </summary>
        private void Btn_Click(object sender, EventArgs e)
        {
            _FloatMenuButton button = sender as _FloatMenuButton;
            var node = button?.data as ITreeNode;
            if (node != null)
            {
                this.FocusNode = node;
            }
        }

        /// <summary>
        /// 图层节点上的工具bar按钮，内部的btn_Mouseleave事件会优先被调用，所以这边需要处理鼠标悬浮到图层的外面的悬浮，包括树和地图画布组件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_MouseLeave(object sender, EventArgs e)
        {
            // Control.MousePosition is in screen coordinates and is compared with the tree's width
            // plus 3 pixels; only when the pointer's screen X lies beyond that is the hover
            // cleared.
            if (System.Windows.Forms.Control.MousePosition.X > this.Bounds.Width + 3)
            {
                HoverNode = null;
                this.Refresh();
                HideFloatingTool();
            }
        }

        /// <summary>
        /// 隐藏工具,用于地图控件鼠标按下效果
        /// </summary>
        public void HideTool()
        {
            // Hides and empties both toolbars; they only come back through ShowFloatingTool or
            // ShowFocuseTool.
            HideFloatingTool();
            HideFocuseTool();
        }

        /// <summary>
        /// 隐藏悬浮工具栏
        /// </summary>
        public void HideFloatingTool()
        {
            // Clearing removes the buttons from the panel without disposing them; their handlers
            // stay attached to the buttons until a later show call detaches them.
            this.panelControl.Visible = false;
            this.panelControl.Controls.Clear();
        }

        /// <summary>
        /// 隐藏当前操作节点的工具栏
        /// </summary>
        public void HideFocuseTool()
        {
            this.panelFocuseToolControl.Visible = false;
            this.panelFocuseToolControl.Controls.Clear();
        }

        #endregion

        #region 编辑节点名前器
        private void _TreeViewList_HiddenEditor(object sender, EventArgs e)
        {
            // Fires whenever the in-place editor closes.
            EndEditor();
        }

        private void EndEditor()
        {
            // Locking the column again means a later click cannot open an editor without another
            // SetColumnEdit; then the node being renamed is told to SysncCaption.
            column.OptionsColumn.AllowEdit = false;
            treeEditNode?.SysncCaption();
        }

        /// <summary>
        /// 设置树是否允许编辑
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="_TreeNode"></param>
        public void SetColumnEdit(bool flag, ITreeNode _TreeNode)
        {
            // ShowEditor opens the editor on the focused cell, not on the node passed in, so the
            // caller must focus that node first; treeEditNode is set afterward and read only when
            // the editor hides.
            this.column.OptionsColumn.AllowEdit = flag;
            this.ShowEditor();
            treeEditNode = _TreeNode;
        }

        private void _TreeViewList_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Leaves the decision to the column's AllowEdit flag.
            e.Cancel = false;
        }
        #endregion

        /// <summary>
        /// 加载图片
        /// </summary>
        private void LoadPic()
        {
            // Registers every bitmap from LayerImageManager under its key; AddImage ignores null
            // images and keys already present, so the first image for a key wins.
            var imageIcon = LayerImageManager.GetBitmapDic();
            foreach (var item in imageIcon)
            {
                this.AddImage(item.Key, item.Value);
            }
        }


        #region 节点拖动
        private void _TreeViewList_DragOver(object sender, DragEventArgs e)
        {
            // GetDXDragEventArgs turns the WinForms drag data into tree terms: dragged node,
            // target row and insert position.
            DXDragEventArgs dxDragEventArgs = e.GetDXDragEventArgs(this);

            // A drag without both a dragged node and a target row is refused.
            if (dxDragEventArgs.TargetNode != null
                && dxDragEventArgs.Node != null)
            {
                ITreeNode targetNodeItem = dxDragEventArgs.TargetNode?.Tag as ITreeNode;
                ITreeNode nodeItem = dxDragEventArgs.Node?.Tag as ITreeNode;

                if (nodeItem != null && targetNodeItem != null)
                {
                    bool canDrop = false;

                    var dragPosition = dxDragEventArgs.DragInsertPosition;
                    var selectNodes = this.Selection.ToList();

                    // The container that must accept the nodes depends on the position: for Before
                    // and After it is the target's parent, for AsChild the target itself. Example:
                    // dropping after a top-level row gives a null parent, targetNodeItem becomes
                    // null, canDrop stays false and the drop is refused, so nodes cannot be placed
                    // beside top-level rows.
                    switch (dragPosition)
                    {
                        case DragInsertPosition.After:
                            targetNodeItem = dxDragEventArgs.TargetNode?.ParentNode?.Tag as ITreeNode;
                            break;
                        case DragInsertPosition.Before:
                            targetNodeItem = dxDragEventArgs.TargetNode?.ParentNode?.Tag as ITreeNode;
                            break;
                        case DragInsertPosition.AsChild:
                            targetNodeItem = dxDragEventArgs.TargetNode?.Tag as ITreeNode;
                            break;
                        default:
                            break;
                    }

                    if (targetNodeItem != null)
                    {
                        // Dropping onto one of the selected rows themselves is refused.
                        if (selectNodes.Contains(dxDragEventArgs.TargetNode))
                        {
                            e.Effect = DragDropEffects.None;
                            return;
                        }
                        else
                        {
                            foreach (var node in selectNodes)
                            {
                                // Dropping a row as a child of its current parent is refused,
                                // since it would stay under the same parent.
                                if (node.ParentNode == dxDragEventArgs.TargetNode && dragPosition == DragInsertPosition.AsChild)
                                {
                                    e.Effect = DragDropEffects.None;
                                    return;
                                }

                                ITreeNode nodeItem1 = node.Tag as ITreeNode;
                                // The checks stop at the first node the container refuses. If the
                                // selection is empty, canDrop stays false and the drop is refused.
                                canDrop = targetNodeItem.GetCanDragEnable(nodeItem1);
                                if (!canDrop)
                                    break;
                            }
                        }
                    }

                    //判断是否能放入节点
                    if (canDrop)
                    {
                        // Move is the only effect this handler ever allows.
                        e.Effect = DragDropEffects.Move;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void _TreeViewList_DragDrop(object sender, DragEventArgs e)
        {
            // Recorded now and read in AfterDragNode; only the primary dragged node's parent is
            // kept as the old parent, even when several rows are dragged.
            dragArgs = e.GetDXDragEventArgs(this);
            action = dragArgs.DragInsertPosition;
            targetNode = dragArgs.TargetNode.Tag as ITreeNode;
            oldparentNode = dragArgs.Node.ParentNode;
        }

        /// <summary>
        /// Applies the drop to the wrappers after the TreeList has moved the rows, then repairs
        /// check states on both the new and the old container and saves them.
        /// </summary>
        private void _TreeViewList_AfterDragNode(object sender, AfterDragNodeEventArgs e)
        {
            try
            {
                if (dragArgs?.TargetNode != null)
                {
                    // The rows the TreeList moved in this drop.
                    IEnumerable<TreeListNode> nodes = e.Nodes;
                    // Each node of an after-drop goes just below the target, and each one dropped
                    // on a row goes first under it, so they are handled from the last to keep
                    // their order.
                    if (action != DragInsertPosition.Before)
                        nodes = nodes.Reverse();
                    foreach (TreeListNode item in nodes)
                    {
                        ITreeNode itempNode = item.Tag as ITreeNode;
                        // Each position maps to one wrapper move relative to targetNode, the row
                        // under the cursor; a row whose Tag is not an ITreeNode skips both the
                        // move and MoveEnd.
                        switch (action)
                        {
                            case DragInsertPosition.After:
                                itempNode?.AfterMoveBeforeTo(targetNode);
                                break;
                            case DragInsertPosition.Before:
                                itempNode?.AfterMoveAfterTo(targetNode);
                                break;
                            case DragInsertPosition.AsChild:
                                itempNode?.AfterMoveAsChildLastTo(targetNode);
                                break;
                        }

                        // MoveEnd runs after each node's own move, before the next node is moved.
                        itempNode?.MoveEnd();
                    }

                    //选择之后修改进度图
                    if (dragArgs.TargetNode.HasChildren)
                        SetParentNodeStat(dragArgs.TargetNode);
                    else if (dragArgs.TargetNode.CheckState == CheckState.Indeterminate)
                    {
                        // A target left without children is not summarised from children, since
                        // SetParentNodeStat would mark a childless node Checked; an Indeterminate
                        // one is reset to Unchecked and its parent recomputed.
                        dragArgs.TargetNode.CheckState = CheckState.Unchecked;
                        SetParentNodeStat(dragArgs.TargetNode.ParentNode);
                    }

                    // The old parent is repaired the same way, as it may have lost children to the
                    // move.
                    if (oldparentNode.HasChildren)
                        SetParentNodeStat(oldparentNode);
                    else if (oldparentNode.CheckState == CheckState.Indeterminate)
                    {
                        oldparentNode.CheckState = CheckState.Unchecked;
                        SetParentNodeStat(oldparentNode.ParentNode);
                    }

                    // The target row's layer and the old parent are both saved.
                    targetNode?.LayerHandle?.SaveLayer();
                    (oldparentNode?.Tag as ITreeNode)?.SaveLayer();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Reset in finally, so a failed drop cannot carry its target, position or old
                // parent into the next one.
                dragArgs = null;
                action = DragInsertPosition.None;
                targetNode = null;
                oldparentNode = null;
            }
        }
        #endregion

        private void LayerTree_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // Checking one row of a multi-selection applies its new state to every selected row at
            // the same level; selected rows at other levels are skipped.
            var node = e.Node;
            var nodes = this.Selection.ToList();
            if (nodes.Count > 1 && nodes.Contains(node))
            {
                foreach (var item in nodes)
                {
                    if (item.Level == node.Level)
                    {
                        // Each copy goes through the same steps as a single check: wrapper
                        // AfterCheck, push down to children, summarise upward, save.
                        item.CheckState = node.CheckState;
                        var tempNode = item.Tag as ITreeNode;
                        tempNode?.AfterCheck();

                        SetChildNodeCheckStat(item);
                        SetParentNodeStat(item.ParentNode);

                        tempNode.SaveLayer();
                    }
                }

                (node.Tag as ITreeNode)?.ParentTreeNode?.SaveLayer();
            }
            else
            {
                if (node != null)
                {
                    // Checking a row outside a multi-selection first collapses the selection to
                    // that row, then handles it alone.
                    if (!nodes.Contains(node) && nodes.Count > 1)
                    {
                        this.Selection.UnselectAll();
                        this.Selection.SelectNode(node);
                    }

                    var tempNode = node.Tag as ITreeNode;
                    tempNode?.AfterCheck();

                    SetChildNodeCheckStat(node);
                    SetParentNodeStat(node.ParentNode);

                    tempNode.SaveLayer();
                }
            }

            // One globe repaint after all check changes.
            GlobeControl.Refresh();
        }

        /// <summary>
        /// Worked cases: children Checked, Unchecked, Unchecked give 1 checked and 0 indeterminate,
        /// so the last branch makes the parent Indeterminate; Indeterminate plus Unchecked hits the
        /// third branch, also Indeterminate; all Checked gives Checked.
        /// </summary>
        private void SetParentNodeStat(TreeListNode parentNode)
        {
            if (parentNode != null)
            {
                var allCheckNodes = parentNode.Nodes.Where(o => o.CheckState == CheckState.Checked).ToList();
                var halfCheckNodes = parentNode.Nodes.Where(o => o.CheckState == CheckState.Indeterminate).ToList();
                // A parent with no children also passes this test (0 equals 0) and becomes
                // Checked; the drag handler calls this method only for containers that still have
                // children.
                if (allCheckNodes.Count == parentNode.Nodes.Count) //全是勾选
                {
                    parentNode.CheckState = CheckState.Checked;
                    var tempNode = parentNode.Tag as ITreeNode;
                    tempNode?.AfterCheck();
                }
                else if (allCheckNodes.Count == 0 && halfCheckNodes.Count == 0)  //全是未选中
                {
                    parentNode.CheckState = CheckState.Unchecked;
                    var tempNode = parentNode.Tag as ITreeNode;
                    tempNode?.AfterCheck();
                }
                else if (allCheckNodes.Count == 0 && halfCheckNodes.Count > 0)  //无勾选节点但有半选节点
                {
                    parentNode.CheckState = CheckState.Indeterminate;
                    var tempNode = parentNode.Tag as ITreeNode;
                    tempNode?.AfterCheck();
                }
                else if (allCheckNodes.Count < parentNode.Nodes.Count)  //有勾选节点也有未选中节点
                {
                    parentNode.CheckState = CheckState.Indeterminate;
                    var tempNode = parentNode.Tag as ITreeNode;
                    tempNode?.AfterCheck();
                }

                // The walk continues to the root, so each ancestor is recomputed and its wrapper's
                // AfterCheck runs even when its state does not change.
                if (parentNode.ParentNode != null)
                {
                    //递归上级节点
                    SetParentNodeStat(parentNode.ParentNode);
                }
            }
        }

        /// <summary>
        /// Copies the node's state to every descendant, depth first, including Indeterminate when
        /// the node itself is indeterminate.
        /// </summary>
        public void SetChildNodeCheckStat(TreeListNode node)
        {
            if (node != null)
            {
                CheckState checkState = node.CheckState;
                foreach (var child in node.Nodes)
                {
                    var childNode = child as TreeListNode;
                    childNode.CheckState = checkState;
                    var tempNode = childNode.Tag as ITreeNode;
                    tempNode?.AfterCheck();

                    //递归下级节点
                    SetChildNodeCheckStat(childNode);

                    // Only plain layers are saved here, and only after their own descendants were
                    // updated by the recursive call.
                    if (tempNode.LayerHandle is LayerHandle)
                    {
                        //图层显示勾选保存图层状态
                        tempNode.SaveLayer();
                    }
                }
            }
        }

        #region 树节点事件

        #region 双击打开数据信息
        /// <summary>
        /// 节点双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _TreeViewList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Only a left double-click on a row reaches the wrapper; with
                // AllowExpandOnDblClick off, the double-click does not also toggle expansion.
                TreeListNode node = this.CalcHitInfo(e.Location).Node;
                if (node != null)
                {
                    var nodeItem = node.Tag as ITreeNode;
                    nodeItem?.DoubleClick(sender, e);
                }
            }
        }
        #endregion

        #region 节点点击
        private void _TreeViewList_SelectionChanged(object sender, EventArgs e)
        {
            // Example: selecting A1 and A2 under A and B1 under B unselects B1 and focuses A1. An
            // empty selection leaves no focused row.
            var nodes = this.Selection.ToList();
            var sifterNodes = SiftNodes(nodes);
            this.FocusedNode = sifterNodes.FirstOrDefault();
        }

        /// <summary>
        /// 筛选节点，让集合存储的是同一个父节点下的子节点集合
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private List<TreeListNode> SiftNodes(List<TreeListNode> nodes)
        {
            List<TreeListNode> list = new List<TreeListNode>();
            // The level only tells an empty selection apart; grouping is by the first row's
            // parent, so top-level rows, whose parent is null, group together.
            int? treeLevel = nodes.FirstOrDefault()?.Level;

            var firstNodeParent = nodes.FirstOrDefault()?.ParentNode;
            List<TreeListNode> unsNodes = new List<TreeListNode>();
            if (treeLevel != null)
            {
                nodes.ForEach(n =>
                {
                    if ((n?.ParentNode != firstNodeParent))
                    {
                        unsNodes.Add(n);
                    }
                    else
                    {
                        list.Add(n);
                    }
                });
            }

            // Rows under another parent are unselected here, inside the selection handler itself.
            this.Selection.UnselectNodes(unsNodes);
            return list;
        }

        private void _TreeViewList_MouseClick(object sender, MouseEventArgs e)
        {
            //树列表获取焦点
            this.Focus();

            // Any click closes the main form's context menu before the click is handled.
            GarneVex.Instance.MainForm.MenuManager.CloseContextMenuStrip();
            var selection = this.Selection.ToList();
            TreeListHitInfo hitInfo = this.CalcHitInfo(e.Location);
            if (hitInfo.Node != null)
            {
                // Clicking a row that is part of a multi-selection keeps the selection and raises
                // MultiNodeSelected for all of it, with either mouse button.
                if (selection.Count > 1 && selection.Contains(hitInfo.Node))
                {
                    MultiNode(selection, sender, e);
                }
                else
                {
                    // Clicking outside a multi-selection collapses it to the clicked row before
                    // the single-row handling.
                    if (!selection.Contains(hitInfo.Node) && selection.Count > 1)
                    {
                        this.Selection.UnselectAll();
                        this.Selection.SelectNode(hitInfo.Node);
                    }

                    OnlyOneNode(sender, e, hitInfo.Node);
                }
            }
        }

        private void MultiNode(List<TreeListNode> nodes, object sender, MouseEventArgs e)
        {
            List<ITreeNode> nodeItems = new List<ITreeNode>();
            foreach (var item in nodes)
            {
                var node = item.Tag as ITreeNode;
                // Rows whose Tag is not an ITreeNode are left out of the event's list.
                if (node != null)
                    nodeItems.Add(node);
            }

            MultiNodeSelected?.Invoke(sender, new MultiNodeArgs() { Nodes = nodeItems, MouseArgs = e });
        }

        private void OnlyOneNode(object sender, MouseEventArgs e, TreeListNode node)
        {
            // The row is focused first, so the wrapper's click handler sees it as FocusNode; any
            // button other than left, including middle, goes to RightClick.
            this.FocusedNode = node;
            var nodeItem = node.Tag as ITreeNode;

            if (nodeItem != null)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                    nodeItem.LeftClick(sender, e);
                else
                    nodeItem.RightClick(sender, e);
            }
        }
        #endregion

        #endregion

        #region IControl 接口实现

        #region 实现方法

        #region IButton  IControl 实现
        public string tabKey { get; set; }

        /// <summary>
        /// The control key is the WinForms Name of the tree.
        /// </summary>
        public string controlKey { get => this.Name; set { this.Name = value; } }

        public ControlTypeEnum controlType { get; set; }

        public object data { get; set; }

        /// <summary>
        /// Reads and writes the TreeList's own Caption.
        /// </summary>
        public string itemCaption { get => base.Caption; set { setCaption(value); } }

        public CheckState itemChecked { get; set; }

        public bool itemVisible { get => this.Visible; set { setVisible(value); } }

        public bool itemEnable { get => this.Enabled; set { setEnable(value); } }

        public bool itemBeginGroup { get; set; }

        public IElement Element { get; set; }

        public string tip { get; set; }

        public IControl mainCtl { get; set; }

        public IControl parentControl { get; set; }

        /// <summary>
        /// tab分页集合,非组件树的项集合
        /// </summary>
        public IList<IControl> childControls { get; set; }

        public string args { get; set; }
        public int index { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public string actionKey { get; set; }

        public string shortcutKey { get; set; }

        /// <summary>
        /// Raised by controlMouseClick with this tree as Control and the original EventArgs as
        /// Data.
        /// </summary>
        public event EventHandler<ControlClickArgs> ItemMouseClick;

        /// <summary>
        /// Raised from MultiNode when a click lands inside a multi-selection.
        /// </summary>
        public event EventHandler<MultiNodeArgs> MultiNodeSelected;

        public event EventHandler<CancelEventArgs> NodeDeleting;

        /// <summary>
        /// Raised from addChildItem for each appended row and from NodeAddedTrag.
        /// </summary>
        public event EventHandler<NodeAddedArgs> NodeAdded;

        /// <summary>
        /// Raised by OnTreeNodePaste.
        /// </summary>
        public event EventHandler<TreeNodePasteArgs> AfterPasteCtrAction;

        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs() { Control = this, Data = e });
        }
        #endregion

        #region ITree 接口实现

        public Image itemImage
        {
            get;
            set;
        }

        public ITreeNode FocusNode
        {
            get
            {
                // Null when no row is focused or the focused row's Tag is not an ITreeNode.
                return GetFocusedNode();
            }
            set
            {
                // The value must not be null; a wrapper whose CurrentNode is not a TreeListNode
                // leaves the focus unchanged.
                SetTreeViewFocusedNode(value);
            }
        }
        /// <summary>
        /// 初衷：树里面只有根节点和子集节点，没有控件的ChildItems属性，所以子集节点也是ITreeNode 对象，这边为了统一需求，这边从树节点里面取children集合返回
        /// </summary>
        public IList<ITreeNode> ChildNodes { get => this.Nodes?.Select(o => o.Tag as ITreeNode).ToList(); }

        /// <summary>
        /// 树的根节点
        /// </summary>
        public ITreeNode RootNode
        {
            get
            {
                // Wrapper of the first top-level row; GetRootNode needs at least one row to exist.
                return GetRootNode();
            }
        }

        /// <summary>
        /// 图层根节点
        /// </summary>
        public ITreeNode RootLayerNode { get; set; }

        /// <summary>
        /// 收藏夹根节点
        /// </summary>
        public ITreeNode FavoriteNode { get; set; }

        /// <summary>
        /// 目标图层
        /// </summary>
        public ITreeNode DestLayerNode
        {
            get
            {
                // The getter has side effects: if the globe's target layer has no matching row, it
                // resets that target to the favorites layer, or null, and returns FavoriteNode.
                GSOLayer layer = GlobeControl.Globe.DestLayerFeatureAdd;
                if (layer != null)
                {
                    // Searches the whole tree from the top-level rows by comparing layer data.
                    var destLayer = GetTreeNodeByData(layer, (ITreeNode)null)?.LayerHandle;

                    if (destLayer != null)
                    {
                        return destLayer.TreeListNode;
                    }
                }

                GlobeControl.Globe.DestLayerFeatureAdd = FavoriteNode?.LayerHandle?.Data as GSOLayer;
                return this.FavoriteNode;
            }
            set
            {
                // The current destination, found through the getter, is un-bolded first; a value
                // without a GSOLayer leaves no row bold and the globe target as the getter left
                // it.
                DestLayerNode?.SetFontStyle(FontStyle.Regular);
                var layer = (value?.LayerHandle?.Data) as GSOLayer;
                if (layer != null)
                {
                    value.SetFontStyle(FontStyle.Bold);
                    GlobeControl.Globe.DestLayerFeatureAdd = layer;
                    // The new destination layer is made selectable and editable on the globe as
                    // well as becoming its feature-add target.
                    layer.Selectable = true;
                    layer.Editable = true;
                }
            }
        }

        /// <summary>
        /// 地图控件
        /// </summary>
        public SceneControl GlobeControl
        {
            // Must be set before checking, deleting or dragging nodes and before DestLayerNode is
            // read, since those paths call into it.
            get;
            set;
        }

        /// <summary>
        /// 节点操作
        /// </summary>
        public NodeMenuArgs NodeOperation
        {
            // Set by code outside this class; Escape in the tree clears it.
            get;
            set;
        }

        #endregion

        private ITreeNode GetRootNode()
        {
            // FirstNode is null on an empty tree.
            TreeListNode rootTreeNode = Nodes.FirstNode;
            ITreeNode rootNode = rootTreeNode.Tag as ITreeNode;
            return rootNode;
        }

        private void SetTreeViewFocusedNode(ITreeNode value)
        {
            var node = value.CurrentNode as TreeListNode;
            if (node != null)
            {
                SetFocusedNode(node);
            }
        }

        private ITreeNode GetFocusedNode()
        {
            TreeListNode node = this.FocusedNode;
            ITreeNode key = node?.Tag as ITreeNode;
            return key;
        }

        #region 组件树方法、属性、事件
        public void addChildItem(IControl control)
        {
            // The child list is created on the first add.
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            childControls.Add(control);
            control.parentControl = this;
            control.mainCtl = this;
            _TreeNode nodeControl = control as _TreeNode;
            if (nodeControl != null)
            {
                // The row is created on the UI thread through Invoke, which needs the control's
                // window handle to exist; an open rename editor is closed first.
                this.Invoke(new MethodInvoker(() =>
                {
                    CloseEditor();
                    // A null parent appends the row at the top level; the single value fills the
                    // caption column.
                    TreeListNode node = AppendNode(new string[] { nodeControl.itemCaption }, null);
                    nodeControl.CurrentNode = node;
                    // Unknown image keys fall back to index 0.
                    node.StateImageIndex = GetNodeImage(nodeControl.ImageKey);
                    node.Tag = nodeControl;
                    // New top-level rows start checked.
                    node.Checked = true;
                    NodeAdded?.Invoke(this, new NodeAddedArgs() { Node = nodeControl, ParentNode = this });
                }));
            }
        }
        public void removeChildItem(IControl control)
        {
            childControls?.Remove(control);

            _TreeNode child = control as _TreeNode;
            if (child != null)
            {
                // Removes the row from the top-level collection; the hover toolbar is hidden
                // afterward.
                this.Nodes.Remove(child.Node);
            }

            HideFloatingTool();
        }
        public void removeChildItemAll()
        {
            // Drops all rows and the child list; the toolbars are not hidden here.
            childControls?.Clear();

            this.Nodes?.Clear();
        }

        public void removeItem()
        {
            // Removing the item disposes the whole tree control.
            this.Dispose();
        }

        public void setCaption(string caption)
        {
            base.Caption = caption;
        }

        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }

        public void setTip(string tip)
        {
        }

        public void setVisible(bool flag)
        {
            this.Visible = flag;
        }
        #endregion

        #region 树的方法、属性、事件
        /// <summary>
        /// 获取当前节点图片所在图片集的索引
        /// </summary>
        /// <param name="imageKey"></param>
        /// <returns></returns>
        public int GetNodeImage(string imageKey)
        {
            // Returns 0 when there is no image list or the key is missing, so such rows show the
            // first image. Example: with keys "a" and "b" registered, "b" gives 1 and "c" gives 0.
            var stateImageList = StateImageList as ImageList;
            if (stateImageList != null)
            {
                if (stateImageList.Images.ContainsKey(imageKey))
                {
                    int index = stateImageList.Images.IndexOfKey(imageKey);
                    return index;
                }
            }

            return 0;
        }
        /// <summary>
        /// 添加图片到树节点图片集合中
        /// </summary>
        /// <param name="imageKey"></param>
        /// <param name="image"></param>
        public void AddImage(string imageKey, Image image)
        {
            var stateImageList = StateImageList as ImageList;
            if (stateImageList == null)
            {
                // The image list is created on first use.
                stateImageList = new ImageList();
                StateImageList = stateImageList;
            }

            if (image != null)
            {
                // Existing keys are kept; adding a key twice leaves the first image.
                if (!stateImageList.Images.ContainsKey(imageKey))
                {
                    stateImageList.Images.Add(imageKey, image);
                }
            }
        }

        /// <summary>
        /// 获取子节点的 index
        /// </summary>
        /// <param name="childTree"></param>
        /// <returns></returns>
        public int GetChildNodeIndex(ITreeNode childTree)
        {
            // Position among the top-level rows only; -1 when the wrapper has no CurrentNode.
            TreeListNode childNode = (TreeListNode)childTree.CurrentNode;
            if (childNode != null)
            {
                return Nodes.IndexOf(childNode);
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 转化为IControl
        /// </summary>
        /// <returns></returns>
        public IControl ConvertToControl()
        {
            return this;
        }

        public ITreeNode AppendNode(string caption, string imageKey, ILayerHandle layerHandle)
        {
            // The node is created and appended as a top-level row through addChildItem, which also
            // raises NodeAdded.
            ITreeNode tree = CreateNode(caption, imageKey, layerHandle);
            addChildItem(tree as IControl);
            return tree;
        }

        private ITreeNode CreateNode(string caption, string imageKey, ILayerHandle layerHandle)
        {
            ITreeNode node = new _TreeNode()
            {
                ImageKey = imageKey,
                LayerHandle = layerHandle,
                itemCaption = caption,
            };
            return node;
        }

        public void refreshStatus()
        {
        }

        public void Expend()
        {
            this.ExpandAll();
        }

        public void Collapse()
        {
            this.CollapseAll();
        }


        public void RemoveAllChilds()
        {
            removeChildItemAll();
        }

        /// <summary>
        /// 设置编辑名称的最大长度
        /// </summary>
        /// <param name="length"></param>
        public void SetEditorMaxLength(int length)
        {
            if (column != null)
            {
                // Each call replaces the column editor with a new text editor limited to length
                // characters.
                RepositoryItemTextEdit repositoryItem = new RepositoryItemTextEdit();
                repositoryItem.MaxLength = length;
                column.ColumnEdit = repositoryItem;
            }
        }

        public void ExpendToTreeLevel(int level)
        {
            this.ExpandToLevel(level);
        }

        /// <summary>
        /// 节点粘贴后执行方法
        /// </summary>
        /// <param name="nodePasteArgs"></param>
        public void OnTreeNodePaste(TreeNodePasteArgs nodePasteArgs)
        {
            this.AfterPasteCtrAction?.Invoke(this, nodePasteArgs);
        }

        /// <summary>
        /// 图层数据路径查找图层树的图层节点，复制图层有使用
        /// </summary>
        /// <param name="dataPath"></param>
        /// <returns></returns>
        public ILayerHandle GetLayerHandleByDataPath(string dataPath)
        {
            List<ILayerHandle> layerHandles = new List<ILayerHandle>();
            // Searches only under the layer root; with no layer root nothing is found and null is
            // returned.
            GetLayerHandleByDataPath(dataPath, layerHandles, this.RootLayerNode?.ChildNodes);
            return layerHandles.FirstOrDefault();
        }

        private void GetLayerHandleByDataPath(string dataPath, List<ILayerHandle> layerHandle, IList<ITreeNode> childNodes)
        {
            if (childNodes != null)
            {
                foreach (var node in childNodes)
                {
                    if (!string.IsNullOrEmpty(node.LayerHandle?.Name))
                    {
                        // With one argument Path.Combine returns the path unchanged, so this is an
                        // exact, case-sensitive text comparison of the handle name and the data
                        // path.
                        if (Path.Combine(node.LayerHandle?.Name) == Path.Combine(dataPath))
                        {
                            layerHandle.Add(node.LayerHandle);
                            // The break only ends the loop at the current level; outer levels keep
                            // searching, so later matches may be added, and the caller takes the
                            // first one found in depth-first order.
                            break;
                        }
                    }

                    GetLayerHandleByDataPath(dataPath, layerHandle, node?.ChildNodes);
                }
            }
        }

        /// <summary>
        /// 使用传入的 data 获取树中的节点
        /// </summary>
        /// <param name="data"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        public ITreeNode GetTreeNodeByData(object data, ITreeNode node = null)
        {
            // The start node itself is never compared, only its descendants; without a start node
            // the search covers all top-level rows.
            return GetTreeNodeByData(data, node?.ChildNodes ?? this.ChildNodes);
        }

        private ITreeNode GetTreeNodeByData(object inData, IList<ITreeNode> childNodes)
        {
            ITreeNode outNode = null;
            if (childNodes != null)
            {
                foreach (var node in childNodes)
                {
                    if (node != null)
                    {
                        // Each visited node is expected to have a LayerHandle; data is compared
                        // with SceneControlUtility.EqualsTX.
                        object outData = node.LayerHandle.Data;
                        if (SceneControlUtility.EqualsTX(inData, outData))
                        {
                            outNode = node;
                            break;
                        }
                        else
                        {
                            // Depth first: a node's subtree is searched before its next sibling,
                            // and the first match ends the search.
                            outNode = GetTreeNodeByData(inData, node.ChildNodes);
                        }

                        if (outNode != null)
                        {
                            break;
                        }
                    }
                }
            }

            return outNode;
        }
        #endregion

        #region 自定义绘制
        private void _TreeViewList_CustomDrawNodeCell1(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Fonts come from _TreeNode wrappers only; rows with other tags keep the default font.
            var node = e.Node?.Tag as _TreeNode;
            node?.SetFont(e);
        }
        #endregion

        #endregion

        #region IControl 接口实现
        /// <summary>
        /// 刷新操作节点
        /// </summary>
        public void RefreshNode()
        {
            // Repaints the whole control rather than a single row.
            this.Refresh();
        }

        /// <summary>
        /// 自定义触发节点添加完成方法
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="parentNode"></param>
        public void NodeAddedTrag(ITreeNode treeNode, ITree parentNode)
        {
            // Lets callers raise NodeAdded for nodes added without addChildItem, with whatever
            // parent they pass.
            NodeAdded?.Invoke(this, new NodeAddedArgs() { Node = treeNode, ParentNode = parentNode });
        }

        public IControl CloneControl()
        {
            return null;

        }
        #endregion

        /// <summary>
        /// 快捷键回车执行节点双击
        /// </summary>
        public void OnShortcutKeyPress()
        {
        }
        #endregion
    }
}
