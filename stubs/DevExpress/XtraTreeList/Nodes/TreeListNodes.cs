// Stand-in for DevExpress.XtraTreeList.Nodes.TreeListNodes (DevExpress is not served): the child nodes of a node or the root nodes of a TreeList.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> list = new List<TreeListNode>();

        public TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            TreeList = treeList;
            ParentNode = parentNode;
        }

        public TreeList TreeList { get; internal set; }

        /// <summary>The node these are children of; null for the root nodes.</summary>
        public TreeListNode ParentNode { get; private set; }

        public int Count { get { return list.Count; } }

        public TreeListNode this[int index] { get { return list[index]; } }

        public TreeListNode FirstNode { get { return list.Count > 0 ? list[0] : null; } }

        public TreeListNode LastNode { get { return list.Count > 0 ? list[list.Count - 1] : null; } }

        public int IndexOf(TreeListNode node)
        {
            return list.IndexOf(node);
        }

        public bool Contains(TreeListNode node)
        {
            return list.Contains(node);
        }

        /// <summary>Adds a node with the values (an object[] of column values, or the first column's value).</summary>
        public TreeListNode Add(object nodeData)
        {
            return TreeList?.AppendNode(nodeData, ParentNode);
        }

        public void Add(TreeListNode node)
        {
            Insert(list.Count, node);
        }

        internal void Insert(int index, TreeListNode node)
        {
            node.Owner?.DetachCore(node);
            if (index < 0 || index > list.Count) index = list.Count;
            list.Insert(index, node);
            node.Owner = this;
            SetTree(node, TreeList);
            TreeList?.OnStructureChanged();
        }

        private static void SetTree(TreeListNode node, TreeList tree)
        {
            node.Nodes.TreeList = tree;
            foreach (var child in node.Nodes) SetTree(child, tree);
        }

        public void Remove(TreeListNode node)
        {
            if (!list.Contains(node)) return;
            var tree = TreeList;
            tree?.OnNodeRemoving(node);
            DetachCore(node);
            tree?.OnStructureChanged();
        }

        public void RemoveAt(int index)
        {
            Remove(list[index]);
        }

        internal void DetachCore(TreeListNode node)
        {
            list.Remove(node);
        }

        public void Clear()
        {
            var tree = TreeList;
            foreach (var node in list.ToArray()) tree?.OnNodeRemoving(node);
            list.Clear();
            tree?.OnStructureChanged();
        }

        internal void ClearCore()
        {
            list.Clear();
        }

        public void ForEach(System.Action<TreeListNode> action)
        {
            foreach (var node in list.ToArray()) action(node);
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }
}
