// Stand-in for DevExpress.XtraBars.Ribbon.RibbonForm (DevExpress is not served): a form hosting a ribbon at its top and a ribbon status bar at its bottom.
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
    }
}
