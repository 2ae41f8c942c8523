// Stand-in for DevExpress.XtraEditors.Controls.ItemCheckingEventHandler (DevExpress is not served).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ItemCheckingEventHandler(object sender, ItemCheckingEventArgs e);
}
