// Stand-in for DevExpress.XtraEditors.Controls.ItemCheckEventHandler (DevExpress is not served).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);
}
