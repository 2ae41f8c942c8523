// Stand-in for DevExpress.XtraBars.Ribbon.RibbonPageChangingEventHandler (DevExpress is not served): handler of a ribbon's page change request.
namespace DevExpress.XtraBars.Ribbon
{
    public delegate void RibbonPageChangingEventHandler(object sender, RibbonPageChangingEventArgs e);
}
