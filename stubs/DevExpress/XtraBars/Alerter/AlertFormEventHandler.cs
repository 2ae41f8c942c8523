// Stand-in for DevExpress.XtraBars.Alerter.AlertFormEventHandler (DevExpress is not served): handler of an alert window being shown.
namespace DevExpress.XtraBars.Alerter
{
    public delegate void AlertFormEventHandler(object sender, AlertFormEventArgs e);
}
