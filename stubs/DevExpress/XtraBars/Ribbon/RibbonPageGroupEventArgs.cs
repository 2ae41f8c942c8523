// Stand-in for DevExpress.XtraBars.Ribbon.RibbonPageGroupEventArgs (DevExpress is not served): the ribbon group whose caption button was clicked.
using System;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroupEventArgs : EventArgs
    {
        public RibbonPageGroupEventArgs(RibbonPageGroup pageGroup)
        {
            PageGroup = pageGroup;
        }

        public RibbonPageGroup PageGroup { get; }
    }
}
