// Stand-in for DevExpress.XtraBars.Navigation.NavigationPageBase (DevExpress is not served): a page of a tab pane, a panel shown while its header is selected.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Navigation
{
    public class NavigationPageBase : Panel
    {
        private string caption;
        private string toolTip;

        public NavigationPageBase()
        {
            Visible = false;
        }

        /// <summary>The header text.</summary>
        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                Owner?.OnPageHeaderChanged();
            }
        }

        /// <summary>The header's tool tip.</summary>
        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; }
        }

        internal TabPane Owner { get; set; }
    }
}
