// Stand-in for DevExpress.XtraEditors.Controls.ClosedEventHandler (DevExpress is not served).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
}
