// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar (DevExpress is not served): zoom slider settings.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar
    {
    }
}
