// Stand-in for DevExpress.XtraEditors.ScrollBarCustomDrawEventHandler (DevExpress is not served).
namespace DevExpress.XtraEditors
{
    public delegate void ScrollBarCustomDrawEventHandler(object sender, ScrollBarCustomDrawEventArgs e);
}
