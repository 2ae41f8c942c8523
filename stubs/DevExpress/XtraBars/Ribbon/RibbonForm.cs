// Stand-in for DevExpress.XtraBars.Ribbon.RibbonForm (DevExpress is not served): a form hosting a ribbon at its top and a ribbon status bar at its bottom.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraForm
    {
        private RibbonControl ribbon;
        private RibbonStatusBar statusBar;

        public RibbonControl Ribbon
        {
            get { return ribbon; }
            set
            {
                ribbon = value;
                if (value == null) return;
                if (value.Parent == null) Controls.Add(value);
                value.OnHostedBy(this);
            }
        }

        public RibbonStatusBar StatusBar
        {
            get { return statusBar; }
            set
            {
                statusBar = value;
                if (value != null && value.Parent == null) Controls.Add(value);
            }
        }

        /// <summary>
        /// A ribbon form draws its own frame and fills its screen's working area when it opens maximized (Mono's X11
        /// leaves maximizing to a window manager, which a bare display lacks).
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (WindowState == FormWindowState.Maximized)
                Bounds = Screen.FromControl(this).WorkingArea;
        }
    }
}
