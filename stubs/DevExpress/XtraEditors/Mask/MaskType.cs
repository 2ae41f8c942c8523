// Stand-in for DevExpress.XtraEditors.Mask.MaskType (DevExpress is not served): the kind of an input mask.
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        Numeric,
        RegEx
    }
}
