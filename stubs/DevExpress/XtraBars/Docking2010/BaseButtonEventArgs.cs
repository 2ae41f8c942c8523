// Stand-in for DevExpress.XtraBars.Docking2010.BaseButtonEventArgs (DevExpress is not served): the header button that was clicked.
using System;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.XtraBars.Docking2010
{
    public class BaseButtonEventArgs : EventArgs
    {
        public BaseButtonEventArgs(IBaseButton button)
        {
            Button = button;
        }

        public IBaseButton Button { get; }
    }
}
