// Stand-in for DevExpress.XtraBars.Navigation.ExpandStateChangingEventHandler (DevExpress is not served): handler of an accordion element's expand/collapse request.
namespace DevExpress.XtraBars.Navigation
{
    public delegate void ExpandStateChangingEventHandler(object sender, ExpandStateChangingEventArgs e);
}
