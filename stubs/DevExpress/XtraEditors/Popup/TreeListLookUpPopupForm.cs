// Stand-in for the popup form of DevExpress.XtraEditors.TreeListLookUpEdit (DevExpress is not served): shows the editor's tree list under it.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;

namespace DevExpress.XtraEditors.Popup
{
    public class TreeListLookUpPopupForm : PopupBaseForm
    {
        private readonly TreeList treeList;
        private Control previousParent;

        public TreeListLookUpPopupForm(TreeListLookUpEdit ownerEdit, TreeList treeList)
            : base(ownerEdit)
        {
            this.treeList = treeList;
            Padding = new Padding(1);
        }

        internal override Size CalcFormSize()
        {
            var size = treeList != null ? treeList.Size : new Size(OwnerEdit.Width, 200);
            return new Size(System.Math.Max(size.Width, OwnerEdit.Width), System.Math.Max(size.Height, 120));
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (treeList == null) return;
            previousParent = treeList.Parent;
            treeList.Dock = DockStyle.Fill;
            Controls.Add(treeList);
            treeList.Visible = true;
            treeList.Focus();
        }

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible) RestoreTreeList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) RestoreTreeList();
            base.Dispose(disposing);
        }

        /// <summary>Gives the tree list back to where it was before the popup opened.</summary>
        private void RestoreTreeList()
        {
            if (treeList == null || treeList.Parent != this) return;
            Controls.Remove(treeList);
            treeList.Dock = DockStyle.None;
            if (previousParent != null)
            {
                treeList.Visible = false;
                previousParent.Controls.Add(treeList);
            }
        }
    }
}
