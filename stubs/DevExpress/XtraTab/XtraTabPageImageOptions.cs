// Stand-in for DevExpress.XtraTab.XtraTabPageImageOptions (DevExpress is not served): the image shown in a tab page's header.
using System;
using System.Drawing;

namespace DevExpress.XtraTab
{
    public class XtraTabPageImageOptions
    {
        private Image image;

        internal event EventHandler Changed;

        public Image Image
        {
            get { return image; }
            set { image = value; Changed?.Invoke(this, EventArgs.Empty); }
        }
    }
}
