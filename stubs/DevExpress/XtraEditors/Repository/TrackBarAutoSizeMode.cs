// Stand-in for DevExpress.XtraEditors.Repository.TrackBarAutoSizeMode (DevExpress is not served): how a track bar sizes itself.
namespace DevExpress.XtraEditors.Repository
{
    public enum TrackBarAutoSizeMode
    {
        Default,
        Horizontal,
        Vertical
    }
}
