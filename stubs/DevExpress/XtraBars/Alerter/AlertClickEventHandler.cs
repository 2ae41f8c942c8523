// Stand-in for DevExpress.XtraBars.Alerter.AlertClickEventHandler (DevExpress is not served): handler of a click on an alert window.
namespace DevExpress.XtraBars.Alerter
{
    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);
}
