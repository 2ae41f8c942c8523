// Stand-in for DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler (DevExpress is not served).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
}
