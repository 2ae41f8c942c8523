// Stand-in for DevExpress.XtraBars.Alerter.AlertFormClosingEventArgs (DevExpress is not served): the alert window that is closing.
using System;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertFormClosingEventArgs : EventArgs
    {
        public AlertFormClosingEventArgs(AlertHtmlPopup htmlPopup)
        {
            HtmlPopup = htmlPopup;
        }

        public AlertHtmlPopup HtmlPopup { get; }
    }
}
