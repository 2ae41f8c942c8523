// Stand-in for DevExpress.XtraTreeList.Nodes.TreeListNode (DevExpress is not served): a node of a TreeList with its cell values, check state and children.
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly TreeListNodes nodes;
        private readonly Dictionary<TreeListColumn, object> values = new Dictionary<TreeListColumn, object>();
        private CheckState checkState = CheckState.Unchecked;
        private bool expanded;
        private bool visible = true;
        private int stateImageIndex = -1;
        private int imageIndex = -1;
        private int selectImageIndex = -1;

        public TreeListNode(int id, TreeListNodes owner)
        {
            Id = id;
            Owner = owner;
            nodes = new TreeListNodes(owner?.TreeList, this);
        }

        public int Id { get; internal set; }

        /// <summary>The collection that holds this node.</summary>
        public TreeListNodes Owner { get; internal set; }

        public TreeList TreeList { get { return Owner?.TreeList; } }

        public TreeListNode ParentNode { get { return Owner?.ParentNode; } }

        public TreeListNodes Nodes { get { return nodes; } }

        public object Tag { get; set; }

        /// <summary>The data source record a bound node shows.</summary>
        internal object DataRecord { get; set; }

        private bool hasChildren;

        /// <summary>True when the node has children; setting it shows the expand button before children are added.</summary>
        public bool HasChildren
        {
            get { return nodes.Count > 0 || hasChildren; }
            set { hasChildren = value; TreeList?.Invalidate(); }
        }

        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }

        public TreeListNode FirstNode { get { return nodes.FirstNode; } }

        public TreeListNode LastNode { get { return nodes.LastNode; } }

        public TreeListNode NextNode
        {
            get
            {
                if (Owner == null) return null;
                int i = Owner.IndexOf(this);
                return i >= 0 && i + 1 < Owner.Count ? Owner[i + 1] : null;
            }
        }

        public TreeListNode PrevNode
        {
            get
            {
                if (Owner == null) return null;
                int i = Owner.IndexOf(this);
                return i > 0 ? Owner[i - 1] : null;
            }
        }

        /// <summary>The next node in the expanded order of the tree (children first), or null.</summary>
        public TreeListNode NextVisibleNode { get { return TreeList?.GetNextVisible(this); } }

        public bool Checked
        {
            get { return checkState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                if (checkState == value) return;
                checkState = value;
                TreeList?.Invalidate();
            }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                if (TreeList != null) TreeList.SetExpanded(this, value);
                else expanded = value;
            }
        }

        internal void SetExpandedCore(bool value)
        {
            expanded = value;
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; TreeList?.OnStructureChanged(); }
        }

        public bool Selected
        {
            get { return TreeList != null && TreeList.Selection.Contains(this); }
            set
            {
                if (TreeList == null) return;
                if (value) TreeList.Selection.Add(this);
                else TreeList.Selection.Remove(this);
            }
        }

        public bool Focused
        {
            get { return TreeList != null && TreeList.FocusedNode == this; }
        }

        public int StateImageIndex
        {
            get { return stateImageIndex; }
            set { stateImageIndex = value; TreeList?.Invalidate(); }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; TreeList?.Invalidate(); }
        }

        public int SelectImageIndex
        {
            get { return selectImageIndex; }
            set { selectImageIndex = value; TreeList?.Invalidate(); }
        }

        public object this[object columnId]
        {
            get { return GetValue(columnId); }
            set { SetValue(columnId, value); }
        }

        /// <summary>The value of a cell; the column is given as a TreeListColumn, its field name or its index.</summary>
        public object GetValue(object columnId)
        {
            var column = TreeList?.ResolveColumn(columnId);
            if (column == null) return null;
            if (DataRecord != null) return TreeList.GetRecordValue(DataRecord, column.FieldName);
            object v;
            return values.TryGetValue(column, out v) ? v : null;
        }

        public void SetValue(object columnId, object value)
        {
            var column = TreeList?.ResolveColumn(columnId);
            if (column == null) return;
            if (DataRecord != null) TreeList.SetRecordValue(DataRecord, column.FieldName, value);
            else values[column] = value;
            TreeList.OnNodeValueChanged(this, column, value);
        }

        internal void SetValueSilently(TreeListColumn column, object value)
        {
            values[column] = value;
        }

        /// <summary>The text a cell shows.</summary>
        public string GetDisplayText(object columnId)
        {
            var column = TreeList?.ResolveColumn(columnId);
            return column == null ? string.Empty : TreeList.GetDisplayText(this, column);
        }

        public void Expand()
        {
            Expanded = true;
        }

        public void Collapse()
        {
            Expanded = false;
        }

        public void ExpandAll()
        {
            TreeList?.BeginUpdate();
            SetAllExpanded(this, true);
            TreeList?.EndUpdate();
        }

        public void CollapseAll()
        {
            TreeList?.BeginUpdate();
            SetAllExpanded(this, false);
            TreeList?.EndUpdate();
        }

        private static void SetAllExpanded(TreeListNode node, bool value)
        {
            if (node.HasChildren) node.Expanded = value;
            foreach (var child in node.Nodes) SetAllExpanded(child, value);
        }

        /// <summary>Removes the node from its tree.</summary>
        public void Remove()
        {
            Owner?.Remove(this);
        }

        /// <summary>True when the node is a descendant of the given node.</summary>
        public bool HasAsParent(TreeListNode node)
        {
            for (var p = ParentNode; p != null; p = p.ParentNode)
                if (p == node) return true;
            return false;
        }

        public void Select()
        {
            TreeList?.Selection.Set(this);
        }
    }
}
