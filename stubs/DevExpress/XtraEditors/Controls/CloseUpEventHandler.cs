// Stand-in for DevExpress.XtraEditors.Controls.CloseUpEventHandler (DevExpress is not served).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);
}
