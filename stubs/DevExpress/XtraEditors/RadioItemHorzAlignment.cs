// Stand-in for DevExpress.XtraEditors.RadioItemHorzAlignment (DevExpress is not served): how radio group items are spread horizontally.
namespace DevExpress.XtraEditors
{
    public enum RadioItemHorzAlignment
    {
        Near,
        Left
    }
}
