// Stand-in for DevExpress.XtraTreeList.CellValueChangedEventHandler (DevExpress is not served).
namespace DevExpress.XtraTreeList
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}
