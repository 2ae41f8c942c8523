// Stand-in for DevExpress.XtraTreeList.TreeList (DevExpress is not served): a self-drawn tree with columns, check boxes, images, focus, selection, editing and node dragging, bound or unbound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    public class TreeList : UserControl, ISupportInitialize, DevExpress.XtraEditors.ISearchControlClient
    {
        private readonly TreeListNodes nodes;
        private readonly TreeListColumnCollection columns;
        private readonly TreeListMultiSelection selection;
        private readonly VScrollBar vScroll = new VScrollBar();
        private readonly TreeListScrollInfo scrollInfo;
        private readonly TreeListViewInfo viewInfo;
        private List<TreeListNode> shown = new List<TreeListNode>();
        private TreeListNode focusedNode;
        private TreeListColumn focusedColumn;
        private TreeListNode anchorNode;
        private int nextId;
        private int updateCount;
        private int topIndex;
        private int rowHeight = -1;
        private object dataSource;
        private readonly List<IBindingList> watchedLists = new List<IBindingList>();
        private bool rebuildPosted;
        private TextBox editor;
        private TreeListNode editNode;
        private TreeListColumn editColumn;
        private Point mouseDownPoint;
        private TreeListNode mouseDownNode;
        private bool pressedInSelection;
        private bool dragging;
        private TreeListNode dropTarget;
        private DragInsertPosition dropPosition;

        public TreeList()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            nodes = new TreeListNodes(this, null);
            columns = new TreeListColumnCollection(this);
            selection = new TreeListMultiSelection(this);
            scrollInfo = new TreeListScrollInfo(vScroll);
            viewInfo = new TreeListViewInfo(this);
            BackColor = SystemColors.Window;
            vScroll.Dock = DockStyle.Right;
            vScroll.Visible = false;
            vScroll.ValueChanged += VScroll_ValueChanged;
            Controls.Add(vScroll);
            OptionsView.Changed += (s, e) => OnStructureChanged();
            OptionsDragAndDrop.Changed += (s, e) => { if (OptionsDragAndDrop.DragNodesMode != DragNodesMode.None) AllowDrop = true; };
            Appearance.Changed += (s, e) => Invalidate();
            Size = new Size(200, 200);
        }

        #region properties

        public TreeListNodes Nodes { get { return nodes; } }

        public TreeListColumnCollection Columns { get { return columns; } }

        public TreeListMultiSelection Selection { get { return selection; } }

        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();

        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();

        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();

        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();

        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();

        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();

        public TreeListViewInfo ViewInfo { get { return viewInfo; } }

        public TreeListScrollInfo ScrollInfo { get { return scrollInfo; } }

        /// <summary>Images drawn by node StateImageIndex: an ImageList or an image collection.</summary>
        public object StateImageList { get; set; }

        /// <summary>Images drawn by node ImageIndex/SelectImageIndex: an ImageList or an image collection.</summary>
        public object SelectImageList { get; set; }

        public string Caption { get; set; } = string.Empty;

        public TreeListViewStyle ViewStyle { get; set; } = TreeListViewStyle.Default;

        public ShowButtonModeEnum ShowButtonMode { get; set; } = ShowButtonModeEnum.Default;

        public int TreeLevelWidth { get; set; } = 18;

        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; OnStructureChanged(); }
        }

        public int ColumnPanelRowHeight { get; set; } = -1;

        public int HorzScrollStep { get; set; } = 3;

        public int MinWidth { get; set; } = 20;

        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public bool IsUnboundMode { get { return dataSource == null; } }

        #endregion

        #region events

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event NodeEventHandler AfterCheckNode;
        public event CheckNodeEventHandler BeforeCheckNode;
        public event BeforeExpandEventHandler BeforeExpand;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomRowFilterEventHandler CustomRowFilter;
        public event FilterNodeEventHandler FilterNode;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event KeyEventHandler EditorKeyDown;
        public event KeyPressEventHandler EditorKeyPress;
        public event EventHandler SelectionChanged;
        public event BeforeDragNodeEventHandler BeforeDragNode;
        public event AfterDragNodeEventHandler AfterDragNode;
        public event DevExpress.XtraEditors.ScrollBarCustomDrawEventHandler CustomDrawScroll;

        #endregion

        #region init and update

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0) OnStructureChanged();
        }

        public void BeginUnboundLoad()
        {
            BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            EndUpdate();
        }

        public void LayoutChanged()
        {
            OnStructureChanged();
        }

        internal void OnColumnsChanged()
        {
            if (updateCount == 0) Invalidate();
        }

        /// <summary>Recomputes the shown rows after nodes were added, removed, expanded or hidden.</summary>
        internal void OnStructureChanged()
        {
            if (updateCount > 0) return;
            var list = new List<TreeListNode>();
            foreach (var n in nodes) CollectShown(n, list);
            shown = list;
            UpdateScroll();
            if (editor != null && (editNode == null || !shown.Contains(editNode))) CloseEditor();
            Invalidate();
        }

        private void CollectShown(TreeListNode node, List<TreeListNode> list)
        {
            if (!IsNodeShown(node)) return;
            list.Add(node);
            if (node.Expanded)
                foreach (var c in node.Nodes) CollectShown(c, list);
        }

        private bool IsNodeShown(TreeListNode node)
        {
            if (!node.Visible) return false;
            if (!MatchesFindFilter(node)) return false;
            if (CustomRowFilter != null)
            {
                var e = new CustomRowFilterEventArgs(node, node.DataRecord);
                CustomRowFilter(this, e);
                if (e.Handled && !e.Visible) return false;
            }
            return true;
        }

        private string findFilterText = string.Empty;

        /// <summary>The search box's text: only nodes whose shown text contains it (ignoring case), or that hold such a node, stay shown; an empty text shows all.
        /// FilterNode decides each node first, and a shown node's parents are shown.</summary>
        public void ApplyFindFilter(string filterText)
        {
            findFilterText = filterText ?? string.Empty;
            FilterNodes();
        }

        private bool MatchesFindFilter(TreeListNode node)
        {
            if (findFilterText.Length == 0) return true;
            foreach (var column in columns.VisibleColumns)
                if (GetDisplayText(node, column).IndexOf(findFilterText, StringComparison.OrdinalIgnoreCase) >= 0) return true;
            foreach (var c in node.Nodes)
                if (MatchesFindFilter(c)) return true;
            return false;
        }

        public override void Refresh()
        {
            OnStructureChanged();
            base.Refresh();
        }

        public void RefreshNode(TreeListNode node)
        {
            Invalidate();
        }

        /// <summary>Asks FilterNode which nodes to show, then shows them.</summary>
        public void FilterNodes()
        {
            if (FilterNode != null)
            {
                BeginUpdate();
                foreach (var n in AllNodes().ToList())
                {
                    var e = new FilterNodeEventArgs(n, MatchesFindFilter(n));
                    FilterNode(this, e);
                    if (!e.Handled) n.Visible = e.IsFitDefaultFilter;
                }
                foreach (var n in AllNodes().ToList())
                    if (n.Visible) for (var p = n.ParentNode; p != null; p = p.ParentNode) p.Visible = true;
                EndUpdate();
            }
            OnStructureChanged();
        }

        #endregion

        #region nodes

        /// <summary>Adds a node. nodeData is an object[] of column values, or the first column's value.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            return AppendNode(nodeData, parentNode, null);
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            var owner = parentNode == null ? nodes : parentNode.Nodes;
            var node = NewNode(owner, null);
            node.Tag = tag;
            var values = nodeData as object[];
            if (values == null && nodeData is IEnumerable e && !(nodeData is string)) values = e.Cast<object>().ToArray();
            if (values != null)
            {
                for (int i = 0; i < values.Length && i < columns.Count; i++) node.SetValueSilently(columns[i], values[i]);
            }
            else if (nodeData != null && columns.Count > 0)
            {
                node.SetValueSilently(columns[0], nodeData);
            }
            owner.Add(node);
            // As in the real control, a node added to a tree with no focused node gets the focus.
            if (focusedNode == null) SetFocusedNodeCore(node);
            return node;
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            return AppendNode(nodeData, parentNodeId < 0 ? null : FindNodeByID(parentNodeId));
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId, object tag)
        {
            return AppendNode(nodeData, parentNodeId < 0 ? null : FindNodeByID(parentNodeId), tag);
        }

        private object pendingRecord;

        /// <summary>Creates a node object; the tree calls it for every new node (its data record is already set).</summary>
        protected virtual TreeListNode CreateNode(int nodeID, TreeListNodes owner)
        {
            return new TreeListNode(nodeID, owner) { DataRecord = pendingRecord };
        }

        private TreeListNode NewNode(TreeListNodes owner, object record)
        {
            pendingRecord = record;
            try
            {
                var node = CreateNode(nextId++, owner);
                node.DataRecord = record;
                return node;
            }
            finally
            {
                pendingRecord = null;
            }
        }

        public void DeleteNode(TreeListNode node)
        {
            node?.Remove();
        }

        public void DeleteSelectedNodes()
        {
            BeginUpdate();
            foreach (var n in selection.ToList()) n.Remove();
            EndUpdate();
        }

        public void ClearNodes()
        {
            nodes.Clear();
        }

        internal void OnNodeRemoving(TreeListNode node)
        {
            foreach (var n in Flatten(node)) selection.RemoveSilently(n);
            if (focusedNode != null && (focusedNode == node || focusedNode.HasAsParent(node)))
            {
                TreeListNode next = node.NextNode ?? node.PrevNode ?? node.ParentNode;
                if (next != null && (next == node || next.HasAsParent(node))) next = null;
                SetFocusedNodeCore(next);
            }
            if (anchorNode != null && (anchorNode == node || anchorNode.HasAsParent(node))) anchorNode = null;
        }

        private static IEnumerable<TreeListNode> Flatten(TreeListNode node)
        {
            yield return node;
            foreach (var c in node.Nodes)
                foreach (var d in Flatten(c)) yield return d;
        }

        private IEnumerable<TreeListNode> AllNodes()
        {
            foreach (var n in nodes)
                foreach (var d in Flatten(n)) yield return d;
        }

        public TreeListNode FindNodeByID(int nodeID)
        {
            return AllNodes().FirstOrDefault(n => n.Id == nodeID);
        }

        /// <summary>The node whose KeyFieldName value equals the key (bound mode).</summary>
        public TreeListNode FindNodeByKeyID(object keyID)
        {
            // A bound list changed just before: its posted rebuild runs now, so the new record's node is found.
            if (rebuildPosted) { rebuildPosted = false; RefreshDataSource(); }
            if (string.IsNullOrEmpty(KeyFieldName)) return null;
            return AllNodes().FirstOrDefault(n => n.DataRecord != null && Equals(GetRecordValue(n.DataRecord, KeyFieldName), keyID));
        }

        public TreeListNode FindNodeByFieldValue(string fieldName, object value)
        {
            var column = columns.ColumnByFieldName(fieldName);
            return AllNodes().FirstOrDefault(n => Equals(column != null ? n.GetValue(column) : (n.DataRecord != null ? GetRecordValue(n.DataRecord, fieldName) : null), value));
        }

        /// <summary>The index of the node among its siblings.</summary>
        public int GetNodeIndex(TreeListNode node)
        {
            return node?.Owner == null ? -1 : node.Owner.IndexOf(node);
        }

        /// <summary>Moves the node to the index among its siblings.</summary>
        public void SetNodeIndex(TreeListNode node, int index)
        {
            if (node?.Owner == null) return;
            var owner = node.Owner;
            owner.DetachCore(node);
            owner.Insert(Math.Max(0, Math.Min(index, owner.Count)), node);
        }

        /// <summary>Moves a node under a new parent (null for the root), keeping its children.</summary>
        public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode)
        {
            if (sourceNode == null || sourceNode == destinationNode || (destinationNode != null && destinationNode.HasAsParent(sourceNode))) return false;
            (destinationNode == null ? nodes : destinationNode.Nodes).Insert(int.MaxValue, sourceNode);
            return true;
        }

        /// <summary>Moves a node under a new parent (null for the root) at the index among its new siblings.</summary>
        public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode, bool modifySource, int index)
        {
            if (sourceNode == null || sourceNode == destinationNode || (destinationNode != null && destinationNode.HasAsParent(sourceNode))) return false;
            var owner = destinationNode == null ? nodes : destinationNode.Nodes;
            sourceNode.Owner?.DetachCore(sourceNode);
            owner.Insert(index < 0 ? int.MaxValue : index, sourceNode);
            return true;
        }

        public List<TreeListNode> GetAllCheckedNodes()
        {
            return AllNodes().Where(n => n.Checked).ToList();
        }

        public void CheckAll()
        {
            foreach (var n in AllNodes()) n.CheckState = CheckState.Checked;
        }

        public void UncheckAll()
        {
            foreach (var n in AllNodes()) n.CheckState = CheckState.Unchecked;
        }

        public void SetNodeCheckState(TreeListNode node, CheckState state)
        {
            if (node != null) node.CheckState = state;
        }

        public void SetNodeCheckState(TreeListNode node, CheckState state, bool recursive)
        {
            if (node == null) return;
            node.CheckState = state;
            if (recursive) foreach (var c in node.Nodes) SetNodeCheckState(c, state, true);
        }

        internal TreeListNode GetNextVisible(TreeListNode node)
        {
            int i = shown.IndexOf(node);
            return i >= 0 && i + 1 < shown.Count ? shown[i + 1] : null;
        }

        public void ExpandAll()
        {
            BeginUpdate();
            foreach (var n in AllNodes()) if (n.HasChildren) n.Expanded = true;
            EndUpdate();
        }

        public void CollapseAll()
        {
            BeginUpdate();
            foreach (var n in AllNodes()) n.Expanded = false;
            EndUpdate();
        }

        public void ExpandToLevel(int level)
        {
            BeginUpdate();
            foreach (var n in AllNodes()) n.Expanded = n.Level <= level && n.HasChildren;
            EndUpdate();
        }

        internal void SetExpanded(TreeListNode node, bool value)
        {
            if (value)
            {
                if (BeforeExpand != null)
                {
                    var e = new BeforeExpandEventArgs(node);
                    BeforeExpand(this, e);
                    if (!e.CanExpand) return;
                }
                node.SetExpandedCore(true);
                OnStructureChanged();
                AfterExpand?.Invoke(this, new NodeEventArgs(node));
            }
            else
            {
                node.SetExpandedCore(false);
                if (focusedNode != null && focusedNode.HasAsParent(node)) SetFocusedNodeCore(node);
                OnStructureChanged();
                AfterCollapse?.Invoke(this, new NodeEventArgs(node));
            }
        }

        #endregion

        #region columns and values

        internal TreeListColumn ResolveColumn(object columnId)
        {
            if (columnId is TreeListColumn c) return c;
            if (columnId is string s) return columns.ColumnByFieldName(s) ?? columns.ColumnByName(s);
            if (columnId is int i) return i >= 0 && i < columns.Count ? columns[i] : null;
            return null;
        }

        internal void OnNodeValueChanged(TreeListNode node, TreeListColumn column, object value)
        {
            Invalidate();
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
        }

        internal string GetDisplayText(TreeListNode node, TreeListColumn column)
        {
            object v = node.GetValue(column);
            return column.Format.GetDisplayText(v);
        }

        public TreeListColumn FocusedColumn
        {
            get { return focusedColumn ?? columns.VisibleColumns.FirstOrDefault(); }
            set { focusedColumn = value; Invalidate(); }
        }

        public void BestFitColumns()
        {
            foreach (var c in columns.VisibleColumns) BestFitColumn(c);
        }

        internal void BestFitColumn(TreeListColumn column)
        {
            int w = TextRenderer.MeasureText(column.GetCaption(), Font).Width + 16;
            bool first = columns.VisibleColumns.FirstOrDefault() == column;
            foreach (var n in AllNodes())
            {
                int extra = first ? TreeIndent(n) + 40 : 8;
                w = Math.Max(w, TextRenderer.MeasureText(GetDisplayText(n, column), Font).Width + extra);
            }
            column.Width = Math.Max(column.MinWidth, w);
        }

        #endregion

        #region data binding

        public string KeyFieldName { get; set; } = string.Empty;

        public string ParentFieldName { get; set; } = string.Empty;

        public string ChildListFieldName { get; set; } = string.Empty;

        public object RootValue { get; set; }

        public string DataMember { get; set; } = string.Empty;

        /// <summary>The data the nodes show: a list of records (hierarchical through ChildListFieldName, or flat through KeyFieldName/ParentFieldName).</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                RefreshDataSource();
            }
        }

        /// <summary>The data source record a node shows, or null in unbound mode.</summary>
        public object GetDataRecordByNode(TreeListNode node)
        {
            return node?.DataRecord;
        }

        public TreeListNode FindNodeByDataRecord(object record)
        {
            return AllNodes().FirstOrDefault(n => ReferenceEquals(n.DataRecord, record) || Equals(n.DataRecord, record));
        }

        /// <summary>Builds the nodes again from the data source, keeping expanded, checked and focused nodes.</summary>
        public void RefreshDataSource()
        {
            if (dataSource == null)
            {
                UnwatchLists();
                // The nodes built from the last source go with it; nodes added in unbound mode stay.
                if (AllNodes().Any(n => n.DataRecord != null))
                {
                    selection.UnselectNodes(selection.ToList());
                    nodes.ClearCore();
                    SetFocusedNodeCore(null);
                }
                OnStructureChanged();
                return;
            }
            var expanded = new HashSet<object>();
            var checkedStates = new Dictionary<object, CheckState>();
            foreach (var n in AllNodes())
            {
                if (n.DataRecord == null) continue;
                object key = RecordKey(n.DataRecord);
                if (n.Expanded) expanded.Add(key);
                if (n.CheckState != CheckState.Unchecked) checkedStates[key] = n.CheckState;
            }
            object focusedKey = focusedNode?.DataRecord != null ? RecordKey(focusedNode.DataRecord) : null;
            var selectedKeys = new HashSet<object>(selection.Where(n => n.DataRecord != null).Select(n => RecordKey(n.DataRecord)));

            UnwatchLists();
            BeginUpdate();
            var oldFocused = focusedNode;
            focusedNode = null;
            selection.UnselectNodes(selection.ToList());
            nodes.ClearCore();
            IList list = GetList(dataSource);
            if (list != null)
            {
                Watch(list);
                if (columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) PopulateColumns(list);
                if (!string.IsNullOrEmpty(ChildListFieldName)) AddHierarchical(list, nodes);
                else if (!string.IsNullOrEmpty(KeyFieldName) && !string.IsNullOrEmpty(ParentFieldName)) AddFlat(list);
                else foreach (var r in list) AddRecordNode(r, nodes);
            }
            TreeListNode newFocused = null;
            foreach (var n in AllNodes())
            {
                object key = RecordKey(n.DataRecord);
                if (expanded.Contains(key)) n.SetExpandedCore(true);
                CheckState cs;
                if (checkedStates.TryGetValue(key, out cs)) n.CheckState = cs;
                if (focusedKey != null && Equals(key, focusedKey)) newFocused = n;
                if (selectedKeys.Contains(key)) selection.RemoveSilently(n);
            }
            var toSelect = AllNodes().Where(n => selectedKeys.Contains(RecordKey(n.DataRecord))).ToList();
            if (toSelect.Count > 0) selection.SelectNodes(toSelect);
            EndUpdate();
            if (newFocused == null) newFocused = nodes.FirstNode;
            focusedNode = oldFocused;
            SetFocusedNodeCore(newFocused, oldFocused != null && oldFocused.DataRecord != null && newFocused != null && ReferenceEquals(oldFocused.DataRecord, newFocused.DataRecord));
        }

        private object RecordKey(object record)
        {
            if (record == null) return null;
            if (!string.IsNullOrEmpty(KeyFieldName))
            {
                object k = GetRecordValue(record, KeyFieldName);
                if (k != null) return k;
            }
            return record;
        }

        private static IList GetList(object source)
        {
            if (source is DataTable dt) return dt.DefaultView;
            if (source is DataSet ds && ds.Tables.Count > 0) return ds.Tables[0].DefaultView;
            if (source is IListSource ls) return ls.GetList();
            if (source is IList l) return l;
            if (source is IEnumerable e && !(source is string)) return e.Cast<object>().ToList();
            return null;
        }

        private void PopulateColumns(IList list)
        {
            var props = ListBindingHelper.GetListItemProperties(list);
            foreach (PropertyDescriptor pd in props)
            {
                if (!pd.IsBrowsable || pd.Name == ChildListFieldName) continue;
                if (typeof(IList).IsAssignableFrom(pd.PropertyType)) continue;
                if (!OptionsBehavior.PopulateServiceColumns && (pd.Name == KeyFieldName || pd.Name == ParentFieldName)) continue;
                var c = new TreeListColumn { FieldName = pd.Name, Caption = pd.DisplayName };
                columns.Add(c);
                c.Visible = true;
            }
        }

        private void AddHierarchical(IList list, TreeListNodes owner)
        {
            foreach (var record in list)
            {
                var node = AddRecordNode(record, owner);
                var children = GetList(GetRecordValue(record, ChildListFieldName));
                if (children != null)
                {
                    Watch(children);
                    AddHierarchical(children, node.Nodes);
                }
            }
        }

        private void AddFlat(IList list)
        {
            var byKey = new Dictionary<object, TreeListNode>();
            var pending = new List<TreeListNode>();
            foreach (var record in list)
            {
                var node = NewNode(nodes, record);
                object key = GetRecordValue(record, KeyFieldName);
                if (key != null && !byKey.ContainsKey(key)) byKey[key] = node;
                pending.Add(node);
            }
            foreach (var node in pending)
            {
                object parentKey = GetRecordValue(node.DataRecord, ParentFieldName);
                TreeListNode parent;
                if (parentKey != null && !(parentKey is DBNull) && !Equals(parentKey, RootValue) && byKey.TryGetValue(parentKey, out parent) && parent != node)
                    parent.Nodes.Insert(int.MaxValue, node);
                else
                    nodes.Insert(int.MaxValue, node);
            }
        }

        private TreeListNode AddRecordNode(object record, TreeListNodes owner)
        {
            var node = NewNode(owner, record);
            owner.Insert(int.MaxValue, node);
            return node;
        }

        private void Watch(IList list)
        {
            if (list is IBindingList bl && !watchedLists.Contains(bl))
            {
                bl.ListChanged += WatchedList_Changed;
                watchedLists.Add(bl);
            }
        }

        private void UnwatchLists()
        {
            foreach (var bl in watchedLists) bl.ListChanged -= WatchedList_Changed;
            watchedLists.Clear();
        }

        private void WatchedList_Changed(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor != null && e.PropertyDescriptor.Name != ChildListFieldName)
            {
                Invalidate();
                return;
            }
            if (rebuildPosted) return;
            if (IsHandleCreated)
            {
                rebuildPosted = true;
                BeginInvoke(new Action(() => { if (!rebuildPosted) return; rebuildPosted = false; RefreshDataSource(); }));
            }
            else
            {
                RefreshDataSource();
            }
        }

        internal object GetRecordValue(object record, string fieldName)
        {
            if (record == null || string.IsNullOrEmpty(fieldName)) return null;
            if (record is DataRowView drv) return drv.Row.Table.Columns.Contains(fieldName) ? drv[fieldName] : null;
            if (record is DataRow dr) return dr.Table.Columns.Contains(fieldName) ? dr[fieldName] : null;
            var pd = TypeDescriptor.GetProperties(record).Find(fieldName, false);
            return pd?.GetValue(record);
        }

        internal void SetRecordValue(object record, string fieldName, object value)
        {
            if (record is DataRowView drv) { drv[fieldName] = value ?? DBNull.Value; return; }
            if (record is DataRow dr) { dr[fieldName] = value ?? DBNull.Value; return; }
            var pd = TypeDescriptor.GetProperties(record).Find(fieldName, false);
            if (pd == null || pd.IsReadOnly) return;
            Type t = Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
            if (value != null && !t.IsInstanceOfType(value))
            {
                try { value = Convert.ChangeType(value, t); } catch (Exception ex) when (ex is FormatException || ex is InvalidCastException) { return; }
            }
            pd.SetValue(record, value);
        }

        #endregion

        #region focus and selection

        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set { SetFocusedNode(value); }
        }

        public void SetFocusedNode(TreeListNode node)
        {
            if (node != null)
            {
                for (var p = node.ParentNode; p != null; p = p.ParentNode)
                    if (!p.Expanded) p.SetExpandedCore(true);
                OnStructureChanged();
            }
            SetFocusedNodeCore(node);
            if (node != null && !OptionsSelection.MultiSelect) selection.Set(node);
            MakeNodeVisible(node);
        }

        private void SetFocusedNodeCore(TreeListNode node, bool silent = false)
        {
            if (focusedNode == node) return;
            var old = focusedNode;
            focusedNode = node;
            if (editor != null) CloseEditor();
            Invalidate();
            if (!silent) FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
        }

        public void MakeNodeVisible(TreeListNode node)
        {
            int i = shown.IndexOf(node);
            if (i < 0) return;
            int page = Math.Max(1, RowsArea.Height / RowH);
            if (i < topIndex) TopVisibleNodeIndex = i;
            else if (i >= topIndex + page) TopVisibleNodeIndex = i - page + 1;
        }

        public int TopVisibleNodeIndex
        {
            get { return topIndex; }
            set
            {
                int max = Math.Max(0, shown.Count - Math.Max(1, RowsArea.Height / RowH));
                int v = Math.Max(0, Math.Min(value, max));
                if (v == topIndex) return;
                topIndex = v;
                if (vScroll.Visible && vScroll.Value != v && v <= vScroll.Maximum) vScroll.Value = v;
                Invalidate();
            }
        }

        public void MoveFirst() { SetFocusedNode(shown.FirstOrDefault()); }

        public void MoveLast() { SetFocusedNode(shown.LastOrDefault()); }

        public void MoveNext() { var n = GetNextVisible(focusedNode); if (n != null) SetFocusedNode(n); }

        public void MovePrev() { int i = shown.IndexOf(focusedNode); if (i > 0) SetFocusedNode(shown[i - 1]); }

        public void ClearSelection()
        {
            selection.Clear();
        }

        public void SelectAll()
        {
            selection.SelectNodes(shown);
        }

        public void SelectNode(TreeListNode node)
        {
            selection.Add(node);
        }

        public void UnselectNode(TreeListNode node)
        {
            selection.Remove(node);
        }

        public TreeListNode[] GetSelectedNodes()
        {
            return selection.ToArray();
        }

        internal void OnSelectionChanged()
        {
            Invalidate();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region layout

        private int RowH { get { return rowHeight > 0 ? rowHeight : Math.Max(18, Font.Height + 6); } }

        private int HeaderH { get { return OptionsView.ShowColumns ? (ColumnPanelRowHeight > 0 ? ColumnPanelRowHeight : RowH + 2) : 0; } }

        private Rectangle RowsArea
        {
            get
            {
                int right = ClientSize.Width - (vScroll.Visible ? vScroll.Width : 0);
                return new Rectangle(0, HeaderH, Math.Max(0, right), Math.Max(0, ClientSize.Height - HeaderH));
            }
        }

        private void UpdateScroll()
        {
            int page = Math.Max(1, (ClientSize.Height - HeaderH) / RowH);
            bool need = shown.Count > page;
            if (vScroll.Visible != need) vScroll.Visible = need;
            if (need)
            {
                vScroll.Minimum = 0;
                vScroll.LargeChange = page;
                vScroll.SmallChange = 1;
                vScroll.Maximum = shown.Count - 1;
            }
            int max = Math.Max(0, shown.Count - page);
            if (topIndex > max) topIndex = max;
            if (need && vScroll.Value != topIndex) vScroll.Value = topIndex;
        }

        private void VScroll_ValueChanged(object sender, EventArgs e)
        {
            if (topIndex != vScroll.Value)
            {
                topIndex = vScroll.Value;
                if (editor != null) CloseEditor();
                Invalidate();
            }
            if (CustomDrawScroll != null)
            {
                var state = Control.MouseButtons == MouseButtons.Left ? DevExpress.XtraEditors.ViewInfo.ScrollBarState.Pressed : DevExpress.XtraEditors.ViewInfo.ScrollBarState.Normal;
                CustomDrawScroll(this, new DevExpress.XtraEditors.ScrollBarCustomDrawEventArgs(vScroll, state));
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScroll();
        }

        /// <summary>Left and width of each visible column.</summary>
        private List<KeyValuePair<TreeListColumn, Rectangle>> ColumnBounds(int top, int height)
        {
            var result = new List<KeyValuePair<TreeListColumn, Rectangle>>();
            var cols = columns.VisibleColumns;
            if (cols.Count == 0) return result;
            int area = RowsArea.Width;
            int total = cols.Sum(c => Math.Max(1, c.Width));
            int x = 0;
            for (int i = 0; i < cols.Count; i++)
            {
                int w = OptionsView.AutoWidth ? (i == cols.Count - 1 ? area - x : (int)((long)area * Math.Max(1, cols[i].Width) / total)) : cols[i].Width;
                result.Add(new KeyValuePair<TreeListColumn, Rectangle>(cols[i], new Rectangle(x, top, Math.Max(0, w), height)));
                x += w;
            }
            return result;
        }

        private int TreeIndent(TreeListNode node)
        {
            return (node.Level + (OptionsView.ShowRoot ? 1 : 0)) * TreeLevelWidth;
        }

        private Size StateImageSize { get { return ImageSizeOf(StateImageList); } }

        private Size SelectImageSize { get { return ImageSizeOf(SelectImageList); } }

        private static Size ImageSizeOf(object list)
        {
            if (list == null) return Size.Empty;
            if (list is ImageList il) return il.ImageSize;
            var p = list.GetType().GetProperty("ImageSize");
            if (p != null && p.GetValue(list, null) is Size s) return s;
            return new Size(16, 16);
        }

        private static Image ImageOf(object list, int index)
        {
            if (list == null || index < 0) return null;
            if (list is ImageList il) return index < il.Images.Count ? il.Images[index] : null;
            var p = list.GetType().GetProperty("Images");
            if (p?.GetValue(list, null) is IList images) return index < images.Count ? images[index] as Image : null;
            return null;
        }

        /// <summary>Where the parts of a node's tree cell are drawn.</summary>
        private void LayoutTreeCell(TreeListNode node, Rectangle cell, out Rectangle button, out Rectangle check, out Rectangle stateImage, out Rectangle selectImage, out Rectangle text)
        {
            int x = cell.X + TreeIndent(node);
            button = Rectangle.Empty;
            if (node.HasChildren && OptionsView.ShowButtons && (node.Level > 0 || OptionsView.ShowRoot))
                button = new Rectangle(x - TreeLevelWidth + (TreeLevelWidth - 9) / 2, cell.Y + (cell.Height - 9) / 2, 9, 9);
            check = Rectangle.Empty;
            if (OptionsView.ShowCheckBoxes)
            {
                check = new Rectangle(x + 1, cell.Y + (cell.Height - 13) / 2, 13, 13);
                x += 17;
            }
            stateImage = Rectangle.Empty;
            if (StateImageList != null && node.StateImageIndex >= 0)
            {
                var s = StateImageSize;
                stateImage = new Rectangle(x + 1, cell.Y + (cell.Height - s.Height) / 2, s.Width, s.Height);
                x += s.Width + 3;
            }
            selectImage = Rectangle.Empty;
            int selIndex = node == focusedNode && node.SelectImageIndex >= 0 ? node.SelectImageIndex : node.ImageIndex;
            if (SelectImageList != null && selIndex >= 0)
            {
                var s = SelectImageSize;
                selectImage = new Rectangle(x + 1, cell.Y + (cell.Height - s.Height) / 2, s.Width, s.Height);
                x += s.Width + 3;
            }
            text = Rectangle.FromLTRB(Math.Min(x + 2, cell.Right), cell.Top, cell.Right, cell.Bottom);
        }

        internal RowInfo GetRowInfo(TreeListNode node)
        {
            int i = shown.IndexOf(node);
            if (i < topIndex) return null;
            int y = HeaderH + (i - topIndex) * RowH;
            if (y > ClientSize.Height) return null;
            return MakeRowInfo(node, y);
        }

        private RowInfo MakeRowInfo(TreeListNode node, int y)
        {
            var cells = new List<CellInfo>();
            bool first = true;
            foreach (var cb in ColumnBounds(y, RowH))
            {
                Rectangle r = cb.Value;
                if (first)
                {
                    Rectangle b, c, s, si, t;
                    LayoutTreeCell(node, r, out b, out c, out s, out si, out t);
                    r = t;
                    first = false;
                }
                cells.Add(new CellInfo(cb.Key, r));
            }
            return new RowInfo(node, new Rectangle(0, y, RowsArea.Width, RowH), cells);
        }

        internal IEnumerable<RowInfo> GetShownRowInfos()
        {
            int page = RowsArea.Height / RowH + 1;
            for (int i = topIndex; i < shown.Count && i < topIndex + page; i++)
                yield return MakeRowInfo(shown[i], HeaderH + (i - topIndex) * RowH);
        }

        #endregion

        #region painting

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var empty = Appearance.Empty.Options.UseBackColor ? Appearance.Empty.BackColor : BackColor;
            using (var b = new SolidBrush(empty)) g.FillRectangle(b, ClientRectangle);
            var cache = new GraphicsCache(g);
            if (OptionsView.ShowColumns) PaintHeader(g);
            int h = RowH;
            var area = RowsArea;
            g.SetClip(area);
            for (int i = topIndex, y = area.Top; i < shown.Count && y < area.Bottom; i++, y += h)
                PaintRow(g, cache, shown[i], y, i);
            if (dragging && dropTarget != null) PaintDropMark(g);
            g.ResetClip();
            base.OnPaint(e);
        }

        private void PaintHeader(Graphics g)
        {
            foreach (var cb in ColumnBounds(0, HeaderH))
            {
                var r = cb.Value;
                using (var b = new SolidBrush(Appearance.HeaderPanel.Options.UseBackColor ? Appearance.HeaderPanel.BackColor : SystemColors.Control)) g.FillRectangle(b, r);
                ControlPaint.DrawBorder3D(g, r, Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
                TextRenderer.DrawText(g, cb.Key.GetCaption(), Appearance.HeaderPanel.FontOrNull ?? Font, Rectangle.Inflate(r, -4, 0),
                    Appearance.HeaderPanel.Options.UseForeColor ? Appearance.HeaderPanel.ForeColor : SystemColors.ControlText,
                    cb.Key.AppearanceHeader.TextOptions.GetFlags(HorzAlignment.Near, VertAlignment.Center, false) | TextFormatFlags.EndEllipsis);
            }
        }

        private void PaintRow(Graphics g, GraphicsCache cache, TreeListNode node, int y, int index)
        {
            bool isFocused = node == focusedNode;
            bool isSelected = selection.Contains(node);
            bool focusedControl = ContainsFocus;
            Color back = Appearance.Row.Options.UseBackColor ? Appearance.Row.BackColor : BackColor;
            Color fore = Appearance.Row.Options.UseForeColor ? Appearance.Row.ForeColor : ForeColor;
            if (isFocused && OptionsSelection.EnableAppearanceFocusedRow)
            {
                back = Appearance.FocusedRow.Options.UseBackColor ? Appearance.FocusedRow.BackColor : (focusedControl ? SystemColors.Highlight : SystemColors.ControlLight);
                fore = Appearance.FocusedRow.Options.UseForeColor ? Appearance.FocusedRow.ForeColor : (Appearance.FocusedRow.Options.UseBackColor ? fore : (focusedControl ? SystemColors.HighlightText : SystemColors.ControlText));
            }
            else if (isSelected && (OptionsSelection.MultiSelect || !isFocused))
            {
                back = Appearance.SelectedRow.Options.UseBackColor ? Appearance.SelectedRow.BackColor : Color.FromArgb(204, 228, 247);
                if (Appearance.SelectedRow.Options.UseForeColor) fore = Appearance.SelectedRow.ForeColor;
            }
            var rowRect = new Rectangle(0, y, RowsArea.Width, RowH);
            bool firstCol = true;
            foreach (var cb in ColumnBounds(y, RowH))
            {
                var column = cb.Key;
                var cell = cb.Value;
                Rectangle textRect = cell;
                var appearance = new AppearanceObject();
                appearance.Assign(column.AppearanceCell);
                appearance.BackColor = column.AppearanceCell.Options.UseBackColor && !isFocused && !isSelected ? column.AppearanceCell.BackColor : back;
                appearance.ForeColor = column.AppearanceCell.Options.UseForeColor && !isFocused && !isSelected ? column.AppearanceCell.ForeColor : fore;
                appearance.Options.UseBackColor = false;
                appearance.Options.UseForeColor = false;
                if (appearance.FontOrNull == null && Appearance.Row.Options.UseFont) appearance.Font = Appearance.Row.Font;
                using (var b = new SolidBrush(back)) g.FillRectangle(b, cell);
                if (firstCol)
                {
                    Rectangle button, check, stateImage, selectImage;
                    LayoutTreeCell(node, cell, out button, out check, out stateImage, out selectImage, out textRect);
                    if (!button.IsEmpty) PaintButton(g, button, node.Expanded);
                    if (!check.IsEmpty) PaintCheck(g, check, node.CheckState);
                    if (!stateImage.IsEmpty) { var img = ImageOf(StateImageList, node.StateImageIndex); if (img != null) g.DrawImage(img, stateImage); }
                    if (!selectImage.IsEmpty) { var img = ImageOf(SelectImageList, isFocused && node.SelectImageIndex >= 0 ? node.SelectImageIndex : node.ImageIndex); if (img != null) g.DrawImage(img, selectImage); }
                    firstCol = false;
                }
                object value = node.GetValue(column);
                string text = GetDisplayText(node, column);
                if (editor != null && editNode == node && editColumn == column) continue;
                if (CustomDrawNodeCell != null)
                {
                    var args = new CustomDrawNodeCellEventArgs(cache, textRect, appearance, node, column, value, text);
                    CustomDrawNodeCell(this, args);
                    if (args.Handled) continue;
                    text = args.CellText;
                    if (appearance.Options.UseBackColor && appearance.BackColor != back)
                        using (var b = new SolidBrush(appearance.BackColor)) g.FillRectangle(b, textRect);
                }
                if (column.RealColumnEdit != null && column.ColumnEdit != null && column.ColumnEdit.GetType().Name == "RepositoryItemCheckEdit")
                {
                    bool on = value is bool bv ? bv : value != null && !(value is DBNull) && Convert.ToString(value) != "0" && !string.Equals(Convert.ToString(value), "false", StringComparison.OrdinalIgnoreCase);
                    PaintCheck(g, new Rectangle(textRect.X + (textRect.Width - 13) / 2, textRect.Y + (textRect.Height - 13) / 2, 13, 13), on ? CheckState.Checked : CheckState.Unchecked);
                    continue;
                }
                var flags = appearance.TextOptions.GetFlags(HorzAlignment.Near, VertAlignment.Center, false) | TextFormatFlags.EndEllipsis;
                TextRenderer.DrawText(g, text ?? string.Empty, appearance.FontOrNull ?? Font, Rectangle.Inflate(textRect, -2, 0), appearance.ForeColor.IsEmpty ? fore : appearance.ForeColor, flags);
                if (OptionsView.ShowVertLines)
                    using (var p = new Pen(SystemColors.ControlLight)) g.DrawLine(p, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
            }
            if (OptionsView.ShowHorzLines)
                using (var p = new Pen(SystemColors.ControlLight)) g.DrawLine(p, rowRect.Left, rowRect.Bottom - 1, rowRect.Right, rowRect.Bottom - 1);
            if (isFocused && focusedControl && OptionsView.ShowFocusedFrame && OptionsView.FocusRectStyle != DrawFocusRectStyle.None)
                ControlPaint.DrawFocusRectangle(g, rowRect);
        }

        private static void PaintButton(Graphics g, Rectangle r, bool expanded)
        {
            using (var b = new SolidBrush(SystemColors.Window)) g.FillRectangle(b, r);
            g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
            int my = r.Y + r.Height / 2, mx = r.X + r.Width / 2;
            g.DrawLine(SystemPens.ControlText, r.X + 2, my, r.Right - 3, my);
            if (!expanded) g.DrawLine(SystemPens.ControlText, mx, r.Y + 2, mx, r.Bottom - 3);
        }

        private static void PaintCheck(Graphics g, Rectangle r, CheckState state)
        {
            ButtonState bs = state == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
            ControlPaint.DrawCheckBox(g, r, bs | ButtonState.Flat);
            if (state == CheckState.Indeterminate)
                using (var b = new SolidBrush(SystemColors.ControlText)) g.FillRectangle(b, Rectangle.Inflate(r, -3, -3));
        }

        private void PaintDropMark(Graphics g)
        {
            var ri = GetRowInfo(dropTarget);
            if (ri == null) return;
            var r = ri.Bounds;
            using (var p = new Pen(SystemColors.Highlight, 2))
            {
                if (dropPosition == DragInsertPosition.Before) g.DrawLine(p, r.Left, r.Top + 1, r.Right, r.Top + 1);
                else if (dropPosition == DragInsertPosition.After) g.DrawLine(p, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
                else if (dropPosition == DragInsertPosition.AsChild) g.DrawRectangle(p, r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
            }
        }

        #endregion

        #region hit testing and mouse

        /// <summary>What of the tree lies under the point (client coordinates).</summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var info = new TreeListHitInfo { MousePoint = point };
            if (OptionsView.ShowColumns && point.Y < HeaderH)
            {
                foreach (var cb in ColumnBounds(0, HeaderH))
                    if (cb.Value.Contains(point)) { info.HitInfoType = HitInfoType.Column; info.Column = cb.Key; }
                return info;
            }
            var area = RowsArea;
            if (!area.Contains(point)) return info;
            int i = topIndex + (point.Y - area.Top) / RowH;
            if (i >= shown.Count)
            {
                info.HitInfoType = HitInfoType.Empty;
                return info;
            }
            var node = shown[i];
            info.Node = node;
            info.HitInfoType = HitInfoType.Row;
            int y = area.Top + (i - topIndex) * RowH;
            bool first = true;
            foreach (var cb in ColumnBounds(y, RowH))
            {
                if (!cb.Value.Contains(point)) { first = false; continue; }
                info.Column = cb.Key;
                if (first)
                {
                    Rectangle button, check, stateImage, selectImage, text;
                    LayoutTreeCell(node, cb.Value, out button, out check, out stateImage, out selectImage, out text);
                    if (!button.IsEmpty && Rectangle.Inflate(button, 3, 4).Contains(point)) info.HitInfoType = HitInfoType.Button;
                    else if (!check.IsEmpty && Rectangle.Inflate(check, 2, 2).Contains(point)) info.HitInfoType = HitInfoType.NodeCheckBox;
                    else if (!stateImage.IsEmpty && stateImage.Contains(point)) info.HitInfoType = HitInfoType.StateImage;
                    else if (!selectImage.IsEmpty && selectImage.Contains(point)) info.HitInfoType = HitInfoType.SelectImage;
                    else if (text.Contains(point)) info.HitInfoType = HitInfoType.Cell;
                    else info.HitInfoType = HitInfoType.RowIndent;
                }
                else
                {
                    info.HitInfoType = HitInfoType.Cell;
                }
                break;
            }
            return info;
        }

        public TreeListHitInfo CalcHitInfo(int x, int y)
        {
            return CalcHitInfo(new Point(x, y));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused && !ContainsFocus) Focus();
            var hit = CalcHitInfo(e.Location);
            mouseDownPoint = e.Location;
            mouseDownNode = null;
            if (hit.Node != null)
            {
                if (e.Button == MouseButtons.Left && hit.HitInfoType == HitInfoType.Button)
                {
                    hit.Node.Expanded = !hit.Node.Expanded;
                }
                else if (e.Button == MouseButtons.Left && hit.HitInfoType == HitInfoType.NodeCheckBox)
                {
                    ToggleCheck(hit.Node);
                }
                else if (e.Button == MouseButtons.Left || (e.Button == MouseButtons.Right && OptionsSelection.SelectNodesOnRightClick) || (e.Button == MouseButtons.Right && !selection.Contains(hit.Node)))
                {
                    bool wasFocused = hit.Node == focusedNode;
                    // A plain press on a row of a multi-selection keeps the selection so that it can be dragged; the release selects the row alone.
                    pressedInSelection = e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.None && selection.Count > 1 && selection.Contains(hit.Node);
                    if (!pressedInSelection) ClickSelect(hit.Node, e.Button == MouseButtons.Left ? Control.ModifierKeys : Keys.None);
                    if (hit.Column != null) focusedColumn = hit.Column;
                    mouseDownNode = e.Button == MouseButtons.Left ? hit.Node : null;
                    if (e.Button == MouseButtons.Left && wasFocused && hit.HitInfoType == HitInfoType.Cell && e.Clicks == 1 && CanEdit(hit.Column) && OptionsBehavior.ImmediateEditor && !OptionsBehavior.AllowExpandOnDblClick)
                        ShowEditorFor(hit.Node, hit.Column);
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (pressedInSelection && mouseDownNode != null) ClickSelect(mouseDownNode, Keys.None);
            pressedInSelection = false;
            base.OnMouseUp(e);
        }

        private void ClickSelect(TreeListNode node, Keys modifiers)
        {
            if (OptionsSelection.MultiSelect && (modifiers & Keys.Control) != 0)
            {
                if (selection.Contains(node)) selection.Remove(node); else selection.Add(node);
                SetFocusedNodeCore(node);
                anchorNode = node;
                return;
            }
            if (OptionsSelection.MultiSelect && (modifiers & Keys.Shift) != 0 && anchorNode != null && shown.Contains(anchorNode))
            {
                int a = shown.IndexOf(anchorNode), b = shown.IndexOf(node);
                var range = shown.Skip(Math.Min(a, b)).Take(Math.Abs(a - b) + 1).ToList();
                selection.UnselectNodes(selection.Except(range).ToList());
                selection.SelectNodes(range);
                SetFocusedNodeCore(node);
                return;
            }
            anchorNode = node;
            selection.Set(node);
            SetFocusedNodeCore(node);
        }

        private void ToggleCheck(TreeListNode node)
        {
            var prev = node.CheckState;
            var next = prev == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            var args = new CheckNodeEventArgs(node, prev, next);
            BeforeCheckNode?.Invoke(this, args);
            if (!args.CanCheck) return;
            node.CheckState = args.State;
            if (OptionsBehavior.AllowRecursiveNodeChecking)
            {
                foreach (var d in Flatten(node).Skip(1)) d.CheckState = args.State;
                for (var p = node.ParentNode; p != null; p = p.ParentNode)
                {
                    bool all = p.Nodes.All(c => c.CheckState == CheckState.Checked);
                    bool none = p.Nodes.All(c => c.CheckState == CheckState.Unchecked);
                    p.CheckState = all ? CheckState.Checked : none ? CheckState.Unchecked : CheckState.Indeterminate;
                }
            }
            AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mouseDownNode == null || e.Button != MouseButtons.Left || OptionsDragAndDrop.DragNodesMode == DragNodesMode.None) return;
            var drag = SystemInformation.DragSize;
            if (Math.Abs(e.X - mouseDownPoint.X) < drag.Width && Math.Abs(e.Y - mouseDownPoint.Y) < drag.Height) return;
            var node = mouseDownNode;
            mouseDownNode = null;
            var before = new BeforeDragNodeEventArgs(node);
            BeforeDragNode?.Invoke(this, before);
            if (!before.CanDrag) return;
            var dragged = OptionsDragAndDrop.DragNodesMode == DragNodesMode.Multiple && selection.Contains(node) ? selection.ToList() : new List<TreeListNode> { node };
            var data = new DataObject();
            data.SetData(typeof(TreeListNode).FullName, node);
            dragging = true;
            try
            {
                var effect = DoDragDrop(data, DragDropEffects.Move | DragDropEffects.Copy);
                if (effect != DragDropEffects.None && dropTarget != null && !dragged.Contains(dropTarget))
                    FinishDrop(dragged, dropTarget, dropPosition);
            }
            finally
            {
                dragging = false;
                dropTarget = null;
                Invalidate();
            }
        }

        /// <summary>Moves the dragged nodes (in bound mode, their records in the bound lists) and raises AfterDragNode.</summary>
        private void FinishDrop(List<TreeListNode> dragged, TreeListNode target, DragInsertPosition position)
        {
            var top = dragged.Where(n => !dragged.Any(o => o != n && n.HasAsParent(o)) && target != n && !target.HasAsParent(n)).ToList();
            if (!IsUnboundMode && !string.IsNullOrEmpty(ChildListFieldName))
            {
                object anchor = target.DataRecord;
                foreach (var n in top)
                {
                    IList from = ChildList(n.ParentNode), to = position == DragInsertPosition.AsChild ? ChildList(target) : ChildList(target.ParentNode);
                    if (from == null || to == null) continue;
                    from.Remove(n.DataRecord);
                    to.Insert(position == DragInsertPosition.AsChild ? to.Count : to.IndexOf(anchor) + (position == DragInsertPosition.Before ? 0 : 1), n.DataRecord);
                    if (position == DragInsertPosition.After) anchor = n.DataRecord;
                }
                // The nodes are built again from the lists at once, so the program reads the new order in AfterDragNode.
                rebuildPosted = false;
                RefreshDataSource();
                dragged = dragged.Select(n => FindNodeByDataRecord(n.DataRecord) ?? n).ToList();
                target = FindNodeByDataRecord(target.DataRecord) ?? target;
                if (position == DragInsertPosition.AsChild) target.SetExpandedCore(true);
            }
            else if (IsUnboundMode)
            {
                BeginUpdate();
                foreach (var n in top)
                {
                    if (position == DragInsertPosition.AsChild)
                    {
                        target.Nodes.Insert(int.MaxValue, n);
                        target.SetExpandedCore(true);
                    }
                    else
                    {
                        var owner = target.Owner;
                        n.Owner?.DetachCore(n);
                        n.Owner = null;
                        int idx = owner.IndexOf(target);
                        owner.Insert(position == DragInsertPosition.Before ? idx : idx + 1, n);
                        if (position == DragInsertPosition.After) target = n;
                    }
                }
                EndUpdate();
            }
            AfterDragNode?.Invoke(this, new AfterDragNodeEventArgs(dragged, target, position));
        }

        /// <summary>The bound list that holds the node's children (the data source's list for the root).</summary>
        private IList ChildList(TreeListNode parent)
        {
            return GetList(parent == null ? dataSource : GetRecordValue(parent.DataRecord, ChildListFieldName));
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            var args = CreateDragArgs(drgevent);
            if (args.Node != null)
            {
                drgevent.Effect = args.TargetNode != null ? DragDropEffects.Move : DragDropEffects.None;
                dropTarget = args.TargetNode;
                dropPosition = args.DragInsertPosition;
                Invalidate();
            }
            AutoScrollOnDrag(PointToClient(new Point(drgevent.X, drgevent.Y)));
            base.OnDragOver(drgevent);
            if (args.Node != null && drgevent.Effect == DragDropEffects.None) dropTarget = null;
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            if (drgevent.Effect == DragDropEffects.None) dropTarget = null;
        }

        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
            dropTarget = null;
            Invalidate();
        }

        private void AutoScrollOnDrag(Point p)
        {
            var area = RowsArea;
            if (p.Y < area.Top + RowH / 2) TopVisibleNodeIndex = topIndex - 1;
            else if (p.Y > area.Bottom - RowH / 2) TopVisibleNodeIndex = topIndex + 1;
        }

        internal DXDragEventArgs CreateDragArgs(DragEventArgs e)
        {
            TreeListNode node = e.Data?.GetData(typeof(TreeListNode).FullName) as TreeListNode;
            if (node != null && node.TreeList != this) node = null;
            Point p = PointToClient(new Point(e.X, e.Y));
            var hit = CalcHitInfo(p);
            TreeListNode target = hit.Node;
            var position = DragInsertPosition.None;
            if (target != null)
            {
                int i = shown.IndexOf(target);
                int y = RowsArea.Top + (i - topIndex) * RowH;
                int offset = p.Y - y;
                if (OptionsDragAndDrop.DropNodesMode == DropNodesMode.Advanced)
                    position = offset < RowH / 4 ? DragInsertPosition.Before : offset > RowH * 3 / 4 ? DragInsertPosition.After : DragInsertPosition.AsChild;
                else
                    position = DragInsertPosition.AsChild;
            }
            return new DXDragEventArgs(e, node, target, position);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            var hit = CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Left && hit.Node != null && (hit.HitInfoType == HitInfoType.Cell || hit.HitInfoType == HitInfoType.Row || hit.HitInfoType == HitInfoType.StateImage || hit.HitInfoType == HitInfoType.SelectImage || hit.HitInfoType == HitInfoType.RowIndent))
            {
                if (OptionsBehavior.AllowExpandOnDblClick && hit.Node.HasChildren) hit.Node.Expanded = !hit.Node.Expanded;
                else if (hit.Column != null && CanEdit(hit.Column)) ShowEditorFor(hit.Node, hit.Column);
            }
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            TopVisibleNodeIndex = topIndex - Math.Sign(e.Delta) * SystemInformation.MouseWheelScrollLines;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            int i = shown.IndexOf(focusedNode);
            switch (e.KeyCode)
            {
                case Keys.Up: if (i > 0) ClickSelect(shown[i - 1], e.Modifiers); break;
                case Keys.Down: if (i + 1 < shown.Count) ClickSelect(shown[i + 1], e.Modifiers); break;
                case Keys.Home: if (shown.Count > 0) ClickSelect(shown[0], e.Modifiers); break;
                case Keys.End: if (shown.Count > 0) ClickSelect(shown[shown.Count - 1], e.Modifiers); break;
                case Keys.Right:
                    if (focusedNode != null && focusedNode.HasChildren && !focusedNode.Expanded) focusedNode.Expanded = true;
                    break;
                case Keys.Left:
                    if (focusedNode != null && focusedNode.Expanded) focusedNode.Expanded = false;
                    else if (focusedNode?.ParentNode != null) ClickSelect(focusedNode.ParentNode, Keys.None);
                    break;
                case Keys.Space:
                    if (focusedNode != null && OptionsView.ShowCheckBoxes) ToggleCheck(focusedNode);
                    break;
                case Keys.F2:
                    ShowEditor();
                    break;
            }
            if (focusedNode != null) MakeNodeVisible(focusedNode);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        #endregion

        #region editing

        private bool CanEdit(TreeListColumn column)
        {
            return column != null && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly;
        }

        /// <summary>Opens a text editor on the focused cell.</summary>
        public void ShowEditor()
        {
            ShowEditorFor(focusedNode, FocusedColumn);
        }

        private void ShowEditorFor(TreeListNode node, TreeListColumn column)
        {
            if (node == null || column == null || !CanEdit(column)) return;
            if (ShowingEditor != null)
            {
                var ce = new CancelEventArgs();
                ShowingEditor(this, ce);
                if (ce.Cancel) return;
            }
            MakeNodeVisible(node);
            var ri = GetRowInfo(node);
            var cell = ri?.Cells.FirstOrDefault(c => c.Column == column);
            if (cell == null) return;
            CloseEditor();
            editNode = node;
            editColumn = column;
            editor = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle, Text = GetDisplayText(node, column), Font = Font };
            int maxLength = 0;
            var lenProp = column.RealColumnEdit?.GetType().GetProperty("MaxLength");
            if (lenProp != null && lenProp.GetValue(column.RealColumnEdit, null) is int ml) maxLength = ml;
            if (maxLength > 0) editor.MaxLength = maxLength;
            var b = cell.Bounds;
            editor.SetBounds(b.X, b.Y + Math.Max(0, (b.Height - editor.PreferredHeight) / 2), Math.Max(20, b.Width), editor.PreferredHeight);
            editor.KeyDown += Editor_KeyDown;
            editor.KeyPress += (s, e) => EditorKeyPress?.Invoke(this, e);
            editor.LostFocus += (s, e) => { if (editor == s) CloseEditor(); };
            Controls.Add(editor);
            editor.Focus();
            editor.SelectAll();
            Invalidate();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            EditorKeyDown?.Invoke(this, e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Enter) { e.Handled = true; e.SuppressKeyPress = true; CloseEditor(); Focus(); }
            else if (e.KeyCode == Keys.Escape) { e.Handled = true; e.SuppressKeyPress = true; HideEditor(); Focus(); }
        }

        /// <summary>Saves the edited value and closes the editor.</summary>
        public void CloseEditor()
        {
            if (editor == null) return;
            var node = editNode;
            var column = editColumn;
            string text = editor.Text;
            if (ValidatingEditor != null)
            {
                var ve = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(text);
                ValidatingEditor(this, ve);
                if (!ve.Valid) { HideEditor(); return; }
                text = Convert.ToString(ve.Value);
            }
            RemoveEditor();
            if (node != null && column != null && text != GetDisplayText(node, column)) node.SetValue(column, text);
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Closes the editor without saving.</summary>
        public void HideEditor()
        {
            if (editor == null) return;
            RemoveEditor();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        public void PostEditor()
        {
            CloseEditor();
        }

        private void RemoveEditor()
        {
            var ed = editor;
            editor = null;
            editNode = null;
            editColumn = null;
            if (ed != null)
            {
                Controls.Remove(ed);
                ed.Dispose();
            }
            Invalidate();
        }

        public bool IsEditing { get { return editor != null; } }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing) UnwatchLists();
            base.Dispose(disposing);
        }
    }
}
