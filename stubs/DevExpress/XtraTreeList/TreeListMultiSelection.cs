// Stand-in for DevExpress.XtraTreeList.TreeListMultiSelection (DevExpress is not served): the selected nodes of a TreeList.
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly TreeList treeList;
        private readonly List<TreeListNode> list = new List<TreeListNode>();

        internal TreeListMultiSelection(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public int Count { get { return list.Count; } }

        public TreeListNode this[int index] { get { return list[index]; } }

        public bool Contains(TreeListNode node)
        {
            return node != null && list.Contains(node);
        }

        public void Add(TreeListNode node)
        {
            if (node == null || list.Contains(node)) return;
            list.Add(node);
            Changed();
        }

        public void Remove(TreeListNode node)
        {
            if (list.Remove(node)) Changed();
        }

        public void SelectNode(TreeListNode node)
        {
            Add(node);
        }

        public void UnselectNode(TreeListNode node)
        {
            Remove(node);
        }

        public void SelectNodes(IEnumerable<TreeListNode> nodes)
        {
            int count = list.Count;
            foreach (var n in nodes)
                if (n != null && !list.Contains(n)) list.Add(n);
            if (list.Count != count) Changed();
        }

        public void UnselectNodes(IEnumerable<TreeListNode> nodes)
        {
            bool changed = false;
            foreach (var n in nodes) changed |= list.Remove(n);
            if (changed) Changed();
        }

        public void Clear()
        {
            if (list.Count == 0) return;
            list.Clear();
            Changed();
        }

        public void UnselectAll()
        {
            Clear();
        }

        /// <summary>Makes the node the only selected one.</summary>
        public void Set(TreeListNode node)
        {
            if (node == null ? list.Count == 0 : list.Count == 1 && list[0] == node) return;
            list.Clear();
            if (node != null) list.Add(node);
            Changed();
        }

        internal void RemoveSilently(TreeListNode node)
        {
            list.Remove(node);
        }

        private void Changed()
        {
            treeList.OnSelectionChanged();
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
