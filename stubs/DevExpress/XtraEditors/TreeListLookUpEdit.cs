// Stand-in for DevExpress.XtraEditors.TreeListLookUpEdit (DevExpress is not served): a lookup whose drop-down is a tree list of its DataSource; clicking a node picks its row.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;

namespace DevExpress.XtraEditors
{
    public class TreeListLookUpEdit : PopupBaseEdit
    {
        private TreeList hookedTree;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTreeListLookUpEdit();
        }

        public new RepositoryItemTreeListLookUpEdit Properties { get { return (RepositoryItemTreeListLookUpEdit)base.Properties; } }

        protected override PopupBaseForm CreatePopupForm()
        {
            var tree = Properties.TreeList;
            if (tree == null) return null;
            if (!ReferenceEquals(tree.DataSource, Properties.DataSource)) tree.DataSource = Properties.DataSource;
            if (hookedTree != tree)
            {
                if (hookedTree != null)
                {
                    hookedTree.MouseUp -= Tree_MouseUp;
                    hookedTree.KeyDown -= Tree_KeyDown;
                }
                hookedTree = tree;
                tree.MouseUp += Tree_MouseUp;
                tree.KeyDown += Tree_KeyDown;
            }
            var node = tree.FindNodeByDataRecord(EditValue);
            if (node != null) tree.FocusedNode = node;
            return new TreeListLookUpPopupForm(this, tree);
        }

        /// <summary>Typing opens the drop-down (with ImmediatePopup); the text does not change the value.</summary>
        internal override void OnTextTyped(string text, bool byUser)
        {
            if (byUser && Properties.ImmediatePopup && !IsPopupOpen) ShowPopup();
        }

        private void Tree_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && IsPopupOpen) PickFocusedNode();
        }

        private void Tree_KeyDown(object sender, KeyEventArgs e)
        {
            if (!IsPopupOpen) return;
            if (e.KeyCode == Keys.Enter) PickFocusedNode();
            else if (e.KeyCode == Keys.Escape) ClosePopup();
        }

        /// <summary>Takes the focused node's row as the value and closes the drop-down, unless the editor is read-only or EditValueChanging refuses it.</summary>
        private void PickFocusedNode()
        {
            var node = hookedTree?.FocusedNode;
            if (node == null || Properties.ReadOnly) return;
            var row = hookedTree.GetDataRecordByNode(node);
            if (ChangeEditValue(Properties.RowValue(row), true)) ClosePopup();
        }
    }
}
