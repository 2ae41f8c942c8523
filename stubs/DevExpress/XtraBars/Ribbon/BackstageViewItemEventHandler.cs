// Stand-in for DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler (DevExpress is not served): handler of a backstage item event.
namespace DevExpress.XtraBars.Ribbon
{
    public delegate void BackstageViewItemEventHandler(object sender, BackstageViewItemEventArgs e);
}
