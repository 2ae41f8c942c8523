// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemProgressBar (DevExpress is not served): progress bar settings (range, step, title).
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int minimum;
        private int maximum = 100;
        private bool showTitle;
        private bool percentView = true;

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; OnPropertiesChanged(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; OnPropertiesChanged(); }
        }

        public int Step { get; set; } = 10;

        public bool ShowTitle
        {
            get { return showTitle; }
            set { showTitle = value; OnPropertiesChanged(); }
        }

        public bool PercentView
        {
            get { return percentView; }
            set { percentView = value; OnPropertiesChanged(); }
        }

        public TextOrientation TextOrientation { get; set; }
    }
}
