// Stand-in for DevExpress.XtraBars.Alerter.AlertFormEventArgs (DevExpress is not served): an alert window about to be shown; Location (screen) may be changed.
using System;
using System.Drawing;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertFormEventArgs : EventArgs
    {
        public AlertFormEventArgs(AlertHtmlPopup htmlPopup, Point location)
        {
            HtmlPopup = htmlPopup;
            Location = location;
        }

        public AlertHtmlPopup HtmlPopup { get; }

        public Point Location { get; set; }
    }
}
