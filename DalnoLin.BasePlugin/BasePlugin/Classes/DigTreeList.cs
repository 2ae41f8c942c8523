/*
 * A DevExpress TreeList that shows one read-only "Name" column with check boxes and single-row
 * selection, and lays two small button strips over the right end of rows: one on the focused row
 * and one on the row under the mouse. Mouse moves update HoverNode, raise the hover events and
 * repaint the tree. Each cell paint applies the hover highlight and any fore-color override, then
 * calls PositionTool so both strips follow the current row layout. Callers fill the strips with
 * ShowFocuseTool and ShowFloatingTool. SetColumnEdit allows one in-place rename, which ends in
 * AfterNodeEditChanged. The tree also keeps keyed state images.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;
using DalnoLin.Frame;

namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// 类似于ArcGis目录树控件
    /// </summary>
    public class DigTreeList : TreeList
    {
        /// <summary>
        /// The only column; every node's displayed text comes from it, so GetDisplayText(0) reads
        /// this column, and its AllowEdit flag is true only from SetColumnEdit until the editor
        /// hides.
        /// </summary>
        private TreeListColumn column;
        /// <summary>
        /// Strip over the focused row; ShowFocuseTool fills it, and PositionTool moves or hides it
        /// on every cell paint.
        /// </summary>
        private PanelControl panelFocuseToolControl;
        /// <summary>
        /// Strip over the hovered row; ShowFloatingTool fills it, and PositionTool hides it when
        /// the hovered row is also the focused row.
        /// </summary>
        private PanelControl panelFloatToolControl;

        /// <summary>
        /// 鼠标位置悬浮节点
        /// </summary>
        public TreeListNode HoverNode { get;  set; }

        private Color defaultColor = Color.FromArgb(255, 37, 37, 38);
        /// <summary>
        /// 节点编辑完成事件
        /// </summary>
        public event EventHandler<AfterNodeEditChangedArgs> AfterNodeEditChanged;

        /// <summary>
        /// 节点鼠标悬浮进入事件
        /// </summary>
        public event EventHandler<NodeArgs> AfterNodeInHoverChanged;
        /// <summary>
        /// 节点鼠标悬浮移出事件
        /// </summary>
        public event EventHandler<NodeArgs> AfterNodeOutHover;

        /// <summary>
        /// 节点焦点切换事件
        /// </summary>
        public event EventHandler<NodeArgs> AfterNodeFocused;
        /// <summary>
        /// 节点焦点失去切换事件
        /// </summary>
        public event EventHandler<NodeArgs> AfterNodeLostFocused;

        public DigTreeList()
        {
            this.ShowingEditor += DigTreeList_ShowingEditor;
            // Raises AfterNodeEditChanged and turns editing back off each time the in-place editor
            // closes.
            this.HiddenEditor += DigTreeList_HiddenEditor;
            this.Dock = DockStyle.Fill;
            column = new TreeListColumn();
            // Node text is read from a field or property called Name in the bound data.
            column.FieldName = "Name";
            column.Caption = "名称";
 
            // Editing is off by default so clicks and typing never open an editor; only
            // SetColumnEdit turns it on for a single edit.
            column.OptionsColumn.AllowEdit = false;
            column.Visible = true;
            column.VisibleIndex = 0;
            this.Columns.AddRange(new TreeListColumn[] { column});
            this.OptionsView.ShowColumns = false;
            this.OptionsView.ShowIndicator = false;
            this.OptionsSelection.InvertSelection = true;
            this.Appearance.FocusedRow.BackColor = Color.Gainsboro;
            this.OptionsView.ShowVertLines = false;
            this.OptionsView.ShowHorzLines = false;
            this.OptionsView.ShowCheckBoxes = true;
            // Double-clicking a node does not toggle its expansion.
            this.OptionsBehavior.AllowExpandOnDblClick = false;
            //禁用节点菜单
            this.OptionsMenu.EnableNodeMenu = false;
            //单选设置
            this.OptionsSelection.MultiSelectMode = TreeListMultiSelectMode.RowSelect;
            this.OptionsSelection.MultiSelect = false;
            //添加自定义重绘事件
            this.CustomDrawNodeCell += _TreeViewList_CustomDrawNodeCell1;
            // Both strips start hidden and empty and become child controls of the tree, so they
            // float above the rows.
            LoadFocuseTool();
            LoadFloatTool();
        }
        /// <summary>
        /// 加载定点显示工具栏
        /// </summary>
        private void LoadFocuseTool()
        {
            // Focus changes are forwarded as AfterNodeLostFocused first, then AfterNodeFocused.
            this.FocusedNodeChanged += DigTreeList_FocusedNodeChanged;
            panelFocuseToolControl = new PanelControl();
            panelFocuseToolControl.Visible = false;
            panelFocuseToolControl.BorderStyle = BorderStyles.NoBorder;
            panelFocuseToolControl.Appearance.BackColor = Color.Transparent;
            panelFocuseToolControl.Appearance.Options.UseBackColor = true;
            panelFocuseToolControl.Height = 22;
            // As a child of the tree, the panel is placed in the tree's client coordinates, which
            // are the same coordinates as the cell Bounds used to position it.
            this.Controls.Add(panelFocuseToolControl);
        }
        /// <summary>
        /// 加载悬浮显示工具栏
        /// </summary>
        private void LoadFloatTool()
        {

            // Hover tracking runs on every mouse move over the tree.
            this.MouseMove += DigTreeList_MouseMove;
            panelFloatToolControl = new PanelControl();
            panelFloatToolControl.Visible = false;
            panelFloatToolControl.BorderStyle = BorderStyles.NoBorder;
            panelFloatToolControl.Appearance.BackColor = Color.Transparent;
            panelFloatToolControl.Appearance.Options.UseBackColor = true;
            panelFloatToolControl.Height = 22;
            this.Controls.Add(panelFloatToolControl);
        }

        /// <summary>
        /// 鼠标移动悬浮切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DigTreeList_MouseMove(object sender, MouseEventArgs e)
        {
            // The hit test gives a null Node over empty space, such as below the last row.
            TreeListHitInfo info = this.CalcHitInfo(e.Location);
            if (info.Node != null)
            {
                // The enter event fires only when the pointer moves to a different row, not on
                // each move within one row.
                if (HoverNode != info.Node)
                {
                    this.HoverNode = info.Node;
                    AfterNodeInHoverChanged?.Invoke(this, new NodeArgs(this.HoverNode));
                }
            }
            else if (info.Node == null)
            {
                // This branch runs on every move outside a row, not only when leaving one, and its
                // NodeArgs always carries null because HoverNode is cleared first.
                HoverNode = null;
                AfterNodeOutHover?.Invoke(this, new NodeArgs(this.HoverNode));
            }
            // A full repaint on each move lets the draw handler move the highlight and lets
            // PositionTool re-place the floating strip.
            this.Refresh();
        }

        /// <summary>
        /// 焦点节点切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DigTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // The old node can be null when no node was focused before.
            AfterNodeLostFocused?.Invoke(this, new NodeArgs(e.OldNode));
            AfterNodeFocused?.Invoke(this, new NodeArgs(e.Node));
        }

        /// <summary>
        /// 隐藏选中工具
        /// </summary>
        public void HideFocuseTool()
        {
            panelFocuseToolControl.Visible = false;
            // Controls.Clear detaches the buttons without disposing them, so the same button
            // objects can be passed again later.
            panelFocuseToolControl.Controls.Clear();
        }
        /// <summary>
        /// 隐藏悬浮工具
        /// </summary>
        public void HideFloatingTool()
        {
            panelFloatToolControl.Visible = false;
            panelFloatToolControl.Controls.Clear();
        }
        /// <summary>
        /// 显示悬浮工具
        /// </summary>
        /// <param name="node"></param>
        public void ShowFloatingTool(TreeListNode node, IControl[] controls)
        {
            // Starts from an empty strip so no buttons from an earlier row remain.
            this.panelFloatToolControl.Controls.Clear();
            // RowsInfo holds only rows currently laid out on screen; for a scrolled-away or
            // collapsed node the lookup fails, and the strip stays empty and keeps its previous
            // visibility.
            var find = base.ViewInfo.RowsInfo[node];
            if (find != null)
            {
                // The first cell is the Name cell; its Bounds give the row's position and height.
                var cell = find.Cells.FirstOrDefault();
                if (cell != null)
                {
                    var bound = cell.Bounds;
                    this.panelFloatToolControl.Height = bound.Size.Height;
                    int _width = 0;
                    // Buttons are laid out by ascending index, and controls that are not
                    // _FloatMenuButton are skipped. Each visible button is a square of side
                    // height−2 placed at the running width, which then grows by the full height.
                    // For example, row height 20 with three visible buttons gives x = 0, 20, 40,
                    // 18×18 buttons and a strip 60 wide.
                    foreach (var control in controls.OrderBy(o => o.index))
                    {
                        if (control is _FloatMenuButton button)
                        {
                            // Unsubscribing first means repeated calls with the same button never
                            // attach Btn_Click twice, and buttons that are now hidden keep no
                            // handler.
                            button.BeforeClick -= Btn_Click;
                            if (control.itemVisible)
                            {
                                button.Dock = DockStyle.None;
                                button.Location = new Point(_width, 0);
                                button.SetSize(bound.Size.Height - 2, bound.Size.Height - 2);
                                _width += bound.Size.Height;
                                this.panelFloatToolControl.Controls.Add(button);
                                button.BeforeClick += Btn_Click;
                                // data ties the button to its row so Btn_Click can focus that row.
                                button.data = node;
                            }
                        }
                    }
                    panelFloatToolControl.Width = _width;
                    // Right-aligns the strip 5 px inside the cell's right edge; cell X 30, width
                    // 200 and strip width 60 give X = 30 + (200 − 60 − 5) = 165.
                    panelFloatToolControl.Location = new Point(bound.Location.X + (bound.Size.Width - panelFloatToolControl.Width - 5), bound.Location.Y);
                    panelFloatToolControl.Visible = true;
                }
            }
        }
        /// <summary>
        /// 显示焦点工具
        /// </summary>
        /// <param name="node"></param>
        /// <param name="controls"></param>
        public void ShowFocuseTool(TreeListNode node, IControl[] controls)
        {
            // A null node changes nothing; the strip is not even cleared.
            if (node != null)
            {
                this.panelFocuseToolControl.Controls.Clear();
                var _node = node;
                var find = ViewInfo.RowsInfo[_node];
                if (find != null)
                {
                    var cell = ViewInfo.RowsInfo[_node].Cells.FirstOrDefault();
                    if (cell != null)
                    {
                        var bound = cell.Bounds;
                        this.panelFocuseToolControl.Height = bound.Size.Height;
                        int _width = 0;
                        foreach (var control in controls.OrderBy(o => o.index))
                        {
                            if (control is _FloatMenuButton button)
                            {
                                // Same unsubscribe-then-resubscribe pattern as the floating strip,
                                // here for MouseHover.
                                button.MouseHover -= Btn_MouseHover;
                                if (control.itemVisible)
                                {
                                    button.Dock = DockStyle.None;
                                    button.Location = new Point(_width, 0);
                                    button.MouseHover += Btn_MouseHover;
                                    button.SetSize(bound.Size.Height - 2, bound.Size.Height - 2);
                                    button.data = node;
                                    _width += bound.Size.Height;
                                    this.panelFocuseToolControl.Controls.Add(button);
                                }
                            }
                        }
                        panelFocuseToolControl.Width = _width;
                        panelFocuseToolControl.Location = new Point(bound.Location.X + (bound.Size.Width - panelFocuseToolControl.Width - 5), bound.Location.Y);
                        panelFocuseToolControl.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Pointing at a focused-row button clears the hover state. The floating strip must be
        /// hidden here explicitly, because PositionTool leaves that strip untouched while HoverNode
        /// is null.
        /// </summary>
        private void Btn_MouseHover(object sender, EventArgs e)
        {
            this.HoverNode =null;
            HideFloatingTool();
            this.Refresh();
    
        }

        /// <summary>
        /// Runs before a floating button's click and focuses the button's row, which in turn raises
        /// the focus events.
        /// </summary>
        private void Btn_Click(object sender, EventArgs e)
        {
            var btn = sender as _FloatMenuButton;
            var node = btn?.data as TreeListNode;
            if (node != null)
            {
                SetFocusedNode(node);
            }
        }
        /// <summary>
        /// 节点自定义绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _TreeViewList_CustomDrawNodeCell1(object sender, CustomDrawNodeCellEventArgs e)
        {
            // The hovered row gets the same Gainsboro as the focused row, with dark text. Both
            // gradient colors are set so the fill is solid, and the Use flags make these values
            // override the default appearance.
            if(HoverNode!=null)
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
            // Runs once per drawn cell, so the strips are re-placed many times per repaint, always
            // against the current layout.
            PositionTool(e.Node);
            // Applied after the hover colors, so a color from SetNodeForeColor wins over the hover
            // text color on that node; Color.Empty means no override.
            if (foreNode != null && foreColor != Color.Empty && foreNode == e.Node)
            {
                e.Appearance.ForeColor = foreColor;
            }
        }

        #region 设置前景节点状态
        /// <summary>
        /// 设置相关节点文字前景色
        /// </summary>
        /// <param name="node"></param>
        /// <param name="color"></param>
        public void SetNodeForeColor(TreeListNode node, Color color)
        {
            // Only one node can hold a custom fore color; a new call replaces the previous node,
            // and Refresh repaints to show the change.
            foreNode = node;
            foreColor = color;
            this.Refresh();
        }
        /// <summary>
        /// 清除前景色
        /// </summary>
        public void ClearNodeForeColor()
        {
            foreNode = null;
            foreColor = Color.Empty;
            this.Refresh();
        }
        private TreeListNode foreNode;
        private Color foreColor;

        #endregion        

        #region 节点编辑
        TreeListNode treeEditNode;
        string oldCaption;
        public void SetEditMaxLength(int maxLength)
        {
            // Takes effect only when the column's actual editor is a text edit; any other editor
            // leaves the limit unchanged.
            var editItem = column.RealColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemTextEdit;
            if (editItem != null)
            {
                editItem.MaxLength = maxLength;
            }
        }

        /// <summary>
        /// 设置节点可编辑
        /// </summary>
        public void SetColumnEdit(TreeListNode _TreeNode)
        {
            // The node must be focused and the column editable before ShowEditor, since the editor
            // opens on the focused cell. The node and its old caption are kept for HiddenEditor.
            // The strips are hidden so they do not cover the editor, and PositionTool leaves them
            // hidden while the edited node is the focused one.
            this.FocusedNode = _TreeNode;
            this.column.OptionsColumn.AllowEdit = true;
            this.ShowEditor();
            treeEditNode = _TreeNode;
            oldCaption = _TreeNode.GetDisplayText(0);
            this.HideFloatingTool();
            this.HideFocuseTool();
        }

        private void DigTreeList_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = false;
        }
        private void DigTreeList_HiddenEditor(object sender, EventArgs e)
        {
            // The event carries the edited node and its text from before the edit. The node is
            // null if the editor closed without SetColumnEdit. Editing is disabled before the
            // event is raised, so handlers already see the column read-only.
            AfterNodeEditChangedArgs afterNodeEdit = new AfterNodeEditChangedArgs(treeEditNode);
            afterNodeEdit.OldTex = oldCaption;
            treeEditNode = null;
            this.column.OptionsColumn.AllowEdit = false;
            AfterNodeEditChanged?.Invoke(this, afterNodeEdit);
        }
        #endregion

        #region 节点图标
        /// <summary>
        /// Returns the key's position in StateImageList, or 0 when no ImageList is assigned or the
        /// key is absent.
        /// </summary>
        public int GetNodeImage(string imageKey)
        {
            if (StateImageList is ImageList imageList)
            {
                if (imageList.Images.ContainsKey(imageKey))
                {
                    int indexImage = imageList.Images.IndexOfKey(imageKey);
                    return indexImage;
                }
            }
            return 0;
        }
        /// <summary>
        /// 设置状态图片
        /// </summary>
        /// <param name="imageKey">关键字</param>
        /// <param name="image">图片</param>
        public void SetStateImageList(string imageKey, Image image)
        {
            // The ImageList is created on the first call, even when the image is null.
            var imagelist = StateImageList as ImageList;
            if (imagelist == null)
            {
                imagelist = new ImageList();
                this.StateImageList = imagelist;
            }
            if (image != null)
            {
                // The first image added under a key is kept; later calls with the same key are
                // ignored.
                if (!imagelist.Images.ContainsKey(imageKey))
                {
                    imagelist.Images.Add(imageKey, image);
                }
            }
        }

        #endregion

        #region 
        private void PositionTool(TreeListNode node)
        {
            // Outside editing, treeEditNode is null, so this runs whenever a node is focused.
            // While the focused node is being edited, neither strip is touched.
            if (treeEditNode != FocusedNode)
            {
                var focus = FocusedNode;
                var find = ViewInfo.RowsInfo[focus];
                if (find != null)
                {
                    var cell = find.Cells.FirstOrDefault();
                    if (cell != null)
                    {
                        Rectangle bounds = cell.Bounds;
                        // Uses the strip's current width, so the strip keeps the right alignment
                        // set by ShowFocuseTool.
                        Point p = new Point(bounds.Location.X + (bounds.Size.Width - panelFocuseToolControl.Width - 5), bounds.Location.Y);
                        panelFocuseToolControl.Location = p;
                        panelFocuseToolControl.Visible = true;
                    }
                }else{
                    // Hidden when the focused row is not laid out, for example when it is scrolled
                    // away or its parent is collapsed.
                    panelFocuseToolControl.Visible = false;
                }
            }
         
            if (treeEditNode != FocusedNode)
            {
                // The floating strip moves only when the hovered row differs from the focused one,
                // so the two strips never stack on one row.
                if (HoverNode != null && HoverNode != FocusedNode)
                {
                    var find = ViewInfo.RowsInfo[HoverNode];
                    if (find != null)
                    {
                        var cell = find.Cells.FirstOrDefault();
                        if (cell != null)
                        {
                            Rectangle bounds = cell.Bounds;
                            Point p = new Point(bounds.Location.X + (bounds.Size.Width - panelFloatToolControl.Width - 5), bounds.Location.Y);
                            panelFloatToolControl.Location = p;
                            panelFloatToolControl.Visible = true;
                        }
                    }
                    else
                    {
                        panelFloatToolControl.Visible = false;
                    }
                }
                else if (HoverNode != null && HoverNode == FocusedNode)
                {
                    // Hidden when the pointer is over the focused row itself, where the focus
                    // strip already sits.
                    panelFloatToolControl.Visible = false;
                }
            }

            
          
        }
        
        #endregion
    }

    /// <summary>
    /// Event payload; ListNode is null for AfterNodeOutHover and can be null as the old node of a
    /// focus change.
    /// </summary>
    public class NodeArgs
    {
        public TreeListNode ListNode { get; set; }
        public NodeArgs(TreeListNode listNode)
        {
            this.ListNode = listNode;
        }
    }
}
