// Stand-in for DevExpress.Data.SelectionChangedEventHandler (DevExpress is not served).
namespace DevExpress.Data
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
