// Stand-in for DevExpress.XtraEditors.Controls.ChangingEventHandler (DevExpress is not served).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
}
