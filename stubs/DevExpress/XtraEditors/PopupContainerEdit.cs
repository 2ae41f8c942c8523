// Stand-in for DevExpress.XtraEditors.PopupContainerEdit (DevExpress is not served): an editor whose drop-down button shows a PopupContainerControl under it.
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupContainerEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupContainerEdit();
        }

        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupContainerForm(this);
        }
    }
}
