// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemSearchControl (DevExpress is not served): search box settings.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSearchControl : RepositoryItemPopupBase
    {
        public bool ShowMRUButton { get; set; } = true;
    }
}
