// Stand-in for DevExpress.XtraEditors.Controls.BorderStyles (DevExpress is not served): the border of an editor or panel.
namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        NoBorder,
        Simple,
        Flat,
        HotFlat,
        Office2003,
        Default
    }
}
