// Stand-in for DevExpress.XtraBars.Alerter.AlertFormClosingEventHandler (DevExpress is not served): handler of an alert window closing.
namespace DevExpress.XtraBars.Alerter
{
    public delegate void AlertFormClosingEventHandler(object sender, AlertFormClosingEventArgs e);
}
