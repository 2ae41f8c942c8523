// Stand-in for DevExpress.XtraBars.Navigation.SelectedPageChangedEventHandler (DevExpress is not served): handler of a tab pane's selection change.
namespace DevExpress.XtraBars.Navigation
{
    public delegate void SelectedPageChangedEventHandler(object sender, SelectedPageChangedEventArgs e);
}
