// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit (DevExpress is not served): settings of a lookup whose drop-down is a tree list.
using DevExpress.XtraTreeList;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTreeListLookUpEdit : RepositoryItemLookUpEditBase
    {
        /// <summary>The tree list shown as the drop-down (it shows DataSource).</summary>
        public TreeList TreeList { get; set; }

        public bool AllowSelectOnHover { get; set; }

        public bool AutoComplete { get; set; } = true;
    }
}
