// Stand-in for DevExpress.XtraTreeList.ViewInfo.RowsInfo (DevExpress is not served): the shown rows of a TreeList, found by node.
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowsInfo : IEnumerable<RowInfo>
    {
        private readonly TreeList treeList;

        internal RowsInfo(TreeList treeList)
        {
            this.treeList = treeList;
        }

        /// <summary>The row that shows the node, or null when the node is scrolled out or collapsed away.</summary>
        public RowInfo this[TreeListNode node] { get { return treeList.GetRowInfo(node); } }

        public IEnumerator<RowInfo> GetEnumerator()
        {
            return treeList.GetShownRowInfos().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
