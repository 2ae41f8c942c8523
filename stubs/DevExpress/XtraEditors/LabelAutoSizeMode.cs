// Stand-in for DevExpress.XtraEditors.LabelAutoSizeMode (DevExpress is not served): how a label sizes itself to its text.
namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode
    {
        Default,
        None,
        Horizontal,
        Vertical
    }
}
