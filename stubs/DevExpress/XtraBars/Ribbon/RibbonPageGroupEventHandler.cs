// Stand-in for DevExpress.XtraBars.Ribbon.RibbonPageGroupEventHandler (DevExpress is not served): handler of a ribbon group's caption button click.
namespace DevExpress.XtraBars.Ribbon
{
    public delegate void RibbonPageGroupEventHandler(object sender, RibbonPageGroupEventArgs e);
}
