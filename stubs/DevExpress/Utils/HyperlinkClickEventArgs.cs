// Stand-in for DevExpress.Utils.HyperlinkClickEventArgs (DevExpress is not served): the clicked link.
using System;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Text { get; set; }

        public string Link { get; set; }

        public MouseEventArgs MouseArgs { get; set; }
    }
}
