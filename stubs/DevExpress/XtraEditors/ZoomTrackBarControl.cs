// Stand-in for DevExpress.XtraEditors.ZoomTrackBarControl (DevExpress is not served): a zoom slider (a track bar).
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ZoomTrackBarControl : TrackBarControl
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemZoomTrackBar();
        }

        public new RepositoryItemZoomTrackBar Properties { get { return (RepositoryItemZoomTrackBar)base.Properties; } }
    }
}
