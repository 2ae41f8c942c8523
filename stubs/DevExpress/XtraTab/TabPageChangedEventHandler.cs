// Stand-in for DevExpress.XtraTab.TabPageChangedEventHandler (DevExpress is not served): handler of a tab control's selection change.
namespace DevExpress.XtraTab
{
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
}
