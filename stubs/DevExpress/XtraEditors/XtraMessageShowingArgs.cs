// Stand-in for DevExpress.XtraEditors.XtraMessageShowingArgs (DevExpress is not served): the message box form about to be shown.
using System;

namespace DevExpress.XtraEditors
{
    public class XtraMessageShowingArgs : EventArgs
    {
        public XtraMessageShowingArgs(XtraMessageBoxForm form)
        {
            Form = form;
        }

        public XtraMessageBoxForm Form { get; }
    }
}
