// Stand-in for DevExpress.XtraEditors.Controls.AddingMRUItemEventHandler (DevExpress is not served).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void AddingMRUItemEventHandler(object sender, AddingMRUItemEventArgs e);
}
