// Stand-in for DevExpress.XtraBars.Alerter.AlertClickEventArgs (DevExpress is not served): the alert whose window was clicked.
using System;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertClickEventArgs : EventArgs
    {
        public AlertClickEventArgs(AlertInfo info)
        {
            Info = info;
        }

        public AlertInfo Info { get; }
    }
}
