// Stand-in for DevExpress.XtraBars.Alerter.AlertHtmlElementMouseEventHandler (DevExpress is not served): handler of a click on an element of a templated alert window.
namespace DevExpress.XtraBars.Alerter
{
    public delegate void AlertHtmlElementMouseEventHandler(object sender, AlertHtmlElementMouseEventArgs e);
}
